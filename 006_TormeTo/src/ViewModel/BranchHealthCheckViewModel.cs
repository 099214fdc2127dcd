/*
 * One branch camera's status row: message, numeric error type, and the time held twice, as a long
 * timestamp and as text.
 */
namespace TormeTo.ViewModel
{
    public class BranchHealthCheckViewModel
    {
        public long BranchID { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        public string Message { get; set; }
        public int ErrorType { get; set; }
        public long Timestamp { get; set; }
        public string DateTime { get; set; }
    }
}
