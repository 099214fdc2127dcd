namespace TormeTo.ViewModel
{
    public class CounterReportSummaryDaily
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public long ValueIn { get; set; }
        public long ValueOut { get; set; }
    }
}
