using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A magic mirror photo of a user at a branch.
    /// </summary>
    public class MMPhotoGalleryViewModel
    {
        public long ID { get; set; }
        public Guid UserId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string CompanyCode { get; set; }
        public string MMVersionName { get; set; }
        public long Timestamp { get; set; }
        public string EmailImageFolderName { get; set; }
        public string CustomerIdentifier { get; set; }
        public bool IsAddedToFacebook { get; set; }
        public bool IsAddedToWeb { get; set; }
        public string PhotoName { get; set; }
        public string PhotoLocation { get; set; }
        public string PhotoURL { get; set; }
        public string PhotoThumbnailURL { get; set; }
    }
}
