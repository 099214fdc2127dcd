namespace TormeTo.ViewModel
{
    public class CounterReportSummaryHourly
    {
        public int Hour { get; set; }
        public long ValueIn { get; set; }
        public long ValueOut { get; set; }
    }
}
