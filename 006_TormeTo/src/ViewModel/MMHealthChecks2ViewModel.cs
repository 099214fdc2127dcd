namespace TormeTo.ViewModel
{
    /// <summary>
    /// A magic mirror branch with its latest health-check message (read by SQL).
    /// </summary>
    public class MMHealthChecks2ViewModel
    {
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string CompanyCode { get; set; }
        public string Message { get; set; }
        public long? Timestamp { get; set; }
    }
}
