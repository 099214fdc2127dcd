namespace TormeTo.ViewModel
{
    /// <summary>
    /// One row (one day) of the "Branch Daily Visitor In" widget's Excel export.
    /// </summary>
    public class CustomWidget_BranchDailyVisitor_ExcelTemplate
    {
        public int VisitorNumber { get; set; }
    }
}
