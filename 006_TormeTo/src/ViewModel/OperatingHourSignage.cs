namespace TormeTo.ViewModel
{
    /// <summary>
    /// The operating-hour window that holds a time, and the one of the day before.
    /// </summary>
    public class OperatingHourSignage
    {
        public FFBranchOperatingHourViewModel DayBranchOperatingHour { get; set; }
        public FFBranchOperatingHourViewModel PreviousDayBranchOperatingHour { get; set; }
    }
}
