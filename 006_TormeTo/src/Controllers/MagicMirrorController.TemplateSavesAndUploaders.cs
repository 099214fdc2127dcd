/*
 * Takes Magic Mirror template text and uploaded files from the browser and turns each item into a
 * pending MMUploadTask for the current company, which MyHelper supplies. Files are written under
 * the controller's magicMirror UpdatePackage folder, in a subfolder per company name, module
 * Description and upload type; the email logo goes to the template folder and the site's
 * CompanyLogo folder instead. Each new task's Version is the company's latest task version plus
 * 0.1. After recording tasks, each action calls UpdateMMBranchVersion with "OutDate" and returns
 * the pending task list as JSON. DeleteUpload removes tasks by the Data value those actions
 * stored.
 */
using OfficeOpenXml;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class MagicMirrorController : Controller
    {
        // GET: MagicMirror
        #region Views

        public ActionResult GameObject(int id)
        {
            ViewBag.Id = id;

            // The module's AppId scopes the four pending lists the view shows, one per task
            // Description.
            var module = mmModuleCompanyService.GetById(id);
            ViewBag.IdleVideo = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Idle Video", "Pending");
            ViewBag.PhotoFrame = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Photo Frame", "Pending");
            ViewBag.GameObject = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Game Object", "Pending");
            ViewBag.Voucher = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Voucher", "Pending");

            return View();
        }

        #endregion Views

        #region Json
        /// <summary>
        /// Facebook, Twitter
        /// </summary>
        /// <param name="facebook"></param>
        /// <param name="twitter"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SaveSocialMediaTemplate(string facebook, string twitter)
        {
            object jsonResult = null;
            var moduleCompany = mmModuleCompanyService.GetMMModuleCompanyByCompanyCode(MyHelper.CompanyCode);
            // Both tasks share this version: with a latest version of 1.2, each gets about 1.3,
            // since double addition is not exact.
            var latestVersion = mmUploadTaskService.GetLatestUploadTaskVersion(MyHelper.CompanyCode) + 0.1;
            var task1 = new MMUploadTask
            {
                CompanyCode = MyHelper.CompanyCode,
                DeployDateTime = DateTime.Now,
                Data = facebook,
                CreatedDateTime = DateTime.Now,
                Description = "Facebook",
                Version = latestVersion,
                AppId = "0",
                Status = "Pending"
            };
            // Social media tasks carry the fixed AppId "0" instead of a module's AppId, so the
            // module-filtered lists returned by the upload actions do not include them.
            mmUploadTaskService.CreateUploadTask(task1);

            var task2 = new MMUploadTask
            {
                CompanyCode = MyHelper.CompanyCode,
                DeployDateTime = DateTime.Now,
                Data = twitter,
                CreatedDateTime = DateTime.Now,
                Description = "Twitter",
                Version = latestVersion,
                AppId = "0",
                Status = "Pending"
            };
            mmUploadTaskService.CreateUploadTask(task2);

            // Unlike the upload actions, this returns every pending task for the company without
            // filtering by AppId.
            var latestTasks = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
            jsonResult = latestTasks;
            UpdateMMBranchVersion(MyHelper.CompanyCode, "OutDate");
            return Json(jsonResult);
        }
        #endregion

        #region Uploader For All Type
        [HttpPost]
        public ActionResult SaveEmailTemplate(HttpPostedFileBase item, string emailText, string emailTitle)
        {
            string fileName = string.Empty;
            string path = string.Empty;
            string pathCompanyLogo = string.Empty;
            string templateLogoPath = string.Empty;
            string relativePath = string.Empty;
            object jsonResult = null;
            try
            {
                // The logo is optional; the title and text tasks are still created when no file is
                // posted.
                if (item != null)
                {
                    fileName = Path.GetFileName(item.FileName);
                    // The file is saved as images\logo.png inside the company's folder under
                    // magicMirrorTemplatePath, whatever name the client sent.
                    path = magicMirrorTemplatePath + MyHelper.CompanyCode + "\\images\\";
                    CreateFolderIfNeeded(path);
                    templateLogoPath = path + "logo.png";
                    item.SaveAs(templateLogoPath);

                    // The same posted file is saved a second time under the site's CompanyLogo
                    // folder, named after the company name, so a new upload overwrites that
                    // company's earlier logo in both places.
                    pathCompanyLogo = Server.MapPath("~/CompanyLogo/");
                    CreateFolderIfNeeded(pathCompanyLogo);
                    relativePath = pathCompanyLogo + MyHelper.CompanyName + ".png";
                    item.SaveAs(relativePath);
                }

                var moduleCompany = mmModuleCompanyService.GetMMModuleCompanyByCompanyCode(MyHelper.CompanyCode);
                // The title and text tasks get the same version, one tenth above the latest.
                var latestVersion = mmUploadTaskService.GetLatestUploadTaskVersion(MyHelper.CompanyCode) + 0.1;
                var task1 = new MMUploadTask
                {
                    CompanyCode = MyHelper.CompanyCode,
                    DeployDateTime = DateTime.Now,
                    Data = emailTitle,
                    CreatedDateTime = DateTime.Now,
                    Description = "Email Title",
                    Version = latestVersion,
                    AppId = "0",
                    Status = "Pending"
                };
                mmUploadTaskService.CreateUploadTask(task1);

                var task2 = new MMUploadTask
                {
                    CompanyCode = MyHelper.CompanyCode,
                    DeployDateTime = DateTime.Now,
                    Data = emailText,
                    CreatedDateTime = DateTime.Now,
                    Description = "Email Text",
                    Version = latestVersion,
                    AppId = "0",
                    Status = "Pending"
                };
                mmUploadTaskService.CreateUploadTask(task2);

                var latestTasks = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
                UpdateMMBranchVersion(MyHelper.CompanyCode, "OutDate");
                jsonResult = latestTasks;
            }
            catch (Exception)
            {
                return Json("Error");
            }

            return Json(jsonResult);
        }

        /// <summary>
        /// Json No 1
        /// </summary>
        /// <param name="logo"></param>
        /// <param name="discountImage"></param>
        /// <param name="text1"></param>
        /// <param name="text2"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SaveVoucher(string logo, string discountImage, string text1, string text2, int moduleTypeId)
        {
            string path = string.Empty;
            string fileNamePath = string.Empty;
            object jsonResult = null;
            Dictionary<string, string> markTxtPairs = new Dictionary<string, string>();
            markTxtPairs.Add("logo", logo);
            markTxtPairs.Add("discountImage", discountImage);
            markTxtPairs.Add("text1", text1);
            markTxtPairs.Add("text2", text2);

            var moduleCompany = mmModuleCompanyService.GetById(moduleTypeId);

            // The Voucher folder under UpdatePackage\CompanyName\module Description is created
            // here, but only text1 and text2 are recorded as tasks.
            path = Path.Combine(magicMirror + "UpdatePackage\\" + MyHelper.CompanyName + "\\" + moduleCompany.Description + "\\Voucher\\");
            CreateFolderIfNeeded(path);
            fileNamePath = path + "Voucher.xml";

            var task = new MMUploadTask
            {
                CompanyCode = MyHelper.CompanyCode,
                DeployDateTime = DateTime.Now,
                Data = text1,
                CreatedDateTime = DateTime.Now,
                Description = "VoucherText1",
                Version = mmUploadTaskService.GetLatestUploadTaskVersion(MyHelper.CompanyCode) + 0.1,
                AppId = moduleCompany.AppId,
                Status = "Pending"
            };
            mmUploadTaskService.CreateUploadTask(task);

            task.Data = text2;
            task.Description = "VoucherText2";
            mmUploadTaskService.CreateUploadTask(task);

            var allTasks = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
            // Only pending tasks whose AppId matches the voucher's module are returned.
            jsonResult = allTasks.Where(m => m.AppId == moduleCompany.AppId).ToList();
            UpdateMMBranchVersion(MyHelper.CompanyCode, "OutDate");
            return Json(jsonResult);
        }

        /// <summary>
        /// Json No 2
        /// </summary>
        /// <param name="logo"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SaveProductSlip(string logo, string text, int id)
        {
            string path = string.Empty;
            string fileNamePath = string.Empty;
            object jsonResult = null;
            Dictionary<string, string> markTxtPairs = new Dictionary<string, string>();
            markTxtPairs.Add("logo", logo);
            markTxtPairs.Add("text", text);

            var module = mmModuleCompanyService.GetById(id);

            // Same layout as the voucher folder, with a "Product Slip" subfolder for the module.
            path = Path.Combine(magicMirror + "UpdatePackage\\" + MyHelper.CompanyName + "\\" + module.Description + "\\Product Slip\\");
            CreateFolderIfNeeded(path);
            fileNamePath = path + "ClothesTemplate.xml";

            var task = new MMUploadTask
            {
                CompanyCode = MyHelper.CompanyCode,
                DeployDateTime = DateTime.Now,
                Data = text,
                CreatedDateTime = DateTime.Now,
                Description = "ProductSlipText",
                Version = mmUploadTaskService.GetLatestUploadTaskVersion(MyHelper.CompanyCode) + 0.1,
                AppId = module.AppId,
                Status = "Pending"
            };
            mmUploadTaskService.CreateUploadTask(task);
            var allTasks = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
            // The result is limited to this module's AppId, as in the other module uploads.
            jsonResult = allTasks.Where(m => m.AppId == module.AppId).ToList();

            UpdateMMBranchVersion(MyHelper.CompanyCode, "OutDate");
            return Json(jsonResult);
        }
        #endregion

        #region Uploader For Idle Video, Idle Photo, Photo Frame Type

        /// <summary>
        /// Type: Idle Video | Idle Photo | Photo Frame | Product Slip Without Text | Top Stats No 1 | Top Stats No 2 | Top Stats Static | Email Form | Social Media | Shop Privilege
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Uploader(HttpPostedFileBase item, string type, int ModuleTypeId)
        {
            string fileName = string.Empty;
            string path = string.Empty;
            string fileNamePath = string.Empty;
            object jsonResult = null;
            try
            {
                var module = mmModuleCompanyService.GetById(ModuleTypeId);
                // Each file saved below must resolve to a path inside this module folder.
                var moduleFolder = magicMirror + "UpdatePackage\\" + MyHelper.CompanyName + "\\" + module.Description + "\\";
                // Idle video and photo get a fixed name, the type plus the original extension:
                // "clip.mp4" posted as Idle Video becomes ...\Idle Video\Idle Video.mp4. A later
                // upload with the same extension replaces it.
                if (type == "Idle Video" || type == "Idle Photo")
                {
                    path = Path.Combine(magicMirror + "UpdatePackage\\" + MyHelper.CompanyName + "\\" + module.Description + "\\" + type + "\\");
                    // Checks the target file path without its extension, because the type string
                    // appears in it twice.
                    EnsureInsideFolder(moduleFolder, path + type);
                    CreateFolderIfNeeded(path);
                    fileNamePath = path + type + Path.GetExtension(item.FileName);
                    item.SaveAs(fileNamePath);
                }
                else
                {
                    // Other types keep the client's file name; Path.GetFileName drops any
                    // directory part the browser sent.
                    fileName = Path.GetFileName(item.FileName);
                    path = Path.Combine(magicMirror + "UpdatePackage\\" + MyHelper.CompanyName + "\\" + module.Description + "\\" + type + "\\");
                    // The type comes from the request and becomes a folder name. A value such as
                    // "..\..\x" resolves outside the module folder, so EnsureInsideFolder throws
                    // ArgumentException, which the catch below returns.
                    EnsureInsideFolder(moduleFolder, path);
                    CreateFolderIfNeeded(path);
                    fileNamePath = path + fileName;
                    item.SaveAs(fileNamePath);
                }

                var task = new MMUploadTask
                {
                    CompanyCode = MyHelper.CompanyCode,
                    DeployDateTime = DateTime.Now,
                    Data = fileNamePath,
                    CreatedDateTime = DateTime.Now,
                    Description = type,
                    Version = mmUploadTaskService.GetLatestUploadTaskVersion(MyHelper.CompanyCode) + 0.1,
                    AppId = module.AppId,
                    Status = "Pending"
                };
                mmUploadTaskService.CreateUploadTask(task);

                var allTasks = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
                UpdateMMBranchVersion(MyHelper.CompanyCode, "OutDate");
                jsonResult = allTasks.Where(m => m.AppId == module.AppId).ToList();
            }
            catch (Exception ex)
            {
                return Json(ex);
            }

            return Json(jsonResult);
        }
        #endregion

        #region Uploader For Game Object
        [HttpPost]
        public ActionResult GameObjectUploader(HttpPostedFileBase shoppingBag, HttpPostedFileBase item1, HttpPostedFileBase item2, HttpPostedFileBase item3, string type, int ModuleTypeId)
        {
            string fileName = string.Empty;
            string path = string.Empty;
            string fileNamePath = string.Empty;
            object jsonResult = null;
            var moduleCompany = new MMModuleCompany();
            try
            {
                // Only the files actually posted are processed; each key becomes both the saved
                // file's base name and the task Description.
                var fileDict = new Dictionary<string, HttpPostedFileBase>();
                if (shoppingBag != null) fileDict.Add("Shopping Bag", shoppingBag);
                if (item1 != null) fileDict.Add("item 1", item1);
                if (item2 != null) fileDict.Add("item 2", item2);
                if (item3 != null) fileDict.Add("item 3", item3);

                foreach (var file in fileDict)
                {
                    var theFile = file.Value;
                    // The module is looked up again on each pass; after the loop, its AppId
                    // filters the returned list.
                    moduleCompany = mmModuleCompanyService.GetById(ModuleTypeId);
                    // The client's file name is replaced by the key: "banana.png" sent as item2 is
                    // saved as "item 2.png".
                    fileName = Path.GetFileName(file.Key) + Path.GetExtension(theFile.FileName);
                    path = Path.Combine(magicMirror + "UpdatePackage\\" + MyHelper.CompanyName + "\\" + moduleCompany.Description + "\\" + type + "\\");
                    // The type from the request is checked against the module folder before any
                    // folder is created or file written.
                    EnsureInsideFolder(magicMirror + "UpdatePackage\\" + MyHelper.CompanyName + "\\" + moduleCompany.Description + "\\", path);
                    CreateFolderIfNeeded(path);
                    fileNamePath = path + fileName;
                    theFile.SaveAs(fileNamePath);

                    var task = new MMUploadTask
                    {
                        CompanyCode = MyHelper.CompanyCode,
                        DeployDateTime = DateTime.Now,
                        Data = fileNamePath,
                        CreatedDateTime = DateTime.Now,
                        Description = file.Key,
                        Version = mmUploadTaskService.GetLatestUploadTaskVersion(MyHelper.CompanyCode) + 0.1,
                        AppId = moduleCompany.AppId,
                        Status = "Pending"
                    };
                    mmUploadTaskService.CreateUploadTask(task);
                    // Branches are marked once per saved file rather than once per request.
                    UpdateMMBranchVersion(MyHelper.CompanyCode, "OutDate");
                }
                // If no file was posted, moduleCompany is still the new MMModuleCompany from the
                // start, so the filter uses its default AppId.
                var allTasks = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
                jsonResult = allTasks.Where(m => m.AppId == moduleCompany.AppId).ToList();
            }
            catch (Exception ex)
            {
                return Json(ex);
            }

            return Json(jsonResult);
        }
        #endregion

        #region Delete Upload
        [HttpDelete]
        public ActionResult DeleteUpload(string data)
        {
            object jsonResult = null;
            try
            {
                // Tasks are matched on their Data value together with the company code; for file
                // uploads that value is the saved path.
                mmUploadTaskService.DeleteTaskByData(data, MyHelper.CompanyCode);

                // The full pending list for the company is returned, not filtered by AppId.
                var allTasks = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
                jsonResult = allTasks;
            }
            catch (Exception ex)
            {
                return Json(ex, JsonRequestBehavior.AllowGet);
            }

            return Json(jsonResult, JsonRequestBehavior.AllowGet);
        }
        #endregion

        /// <summary>
        /// Resolves both paths with Path.GetFullPath and throws ArgumentException unless the
        /// candidate lies inside baseFolder or is that folder itself.
        /// </summary>
        private static void EnsureInsideFolder(string baseFolder, string candidate)
        {
            var root = Path.GetFullPath(baseFolder);
            // The trailing separator stops a sibling folder from matching: with base ...\Mod, the
            // path ...\Mod2\x starts with "...\Mod" but not with "...\Mod\".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(candidate);
            // The comparison ignores case. The second test accepts a candidate that resolves to
            // the base folder itself, written without its trailing separator.
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase) && !string.Equals(full + Path.DirectorySeparatorChar, root, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid upload type.");
        }

        /// <summary>
        /// Sets MagicMirrorVersionStatus on each branch returned by mmBranchService.GetMany and
        /// saves each branch separately; every caller here passes "OutDate" after it has recorded
        /// new tasks.
        /// </summary>
        private void UpdateMMBranchVersion(string companyCode, string status)
        {
            var mmBranches = mmBranchService.GetMany(b => companyCode == MyHelper.CompanyCode).ToList();
            foreach (var mmBranch in mmBranches)
            {
                mmBranch.MagicMirrorVersionStatus = status;
                mmBranchService.UpdateMMBranch(mmBranch);
            }
        }
    }
}
