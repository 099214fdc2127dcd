/*
 * Serves JSON actions that list, upload, download, re-categorise, rename and delete files kept
 * under a DocumentSharing folder, where each first-level subfolder name acts as a file category
 * and a folder named "Private" is treated apart. Each action builds a full path by appending
 * client-supplied relative paths to DocumentSharingPath, passes it through EnsureInsideFolder, and
 * only then calls the file-system helpers in Utility. Listing and category lookups read the folder
 * tree on every call. Every action wraps its work in a try block and, on any exception, returns
 * flag false with the exception message and stack trace joined by " | ".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public class DownloadController : Controller
    {
        /// <summary>
        /// Computed once when the class is first used, so every action shares the same root folder;
        /// it ends with a backslash, which lets relative paths be appended directly.
        /// </summary>
        static readonly string DocumentSharingPath = Utility.Root() + @"DocumentSharing\";

        /// <summary>
        /// Passes the whole request and the target folder to Utility.UploadFile and reports only
        /// whether it succeeded.
        /// </summary>
        [System.Web.Http.HttpPost]
        public JsonResult UploadFile(string ResellerID = "")
        {
            bool flg =
                TormeTo.Helper.Utility.UploadFile(Request, DocumentSharingPath, "");
            object arg = new { flag = flg };
            return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Lists files in the folder's top level, then files inside every subfolder at any depth,
        /// and returns them as one sorted list.
        /// </summary>
        [System.Web.Http.HttpGet]
        public JsonResult GetUploadedFile(long rID = 0)
        {
            string directoryPath = TormeTo.Helper.Utility.Root() + @"DocumentSharing\";
            try
            {
                // A missing root folder yields empty arrays instead of an exception, so the result
                // is an empty list with flag true.
                string[] fileEntries = Directory.Exists(directoryPath)
                    ? Directory.GetFiles(directoryPath, "*", SearchOption.TopDirectoryOnly)
                    : new string[] { };
                string[] subFolderEntries = Directory.Exists(directoryPath)
                    ? Directory.GetDirectories(directoryPath, "*", SearchOption.AllDirectories)
                    : new string[] { };

                List<DocumentSharingDirectoryViewModel> directories = new List<DocumentSharingDirectoryViewModel>();

                foreach (string fileName in fileEntries)
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    directories.Add(TormeTo.Helper.Utility.GetFileDetails(fileInfo.FullName)); //File without category
                }

                foreach (string subFolder in subFolderEntries)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(subFolder);
                    // The check uses only the last segment of each folder path, so a folder is
                    // skipped only when its own name is exactly "Private" (case-sensitive).
                    if (directoryInfo.Name != "Private")
                    {
                        string[] subFolderfiles = Directory.GetFiles(subFolder);
                        foreach (string fileName in subFolderfiles)
                        {
                            FileInfo fileInfo = new FileInfo(fileName);
                            directories.Add(TormeTo.Helper.Utility.GetFileDetails(fileInfo.FullName)); //File with category
                        }
                    }
                }

                // Entries whose Category is "Private" come first, because false sorts before true;
                // the rest follow by category and then by file name.
                var arg = new
                {
                    flag = true,
                    msg = "",
                    data = directories.OrderBy(o => o.Category != "Private")
                            .ThenBy(o => o.Category)
                            .ThenBy(o => o.FileName)
                };
                return new JsonResult
                {
                    Data = arg,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                };
            }
            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Deletes the temporary file.
        /// </summary>
        public JsonResult DeleteTmpFile(string f)
        {
            try
            {
                // The file name is resolved from the application root but must land inside the
                // generated-files folder, or EnsureInsideFolder throws and nothing is deleted.
                string tmpFilePath = Utility.Root() + f;
                EnsureInsideFolder(Utility.RCCPGeneratedFilePath, tmpFilePath);
                TormeTo.Helper.Utility.DeleteFileIfExists(tmpFilePath);

                var arg = new { flag = true };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Builds, for each requested file, its full path and a category taken from its parent
        /// folder, then hands the whole list to Utility.BatchDownloadFile and returns its result
        /// unchanged.
        /// </summary>
        [System.Web.Http.HttpPost]
        public JsonResult BatchDownloadFile(List<DocumentViewModel> FileList)
        {
            try
            {
                List<DocumentViewModel> FileListToDownload = new List<DocumentViewModel>();

                foreach (var file in FileList)
                {
                    string filePath = "";
                    if (file.OriginalIsPrivate)
                    {
                        filePath = DocumentSharingPath + file.FilePath;
                    }
                    else
                    {
                        filePath = DocumentSharingPath + file.FilePath;
                    }
                    // A path that escapes the root aborts the whole batch, so no download is built
                    // when any entry is rejected.
                    EnsureInsideFolder(DocumentSharingPath, filePath);

                    FileInfo f = new FileInfo(filePath);
                    DocumentViewModel fileVM = new DocumentViewModel();
                    fileVM.FilePath = filePath;
                    // The category is the parent folder name unless the file is private or sits
                    // directly in the root: FilePath "Reports\a.pdf" gives "Reports", while
                    // "a.pdf" gives "".
                    fileVM.Category = !file.OriginalIsPrivate && f.Directory.Name != "DocumentSharing" ? f.Directory.Name : "";
                    FileListToDownload.Add(fileVM);
                }

                var res = TormeTo.Helper.Utility.BatchDownloadFile(FileListToDownload);

                return new JsonResult
                {
                    Data = res,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                };
            }

            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        [System.Web.Mvc.HttpPost]
        public JsonResult BatchDeleteFile(List<DocumentViewModel> FileList)
        {
            try
            {
                // Files are deleted one at a time; if a later path fails the check, files already
                // deleted stay deleted and the response is flag false.
                foreach (var file in FileList)
                {
                    string filePath = DocumentSharingPath + file.FilePath;
                    EnsureInsideFolder(DocumentSharingPath, filePath);

                    TormeTo.Helper.Utility.DeleteFileIfExists(filePath);
                }

                var arg = new
                {
                    flag = true
                };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        public JsonResult GetFileSharingDetails(string f, bool i = false)
        {
            try
            {
                var arg = new
                {
                    flag = true,
                    dataCategoryList = GetFileCategoryList()
                };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        public JsonResult GetFileCategoryListAndResellerList()
        {
            try
            {
                List<string> listOfCategory = GetFileCategoryList();

                var arg = new
                {
                    flag = true,
                    dataCategory = listOfCategory
                };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Change file category.
        /// </summary>
        [System.Web.Mvc.HttpPost]
        public JsonResult BatchUpdateFile(List<DocumentViewModel> FileList, string c = "")
        {
            try
            {
                foreach (var file in FileList)
                {
                    string sourceFilePath = DocumentSharingPath + file.FilePath;
                    EnsureInsideFolder(DocumentSharingPath, sourceFilePath);

                    string targetBasePath = DocumentSharingPath + c;
                    // Adds the trailing backslash so the file name in targetFilePath is appended
                    // as a child of the folder rather than onto its name.
                    if (targetBasePath[targetBasePath.Length - 1] != '\\')
                        targetBasePath += "\\";
                    // The folder is checked before it is created, so a category such as "..\x"
                    // throws before any directory appears outside the root.
                    EnsureInsideFolder(DocumentSharingPath, targetBasePath);
                    Utility.CreateDirectoryIfNotExists(targetBasePath);

                    string targetFilePath = targetBasePath + file.FileNameWithExtension;
                    EnsureInsideFolder(DocumentSharingPath, targetFilePath);
                    // As with deletion, files moved before a failing entry remain in their new
                    // folder.
                    Utility.MoveFileIfExists(sourceFilePath, targetFilePath);
                }

                var arg = new
                {
                    flag = true
                };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Get all file category folder excluding Private folder.
        /// </summary>
        public List<string> GetFileCategoryList()
        {
            // Searches the whole tree, so a nested folder name appears once for every folder that
            // has it, and the result is sorted with the default string comparer.
            string[] subFolderEntries = Directory.GetDirectories(DocumentSharingPath, "*", SearchOption.AllDirectories);

            List<string> listOfCategory = new List<string>();
            foreach(string subFolder in subFolderEntries)
            {
                if (Path.GetFileName(subFolder) != "Private")
                {
                    listOfCategory.Add(Path.GetFileName(subFolder));
                }
            }
            listOfCategory = listOfCategory.OrderBy(o => o).ToList();
            return listOfCategory;
        }

        [System.Web.Mvc.HttpPost]
        public JsonResult DeleteFile(string f)
        {
            var res = new ResponseVM();
            try
            {
                // Only the "superadmin" role may delete; other callers get a ResponseVM carrying
                // an error message, still wrapped under data.
                if (MyHelper.Role == "superadmin")
                {
                    // Forward slashes are turned into backslashes so a path sent as
                    // "Reports/a.pdf" maps to the Windows folder layout before it is checked.
                    string filePath = DocumentSharingPath + f.Replace('/','\\');
                    EnsureInsideFolder(DocumentSharingPath, filePath);
                    res = Utility.DeleteFileIfExists(filePath);
                }
                else
                {
                    res.ErrorMessage = "User is not authorized to perform file deletion.";
                }
                var arg = new { data = res };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Single usage only.
        /// </summary>
        [System.Web.Mvc.HttpPost]
        public JsonResult SubmitFileUpdate(DocumentViewModel fileUpdate)
        {
            bool flg = false;
            string msg = "";
            try
            {
                string originalFilePath = "";
                string fileExtension = fileUpdate.FileExtension.ToLower(); //Should always be the same
                if (fileUpdate.OriginalIsPrivate)
                {
                    // A private original is looked up directly in the root, ignoring
                    // OriginalCategory.
                    originalFilePath = DocumentSharingPath + fileUpdate.OriginalFileName + fileExtension;
                }
                else
                {
                    string originalCategory = !string.IsNullOrEmpty(fileUpdate.OriginalCategory) ? fileUpdate.OriginalCategory + "\\" : "";
                    originalFilePath = DocumentSharingPath + originalCategory + fileUpdate.OriginalFileName + fileExtension;
                }

                EnsureInsideFolder(DocumentSharingPath, originalFilePath);

                // A missing source gives flag false with "File not found" rather than an
                // exception.
                if (System.IO.File.Exists(originalFilePath))
                {
                    string category = !string.IsNullOrEmpty(fileUpdate.Category) ? fileUpdate.Category + "\\" : "";
                    string newFilePath = DocumentSharingPath + category + fileUpdate.NewFileName + fileExtension;
                    // The target folder is checked on its own so it is validated before
                    // CreateDirectoryIfNotExists may run.
                    EnsureInsideFolder(DocumentSharingPath, DocumentSharingPath + category);
                    EnsureInsideFolder(DocumentSharingPath, newFilePath);
                    if(!fileUpdate.IsPrivate)
                        Utility.CreateDirectoryIfNotExists(DocumentSharingPath + category);
                    // File.Move throws when newFilePath already exists, which lands in the catch
                    // block and reports flag false without overwriting.
                    System.IO.File.Move(originalFilePath, newFilePath);
                    flg = true;
                }
                else
                {
                    msg = "File not found";
                }
                var arg = new { flag = flg, msg = msg};
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            catch (Exception ex)
            {
                var arg = new { flag = false, msg = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = arg, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Throws ArgumentException unless path resolves to the base folder or somewhere beneath
        /// it; "..\" segments are resolved by Path.GetFullPath before comparing, and an empty
        /// argument stands for the current directory.
        /// </summary>
        private static void EnsureInsideFolder(string basePath, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            // The trailing separator stops a sibling such as DocumentSharingOld from passing the
            // prefix test against DocumentSharing.
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            // An existing directory gets a separator too, so the root folder itself, given without
            // one, still matches the base.
            if (!full.EndsWith(Path.DirectorySeparatorChar.ToString()) && Directory.Exists(full))
                full += Path.DirectorySeparatorChar;
            // The comparison ignores case, matching how Windows paths are resolved; for base
            // C:\app\DocumentSharing\ the path C:\app\DocumentSharing\..\web.config becomes
            // C:\app\web.config and is rejected.
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(full + Path.DirectorySeparatorChar, baseFull, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file path.");
        }       
    }
}
