/*
 * Holds one camera line setting: an ID, a name, a line number and the camera view model it refers
 * to.
 */
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    public class CameraLineSettingViewModel
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public int LineNumber { get; set; }
        public FFCameraViewModel FFCamera { get; set; }    
    }
}
