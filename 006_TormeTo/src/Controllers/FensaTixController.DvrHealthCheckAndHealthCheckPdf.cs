/*
 * Serves the DVR health-check pages of this controller: a list of each DVR's latest check, a
 * per-DVR detail list that also renders a PDF, and two JSON checks, one for a branch code and one
 * for a reseller ID. Rows come from the composite, branch and user services; unless the session
 * role is superadmin, rows are limited to the session's company code. PDF output is a two-step
 * chain in which GeneratePdf clears day-old files from a per-company folder, createPDFHTML fills
 * an HTML template with a header row and a status table, and Utility.createPDF turns that HTML
 * into the PDF. Results reach the view only through ViewBag, so GeneratePdf has to run before View
 * is returned. The two overloads of each step differ by row type, template and folder root
 * (FensaTix or RetailCam).
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        //Footfall DVR Healthcheck Report
        public ActionResult FFDVRHealthCheckReport(string MenuId)
        {
            // The MenuId and indexlist values are read straight from the query string into
            // session, not taken from the bound MenuId parameter.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            List<FFDVRHC> listData = new List<FFDVRHC>();
            // A superadmin sees the latest check of every company; any other role gets only rows
            // for its own company code.
            if (MyHelper.Role == "superadmin")
                listData = ffCompositeService.GetLatestDVRHealthCheck().ToList();
            else
                listData = ffCompositeService.GetLatestDVRHealthCheck(MyHelper.CompanyCode).ToList();

            // ViewBag.HealthCheckDateTime is reassigned on every pass, so it ends up holding the
            // last row's time; an empty list leaves it unset.
            foreach (FFDVRHC singularData in listData)
            {
                // Each time part is padded to two digits when below 10, so a check at 9:05:30
                // gives "09", "05" and "30".
                string SecondHealthCheckTestIntervalHour = string.Empty;
                string SecondHealthCheckTestMinute = string.Empty;
                string SecondHealthCheckTestIntervalSecond = string.Empty;

                //Hour
                if (Utility.ConvertToDateTime(singularData.Timestamp).Hour < 10)
                    SecondHealthCheckTestIntervalHour = "0" + Utility.ConvertToDateTime(singularData.Timestamp).Hour.ToString();
                else
                    SecondHealthCheckTestIntervalHour = Utility.ConvertToDateTime(singularData.Timestamp).Hour.ToString();

                //Minute
                if (Utility.ConvertToDateTime(singularData.Timestamp).Minute < 10)
                    SecondHealthCheckTestMinute = "0" + Utility.ConvertToDateTime(singularData.Timestamp).Minute.ToString();
                else
                    SecondHealthCheckTestMinute = Utility.ConvertToDateTime(singularData.Timestamp).Minute.ToString();

                //Second
                if (Utility.ConvertToDateTime(singularData.Timestamp).Second < 10)
                    SecondHealthCheckTestIntervalSecond = "0" + Utility.ConvertToDateTime(singularData.Timestamp).Second.ToString();
                else
                    SecondHealthCheckTestIntervalSecond = Utility.ConvertToDateTime(singularData.Timestamp).Second.ToString();

                // Date part in the shared dateTimeFormat, then the padded time, e.g. "<date>
                // 09:05:30".
                ViewBag.HealthCheckDateTime = Utility.ConvertToDateTime(singularData.Timestamp).ToString(dateTimeFormat) + " " + SecondHealthCheckTestIntervalHour + ":" + SecondHealthCheckTestMinute + ":" + SecondHealthCheckTestIntervalSecond;
            }
            // The full list is the model; the view also gets the single timestamp built above.
            return View(listData);
        }
        //First block of Fensatix checkbranchcode
        [HttpPost]
        public JsonResult CheckBranchCode(string b, long cID, long bID)
        {
            // Replies with flags: s means the check ran, e means the code is already used by
            // another live branch of the same company, and c means it contains a character that is
            // not a letter or digit.
            try
            {
                List<FFBranch> listData = new List<FFBranch>();
                // With a company ID, the search stays within that company; excluding bID lets a
                // branch being edited keep its own code without counting as a duplicate.
                if (cID != 0)
                {
                    listData = ffBranchService.GetBranches(w => w.CompanyId == cID && w.BranchCode == b && w.IsDeleted == false && w.ID != bID).ToList();
                }
                else
                {
                    // With cID 0 the company is found from branch bID; if that branch or company
                    // is not found, the null access throws and the catch below answers.
                    FFBranch branch = ffBranchService.GetBranch(bID);
                    Company company = companyService.GetCompanyWhere(w => w.ID == branch.CompanyId);
                    listData = ffBranchService.GetBranches(w => w.CompanyId == company.ID && w.BranchCode == b && w.IsDeleted == false && w.ID != bID).ToList();
                }

                // A duplicate wins over the character check, so "AB-1" that is already taken
                // returns e true and c false.
                if (listData.Count != 0)
                {
                    var data = new { s = true, e = true, c = false };
                    return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }

                // All returns true for an empty string, so an empty code passes this check; "AB-1"
                // fails on '-' and returns c true.
                if (!b.All(Char.IsLetterOrDigit))
                {
                    var data = new { s = true, e = false, c = true };
                    return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                else
                {
                    var data = new { s = true, e = false, c = false };
                    return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
            }
            catch (Exception ex)
            {
                // On failure s is false and m carries the exception message and stack trace for
                // the caller.
                var data = new { s = false, m = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        //clicks on the DVR name and show all the minute interval ping report of particular DVR
        [HttpGet]
        public ActionResult FFDVRHealthCheckReportDetail(string name, string MenuId)
        {
            // The same session keys as the list page are refreshed from the query string.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            List<FFDVRHC> listData = new List<FFDVRHC>();
            // With no name the view gets an empty list and no PDF is made.
            if (name != null)
            {
                listData = ffCompositeService.GetDVRHealthCheckByName(name).ToList();
                // Unlike the list page, filtering by company happens in memory after every row for
                // that DVR name has been fetched.
                if (MyHelper.Role != "superadmin")
                    listData = listData.Where(w => w.CompanyCode == MyHelper.CompanyCode).ToList();
                // The row type picks the RetailCam overload; its return value is ignored, and the
                // view sees only ViewBag.Pdf when the PDF file exists.
                GeneratePdf(listData);
            }
            return View(listData);
        }

        /// <summary>
        /// Builds a health-check PDF for counter-camera rows under the FensaTix folder and returns
        /// true only when the PDF file exists afterward.
        /// </summary>
        public bool GeneratePdf(List<FFCounterCameraHC> model)
        {
            bool success = false;
            DateTime now = DateTime.Now;
            string yearForFile = now.Year.ToString();
            string hourForFile = Utility.beautifyDateTime(now.Hour);
            string minuteForFile = Utility.beautifyDateTime(now.Minute);
            string secondForFile = Utility.beautifyDateTime(now.Second);
            string dayForFile = Utility.beautifyDateTime(now.Day);
            string monthForFile = Utility.beautifyDateTime(now.Month);
            string date = hourForFile + "." + minuteForFile + "." + secondForFile + "@" + dayForFile + "." + monthForFile + "." + yearForFile;
            ViewBag.date = date;
            try
            {
                //For sub fensatix
                string htmlLocation = FensaTix + MyHelper.CompanyName + "\\FensaTixHealthCheckHtml" + date + ".html";

                // The per-company folder has to exist before the cleanup lists it and before the
                // HTML is written into it.
                if (!Directory.Exists(FensaTix + MyHelper.CompanyName))
                {
                    Directory.CreateDirectory(FensaTix + MyHelper.CompanyName);
                }

                //Clean all files created more than one day ago.
                if (!String.IsNullOrEmpty(MyHelper.CompanyName))
                {
                    // Cleanup runs only when a company name is set, since otherwise the path would
                    // be the shared root itself.
                    var dir = new DirectoryInfo(FensaTix + MyHelper.CompanyName);

                    // Both sides of the age test use UTC, so a file created 25 hours ago is
                    // deleted and one created 23 hours ago is kept.
                    var filesToDelete = dir.GetFiles("*.pdf").Where(file => (DateTime.UtcNow - file.CreationTimeUtc) > TimeSpan.FromDays(1));
                    foreach (var file in filesToDelete)
                    {
                        file.Delete();
                    }

                    var filesToDeleteHTML = dir.GetFiles("*.html").Where(file => (DateTime.UtcNow - file.CreationTimeUtc) > TimeSpan.FromDays(1));
                    foreach (var file in filesToDeleteHTML)
                    {
                        file.Delete();
                    }
                }

                // Whether the HTML was written is judged below by whether the file exists, not by
                // this flag.
                bool createPDFHTMLSuccess = false;
                createPDFHTMLSuccess = createPDFHTML(htmlLocation, model);
                if (System.IO.File.Exists(htmlLocation))
                {
                    string pdfLocation = FensaTix + MyHelper.CompanyName + "\\FensaTixHealthCheck" + date + ".pdf";
                    // The first row's company code is passed along, so every row is taken to
                    // belong to one company; an empty list throws here and lands in the catch.
                    createPDFHTMLSuccess = Utility.createPDF(htmlLocation, model[0].CompanyCode, pdfLocation, true);

                    if (System.IO.File.Exists(pdfLocation))
                    {
                        success = true;

                        // The link is relative and uses forward slashes, unlike the backslash file
                        // path it points to.
                        ViewBag.Pdf = "FensaTix/" + MyHelper.CompanyName + "/FensaTixHealthCheck" + date + ".pdf";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is swallowed and the method returns false, leaving ViewBag.Pdf
                // unset.
                ex.Message.ToString();
            }
            return success;
        }

        #region FF - Retailer/Reseller Script
        [HttpGet]
        public JsonResult ValidateResellerID(string rID)
        {
            // uav becomes true only when a user exists whose user name equals rID and whose role
            // is exactly "reseller".
            bool uav = false;
            try
            {
                User userData = userService.GetUser(w => w.UserName == rID && w.UserRole == "reseller");
                if (userData != null) 
                {
                    uav = true;
                }

                var data = new { uav = uav };
                return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception ex)
            {
                // Errors return s and m in place of uav, so callers must allow for either shape.
                var data = new { s = false, m = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }
        #endregion
        /// <summary>
        /// Fills the FensaTix template with one header row and a table of status rows and writes it
        /// to htmlLocation, returning true once the bytes are written.
        /// </summary>
        public bool createPDFHTML(string htmlLocation, List<FFCounterCameraHC> model)
        {
            bool success = false;
            try
            {
                string branchInfo = string.Empty;
                string report = string.Empty;

                string fileName = FensaTix + "FensaTixHealthCheckTemplate.html";

                string branchInfo1 = string.Empty;
                string branchInfo2 = string.Empty;
                // Opens the status table; each row added below has three cells: date, time to the
                // minute, and status.
                branchInfo2 += "<table style=\"width:940px;border-collapse:collapse;border:1px solid #COCOCO;text-align:center;page-break-inside : avoid; \">";
                // Resolved once, on the first OK row, and reused for the rest.
                string tickPath = null;
                foreach (var singularModel in model)
                {
                    // An "OK" status shows the tick image by its server file path, which the
                    // converter can load locally; any other message is placed in the cell as raw
                    // text.
                    if (singularModel.Message == "OK")
                        branchInfo2 += "<tr style=\"page-break-inside : avoid;\"><td style=\"width:30%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("dd/MM/yyyy") + "</td><td style=\"width:20%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("HH:mm") + "</td><td style=\"width:50%;border: 1px solid #C0C0C0;\"><img src=\"" + (tickPath ?? (tickPath = Server.MapPath("~/Images/tick.png"))) + "\" /></td></tr>";
                    else
                        branchInfo2 += "<tr style=\"page-break-inside : avoid;\"><td style=\"width:30%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("dd/MM/yyyy") + "</td><td style=\"width:20%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("HH:mm") + "</td><td style=\"width:50%;border: 1px solid #C0C0C0;\">" + singularModel.Message + "</td></tr>";
                }


                branchInfo2 += "</table>";

                // The header row uses only the first row's code, branch name, DVR name and
                // external address, so an empty model throws here and the method returns false
                // with no file written.
                branchInfo1 = "<tr><td>" + model[0].Code + "</td><td>" + model[0].BranchName + "</td><td>" + model[0].Name + "</td><td>" + model[0].ExternalIP + "</td><td>" + model[0].ExternalPort + "</td></tr>";

                // Any leftover file of the same name, as from a call in the same second, is
                // removed before it is created again.
                if (System.IO.File.Exists(htmlLocation)) System.IO.File.Delete(htmlLocation);

                StringBuilder sb = new StringBuilder();

                // The template is read in the system default encoding, but its lines are written
                // back out as UTF-8 bytes.
                StreamReader sourceFile = new StreamReader(fileName, System.Text.Encoding.Default);
                FileStream writer = System.IO.File.Create(htmlLocation);

                string line;
                while ((line = sourceFile.ReadLine()) != null)
                {
                    // Placeholders are replaced on every template line, and each line is rejoined
                    // with Environment.NewLine.
                    line = line.Replace("{branchInfo}", branchInfo1);
                    line = line.Replace("{HealthCheckContent}", branchInfo2);

                    sb.Append(line);
                    sb.Append(System.Environment.NewLine);
                }

                UTF8Encoding encoding = new UTF8Encoding(true);
                byte[] data = encoding.GetBytes(sb.ToString());
                writer.Write(data, 0, data.Length);

                // Disposing the stream flushes the written bytes to disk before the caller checks
                // that the file exists.
                writer.Dispose();
                writer = null;

                sourceFile.DiscardBufferedData();
                success = true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return success;
        }
        //*******************RetailCam
        public bool GeneratePdf(List<FFDVRHC> model)
        {
            bool success = false;
            DateTime now = DateTime.Now;
            string yearForFile = now.Year.ToString();
            string hourForFile = Utility.beautifyDateTime(now.Hour);
            string minuteForFile = Utility.beautifyDateTime(now.Minute);
            string secondForFile = Utility.beautifyDateTime(now.Second);
            string dayForFile = Utility.beautifyDateTime(now.Day);
            string monthForFile = Utility.beautifyDateTime(now.Month);
            // Same second-resolution stamp as the other overload, shared by the HTML and PDF names
            // of this call.
            string date = hourForFile + "." + minuteForFile + "." + secondForFile + "@" + dayForFile + "." + monthForFile + "." + yearForFile;
            ViewBag.date = date;
            try
            {
                //For normal retail cam
                string htmlLocation = RetailCam + MyHelper.CompanyName + "\\RetailCamHealthCheckHtml" + date + ".html";

                // The company folder is made first so the cleanup and the HTML write below both
                // have a place to work.
                if (!Directory.Exists(RetailCam + MyHelper.CompanyName))
                {
                    Directory.CreateDirectory(RetailCam + MyHelper.CompanyName);
                }

                if (!String.IsNullOrEmpty(MyHelper.CompanyName))
                {
                    var dir = new DirectoryInfo(RetailCam + MyHelper.CompanyName);

                    // Here day-old HTML files go first and then PDFs; the age rule is the same UTC
                    // 24-hour test.
                    var filesToDeleteHTML = dir.GetFiles("*.html").Where(file => (DateTime.UtcNow - file.CreationTimeUtc) > TimeSpan.FromDays(1));
                    foreach (var file in filesToDeleteHTML)
                    {
                        file.Delete();
                    }

                    var filesToDelete = dir.GetFiles("*.pdf").Where(file => (DateTime.UtcNow - file.CreationTimeUtc) > TimeSpan.FromDays(1));
                    foreach (var file in filesToDelete)
                    {
                        file.Delete();
                    }
                }

                bool createPDFHTMLSuccess = false;
                // Success is decided by the files on disk, not by this returned flag.
                createPDFHTMLSuccess = createPDFHTML(htmlLocation, model);
                if (System.IO.File.Exists(htmlLocation))
                {
                    string pdfLocation = RetailCam + MyHelper.CompanyName + "\\RetailCamHealthCheck" + date + ".pdf";
                    // The first row's company code is used, so the rows are taken to belong to one
                    // company.
                    createPDFHTMLSuccess = Utility.createPDF(htmlLocation, model[0].CompanyCode, pdfLocation, true);

                    if (System.IO.File.Exists(pdfLocation))
                    {
                        success = true;

                        // This link is prefixed with tormeToURL, unlike the relative FensaTix
                        // link.
                        ViewBag.Pdf = tormeToURL + "RetailCam/" + MyHelper.CompanyName + "/RetailCamHealthCheck" + date + ".pdf";
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are swallowed and false is returned, with no PDF link set.
                ex.Message.ToString();
            }
            return success;
        }
        /// <summary>
        /// Fills the RetailCam template for DVR rows; it matches the FensaTix version apart from
        /// the template and a header row without a branch name.
        /// </summary>
        public bool createPDFHTML(string htmlLocation, List<FFDVRHC> model)
        {
            bool success = false;
            try
            {
                string branchInfo = string.Empty;
                string report = string.Empty;

                string fileName = RetailCam +  "RetailCamHealthCheckTemplate.html";

                string branchInfo1 = string.Empty;
                string branchInfo2 = string.Empty;
                // The status table's rows hold date, time to the minute, and either the tick image
                // or the message text.
                branchInfo2 += "<table style=\"width:940px;border-collapse:collapse;border:1px solid #COCOCO;text-align:center;page-break-inside : avoid; \">";
                // Resolved once, on the first OK row, and reused for the rest.
                string tickPath = null;
                foreach (var singularModel in model)
                {
                    if (singularModel.Message == "OK")
                        branchInfo2 += "<tr style=\"page-break-inside : avoid;\"><td style=\"width:30%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("dd/MM/yyyy") + "</td><td style=\"width:20%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("HH:mm") + "</td><td style=\"width:50%;border: 1px solid #C0C0C0;\"><img src=\"" + (tickPath ?? (tickPath = Server.MapPath("~/Images/tick.png"))) + "\" /></td></tr>";
                    else
                        branchInfo2 += "<tr style=\"page-break-inside : avoid;\"><td style=\"width:30%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("dd/MM/yyyy") + "</td><td style=\"width:20%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(singularModel.Timestamp).ToString("HH:mm") + "</td><td style=\"width:50%;border: 1px solid #C0C0C0;\">" + singularModel.Message + "</td></tr>";
                }

                branchInfo2 += "</table>";

                // Four header cells (code, name, external IP and port) come from the first row
                // only; an empty model throws and returns false.
                branchInfo1 = "<tr><td>" + model[0].Code + "</td><td>" + model[0].Name + "</td><td>" + model[0].ExternalIP + "</td><td>" + model[0].ExternalPort + "</td></tr>";

                if (System.IO.File.Exists(htmlLocation)) System.IO.File.Delete(htmlLocation);

                StringBuilder sb = new StringBuilder();

                // The template is read in the default encoding and written out as UTF-8, the same
                // as the FensaTix version.
                StreamReader sourceFile = new StreamReader(fileName, System.Text.Encoding.Default);
                FileStream writer = System.IO.File.Create(htmlLocation);

                string line;
                while ((line = sourceFile.ReadLine()) != null)
                {
                    line = line.Replace("{branchInfo}", branchInfo1);
                    line = line.Replace("{HealthCheckContent}", branchInfo2);

                    sb.Append(line);
                    sb.Append(System.Environment.NewLine);
                }

                UTF8Encoding encoding = new UTF8Encoding(true);
                byte[] data = encoding.GetBytes(sb.ToString());
                writer.Write(data, 0, data.Length);

                // The stream is disposed before returning so the file is complete when GeneratePdf
                // checks for it.
                writer.Dispose();
                writer = null;

                sourceFile.DiscardBufferedData();
                success = true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return success;
        }
    }
}
