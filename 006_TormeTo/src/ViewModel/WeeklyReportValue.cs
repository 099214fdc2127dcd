namespace TormeTo.ViewModel
{
    /// <summary>One week of a summary report; DateTime is the label "Monday-Sunday".</summary>
    public class WeeklyReportValue
    {
        public string DateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OT { get; set; }
        public int WeekNumber { get; set; }
    }
}
