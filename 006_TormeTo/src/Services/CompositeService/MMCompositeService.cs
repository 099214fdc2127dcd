/*
 * Builds a photo gallery from photo files on disk and copies chosen photos into web or Facebook
 * gallery folders. GetPhotoGallery pages through gallery records by timestamp, reads each record's
 * Temp folder and keeps the photos that match the filter. The two create methods copy a photo
 * under a new name inside the configured photo path and store a record that points back to the
 * source path. DeletePhoto logs the deletion and removes both gallery records by that same source
 * path. Every path and URL here is built from the three settings read from app configuration.
 */
using System;
using System.IO;
using System.Web;
using System.Linq;
using System.Configuration;
using System.Collections.Generic;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Services.SingularService;

namespace TormeTo.Services.CompositeService
{
    public class MMCompositeService : IMMCompositeService
    {
        /// <summary>
        /// Read once when the type is first used. The photo path is the root that every other path
        /// here is built from and checked against.
        /// </summary>
        private static string magicMirrorPhotoPath = ConfigurationManager.AppSettings["MagicMirrorPhotoPath"];
        private static string magicMirrorURL = ConfigurationManager.AppSettings["MagicMirrorURL"];
        /// <summary>
        /// Kept as a string and converted on each loop check. A missing setting converts to 0, so
        /// no query runs; a non-numeric one throws FormatException.
        /// </summary>
        private static string photoGalleryTotalRetrieve = ConfigurationManager.AppSettings["PhotoGalleryTotalRetrieve"];

        private readonly IMMPhotoGalleryDeletedImageService mmPhotoGalleryDeletedImageService;
        private readonly IMMPhotoGalleryService mmPhotoGalleryService;
        private readonly IMMWebPhotoGalleryService mmWebPhotoGalleryService;
        private readonly IMMFacebookPhotoGalleryService mmFacebookPhotoGalleryService;

        public MMCompositeService(IMMPhotoGalleryDeletedImageService mmPhotoGalleryDeletedImageService, IMMPhotoGalleryService mmPhotoGalleryService, IMMWebPhotoGalleryService mmWebPhotoGalleryService, IMMFacebookPhotoGalleryService mmFacebookPhotoGalleryService)
        {
            this.mmPhotoGalleryDeletedImageService = mmPhotoGalleryDeletedImageService;
            this.mmPhotoGalleryService = mmPhotoGalleryService;
            this.mmWebPhotoGalleryService = mmWebPhotoGalleryService;
            this.mmFacebookPhotoGalleryService = mmFacebookPhotoGalleryService;
        }

        public IEnumerable<MMPhotoGalleryViewModel> GetPhotoGallery(string branchId, string moduleName, string filter, long timestamp, string customerIdentifier, string tickedDisclaimer, string startTime, string endTime)
        {
            List<FileInfo> files = new List<FileInfo>();
            List<MMPhotoGalleryViewModel> result = new List<MMPhotoGalleryViewModel>();
            // Counts queries that came back empty. After three, the loop stops even if fewer
            // photos than the limit were found.
            int emptyRetrievalCount = 0;

            //Doing Iteration to Retrieving Photo Gallery (All)
            while (result.Count() < Convert.ToInt32(photoGalleryTotalRetrieve) && emptyRetrievalCount < 3)
            {
                // Each pass queries with the timestamp that the previous pass moved on. The limit
                // is checked only between passes, so one batch can push the result past it.
                IEnumerable<MMPhotoGalleryViewModel> photoGallery = mmPhotoGalleryService.GetByBranchId(Convert.ToInt32(branchId), moduleName, timestamp, customerIdentifier, tickedDisclaimer, startTime, endTime);

                if (photoGallery.Count() == 0)
                    emptyRetrievalCount++;

                foreach (MMPhotoGalleryViewModel model in photoGallery)
                {
                    // The last record processed sets the timestamp used for the next query.
                    timestamp = model.Timestamp;
                    files = new List<FileInfo>();

                    // Photos are looked up in <photo path>\<EmailImageFolderName>\<UserId>\Temp.
                    files = Utility.getFile(magicMirrorPhotoPath + "\\" + model.EmailImageFolderName + "\\" + model.UserId.ToString() + "\\Temp");

                    // Only for branch "103", files from the customer's related folders are added.
                    // Any file whose full path, compared case-insensitively, is already in the
                    // list is skipped.
                    if (branchId == "103")
                    {
                        List<FileInfo> relatedFiles = Utility.getRelatedFolders(magicMirrorPhotoPath + "\\" + model.EmailImageFolderName, model.CustomerIdentifier).Where(f => !files.Any(ef => string.Equals(ef.FullName, f.FullName, StringComparison.OrdinalIgnoreCase))).ToList<FileInfo>();
                        files.AddRange(relatedFiles);
                    }

                    foreach (FileInfo file in files)
                    {
                        /*Display Folder*/
                        DirectoryInfo currentDir = file.Directory;
                        // This is the parent of the file's directory, which for the Temp lookup
                        // above is the user folder. Its name, not UserId, goes into the location
                        // and URLs, so files from related folders keep their own folder name.
                        DirectoryInfo previousDir = currentDir.Parent;

                            MMPhotoGalleryViewModel mmphotogalleryviewmodel = new MMPhotoGalleryViewModel();
                            mmphotogalleryviewmodel.ID = model.ID;
                            mmphotogalleryviewmodel.UserId = model.UserId;
                            mmphotogalleryviewmodel.BranchId = model.BranchId;
                            mmphotogalleryviewmodel.BranchName = model.BranchName;
                            mmphotogalleryviewmodel.MMVersionName = model.MMVersionName;
                            mmphotogalleryviewmodel.Timestamp = model.Timestamp;
                            mmphotogalleryviewmodel.EmailImageFolderName = model.EmailImageFolderName;
                            mmphotogalleryviewmodel.PhotoName = file.Name;
                            // Unlike the lookup path above, this joins the base path and the
                            // folder name with no separator between them.
                            mmphotogalleryviewmodel.PhotoLocation = magicMirrorPhotoPath + model.EmailImageFolderName + "\\" + previousDir.Name + "\\Temp\\" + file.Name;
                            mmphotogalleryviewmodel.PhotoURL = magicMirrorURL + model.EmailImageFolderName + "/" + previousDir.Name + "/Temp/" + file.Name;
                            mmphotogalleryviewmodel.PhotoThumbnailURL = "http://social.kiosk.example/UserPhoto.ashx?fileName=" + file.Name + "&sessionId=" + previousDir.Name + "&branchId=" + branchId;
                            mmphotogalleryviewmodel.IsAddedToWeb = model.IsAddedToWeb;
                            mmphotogalleryviewmodel.IsAddedToFacebook = model.IsAddedToFacebook;
                            mmphotogalleryviewmodel.CompanyCode = model.CompanyCode;

                            // "Facebook" and "Web" keep only photos already added there, and "All"
                            // keeps every photo. Any other filter value adds nothing, and the loop
                            // still runs until the limit is reached or three queries come back
                            // empty.
                            if (filter == "Facebook" && mmphotogalleryviewmodel.IsAddedToFacebook == true) { result.Add(mmphotogalleryviewmodel); } else if (filter == "Web" && mmphotogalleryviewmodel.IsAddedToWeb == true) { result.Add(mmphotogalleryviewmodel); } else if (filter == "All") { result.Add(mmphotogalleryviewmodel); };
                    };
                };
            };

            IEnumerable<MMPhotoGalleryViewModel> resultIEnumerable = result;
            return resultIEnumerable;
        }

        /// <summary>
        /// Scans the list in order for a deleted-image record whose FileName equals the path
        /// exactly, case-sensitive. Returns false for an empty list.
        /// </summary>
        private bool IsDeletedImage(IEnumerable<MMPhotoGalleryDeletedImage> photoGalleryDeletedImageList, string photoLocation)
        {
            bool result = false;

            foreach (MMPhotoGalleryDeletedImage mmphotogallerydeletedimage in photoGalleryDeletedImageList)
            {
                if (mmphotogallerydeletedimage.FileName == photoLocation)
                {
                    result = true;
                    break;
                };
            };

            return result;
        }

        /// <summary>
        /// Same scan as IsDeletedImage, matched against the OriginalImageLocation of the web
        /// gallery records.
        /// </summary>
        private bool IsAddedWeb(IEnumerable<MMWebPhotoGallery> webphotoGalleryList, string photoLocation)
        {
            bool result = false;

            foreach (MMWebPhotoGallery mmwebphotogallery in webphotoGalleryList)
            {
                if (mmwebphotogallery.OriginalImageLocation == photoLocation)
                {
                    result = true;
                    break;
                };
            };

            return result;
        }

        /// <summary>
        /// Same scan as IsDeletedImage, matched against the OriginalImageLocation of the Facebook
        /// gallery records.
        /// </summary>
        private bool IsAddedFacebook(IEnumerable<MMFacebookPhotoGallery> facebookphotoGalleryList, string photoLocation)
        {
            bool result = false;

            foreach (MMFacebookPhotoGallery mmfacebookphotogallery in facebookphotoGalleryList)
            {
                if (mmfacebookphotogallery.OriginalImageLocation == photoLocation)
                {
                    result = true;
                    break;
                };
            };

            return result;
        }

        private static bool IsUnderPhotoPath(string path)
        {
            // An unset photo path falls back to the current directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(magicMirrorPhotoPath) ? "." : magicMirrorPhotoPath);
            // The trailing separator stops a sibling folder whose name starts with the same text,
            // such as photos2 beside photos, from passing the prefix test.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            // GetFullPath resolves ".." segments, so a path that climbs out of the base fails the
            // check below.
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        public void CreateMMWebPhotoGallery(MMPhotoGalleryViewModel model)
        {
            // Both the source photo and the target folder must resolve under the photo path.
            // Otherwise the method returns silently, without copying or saving anything.
            if (!IsUnderPhotoPath(model.PhotoLocation) || !IsUnderPhotoPath(magicMirrorPhotoPath + model.EmailImageFolderName + "\\WebPhotoGallery"))
                return;

            // A new GUID name keeps copies of the same photo apart. File.Copy here does not
            // overwrite and would throw if the name already existed.
            string photoFileName = System.Guid.NewGuid().ToString() + ".jpg";

            //If webphotogallery folder is not exist, create a new one.
            if (!Directory.Exists(magicMirrorPhotoPath + model.EmailImageFolderName + "\\WebPhotoGallery"))
            {
                Directory.CreateDirectory(magicMirrorPhotoPath + model.EmailImageFolderName + "\\WebPhotoGallery");
            }

            // The photo is copied, not moved, so the source stays in its Temp folder where
            // GetPhotoGallery looks.
            File.Copy(model.PhotoLocation, magicMirrorPhotoPath + model.EmailImageFolderName + "\\WebPhotoGallery\\" + photoFileName);

            MMWebPhotoGallery mmwebphotogallery = new MMWebPhotoGallery();
            mmwebphotogallery.BranchId = model.BranchId.ToString();
            mmwebphotogallery.BranchName = model.BranchName;
            mmwebphotogallery.CompanyCode = model.CompanyCode;
            mmwebphotogallery.ImageLocation = magicMirrorPhotoPath + model.EmailImageFolderName + "\\WebPhotoGallery\\" + photoFileName;
            mmwebphotogallery.ImageURL = magicMirrorURL + model.EmailImageFolderName + "/WebPhotoGallery/" + photoFileName;
            mmwebphotogallery.CreatedDateTime = DateTime.Now;
            mmwebphotogallery.UserId = model.UserId;
            // The source path is stored so that DeletePhoto can find and remove this record by the
            // same PhotoLocation.
            mmwebphotogallery.OriginalImageLocation = model.PhotoLocation; ;

            mmWebPhotoGalleryService.CreateMMWebPhotoGallery(mmwebphotogallery);
            mmwebphotogallery = null;
        }

        public void CreateMMFacebookPhotoGallery(MMPhotoGalleryViewModel model)
        {
            // Same checks and steps as the web version, writing to the FacebookPhotoGallery folder
            // and to the Facebook gallery service.
            if (!IsUnderPhotoPath(model.PhotoLocation) || !IsUnderPhotoPath(magicMirrorPhotoPath + model.EmailImageFolderName + "\\FacebookPhotoGallery"))
                return;

            string photoFileName = System.Guid.NewGuid().ToString() + ".jpg";

            //If facebookphotogallery folder is not exist, create a new one.
            if (!Directory.Exists(magicMirrorPhotoPath + model.EmailImageFolderName + "\\FacebookPhotoGallery"))
            {
                Directory.CreateDirectory(magicMirrorPhotoPath + model.EmailImageFolderName + "\\FacebookPhotoGallery");
            }

            File.Copy(model.PhotoLocation, magicMirrorPhotoPath + model.EmailImageFolderName + "\\FacebookPhotoGallery\\" + photoFileName);

            MMFacebookPhotoGallery mmfacebookphotogallery = new MMFacebookPhotoGallery();
            mmfacebookphotogallery.BranchId = model.BranchId.ToString();
            mmfacebookphotogallery.BranchName = model.BranchName;
            mmfacebookphotogallery.CompanyCode = model.CompanyCode;
            mmfacebookphotogallery.ImageLocation = magicMirrorPhotoPath + model.EmailImageFolderName + "\\FacebookPhotoGallery\\" + photoFileName;
            mmfacebookphotogallery.ImageURL = magicMirrorURL + model.EmailImageFolderName + "/FacebookPhotoGallery/" + photoFileName;
            mmfacebookphotogallery.CreatedDateTime = DateTime.Now;
            mmfacebookphotogallery.UserId = model.UserId;
            mmfacebookphotogallery.OriginalImageLocation = model.PhotoLocation; ;

            mmFacebookPhotoGalleryService.CreateMMFacebookPhotoGallery(mmfacebookphotogallery);
            mmfacebookphotogallery = null;
        }

        public void DeletePhoto(MMPhotoGalleryViewModel model)
        {
            // Logs the deleted path first, then removes both gallery records keyed by it. No photo
            // file or gallery copy is deleted here.
            MMPhotoGalleryDeletedImage MMPhotoGalleryDeletedImageModel = new MMPhotoGalleryDeletedImage();
            MMPhotoGalleryDeletedImageModel.BranchId = model.BranchId.ToString();
            MMPhotoGalleryDeletedImageModel.BranchName = model.BranchName;
            MMPhotoGalleryDeletedImageModel.CompanyCode = model.CompanyCode;
            MMPhotoGalleryDeletedImageModel.FileName = model.PhotoLocation;

            mmPhotoGalleryDeletedImageService.CreateMMPhotoGalleryDeletedImage(MMPhotoGalleryDeletedImageModel);

            mmFacebookPhotoGalleryService.DeleteMMFacebookPhotoGallery(model.PhotoLocation);
            mmWebPhotoGalleryService.DeleteMMWebPhotoGallery(model.PhotoLocation);
        }
    }
}
