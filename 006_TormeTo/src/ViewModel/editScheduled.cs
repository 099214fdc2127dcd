namespace TormeTo.ViewModel
{
    /// <summary>
    /// The posted edit of a scheduled report mail. SendTime is in the site's time zone; Status is
    /// "Active" or "1" for an active mail; isUGroup sends to the recipient group GroupName,
    /// otherwise to the single address email.
    /// </summary>
    public class editScheduled
    {
        public long ReportID { get; set; }
        public long BranchID { get; set; }
        public string SendTime { get; set; }
        public string Status { get; set; }
        public string GroupName { get; set; }
        public bool isUGroup { get; set; }
        public string email { get; set; }
    }
}
