/*
 * Groups a list of video entries with a list of per-branch video rows; both lists start null.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VideoUploadViewModel
    {
        public List<VideoViewModel> VideoView { get; set; }
        public List<VideoBranchesViewModel> VideoBranchView { get; set; }
    }
}
