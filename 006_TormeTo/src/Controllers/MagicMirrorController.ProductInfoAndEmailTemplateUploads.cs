/*
 * Handles company-scoped uploads and status tracking for product data, email-template images and
 * vouchers, and builds branch log CSV downloads. Uploaded product CSV and zip files land in the
 * company's Temp folder and are handed to CheckProductImage. Each product upload bumps one shared
 * version counter on the company's customization setting and marks every branch "Not Updated". The
 * GET views later compare each branch's stored version with that counter to show "Updated" or "Not
 * Updated", and the Update_* actions copy the counter onto the selected branches. Session keys
 * droplistnum and indexlist carry the menu position across these redirects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Text;

namespace TormeTo.Controllers
{
    public partial class MagicMirrorController : Controller
    {
        /// <summary>
        /// Accepts a product CSV, a product image archive, or both, and picks one of three branches
        /// by which of them is null. When both are null no branch runs, nothing is saved or
        /// versioned, and the request just redirects back to the GET view.
        /// </summary>
        [HttpPost]
        public ActionResult ProductInfoImage(HttpPostedFileBase productImage,
            HttpPostedFileBase productCSV)
        {
            //sessions for save session menu and index
            string droplistnum = Convert.ToString(Session["droplistnum"]);
            // Convert.ToString turns a missing session value into an empty string, so the value
            // written back and the redirect route values are never null.
            Session["droplistnum"] = droplistnum;
            string indexlist = Convert.ToString(Session["indexlist"]);
            Session["indexlist"] = indexlist;
            // --

            //update customization
            MMCustomizationSetting customization = mmBranchService
                .GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            // --

            // uploadnya image dan csv
            if (productImage == null && productCSV != null)
            {
                // CSV-only upload: Path.GetFileName keeps just the file name from the
                // client-supplied path before it is joined to the Temp folder.
                var csvFilename = Path.GetFileName(productCSV.FileName);
                // Path.Combine with a single argument returns it unchanged, so the folder path
                // comes purely from the concatenation and keeps its trailing backslash.
                var csvFilePath = Path.Combine(magicMirror+ MyHelper.CompanyName + "\\Temp\\");

                // The file has to be on disk before CheckProductImage runs, because it receives
                // the saved path; the empty strings stand for the image path and name that are
                // absent in this case.
                productCSV.SaveAs(csvFilePath + csvFilename);
                this.CheckProductImage(csvFilePath + csvFilename, "", "");

                //update customization version
                if (customization != null)
                {
                    // A setting that has never been versioned starts from "0", so the first upload
                    // produces version "1".
                    if (string.IsNullOrEmpty(customization.ProductCSVVersion))
                        customization.ProductCSVVersion = "0";

                    // The counter is stored as a string and bumped numerically, e.g. "4" becomes
                    // "5". A value that is not a whole number makes Convert.ToInt32 throw, and
                    // then nothing below is saved.
                    customization.ProductCSVVersion =
                        (Convert.ToInt32(customization.ProductCSVVersion) + 1).ToString();
                    // The image version is set to the same value as the CSV version, so one
                    // counter covers both kinds of product upload whichever file was sent.
                    customization.ProductImageVersion = customization.ProductCSVVersion;
                    mmBranchService.UpdateMMCustomizationSetting(customization);
                    //update status magic mirror branches
                    var mmBranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
                    // Every branch of the company is marked stale for both CSV and image. The
                    // branches' own version fields are left alone, so the GET view still finds
                    // them different from the new counter.
                    foreach (var item1 in mmBranches)
                    {
                        item1.ProductCSVStatus = "Not Updated";
                        item1.ProductImageStatus = item1.ProductCSVStatus;
                        mmBranchService.UpdateMMBranch(item1);
                    }
                }
                // --
            }
            else if (productCSV == null && productImage != null)
            {
                // Image-only upload: the archive is saved in the same Temp folder used for CSV
                // files.
                var imageFilename = Path.GetFileName(productImage.FileName);
                var imageFilePath = Path.Combine(magicMirror+ MyHelper.CompanyName + "\\Temp\\");


                productImage.SaveAs(imageFilePath + imageFilename); // upload ke temp folder
                // The last four characters are cut off the file name to get the name passed to
                // CheckProductImage, e.g. "spring.zip" becomes "spring". A name shorter than four
                // characters makes Substring throw.
                this.CheckProductImage("", imageFilePath + imageFilename,
                    imageFilename.Substring(0, imageFilename.Length - 4)); // proses ekstrak

                //update customization version
                if (customization != null)
                {
                    // Same versioning as the CSV-only path: the counter is incremented once,
                    // mirrored to the image version, and every branch is marked "Not Updated".
                    if (string.IsNullOrEmpty(customization.ProductCSVVersion))
                        customization.ProductCSVVersion = "0";

                    customization.ProductCSVVersion =
                        (Convert.ToInt32(customization.ProductCSVVersion) + 1).ToString();
                    customization.ProductImageVersion = customization.ProductCSVVersion;
                    mmBranchService.UpdateMMCustomizationSetting(customization);
                    //update status magic mirror branches
                    var mmBranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
                    foreach (var item1 in mmBranches)
                    {
                        item1.ProductCSVStatus = "Not Updated";
                        item1.ProductImageStatus = item1.ProductCSVStatus;
                        mmBranchService.UpdateMMBranch(item1);
                    }
                }
                // --
            }
            else if (productImage != null && productCSV != null)
            {
                // Both files uploaded: both are saved in Temp and passed to a single
                // CheckProductImage call. The version is therefore bumped only once, not once per
                // file.
                var imageFilename = Path.GetFileName(productImage.FileName);
                var csvFilename = Path.GetFileName(productCSV.FileName);
                var filePath = Path.Combine(magicMirror+ MyHelper.CompanyName + "\\Temp\\");


                // Both files are written before CheckProductImage is called, so it sees the CSV
                // and the archive together.
                productCSV.SaveAs(filePath + csvFilename);
                productImage.SaveAs(filePath + imageFilename);
                this.CheckProductImage(filePath + csvFilename, filePath + imageFilename,
                    imageFilename.Substring(0, imageFilename.Length - 4)); // proses ekstrak

                //update customization version
                if (customization != null)
                {
                    if (string.IsNullOrEmpty(customization.ProductCSVVersion))
                        customization.ProductCSVVersion = "0";

                    customization.ProductCSVVersion =
                        (Convert.ToInt32(customization.ProductCSVVersion) + 1).ToString();
                    customization.ProductImageVersion = customization.ProductCSVVersion;
                    mmBranchService.UpdateMMCustomizationSetting(customization);
                    //update status magic mirror branches
                    var mmBranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
                    foreach (var item1 in mmBranches)
                    {
                        item1.ProductCSVStatus = "Not Updated";
                        item1.ProductImageStatus = item1.ProductCSVStatus;
                        mmBranchService.UpdateMMBranch(item1);
                    }
                }
                // --
            }
            // --

            return RedirectToAction("ProductInfoImage", "MagicMirror", new {droplistnum, indexlist});
        }

        /// <summary>
        /// Builds the product upload page: it makes sure the folders exist, counts the files,
        /// describes the current Temp and CSV files, and lists each branch's sync status.
        /// </summary>
        public ActionResult ProductInfoImage()
        {
            //sessions for save session menu and index, after process add or delete and update going back to menu and index
            Session["droplistnum"] = Request.QueryString["MenuId"];
            // The menu position is taken from the query string on every visit, so a request
            // without MenuId or indexlist stores null in the session.
            Session["indexlist"] = Request.QueryString["indexlist"];
            // --

            // get current customization version
            MMCustomizationSetting customization = mmBranchService
                .GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            // --

            ProductInfoViewModel _productInfoViewModel = new ProductInfoViewModel();

            // temp path csv and image folder
            string tempPath = Path.Combine(magicMirror+ MyHelper.CompanyName + "\\Temp\\");
            // Temp holds raw uploads, CSV holds the CSV files found in the CSV folder, and Images
            // is where the archive contents are counted.
            string csvshiftedpath = Path.Combine(magicMirror+ MyHelper.CompanyName + "\\CSV\\");

            // images and csv path
            string imageFile = magicMirror+ MyHelper.CompanyName + "\\Images\\"; // extracted path images folder
            // --

            // create folder if needed
            this.CreateFolderIfNeeded(tempPath);
            // The folders are created before Directory.GetFiles and DirectoryInfo.GetFiles read
            // them, because enumerating a folder that does not exist throws.
            this.CreateFolderIfNeeded(csvshiftedpath);
            this.CreateFolderIfNeeded(imageFile); // where images extract
            // --

            // count csv
            int countCSV = CheckProductCsvImage();
            // --

            // count image
            DirectoryInfo images = new DirectoryInfo(magicMirror+ MyHelper.CompanyName + "\\Images\\");
            // The image count is the number of files directly inside Images; subfolders are not
            // counted.
            int countImage = images.GetFiles().Length;
            // --

            //productImageInfo view

            // get file from temp folder path
            string[] files = Directory.GetFiles(magicMirror+ MyHelper.CompanyName + "\\Temp\\");
            // Both listings read top-level files only, and their order comes from the file system.
            string[] filescsv = Directory.GetFiles(magicMirror+ MyHelper.CompanyName + "\\CSV\\");
            // --

            List<ProductInfoImageViewModel> productInfoImage = new List<ProductInfoImageViewModel>();
            // A single view model collects fields from every file. When several zip or CSV files
            // are present, the last one enumerated supplies the values shown.
            ProductInfoImageViewModel productInfoImageViewModel = new ProductInfoImageViewModel();

            // get name of images and csv for viewing
            foreach (string filePath in files)
            {
                FileInfo file = new FileInfo(filePath);

                // The extension check is an ordinal comparison, so "promo.ZIP" matches neither
                // ".zip" nor ".csv" and is not shown.
                if (Path.GetExtension(filePath) == ".zip")
                {
                    productInfoImageViewModel.imageName = Path.GetFileName(filePath);
                    productInfoImageViewModel.imageUploadedDate = System.IO.File.GetLastWriteTime(filePath);
                    productInfoImageViewModel.imagePath =
                        magicMirror+ MyHelper.CompanyName + "\\Temp\\" + Path.GetFileName(filePath);
                    // The size is in whole kilobytes by integer division, e.g. 1500 bytes shows as
                    // 1 and 900 bytes as 0.
                    productInfoImageViewModel.imageSize = file.Length / 1024;
                }

                // For a CSV in Temp only its path is recorded; the name, date and size fields are
                // filled from zip files and the CSV folder.
                if (Path.GetExtension(filePath) == ".csv")
                {
                    productInfoImageViewModel.csvPath =
                        magicMirror + MyHelper.CompanyName + "\\Temp\\" + Path.GetFileName(filePath);
                }
            }

            // Each file in the CSV folder overwrites the shifted-CSV fields, so the last file
            // listed is the one reported.
            foreach (string filePath in filescsv)
            {
                productInfoImageViewModel.shiftedcsvName = Path.GetFileName(filePath);
                productInfoImageViewModel.shiftedcsvDate = System.IO.File.GetLastWriteTime(filePath);
                productInfoImageViewModel.shiftedcsbPath =
                    magicMirror + MyHelper.CompanyName + "\\CSV\\" + Path.GetFileName(filePath);
            }

            // The list always holds exactly one element, even when both folders are empty and
            // every field keeps its default.
            productInfoImage.Add(productInfoImageViewModel);
            _productInfoViewModel.ProductImageInfo = productInfoImage;
            // --

            //branchesView

            // get branches and their product image and csv status
            List<BranchesViewModel> branchesView = new List<BranchesViewModel>();

            // ToList below loads all of the company's branches before the loop starts, so the
            // updates made inside the loop do not disturb the enumeration.
            var mmbranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
            foreach (MMBranch mmbranch in mmbranches.ToList())
            {
                int i = 0;
                var branchView = new BranchesViewModel();
                branchView.BranchName = mmbranch.BranchName;

                if (customization != null)
                {
                    // String equality decides the status: for example branch "3" against counter
                    // "5" gives "Not Updated", and "5" against "5" gives "Updated". When no
                    // customization row exists, the status stays unset.
                    if (mmbranch.ProductCSVVersion != customization.ProductCSVVersion)
                    {
                        mmbranch.ProductCSVStatus = "Not Updated";
                        mmbranch.ProductImageStatus = mmbranch.ProductCSVStatus;

                        // When exactly one version is null, both are reset to "0" and both records
                        // are saved. Because the status was already set above, this branch still
                        // shows "Not Updated" on this visit, and matches on the next one.
                        if (mmbranch.ProductCSVVersion == null || customization.ProductCSVVersion == null)
                        {
                            mmbranch.ProductCSVVersion = "0";
                            mmbranch.ProductCSVLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmbranch.ProductImageVersion = mmbranch.ProductCSVVersion;
                            mmbranch.ProductImageLastUpdate = mmbranch.ProductCSVLastUpdate;
                            mmBranchService.UpdateMMBranch(mmbranch);
                            customization.ProductCSVVersion = "0";
                            customization.ProductImageVersion = customization.ProductCSVVersion;
                            mmBranchService.UpdateMMCustomizationSetting(customization);
                        }

                        // Only the CSV status goes to the view; the image status is kept equal to
                        // it on the entity and is not shown separately.
                        branchView.ProductCSVStatus = mmbranch.ProductCSVStatus;
                    }
                    else if (mmbranch.ProductCSVVersion == customization.ProductCSVVersion)
                    {
                        // In C#, two null strings compare equal, so a branch and a setting that
                        // both lack a version land here and are reset to "0" by the block below.
                        mmbranch.ProductCSVStatus = "Updated";
                        mmbranch.ProductImageStatus = mmbranch.ProductCSVStatus;

                        // UpdateMMBranch is called only inside this null-version block, which also
                        // persists the status assigned just above.
                        if (mmbranch.ProductCSVVersion == null || customization.ProductCSVVersion == null)
                        {
                            mmbranch.ProductCSVVersion = "0";
                            mmbranch.ProductCSVLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmbranch.ProductImageVersion = mmbranch.ProductCSVVersion;
                            mmbranch.ProductImageLastUpdate = mmbranch.ProductCSVLastUpdate;
                            mmBranchService.UpdateMMBranch(mmbranch);
                            customization.ProductCSVVersion = "0";
                            customization.ProductImageVersion = customization.ProductCSVVersion;
                            mmBranchService.UpdateMMCustomizationSetting(customization);
                        }

                        branchView.ProductCSVStatus = mmbranch.ProductCSVStatus;
                    }
                }

                // A stored timestamp of 0 means the branch was never stamped, so the view shows
                // the current time in its place.
                if (mmbranch.ProductCSVLastUpdate == 0)
                    branchView.ProductCSVLastUpdate = DateTime.Now;
                else
                    branchView.ProductCSVLastUpdate = Utility.ConvertToDateTime(mmbranch.ProductCSVLastUpdate);

                branchView.MagicMirrorCount = i++;
                branchesView.Add(branchView);
            }

            // There is one row per branch, in the order GetMany returns them.
            _productInfoViewModel.BranchesView = branchesView;
            // --

            _productInfoViewModel.countCSV = countCSV;
            _productInfoViewModel.countImage = countImage;

            return View(_productInfoViewModel);
        }

        /// <summary>
        /// Replaces the company's email-template logo. The file is always stored as logo.png in the
        /// template's images folder, and the branch record points at that fixed name.
        /// </summary>
        [HttpPost]
        public ActionResult Email_templateLogo(HttpPostedFileBase emailTemplate_Logo)
        {
            // The session values are normalised the same way as in the product upload action, so
            // the redirects below carry the same menu position.
            string droplistnum = Convert.ToString(Session["droplistnum"]);
            Session["droplistnum"] = droplistnum;
            string indexlist = Convert.ToString(Session["indexlist"]);
            Session["indexlist"] = indexlist;

            // uploadnya images
            MMBranch mmBranch = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            // Without a branch there is no template folder name, and without a file there is
            // nothing to save, so both cases return to the editor unchanged.
            if (mmBranch == null || emailTemplate_Logo == null)
                return RedirectToAction("EditMasterCopy", "MagicMirror", new {droplistnum, indexlist});
            // Any uploaded file name is replaced by this fixed name, so the template can always
            // refer to the same image.
            string logoimage = "logo.png";

            // The template folder comes from the first branch GetMany returns for the company, so
            // a single folder serves the whole company.
            var path = Path.Combine(magicMirrorTemplatePath + mmBranch.EmailHTMLTemplateFolderName + "\\images"); //path for email template promoted
            this.CreateFolderIfNeeded(path);

            string[] files = Directory.GetFiles(magicMirrorTemplatePath + mmBranch.EmailHTMLTemplateFolderName +
                                                "\\images");

            // Any existing logo.png is deleted before the new upload is saved under the same name;
            // other files in the folder are kept.
            foreach (string file in files)
            {
                if (Path.GetFileName(file) == logoimage)
                {
                    System.IO.File.Delete(file);
                }
                
            }
            // The path has no trailing separator, so one is added before the fixed file name.
            emailTemplate_Logo.SaveAs(path + "\\" + logoimage);

            //update mmbranch
            if (mmBranch != null)
            {
                // The branch stores the file name only, not the folder path.
                mmBranch.Logo = logoimage;
                mmBranchService.UpdateMMBranch(mmBranch);
            }
            // --

            return RedirectToAction("EditMasterCopy", "MagicMirror", new {droplistnum, indexlist});
        }

        /// <summary>
        /// Replaces the watermark image. It follows the same steps as the logo upload but writes
        /// into images2 under the fixed name watermark.png.
        /// </summary>
        [HttpPost]
        public ActionResult Email_templateWatermark(HttpPostedFileBase emailTemplate_Watermark)
        {
            string droplistnum = Convert.ToString(Session["droplistnum"]);
            Session["droplistnum"] = droplistnum;
            string indexlist = Convert.ToString(Session["indexlist"]);
            Session["indexlist"] = indexlist;

            // uploadnya images
            MMBranch mmBranch = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            if (mmBranch == null || emailTemplate_Watermark == null)
                return RedirectToAction("EditMasterCopy", "MagicMirror", new {droplistnum, indexlist});
            // The fixed name keeps the watermark separate from promotion.png, which shares the
            // images2 folder.
            string watermarkimage = "watermark.png";

            // images2 is created if it is missing, so the listing below does not throw.
            var path2 = Path.Combine(magicMirrorTemplatePath + mmBranch.EmailHTMLTemplateFolderName + "\\images2"); // path for email template promoted
            this.CreateFolderIfNeeded(path2);

            string[] files2 = Directory.GetFiles(magicMirrorTemplatePath + mmBranch.EmailHTMLTemplateFolderName +
                                                 "\\images2");

            // Only a file named exactly watermark.png is deleted; the promotion image in the same
            // folder stays.
            foreach (string file in files2)
            {
                if (Path.GetFileName(file) == watermarkimage)
                {
                    System.IO.File.Delete(file);
                }
                
            }
            // The new upload is saved under the fixed name, whatever the client called the file.
            emailTemplate_Watermark.SaveAs(path2 + "\\" + watermarkimage);

            //update mmbranch
            if (mmBranch != null)
            {
                // Only the first branch's Watermark field is updated and saved.
                mmBranch.Watermark = watermarkimage;
                mmBranchService.UpdateMMBranch(mmBranch);
            }
            // --

            return RedirectToAction("EditMasterCopy", "MagicMirror", new {droplistnum, indexlist});
        }

        /// <summary>
        /// Replaces the promotional image, stored as promotion.png in images2 next to the
        /// watermark, and records it as the branch's first promotional image.
        /// </summary>
        [HttpPost]
        public ActionResult Email_templatePromotion(HttpPostedFileBase emailTemplate_Promotion)
        {
            string droplistnum = Convert.ToString(Session["droplistnum"]);
            Session["droplistnum"] = droplistnum;
            string indexlist = Convert.ToString(Session["indexlist"]);
            Session["indexlist"] = indexlist;

            // uploadnya images
            MMBranch mmBranch = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            if (mmBranch == null || emailTemplate_Promotion == null)
                return RedirectToAction("EditMasterCopy", "MagicMirror", new { droplistnum, indexlist });
            // The file name is fixed, so each upload replaces the previous promotion image.
            string promotionimage = "promotion.png";

            // Same folder as the watermark action, resolved from the first branch's template
            // folder name.
            var path2 = Path.Combine(magicMirrorTemplatePath + mmBranch.EmailHTMLTemplateFolderName + "\\images2"); // path for email template promoted
            this.CreateFolderIfNeeded(path2);

            string[] files2 = Directory.GetFiles(magicMirrorTemplatePath + mmBranch.EmailHTMLTemplateFolderName +
                                                 "\\images2");

            foreach (string file in files2)
            {
                if (Path.GetFileName(file) == promotionimage)
                {
                    System.IO.File.Delete(file);
                }

            }
            // The old promotion.png has already been removed, so the saved file is the only one
            // with that name.
            emailTemplate_Promotion.SaveAs(path2 + "\\" + promotionimage);

            //update mmbranch
            if (mmBranch != null)
            {
                // The name goes into PromotionalImage1; no other promotional image field is
                // touched.
                mmBranch.PromotionalImage1 = promotionimage;
                mmBranchService.UpdateMMBranch(mmBranch);
            }
            // --

            return RedirectToAction("EditMasterCopy", "MagicMirror", new { droplistnum, indexlist });
        }

        /// <summary>
        /// Marks the named branches as synced with the current product CSV and image version. It
        /// returns the JSON string "A" once the loops have finished.
        /// </summary>
        [HttpPost]
        public ActionResult Update_MagicMirror(List<string> branchname)
        {
            // get customization latest version
            MMCustomizationSetting customization = mmBranchService
                .GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode)
                .FirstOrDefault();
            
            // --

            // save status updated        
            var mmbranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
            // Each branch is checked against every posted name, so a name posted twice updates
            // that branch twice. Names that match no branch are ignored, and a null list makes the
            // inner foreach throw.
            foreach (var item in mmbranches)
            {
                foreach (var branch in branchname)
                {
                    if (item.BranchName == branch)
                    {
                        // Without a customization row there is no version to copy, so no branch is
                        // changed, but the JSON response is still returned.
                        if (customization != null)
                        {
                            // Copying the counter makes this branch's version equal to the
                            // setting, so the product view will report it as "Updated".
                            item.ProductCSVVersion = customization.ProductCSVVersion;
                            item.ProductCSVStatus = "Updated";
                            item.UpdatedDate = DateTime.Now;
                            // The timestamp is taken from UpdatedDate, so the two fields hold the
                            // same moment.
                            item.ProductCSVLastUpdate = Utility.ConvertToTimestamp(item.UpdatedDate);
                            item.ProductImageVersion = item.ProductCSVVersion;
                            item.ProductImageStatus = item.ProductCSVStatus;
                            item.ProductImageLastUpdate = item.ProductCSVLastUpdate;
                            // Product CSV and image fields are updated together, keeping image
                            // version, status and time equal to the CSV ones.
                            mmBranchService.UpdateMMBranch(item);
                        }
                    }
                }
            }
            // --
            return Json("A", JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Does the same for video: the matched branches take the customization's video version,
        /// status and timestamp, and the action answers "B".
        /// </summary>
        [HttpPost]
        public ActionResult Update_Video(List<string> video)
        {
            // get customization latest version
            MMCustomizationSetting customization = mmBranchService
                .GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode)
                .FirstOrDefault();

            // --

            // save status updated        
            var mmbranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
            foreach (var item in mmbranches)
            {
                foreach (var branch in video)
                {
                    if (item.BranchName == branch)
                    {
                        if (customization != null)
                        {
                            // Only the video fields and UpdatedDate change; the product and
                            // photo-frame fields keep their values.
                            item.VideoVersion = customization.VideoVersion;
                            item.VideoStatus = "Updated";
                            item.UpdatedDate = DateTime.Now;
                            item.VideoLastUpdate = Utility.ConvertToTimestamp(item.UpdatedDate);
                            mmBranchService.UpdateMMBranch(item);
                        }
                    }
                }
            }
            // --
            return Json("B", JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Does the same for photo frames: the matched branches take the photo-frame image version,
        /// status and timestamp, and the action answers "C".
        /// </summary>
        [HttpPost]
        public ActionResult Update_PhotoFrame(List<string> photoframe)
        {
            // get customization latest version
            MMCustomizationSetting customization = mmBranchService
                .GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode)
                .FirstOrDefault();

            // --

            // save status updated        
            var mmbranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
            foreach (var item in mmbranches)
            {
                foreach (var branch in photoframe)
                {
                    if (item.BranchName == branch)
                    {
                        if (customization != null)
                        {
                            // Only the photo-frame fields and UpdatedDate change on each matched
                            // branch.
                            item.PhotoFrameImageVersion = customization.PhotoFrameImageVersion;
                            item.PhotoFrameImageStatus = "Updated";
                            item.UpdatedDate = DateTime.Now;
                            item.PhotoFrameImageLastUpdate = Utility.ConvertToTimestamp(item.UpdatedDate);
                            mmBranchService.UpdateMMBranch(item);
                        }
                    }
                }
            }
            // --
            return Json("C", JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Streams a branch's log records as a UTF-8 CSV attachment named after branchName.
        /// </summary>
        public FileContentResult DownloadCSV(string branchId, string branchName)
        {
            // The branch id must belong to one of the current company's branches, otherwise the
            // request ends with HTTP 403. A branchId that is not a number makes Convert.ToInt32
            // throw while the branches are checked.
            if (!mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).Any(m => m.BranchID == Convert.ToInt32(branchId)))
            {
                throw new HttpException(403, "Branch not accessible.");
            }
            List<MMLog> MMData = new List<MMLog>();
            // The empty list created above is replaced by the service result for this branch.
            MMData = mmPhotoGalleryService.GetByBranchId(Convert.ToInt32(branchId));

            // ListToCSV adds the header row, so even a branch with no logs downloads a header-only
            // file.
            string csv = ListToCSV(MMData);
            var bytes = Encoding.UTF8.GetBytes(csv);
            // branchName is used as given for the download file name, e.g. "Central" becomes
            // "Central.csv".
            var output = branchName + ".csv";
            const string contentType = "text/csv";
            MMData = null;
            return File(bytes, contentType, output);
        }

        /// <summary>
        /// Turns log records into CSV text: one header row, then one row per record, each ending
        /// with Environment.NewLine.
        /// </summary>
        private string ListToCSV(List<MMLog> list)
        {
            StringBuilder sb = new StringBuilder();

            // The header has 38 columns, and each data row below writes 38 values in the same
            // order, so adding a column means changing both places.
            sb.Append("Company Id,");
            sb.Append("Company Name,");
            sb.Append("Branch Id,");
            sb.Append("Branch Code,");
            sb.Append("Banch Name,");
            sb.Append("MMVersion Id,");
            sb.Append("MMVersion Type,");
            sb.Append("MMVersion Name,");
            sb.Append("User Id,");
            sb.Append("Take Photo,");
            sb.Append("Sent Email,");
            sb.Append("Email,");
            sb.Append("Name,");
            sb.Append("Phone Number,");
            sb.Append("Year Of Birth,");
            sb.Append("Month Of Birth,");
            sb.Append("Day Of Birth,");
            sb.Append("DateTime,");
            sb.Append("City,");
            sb.Append("Country,");
            sb.Append("Preferred Communication Frequency,");
            sb.Append("Preferred Communication Types,");
            sb.Append("Preferred Communication Language,");
            sb.Append("Data Source,");
            sb.Append("Other,");
            sb.Append("Score,");
            sb.Append("Rank,");
            sb.Append("Post To Facebook,");
            sb.Append("Facebook Id,");
            sb.Append("Facebook Username,");
            sb.Append("Post To Twitter,");
            sb.Append("Twitter Id,");
            sb.Append("Twitter Username,");
            sb.Append("PrintVoucher,");
            sb.Append("Item Browse,");
            sb.Append("kinect Interpretation,");
            sb.Append("Photo Files,");
            // The last header has no trailing comma, matching the Disclaimer value that ends each
            // row.
            sb.Append("Disclaimer");
            sb.Append(Environment.NewLine);

            // Fields are joined with a bare comma; string values are written as they are, and a
            // null string becomes an empty field.
            foreach (var item in list)
            {
                sb.Append(item.CompanyId.ToString() + ",");
                sb.Append(item.CompanyName + ",");
                sb.Append(item.BranchId.ToString() + ",");
                sb.Append(item.BranchCode + ",");
                sb.Append(item.BranchName + ",");
                sb.Append(item.MMVersionId.ToString() + ",");
                sb.Append(item.MMVersionType + ",");
                sb.Append(item.MMVersionName + ",");
                sb.Append(item.UserId.ToString() + ",");

                // Flags print as Yes or No; any value other than true prints No.
                if (item.TakePhoto == true)
                    sb.Append("Yes,");
                else
                    sb.Append("No,");
                if (item.SendEmail == true)
                    sb.Append("Yes,");
                else
                    sb.Append("No,");

                sb.Append(item.EmailAddress + ",");
                sb.Append(item.CustomerName + ",");
                sb.Append(item.PhoneNumber + ",");
                sb.Append(item.YearOfBirth.ToString() + ",");
                sb.Append(item.MonthOfBirth.ToString() + ",");
                sb.Append(item.DayOfBirth.ToString() + ",");
                // The date is formatted with the server's current culture, so its layout follows
                // the server settings.
                sb.Append(item.CreatedDateTime.ToString() + ",");
                sb.Append(item.City + ",");
                sb.Append(item.Country + ",");
                sb.Append(item.PreferredCommunicationFrequency + ",");
                sb.Append(item.PreferredCommunicationTypes + ",");
                sb.Append(item.PreferredCommunicationLanguage + ",");
                sb.Append(item.DataSource + ",");
                sb.Append(item.Other + ",");
                sb.Append(item.Score.ToString() + ",");
                sb.Append(item.Rank.ToString() + ",");

                if (item.PostToFacebook == true)
                    sb.Append("Yes,");
                else
                    sb.Append("No,");

                sb.Append(item.FacebookId + ",");
                sb.Append(item.FacebookUsername + ",");

                if (item.PostToTwitter == true)
                    sb.Append("Yes,");
                else
                    sb.Append("No,");

                sb.Append(item.TwitterId + ",");
                sb.Append(item.TwitterUsername + ",");

                if (item.PrintVoucher == true)
                    sb.Append("Yes,");
                else
                    sb.Append("No,");

                sb.Append(item.ItemBrowse + ",");
                sb.Append(item.KinectInterpretation + ",");
                sb.Append(item.PhotoFiles + ",");

                // The final column is written without a trailing comma before the row break.
                if (item.Disclaimer == true)
                    sb.Append("Yes");
                else
                    sb.Append("No");
                // Environment.NewLine ends each row, which is CRLF on Windows.
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the voucher page: it lists the files in the company's Vouchers folder and each
        /// branch's voucher sync status, using the same version comparison as the product page.
        /// </summary>
        public ActionResult Voucher()
        {
            //sessions for save session menu and index, after process add or delete and update going back to menu and index
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            // --

            // get current customization version
            MMCustomizationSetting customization = mmBranchService
                .GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
            // --

            VoucherUploadViewModel _viewmodel = new VoucherUploadViewModel();

            // voucher images path
            string voucherimagePath = Path.Combine(magicMirror+ MyHelper.CompanyName + "\\Vouchers\\");
            // --

            // create folder if needed
            this.CreateFolderIfNeeded(voucherimagePath); // voucher image
            // --



            // get file from voucherimage folder path
            string[] files = Directory.GetFiles(magicMirror+ MyHelper.CompanyName + "\\Vouchers\\");
            // --

            // get name of images for viewing
            List<VoucherViewModel> voucherlist = new List<VoucherViewModel>();
            // A new view model is created for every file, so each voucher gets its own entry,
            // unlike the single shared product model.
            VoucherViewModel voucherViewModel;
            foreach (string filePath in files)
            {
                voucherViewModel = new VoucherViewModel();
                FileInfo file = new FileInfo(filePath);
                voucherViewModel.imageName = Path.GetFileName(filePath);
                // Voucher dates use the creation time, while product files show their last write
                // time.
                voucherViewModel.uploadedDate = System.IO.File.GetCreationTime(filePath);
                voucherViewModel.imageSize = file.Length / 1024;
                // The image path is a web URL built with forward slashes from tormeToURL, not the
                // disk path that was listed.
                voucherViewModel.imagePath = tormeToURL + "MagicMirror/" + MyHelper.CompanyName +
                                             "/Vouchers/" + Path.GetFileName(filePath);

                voucherlist.Add(voucherViewModel);
            }
            _viewmodel.VoucherViewModel = voucherlist;
            // --

            //branchesView

            // get branches and their voucher status
            List<VoucherBranchesViewModel> voucherbranchesView = new List<VoucherBranchesViewModel>();

            var mmbranches = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);
            foreach (MMBranch mmbranch in mmbranches.ToList())
            {
                int i = 0;
                var branchView = new VoucherBranchesViewModel();
                branchView.BranchName = mmbranch.BranchName;

                if (customization != null)
                {
                    // Same rule as the product page, applied to VoucherVersion: unequal strings
                    // give "Not Updated" and equal strings give "Updated". Nothing is set when the
                    // customization row is missing.
                    if (mmbranch.VoucherVersion != customization.VoucherVersion)
                    {
                        mmbranch.VoucherStatus = "Not Updated";

                        // When only one side is null, both are reset to "0" and saved. This visit
                        // still shows "Not Updated", and the next visit compares "0" with "0".
                        if (mmbranch.VoucherVersion == null || customization.VoucherVersion == null)
                        {
                            mmbranch.VoucherVersion = "0";
                            mmbranch.VoucherLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(mmbranch);
                            customization.VoucherVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(customization);
                        }

                        branchView.VoucherStatus = mmbranch.VoucherStatus;
                    }
                    else if (mmbranch.VoucherVersion == customization.VoucherVersion)
                    {
                        mmbranch.VoucherStatus = "Updated";

                        if (mmbranch.VoucherVersion == null || customization.VoucherVersion == null)
                        {
                            mmbranch.VoucherVersion = "0";
                            mmbranch.VoucherLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(mmbranch);
                            customization.VoucherVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(customization);
                        }

                        branchView.VoucherStatus = mmbranch.VoucherStatus;
                    }
                }

                // A zero timestamp means the branch was never stamped, so the current time is
                // shown instead.
                if (mmbranch.VoucherLastUpdate == 0)
                    branchView.VoucherLastUpdate = DateTime.Now;
                else
                    branchView.VoucherLastUpdate = Utility.ConvertToDateTime(mmbranch.VoucherLastUpdate);

                branchView.MagicMirrorCount = i++;
                voucherbranchesView.Add(branchView);
            }

            // There is one row per branch, in the order GetMany returns them.
            _viewmodel.VoucherBranchesView = voucherbranchesView;
            // --

            return View(_viewmodel);
        }
    }
}
