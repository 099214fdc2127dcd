/*
 * Pairs per-branch photo frame status rows with a list of uploaded image files in one model. The
 * two lists are independent, and nothing here links a branch row to an image.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class PhotoFrameUploadViewModel
    {
        public List<PhotoFrameBranchesViewModel> PhotoFrameBranchesView { get; set; }
        public List<PhotoFrameViewModel> PhotoFrameViewModel { get; set; }
    }

    public class PhotoFrameBranchesViewModel
    {
        public int MagicMirrorCount { get; set; }
        public string BranchName { get; set; }
        public string PhotoFrameVersion { get; set; }
        public string PhotoFrameStatus { get; set; }
        /// <summary>
        /// Non-nullable, so a branch with no recorded update holds DateTime.MinValue.
        /// </summary>
        public DateTime PhotoFrameLastUpdate { get; set; }
        public string PhotoFrameLocation { get; set; }
    }

    public class PhotoFrameViewModel
    {
        public string imageName { get; set; }
        /// <summary>
        /// A long, so sizes beyond the int range still fit.
        /// </summary>
        public long imageSize { get; set; }
        public string imagePath { get; set; }
        public DateTime uploadedDate {get; set;}
    }
}
