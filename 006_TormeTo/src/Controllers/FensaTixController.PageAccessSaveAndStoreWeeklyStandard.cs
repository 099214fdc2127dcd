/*
 * Serves the company page-access settings, chart and image helpers, and the weekly standard report
 * pages of one controller. savePageAccess merges posted per-page admin flags into the company's
 * stored access rows. getPageAccessUser and retreiveUserPageAccess return a company's users and
 * one user's page list as JSON, falling back to role defaults from Pages.PageList. The two report
 * actions pick cameras by branch, role or company and reduce them to a store list in ViewBag; in
 * PDF mode the second one also works out a week number from the company settings. The remaining
 * methods post SVG to a chart export service and scale, crop or find codecs for System.Drawing
 * images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Mvc;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using Pages = TormeTo.Enums.Pages;

namespace TormeTo.Controllers {
    public partial class FensaTixController : Controller {

        /// <summary>
        /// Pairs view.pageId[i] with view.access[i] by index, so access must be at least as long as
        /// pageId. Example: pageId [3,5] and access [true,false], with a stored row only for page
        /// 3. That row's admin flag is updated to true, and a new page 5 row is created with admin
        /// false. Reseller and user defaults start false on every new row.
        /// </summary>
        [HttpPost]
        public void savePageAccess(PageAccessViewModel view)
        {
            // Fetched only to test whether the company has any rows yet; the per-page lookups
            // below go back to the service.
            List<FFPageAccessCompany> pageModel = ffPageAccessCompanyService.GetMany(w => w.CompanyId == view.companyId).ToList();
            FFPageAccessCompany companyModel = new FFPageAccessCompany();
            companyModel.CompanyId = view.companyId;
            int pageCount = 0;
            List<FFPageAccessCompany> listEdit = new List<FFPageAccessCompany>();
            List<FFPageAccessCompany> listCreate = new List<FFPageAccessCompany>();
            var page = Pages.PageList;
            for (int i=0; i< view.pageId.Count; i++)
            {
                // With no stored rows every posted page is new, so the per-page lookup is skipped.
                if(pageModel.Count == 0)
                {
                    FFPageAccessCompany tmp = new FFPageAccessCompany()
                    {
                        CompanyId = companyModel.CompanyId,
                        Page = view.pageId[i],
                        DefaultAdminAccess = view.access[i],
                        DefaultResellerAccess = false,
                        DefaultUserAccess = false
                    };
                    listCreate.Add(tmp);
                }
                else
                {
                    var pageid = view.pageId[i];
                    // A miss leads to a new row; a hit changes only DefaultAdminAccess on the
                    // existing row and queues it for update.
                    var tmpPage = ffPageAccessCompanyService.Get(w => w.CompanyId == companyModel.CompanyId && w.Page == pageid);
                    if(tmpPage == null)
                    {
                        FFPageAccessCompany tmp = new FFPageAccessCompany()
                        {
                            CompanyId = companyModel.CompanyId,
                            Page = view.pageId[i],
                            DefaultAdminAccess = view.access[i],
                            DefaultResellerAccess = false,
                            DefaultUserAccess = false
                        };
                        listCreate.Add(tmp);
                    }
                    else
                    {
                        tmpPage.DefaultAdminAccess = view.access[i];
                        listEdit.Add(tmpPage);
                    }

                }
                
            }
            // Update to DB
            ffPageAccessCompanyService.UpdatePage(listEdit);
            // Edits are sent before creates, and both calls are made even when a list is empty.
            ffPageAccessCompanyService.CreatePage(listCreate);
        }
        /// <summary>
        /// Sends the posted SVG to the Highcharts export server as a form post asking for a
        /// 1270-pixel-wide PNG named chart. It then copies the returned image bytes into a fixed
        /// file on the server's disk. ValidateInput(false) lets SVG markup pass ASP.NET request
        /// validation.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public void Test(string svgParam)
        {
            //Create WebRequest with http://export.highcharts.com
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create("http://export.highcharts.com/");
            request.Method = "POST";

            //Build the form parameters
            string parameters = string.Format("filename={0}&type={1}&width={2}&svg={3}", "chart", "image/png", 1270, Server.UrlEncode(svgParam));

            //Create ByteArray from UrlEncode(svg)
            byte[] byteArray = Encoding.UTF8.GetBytes(parameters);
            // The body is URL-encoded form data; Server.UrlEncode on the SVG keeps its own & and =
            // characters from splitting the form fields.
            request.ContentType = "application/x-www-form-urlencoded; multipart/form-data";
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0";
            // ContentLength must be set before GetRequestStream is opened, and the bytes written
            // must match it exactly.
            request.ContentLength = byteArray.Length;
            Stream dataStream = request.GetRequestStream();
            dataStream.Write(byteArray, 0, byteArray.Length);
            dataStream.Close();
            WebResponse response = request.GetResponse();

            //get result from http://export.highcharts.com/
            HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();

            //Create FileStream for save response result from http://export.highcharts.com/
            using (Stream file = System.IO.File.OpenWrite("C:\\testing.png"))
            {
                // The response stream is copied as-is; a non-success status makes GetResponse
                // throw a WebException before this point.
                using (Stream resultFromHighchartsWebsite = httpWebResponse.GetResponseStream())
                {
                    resultFromHighchartsWebsite.CopyTo(file);
                }
            }
        }

        /// <summary>
        /// Returns the default view with no model or ViewBag data.
        /// </summary>
        public ActionResult TestExporting()
        {

            return View();
        }

        /// <summary>
        /// Scales by the smaller of the two ratios so the image fits both limits while keeping its
        /// aspect. Example: 2000x1000 into 800x600 gives ratioX 0.4 and ratioY 0.6, so the ratio is
        /// 0.4 and the result is 800x400.
        /// </summary>
        private System.Drawing.Image ScaleImage(System.Drawing.Image image, int maxWidth, int maxHeight)
        {
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            // An image already within both limits comes back as the same instance, not a copy; a
            // ratio of exactly 1 still builds a new bitmap.
            if (ratio > 1)
            {
                return image;
            }

            // The int cast truncates, so a side can lose a fraction of a pixel; a ratio small
            // enough to give zero makes the Bitmap constructor throw.
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);

            // Preserve the best quality possible
            using (Graphics graphics = Graphics.FromImage(newImage))
            {
                // SourceCopy writes source pixels, alpha included, without blending them over the
                // blank bitmap.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;

                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            }

            return newImage;
        }
        /// <summary>
        /// Compares the format's Guid with each installed decoder's FormatID and returns the first
        /// match, or null when none matches, so callers must check for null.
        /// </summary>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            var codecs = ImageCodecInfo.GetImageDecoders();
            foreach (var codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }

            return null;
        }
        /// <summary>
        /// Keeps the top-left part of the image, at most maxWidth by maxHeight. Example: a 1000x500
        /// image with limits 800x800 gives an 800x500 crop.
        /// </summary>
        private System.Drawing.Image CropImage(System.Drawing.Image image, int maxWidth, int maxHeight)
        {
            Bitmap img = new Bitmap(image);
            // Clamping to the bitmap's own size keeps the rectangle inside it, which Clone
            // requires.
            Rectangle cropArea = new Rectangle(0, 0, Math.Min(img.Width, maxWidth), Math.Min(img.Height, maxHeight));
            Bitmap bmpCrop = img.Clone(cropArea,
            img.PixelFormat);
            return bmpCrop;
        }

        /// <summary>
        /// Returns every user of the company as a userAccess entry with ID, name and role;
        /// noAccessBranches is sent as an empty list.
        /// </summary>
        [HttpGet]
        public JsonResult getPageAccessUser(string companyCode)
        {
            var branches = ffCompositeService.GetAllBranches(companyCode);
            var users = userService.GetAllFFUsers(companyCode).ToList<User>();
            var availList = new List<object>();
            var role = new List<object>();
            users.ForEach(e => role.Add(new userAccess() {userID = e.ID, Username = e.UserName, Role = e.UserRole}));
            var result = new { availUser = role, noAccessBranches = availList };
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Stored per-user rows win, and role defaults from Pages.PageList are used only when the
        /// user has none. Example: an admin with no rows gets every page ID whose AdminDefault is
        /// true, with an empty availUser. A role other than admin, user or reseller gets two empty
        /// lists.
        /// </summary>
        [HttpGet]
        public JsonResult retreiveUserPageAccess(int userId)
        {
            var pageList = ffPageAccessService.GetMany(w => w.UserId == userId).ToList();
            var availList = new List<long>();
            var accessList = new List<int>();
            if (pageList.Count == 0)
            {
                //Get it base on the User role base on company
                var userRole = userService.GetUser(userId).UserRole;
                var pageRef = Pages.PageList;
                foreach(var page in pageRef)
                {
                    if(userRole == "admin")
                    {
                        if (page.AdminDefault)
                            accessList.Add(page.ID);
                    }
                    if (userRole == "user")
                    {
                        if (page.UserDefault)
                            accessList.Add(page.ID);
                    }
                    if (userRole == "reseller")
                    {
                        if (page.ResellerDefault)
                            accessList.Add(page.ID);
                    }
                }
            }
            // With stored rows, availUser repeats the user's ID once per row, parallel to
            // listPage.
            for (var i = 0; i < pageList.Count; i++) {
                availList.Add(pageList[i].UserId);
                accessList.Add(pageList[i].Page);
            }

            var result = new { availUser = availList, listPage = accessList };
            var jsonResult = new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            
            return jsonResult;
        }

        /// <summary>
        /// Loads cameras from the given branch. Without a branch it loads all cameras for
        /// superadmin, a fixed set of camera IDs for the demo role, or the current company's
        /// cameras for anyone else.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult WeeklyStandardReport(int branchId = -1)
        {
            List<FFCamera> cameras = null;

            if (branchId != -1)
                cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            else
            {
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList();
                else if (MyHelper.Role == "demo")
                {
                    var ids = new List<long>();
                    ids.Add(303L);
                    ids.Add(410L);
                    ids.Add(397L);
                    ids.Add(398L);
                    ids.Add(395L);
                    ids.Add(407L);
                    cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                }
                else
                {
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
            }


            List<object> Stores = new List<object>();
            List<string> ss = new List<string>();
            string tmp = "";
            // Compares each name only with the previous branch name, so this relies on a branch's
            // cameras being adjacent. Names A, A, B, A yield the stores A, B, A.
            for (int i = 0, ii = 0; i < cameras.Count; i++)
            {
                string store = "";
                int j = 0;
                store = cameras[i].BranchName;
                if (tmp != store)
                {
                    tmp = cameras[i].BranchName;
                    Stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = cameras[i].BranchId.ToString(),
                        Name = tmp
                    });
                }

            }
            // SelectedBranch is -1 when no branch was asked for.
            ViewBag.Stores = Stores;
            ViewBag.SelectedBranch = branchId;
            return View();
        }

        /// <summary>
        /// Non-PDF visits record a UserCPI page hit, while PDF requests set IsPrintPDF. The PDF
        /// path also needs a branch and a start date in dd/MM/yyyy form.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult newWeeklyStandardReport(int branchId = -1, string start = "-1", string end = "-1", bool pdf = false)
        {
            List<FFCamera> cameras = null;
            if (!pdf)
            {
                UserCPI cpi = new UserCPI();
                cpi.PageName = "newWeeklyStandardReport";
                userCPIService.Create(cpi);
            }
            else
                ViewBag.IsPrintPDF = true;

            if (branchId != -1)
            {
                // The PDF keeps only that branch's cameras, while the interactive page lists every
                // branch of the current company.
                if(pdf)
                    cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else
            {
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList();
                else
                {
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
            }


            List<object> Stores = new List<object>();
            List<string> ss = new List<string>();
            string tmp = "";
            // Uses the same adjacent-name grouping as WeeklyStandardReport, so stores appear in
            // camera order.
            if (cameras.Count != 0)
            {
                for (int i = 0, ii = 0; i < cameras.Count; i++)
                {
                    string store = "";
                    store = cameras[i].BranchName;
                    if (tmp != store)
                    {
                        tmp = cameras[i].BranchName;
                        Stores.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = cameras[i].BranchId.ToString(),
                            Name = tmp
                        });
                    }

                }
            }
            ViewBag.Stores = Stores;
            ViewBag.SelectedBranch = branchId;
            if (pdf)
            {
                var tmpBranch = ffBranchService.GetBranch(branchId);
                var compSetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpBranch.CompanyId);
                DayOfWeek dayOfWeek = DayOfWeek.Sunday;
                string[] financialWeekTmp = "1|1".Split('|');
                if (compSetting != null)
                {
                    if (compSetting.FinancialWeekDate != null)
                        financialWeekTmp = compSetting.FinancialWeekDate.Split('|');
                    // A FirstDayOfWeek of Sunday or Saturday is used as given; any other value,
                    // and missing settings, mean Monday.
                    dayOfWeek = (compSetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : compSetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday);
                }
                else
                {
                    dayOfWeek = DayOfWeek.Monday;
                }

                // ParseExact throws FormatException unless start matches dd/MM/yyyy exactly, so a
                // PDF request with the default start of "-1" fails here.
                DateTime date = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                FinancialYearVM model = GetFinancialWeekList(date, compSetting);
                // The week count is computed from the start date, the month and day of this
                // financial year's start, and the chosen first weekday.
                ViewBag.week = Utility.GetWeekCount(date, model.ThisYear.FinancialStartDate.Month, model.ThisYear.FinancialStartDate.Day, dayOfWeek);
            }

            // Start and end reach the view as the raw query strings, "-1" when omitted.
            ViewBag.sdate = start;
            ViewBag.edate = end;
            ViewBag.pdf = pdf;
            return View();
        }


    }

}
