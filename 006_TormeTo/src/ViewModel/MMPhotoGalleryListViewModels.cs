using System;

namespace TormeTo.ViewModel
{
    /// <summary>A branch and magic mirror version that have logs (MMPhotoGalleryService lists).</summary>
    public class MMPhotoGalleryViewAllViewModel
    {
        public string bName { get; set; }
        public string mmType { get; set; }
    }

    /// <summary>A log that took a photo: its ID, branch name and the user id its folder is named by.</summary>
    public class MMPhotoGalleryUserIdViewModel
    {
        public long ID { get; set; }
        public string bNamepath { get; set; }
        public Guid folderId { get; set; }
    }
}
