
/*
 * Holds a company name, site, and start and end date strings; each starts as an empty string
 * rather than null.
 */
namespace TormeTo.ViewModel
{
    public class CustomReportRightSideBarVM
    {
        public string CompanyName { get; set; } = "";
        public string SelectedSite { get; set; } = "";
        public string StartDate { get; set; } = "";
        public string EndDate { get; set; } = "";
    }
}
