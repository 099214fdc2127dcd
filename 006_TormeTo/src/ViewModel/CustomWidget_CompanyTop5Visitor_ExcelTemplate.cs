namespace TormeTo.ViewModel
{
    /// <summary>
    /// One row of the "Company Top 5 Visitor Sites" widget's Excel export.
    /// </summary>
    public class CustomWidget_CompanyTop5Visitor_ExcelTemplate
    {
        public int Rank { get; set; }
        public string SiteName { get; set; }
        public int ThisWeekVisitorIn { get; set; }
        public int LastWeekVisitorIn { get; set; }
        public double Changes { get; set; }
    }
}
