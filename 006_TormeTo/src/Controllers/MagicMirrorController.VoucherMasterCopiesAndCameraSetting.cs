/*
 * Admin actions that publish a voucher image and email and social-media master copies to a
 * company's branches, track which branches hold each version, manage per-branch camera settings
 * and export branch logs as CSV. Voucher uploads and deletes raise a company-wide version counter
 * on the customization record and mark each of the company's branches "Not Updated". The Update_
 * actions then copy the current version onto the branches named in the posted list and mark them
 * "Updated". The master-copy pages compare each branch's version string with the customization
 * record to build a status list. The camera page walks per-branch image folders under the
 * magicMirror root, and the CSV export merges database logs with rows from a log file inside that
 * root.
 */
using log4net;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class MagicMirrorController : Controller
    {
        #region Voucher
        /// <summary>
        /// Deletes the voucher file whose name matches exactly, then bumps the voucher version so
        /// that every branch of the company shows as needing the new set.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteVoucher(string imageName)
        {
            // The GET pages store MenuId and indexlist in the session, and the POST actions read
            // them back here so the redirect returns to the same menu entry and list position.
            string menuId = Session["droplistnum"] as string;
            Session["droplistnum"] = menuId;
            string indexlist = Session["indexlist"] as string;
            Session["indexlist"] = indexlist;

            // The customization record holds the company-wide version counters that the branch
            // versions are compared against. When no record exists, the file still changes but no
            // version or branch status is touched.
            var customization = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            // Every file in the company's Vouchers folder is compared by bare file name, so a name
            // that matches nothing deletes nothing and the version is bumped anyway.
            string[] files = Directory.GetFiles(magicMirror + MyHelper.CompanyName + "\\Vouchers\\");
            foreach (string filePath in files)
            {
                FileInfo fileInfo = new FileInfo(filePath);
                string _imageName = Path.GetFileName(filePath);
                if (_imageName == imageName)
                {
                    System.IO.File.Delete(magicMirror + MyHelper.CompanyName + "\\Vouchers\\" + _imageName);
                }
            }

            if (customization != null)
            {
                // Convert.ToInt32 treats a null string as 0, so a null version becomes "1". A
                // stored "4" becomes "5".
                customization.VoucherVersion = (Convert.ToInt32(customization.VoucherVersion) + 1).ToString();

                mmBranchService.UpdateMMCustomizationSetting(customization);

                // Branches are flagged "Not Updated" and saved one at a time. They only return to
                // "Updated" through Update_Voucher.
                var branches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                foreach (var branch in branches)
                {
                    branch.VoucherStatus = "Not Updated";
                    mmBranchService.UpdateMMBranch(branch);
                }
            }

            // Redirects back to the voucher page with the menu and list values taken from the
            // session.
            return RedirectToAction("Voucher", "MagicMirror", new { MenuId = menuId, indexlist = indexlist });
        }
        /// <summary>
        /// Saves an uploaded image into the company's Vouchers folder under its own file name,
        /// which replaces any existing file of that name. It then raises the voucher version like
        /// DeleteVoucher does.
        /// </summary>
        [HttpPost]
        public ActionResult Voucher(HttpPostedFileBase Voucher)
        {
            string menuId = Session["droplistnum"] as string;
            Session["droplistnum"] = menuId;
            string indexlist = Session["indexlist"] as string;
            Session["indexlist"] = indexlist;

            var customization = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            // A missing upload, or a name that Utility.IsImageFileName rejects, returns to the
            // page without saving or changing any version.
            if (Voucher == null || !Utility.IsImageFileName(Voucher.FileName))
                return RedirectToAction("Voucher", "MagicMirror", new { droplistnum = menuId, indexlist = indexlist });
            var fileName = Path.GetFileName(Voucher.FileName);
            // Path.Combine with a single argument returns it unchanged, so the folder path ends in
            // a backslash and the file name is appended directly.
            var path = Path.Combine(magicMirror + MyHelper.CompanyName + "\\Vouchers\\");
            Voucher.SaveAs(path + fileName);

            if (customization != null)
            {
                // An empty version is reset to "0" first, because Convert.ToInt32 throws a
                // FormatException on "" although it accepts null.
                if (string.IsNullOrEmpty(customization.VoucherVersion))
                    customization.VoucherVersion = "0";
                // For example, "" becomes "0" and then "1", and "7" becomes "8".
                customization.VoucherVersion = (Convert.ToInt32(customization.VoucherVersion) + 1).ToString();

                mmBranchService.UpdateMMCustomizationSetting(customization);

                // Every branch of the company is marked "Not Updated" so the status list shows all
                // of them as behind the new version.
                var branches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                foreach (var branch in branches)
                {
                    branch.VoucherStatus = "Not Updated";
                    mmBranchService.UpdateMMBranch(branch);
                }
            }

            return RedirectToAction("Voucher", "MagicMirror", new { droplistnum = menuId, indexlist = indexlist });
        }
        /// <summary>
        /// Called with the branch names the user selected. It stamps each matching branch with the
        /// current voucher version, status "Updated" and a timestamp, and returns the JSON string
        /// "C".
        /// </summary>
        [HttpPost]
        public ActionResult Update_Voucher(List<string> Voucher)
        {
            var customization = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            var branches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

            foreach (var branch in branches)
            {
                // Branches are matched to posted names by exact, case-sensitive comparison. A name
                // listed twice updates the same branch twice, and names with no matching branch
                // are ignored.
                foreach (var item in Voucher)
                {
                    if (branch.BranchName == item)
                    {
                        // When the company has no customization record, no branch changes, yet the
                        // action still returns "C".
                        if (customization != null)
                        {
                            branch.VoucherVersion = customization.VoucherVersion;
                            branch.VoucherStatus = "Updated";
                            branch.UpdatedDate = DateTime.Now;
                            branch.VoucherLastUpdate = Utility.ConvertToTimestamp(branch.UpdatedDate);
                            mmBranchService.UpdateMMBranch(branch);
                        }
                    }
                }
            }

            // "C" is returned whether or not any branch matched.
            return Json("C", JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region Email Customization Master Copy
        /// <summary>
        /// Fills the email master-copy form from the first branch of the company and lists every
        /// branch with its email customization status and last update time. It also normalises null
        /// version strings to "0" as a side effect.
        /// </summary>
        public ActionResult EmailCustomizationMasterCopy()
        {
            // Stores the query-string menu values in the session, so later POST actions can
            // redirect back with them.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            MMEditMasterCopyViewModel viewModel = new MMEditMasterCopyViewModel();

            var customization = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            // The form fields come only from the first branch returned. With no branches, the view
            // gets an empty model and no branch list.
            var branch = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            if (branch != null)
            {
                viewModel.EmailTitle = branch.EmailTitle;
                viewModel.EmailDescription = branch.EmailDescription;
                viewModel.UpdatedDate = branch.UpdatedDate;
                viewModel.PromotionalText = branch.PromotionalText1;
                viewModel.PromotionalImageURL = branch.PromotionalURL1;

                LogoViewModel logo = new LogoViewModel();

                // The check uses the file-system path under magicMirrorTemplatePath, while the
                // view gets the matching URL under magicMirrorTemplateURL. The logo lives in the
                // template's images folder.
                if (System.IO.File.Exists(magicMirrorTemplatePath + branch.EmailHTMLTemplateFolderName + "\\images\\" + branch.Logo))
                {
                    logo.logoName = branch.Logo;
                    logo.logoPath = magicMirrorTemplateURL + branch.EmailHTMLTemplateFolderName + "/images/" + branch.Logo;
                    logo.logoExist = true;
                }
                else
                {
                    logo.logoName = "";
                    logo.logoPath = "";
                    logo.logoExist = false;
                }

                viewModel.Logo = logo;

                WaterMarkViewModel watermark = new WaterMarkViewModel();

                // Watermark and promotional images are both looked up in the template's images2
                // folder. A missing file yields empty name and path strings with the Exist flag
                // false.
                if (System.IO.File.Exists(magicMirrorTemplatePath + branch.EmailHTMLTemplateFolderName + "\\images2\\" + branch.Watermark))
                {
                    watermark.watermarkName = branch.Watermark;
                    watermark.watermarkPath = magicMirrorTemplateURL + branch.EmailHTMLTemplateFolderName + "/images2/" + branch.Watermark;
                    watermark.watermarkExist = true;
                }
                else
                {
                    watermark.watermarkName = "";
                    watermark.watermarkPath = "";
                    watermark.watermarkExist = false;
                }

                viewModel.WaterMark = watermark;

                PromotionViewModel promotion = new PromotionViewModel();

                if (System.IO.File.Exists(magicMirrorTemplatePath + branch.EmailHTMLTemplateFolderName + "\\images2\\" + branch.PromotionalImage1))
                {
                    promotion.promotionName = branch.PromotionalImage1;
                    promotion.promotionPath = magicMirrorTemplateURL + branch.EmailHTMLTemplateFolderName + "/images2/" + branch.PromotionalImage1;
                    promotion.promotionExist = true;
                }
                else
                {
                    promotion.promotionName = "";
                    promotion.promotionPath = "";
                    promotion.promotionExist = false;
                }

                viewModel.Promotion = promotion;

                List<EmailCustomizationBranchesViewModel> emailCustomizationBranchesViewModel = new List<EmailCustomizationBranchesViewModel>();

                var branches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                // Branches are materialised with ToList before the loop because the loop may save
                // branches and the customization record while iterating.
                foreach (var item in branches.ToList())
                {
                    int count = 0;

                    EmailCustomizationBranchesViewModel viewBranches = new EmailCustomizationBranchesViewModel();

                    viewBranches.BranchName = item.BranchName;

                    if (customization != null)
                    {
                        // Versions are compared as strings. A different version marks the branch
                        // "Not Updated" and an equal one marks it "Updated". With no customization
                        // record, the status stays unset in the view.
                        if (item.EmailCustomizationVersion != customization.EmailCustomizationVersion)
                        {
                            item.EmailCustomizationStatus = "Not Updated";

                            // When either side is null, both are set to "0" and saved. For
                            // example, a branch at null against a company at "3" is shown as "Not
                            // Updated" in this request, but both now hold "0" and match on the
                            // next load. Without a null, the status is set on the entity but not
                            // saved here.
                            if (item.EmailCustomizationVersion == null || customization.EmailCustomizationVersion == null)
                            {
                                item.EmailCustomizationVersion = "0";
                                item.EmailCustomizationLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                                mmBranchService.UpdateMMBranch(item);

                                customization.EmailCustomizationVersion = "0";
                                mmBranchService.UpdateMMCustomizationSetting(customization);
                            }

                            viewBranches.EmailCustomizationStatus = item.EmailCustomizationStatus;
                        }
                        else if (item.EmailCustomizationVersion == customization.EmailCustomizationVersion)
                        {
                            item.EmailCustomizationStatus = "Updated";

                            if (item.EmailCustomizationVersion == null || customization.EmailCustomizationVersion == null)
                            {
                                item.EmailCustomizationVersion = "0";
                                item.EmailCustomizationLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                                mmBranchService.UpdateMMBranch(item);

                                customization.EmailCustomizationVersion = "0";
                                mmBranchService.UpdateMMCustomizationSetting(customization);
                            }

                            viewBranches.EmailCustomizationStatus = item.EmailCustomizationStatus;
                        }
                    }

                    // A last-update value of 0 means none was recorded, and the current time is
                    // shown in its place. Otherwise the stored timestamp is converted back with
                    // Utility.ConvertToDateTime.
                    if (item.EmailCustomizationLastUpdate == 0)
                        viewBranches.EmailCustomizationLastUpdate = DateTime.Now;
                    else
                        viewBranches.EmailCustomizationLastUpdate = Utility.ConvertToDateTime(item.EmailCustomizationLastUpdate);

                    viewBranches.MagicMirrorCount = count++;

                    emailCustomizationBranchesViewModel.Add(viewBranches);
                }

                viewModel.EmailCustomizationBranchesView = emailCustomizationBranchesViewModel;
            }

            return View(viewModel);
        }
        /// <summary>
        /// Same flow as Update_Voucher for the email customization version. Selected branches take
        /// the company version, status "Updated" and a fresh timestamp.
        /// </summary>
        [HttpPost]
        public ActionResult Update_EmailCustomizationMasterCopy(List<string> emailCustomization)
        {
            var customization = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            var branches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

            foreach (var branch in branches)
            {
                foreach (var item in emailCustomization)
                {
                    if (branch.BranchName == item)
                    {
                        if (customization != null)
                        {
                            branch.EmailCustomizationVersion = customization.EmailCustomizationVersion;
                            branch.EmailCustomizationStatus = "Updated";
                            branch.UpdatedDate = DateTime.Now;
                            branch.EmailCustomizationLastUpdate = Utility.ConvertToTimestamp(branch.UpdatedDate);
                            mmBranchService.UpdateMMBranch(branch);
                        }
                    }
                }
            }

            return Json("C", JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region Social Media Master Copy
        /// <summary>
        /// Social-media counterpart of EmailCustomizationMasterCopy. It fills the description
        /// fields from the first branch and builds the per-branch status list with the same
        /// null-to-"0" normalisation.
        /// </summary>
        public ActionResult MasterCopySocialMedia()
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            MMSocialMediaViewModel viewModel = new MMSocialMediaViewModel();

            var customization = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            // Despite its name, this holds the single first branch or null. The branch list is
            // loaded below even when it is null, so the status list is built either way.
            var branches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            if (branches != null)
            {
                viewModel.EmailFbAlbumDescription = branches.EmailFbAlbumDescription;
                viewModel.TwitterDescription = branches.TwitterDescription;
                viewModel.UpdatedDate = branches.UpdatedDate;
            }

            List<SocialMediaCustomizationBranchesViewModel> fbTwitterBranchesViewModel = new List<SocialMediaCustomizationBranchesViewModel>();

            var branchesList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

            foreach (var item in branchesList.ToList())
            {
                int count = 0;

                SocialMediaCustomizationBranchesViewModel viewBranches = new SocialMediaCustomizationBranchesViewModel();

                viewBranches.BranchName = item.BranchName;

                if (customization != null)
                {
                    // A differing string version gives "Not Updated" and an equal one gives
                    // "Updated". When either side is null, both are reset to "0" and saved,
                    // exactly as in the email page.
                    if (item.SocialMediaCustomizationVersion != customization.SocialMediaCustomizationVersion)
                    {
                        item.SocialMediaCustomizationStatus = "Not Updated";

                        if (item.SocialMediaCustomizationVersion == null || customization.SocialMediaCustomizationVersion == null)
                        {
                            item.SocialMediaCustomizationVersion = "0";
                            item.SocialMediaCustomizationLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(item);

                            customization.SocialMediaCustomizationVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(customization);
                        }

                        viewBranches.SocialMediaCustomizationStatus = item.SocialMediaCustomizationStatus;
                    }
                    else if (item.SocialMediaCustomizationVersion == customization.SocialMediaCustomizationVersion)
                    {
                        item.SocialMediaCustomizationStatus = "Updated";

                        if (item.SocialMediaCustomizationVersion == null || customization.SocialMediaCustomizationVersion == null)
                        {
                            item.SocialMediaCustomizationVersion = "0";
                            item.SocialMediaCustomizationLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(item);

                            customization.SocialMediaCustomizationVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(customization);
                        }

                        viewBranches.SocialMediaCustomizationStatus = item.SocialMediaCustomizationStatus;
                    }
                }

                // A stored 0 is treated as never updated, and the current time is displayed
                // instead.
                if (item.SocialMediaCustomizationLastUpdate == 0)
                    viewBranches.SocialMediaCustomizationLastUpdate = DateTime.Now;
                else
                    viewBranches.SocialMediaCustomizationLastUpdate = Utility.ConvertToDateTime(item.SocialMediaCustomizationLastUpdate);

                viewBranches.MagicMirrorCount = count++;

                fbTwitterBranchesViewModel.Add(viewBranches);
            }

            viewModel.SocialMediaCustomizationBranchesView = fbTwitterBranchesViewModel;

            return View(viewModel);
        }
        /// <summary>
        /// Copies the company's social-media version to each branch whose name appears in the
        /// posted list and returns "C".
        /// </summary>
        [HttpPost]
        public ActionResult Update_SocialMediaCustomizationMasterCopy(List<string> socialMediaCustomization)
        {
            var customization = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            var branches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

            foreach (var branch in branches)
            {
                foreach (var item in socialMediaCustomization)
                {
                    if (branch.BranchName == item)
                    {
                        if (customization != null)
                        {
                            branch.SocialMediaCustomizationVersion = customization.SocialMediaCustomizationVersion;
                            branch.SocialMediaCustomizationStatus = "Updated";
                            branch.UpdatedDate = DateTime.Now;
                            branch.SocialMediaCustomizationLastUpdate = Utility.ConvertToTimestamp(branch.UpdatedDate);
                            mmBranchService.UpdateMMBranch(branch);
                        }
                    }
                }
            }

            return Json("C", JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region Camera Setting
        /// <summary>
        /// Builds the camera settings page. It loads the settings and branches, makes sure each
        /// branch's image folders exist, and lists their images oldest first, marking the
        /// SingleShot ones as test images.
        /// </summary>
        public ActionResult CameraSetting()
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            // A savemessage query value is carried into the session for the view, and an absent
            // one clears any earlier message to "".
            if (string.IsNullOrEmpty(Request.QueryString["savemessage"]))
                Session["savemessage"] = "";
            else
                Session["savemessage"] = Request.QueryString["savemessage"];

            MMCameraSettingViewModel dataModel = new MMCameraSettingViewModel();

            // Only the "superadmin" role loads settings for all companies. Every other role is
            // limited to MyHelper.CompanyCode.
            if (MyHelper.Role != "superadmin")
                dataModel = mmCameraSettingCompositeService.GetCameraSetting(MyHelper.CompanyCode);
            else
                dataModel = mmCameraSettingCompositeService.GetCameraSetting();

            ViewData["CameraSetting"] = dataModel.mmCameraSettingList;

            string companyCodeChecker = string.Empty;
            string prevCompanyName = string.Empty;

            List<CameraSettingImageViewModel> cameraSettingImageList = new List<CameraSettingImageViewModel>();

            foreach (var branch in dataModel.mmBranchList)
            {
                // The company name is looked up only when the company code differs from the
                // previous branch's. For codes A, A, B this gives two lookups, and the last name
                // found is reused for consecutive branches of the same company.
                if (companyCodeChecker != branch.CompanyCode)
                {
                    Models.Company company = new Models.Company();
                    company = companyService.GetMany(m => m.CompanyCode == branch.CompanyCode).FirstOrDefault();
                    prevCompanyName = company.CompanyName;
                    company = null;
                }

                companyCodeChecker = branch.CompanyCode;


                if (!Directory.Exists(magicMirror + prevCompanyName))
                {
                    Directory.CreateDirectory(magicMirror + prevCompanyName);
                }

                // Branch folder names drop all spaces, so a branch named "North Hall" maps to
                // "NorthHall" in both the folder path and the image URLs.
                if (!Directory.Exists(magicMirror + prevCompanyName + "\\" + branch.BranchName.Replace(" ", "")))
                {
                    Directory.CreateDirectory(magicMirror + prevCompanyName + "\\" + branch.BranchName.Replace(" ", ""));
                }

                if (!Directory.Exists(magicMirror + prevCompanyName + "\\" + branch.BranchName.Replace(" ", "") + "\\SingleShot"))
                {
                    Directory.CreateDirectory(magicMirror + prevCompanyName + "\\" + branch.BranchName.Replace(" ", "") + "\\SingleShot");
                }

                // Lists only the files directly in the branch folder. The SingleShot subfolder is
                // read separately below.
                string[] fileList = Directory.GetFiles(magicMirror + prevCompanyName + "\\" + branch.BranchName.Replace(" ", "") + "\\");

                foreach (string filePath in fileList)
                {
                    CameraSettingImageViewModel cameraSettingImage = new CameraSettingImageViewModel();
                    FileInfo fileInfo = new FileInfo(filePath);


                    cameraSettingImage.BranchId = branch.BranchID.ToString();
                    // The last four characters are cut off the file name, which removes a dot and
                    // a three-letter extension. For example, "shot01.jpg" becomes "shot01".
                    cameraSettingImage.ImageName = Path.GetFileName(filePath).Substring(0, Path.GetFileName(filePath).Length - 4);


                    // The file's creation time becomes the timestamp used to sort all images
                    // below.
                    cameraSettingImage.ImageDateTime = Utility.ConvertToTimestamp(System.IO.File.GetCreationTime(filePath));
                    cameraSettingImage.ImageURL = tormeToURL + "MagicMirror/" + prevCompanyName + "/" + branch.BranchName.Replace(" ", "") + "/" + Path.GetFileName(filePath);

                    cameraSettingImage.isTestImage = false;

                    cameraSettingImageList.Add(cameraSettingImage);

                    cameraSettingImage = null;
                }


                // SingleShot holds the images flagged as test images. Their URLs include the
                // SingleShot segment.
                string[] fileSingleList = Directory.GetFiles(magicMirror + prevCompanyName + "\\" + branch.BranchName.Replace(" ", "") + "\\SingleShot\\");

                foreach (string filePath in fileSingleList)
                {
                    CameraSettingImageViewModel cameraSettingImage = new CameraSettingImageViewModel();
                    FileInfo fileInfo = new FileInfo(filePath);

                    cameraSettingImage.BranchId = branch.BranchID.ToString();
                    cameraSettingImage.ImageName = Path.GetFileName(filePath).Substring(0, Path.GetFileName(filePath).Length - 4);

                    cameraSettingImage.ImageDateTime = Utility.ConvertToTimestamp(System.IO.File.GetCreationTime(filePath));
                    cameraSettingImage.ImageURL = tormeToURL + "MagicMirror/" + prevCompanyName + "/" + branch.BranchName.Replace(" ", "") + "/SingleShot/" + Path.GetFileName(filePath);

                    cameraSettingImage.isTestImage = true;

                    cameraSettingImageList.Add(cameraSettingImage);

                    cameraSettingImage = null;
                }
            }

            // Images from all branches and both folders are merged into one list in ascending
            // creation-time order. The same ordered list is also put in ViewData.
            dataModel.cameraSettingImageViewModelList = cameraSettingImageList.OrderBy(n => n.ImageDateTime);

            ViewData["CameraSettingImage"] = dataModel.cameraSettingImageViewModelList;

            return View(dataModel);
        }
        #region SaveCameraSetting
        /// <summary>
        /// Creates or updates the single camera setting for a branch, stamps it with the current
        /// time and returns "branchId-companyCode", such as "12-ABC", so the caller can tell which
        /// row was saved.
        /// </summary>
        [HttpPost]
        public ActionResult Save_CameraSetting(string branchId, string companyCode, string ios, string av, string tv, string aeMode)
        {
            bool isUpdate = false;

            Models.MMCameraSetting mmCameraSettings = new Models.MMCameraSetting();
            // The lookup is by branch ID alone. The first match is updated, and a new record is
            // created when none exists.
            mmCameraSettings = mmCameraSettingService.GetMany(n => n.BranchId == branchId).FirstOrDefault();
            if (mmCameraSettings == null)
                mmCameraSettings = new Models.MMCameraSetting();
            else
                isUpdate = true;

            mmCameraSettings.BranchId = branchId;
            mmCameraSettings.CompanyCode = companyCode;
            mmCameraSettings.Mode = aeMode;
            // The ios parameter carries the ISO value.
            mmCameraSettings.ISO = ios;
            mmCameraSettings.AV = av;
            mmCameraSettings.TV = tv;

            mmCameraSettings.UpdatedDateTime = DateTime.Now;

            if (isUpdate)
                mmCameraSettingService.UpdateMMCameraSetting(mmCameraSettings);
            else
                mmCameraSettingService.CreateMMCameraSetting(mmCameraSettings);

            mmCameraSettings = null;

            return Json(branchId + "-" + companyCode, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #endregion
        #region DownloadCSVWeekly
        /// <summary>
        /// Returns a CSV of the branch's logs, combining database rows with rows from the named log
        /// file that are not already present. A branch outside the current company is refused with
        /// HTTP 403.
        /// </summary>
        public FileContentResult DownloadCSVWeekly(string branchId, string branchName, string mmLogFile)
        {
            // Convert.ToInt32 throws a FormatException on a non-numeric branchId before any data
            // is read.
            if (!mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).Any(m => m.BranchID == Convert.ToInt32(branchId)))
            {
                throw new HttpException(403, "Branch not accessible.");
            }
            bool isFile = false;

            List<Models.MMLog> mmLogs = new List<Models.MMLog>();

            mmLogs = mmPhotoGalleryService.GetByBranchId(Convert.ToInt32(branchId));

            // The file is read only when it exists and its resolved path stays inside the
            // magicMirror folder. Otherwise, only database logs are exported.
            isFile = Utility.checkFileExist(mmLogFile) && IsInsideFolder(magicMirror, mmLogFile);

            if (isFile)
            {
                int i = 0;
                string lines;
                using (StreamReader reader = new StreamReader(magicMirror + mmLogFile))
                {
                    while ((lines = reader.ReadLine()) != null)
                    {
                        i++;
                        bool isExists = false;
                        if (i > 1)
                        {
                            string[] parts = lines.Split(',');

                            // Column 8 is the user ID, and it decides duplicates.
                            var userId = parts[8];

                            // Rows are checked against mmLogs, which also grows with rows added
                            // from this file. A user already in the database, or earlier in the
                            // file, is skipped.
                            foreach (var item in mmLogs)
                            {
                                if (item.UserId.ToString() == userId)
                                {
                                    isExists = true;
                                    break;
                                }
                            }

                            if (!isExists)
                            {
                                Models.MMLog mmLog = new Models.MMLog();
                                mmLog.CompanyId = Convert.ToInt32(parts[0]);
                                mmLog.CompanyName = parts[1];
                                mmLog.BranchId = Convert.ToInt32(parts[2]);
                                mmLog.BranchCode = parts[3];
                                mmLog.BranchName = parts[4];
                                mmLog.MMVersionId = Convert.ToInt32(parts[5]);
                                mmLog.MMVersionType = parts[6];
                                mmLog.MMVersionName = parts[7];
                                mmLog.UserId = new Guid(parts[8]);
                                // Only the exact text "Yes" sets a flag. Any other value,
                                // including "yes", gives false.
                                if (parts[9] == "Yes")
                                    mmLog.TakePhoto = true;
                                else
                                    mmLog.TakePhoto = false;
                                if (parts[10] == "Yes")
                                    mmLog.SendEmail = true;
                                else
                                    mmLog.SendEmail = false;
                                mmLog.EmailAddress = parts[11];
                                mmLog.CustomerName = parts[12];
                                mmLog.PhoneNumber = parts[13];
                                mmLog.YearOfBirth = Convert.ToInt32(parts[14]);
                                mmLog.MonthOfBirth = Convert.ToInt32(parts[15]);
                                mmLog.DayOfBirth = Convert.ToInt32(parts[16]);
                                // The date column is read as day/month/year followed by a space
                                // and the time. It is rebuilt as year-month-day plus the time
                                // before Convert.ToDateTime parses it.
                                var datetimeparts = parts[17].Split('/');
                                var timepart = datetimeparts[2].Split(' ');
                                var datetime = timepart[0] + "-" + datetimeparts[1] + "-" + datetimeparts[0] + " " + timepart[1];
                                mmLog.CreatedDateTime = Convert.ToDateTime(datetime);
                                mmLog.City = parts[18];
                                mmLog.Country = parts[19];
                                mmLog.PreferredCommunicationFrequency = parts[20];
                                mmLog.PreferredCommunicationTypes = parts[21];
                                mmLog.PreferredCommunicationLanguage = parts[22];
                                mmLog.DataSource = parts[23];
                                mmLog.Other = parts[24];
                                mmLog.Score = Convert.ToInt32(parts[25]);
                                mmLog.Rank = Convert.ToInt32(parts[26]);
                                if (parts[27] == "Yes")
                                    mmLog.PostToFacebook = true;
                                else
                                    mmLog.PostToFacebook = false;
                                mmLog.FacebookId = parts[28];
                                mmLog.FacebookUsername = parts[29];
                                if (parts[30] == "Yes")
                                    mmLog.PostToTwitter = true;
                                else
                                    mmLog.PostToTwitter = false;
                                mmLog.TwitterId = parts[31];
                                mmLog.TwitterUsername = parts[32];
                                if (parts[33] == "Yes")
                                    mmLog.PrintVoucher = true;
                                else
                                    mmLog.PrintVoucher = false;
                                mmLog.ItemBrowse = parts[34];
                                mmLog.KinectInterpretation = parts[35];
                                mmLog.PhotoFiles = parts[36];
                                if (parts[37] == "Yes")
                                    mmLog.Disclaimer = true;
                                else
                                    mmLog.Disclaimer = false;

                                mmLogs.Add(mmLog);
                            }
                        }
                    }
                }
            }

            // Database and file rows are exported together in ascending CreatedDateTime order and
            // encoded as UTF-8 bytes.
            String csv = ListToCSV(mmLogs.OrderBy(m => m.CreatedDateTime).ToList());

            var file = Encoding.UTF8.GetBytes(csv);

            // The download name is the branch name followed by "Weekly.csv", so "Central" becomes
            // "CentralWeekly.csv".
            var fileName = branchName + "Weekly.csv";
            var contentType = "text/csv";

            mmLogs = null;

            return File(file, contentType, fileName);
        }

        /// <summary>
        /// Tells whether baseFolder plus relativePath resolves to a location under baseFolder once
        /// "." and ".." segments are applied. An empty base folder means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string relativePath)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator keeps a sibling folder from matching by prefix. For example,
            // a root of "C:\mm" would otherwise accept "C:\mm2\log.csv".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            // The relative path is appended by plain string concatenation, the same way the caller
            // opens the file, so the check covers the exact path that is read.
            string fullPath = Path.GetFullPath((baseFolder ?? string.Empty) + relativePath);
            // The comparison ignores case, so a difference only in letter case still counts as
            // inside.
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
