namespace TormeTo.ViewModel
{
    public class CounterReportSummaryWeek
    {
        public int Year { get; set; }
        public int Week { get; set; }
        public long ValueIn { get; set; }
        public long ValueOut { get; set; }
    }
}
