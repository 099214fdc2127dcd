/*
 * Holds one row of a weekly report export: week number, date text, venue, visitor in and out
 * totals, outside traffic and turn-in rate.
 */
namespace TormeTo.ViewModel
{
    public class CSVandExcelforWeeklyReportVM
    {
        public int WeekNumber { get; set; }
        public string DateTime { get; set; }
        public string VenueID { get; set; }
        public int TotalVisitorIn { get; set; }
        public int TotalVisitorOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
    };
}
