namespace TormeTo.ViewModel
{
    /// <summary>
    /// One counter line assigned to an area of a branch.
    /// </summary>
    public class AreaConfigurationSettingViewModel
    {
        public long ID { get; set; }
        public long AreaId { get; set; }
        public string AreaName { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public long CameraLineId { get; set; }
        public int LineNumber { get; set; }
        public string LineName { get; set; }
        public long CameraId { get; set; }
        public string CameraName { get; set; }
        public bool IsInLine { get; set; }
        public bool IsDeleted { get; set; }
    }
}
