namespace TormeTo.ViewModel
{
    /// <summary>Whether one device (by serial) has uploaded the video of a schedule.</summary>
    public class DeviceUploadStatus
    {
        public string serial { get; set; }
        public bool uploaded { get; set; }
    }
}
