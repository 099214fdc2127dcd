namespace TormeTo.ViewModel
{
    /// <summary>
    /// One report in the report picker's header: its link and type.
    /// </summary>
    public class ReportListVM
    {
        public long ReportID { get; set; }
        public string Name { get; set; }
        public string CameraIds { get; set; }
        public string Link { get; set; }
        public string Desc { get; set; }
        public int ReportType { get; set; }
    }
}
