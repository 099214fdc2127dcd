namespace TormeTo.ViewModel
{
    /// <summary>The cameras an export report covers, and whether the customer may download it (1) or not (0).</summary>
    public class ExportReportParameters
    {
        public long[] CameraIds { get; set; }
        public int PermissionToDL { get; set; }
    }
}
