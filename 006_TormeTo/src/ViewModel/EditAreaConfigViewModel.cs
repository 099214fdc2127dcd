namespace TormeTo.ViewModel
{
    /// <summary>
    /// The site whose area configuration the edit page shows.
    /// </summary>
    public class EditAreaConfigViewModel
    {
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
    }
}
