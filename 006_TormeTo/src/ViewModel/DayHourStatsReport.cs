namespace TormeTo.ViewModel
{
    /// <summary>A counter line's figures over the open hours of a day.</summary>
    public class DayHourStatsReport
    {
        public long VALUE_IN_LOCAL { get; set; }
        public long VALUE_OUT_LOCAL { get; set; }
        public long OT { get; set; }
    }
}
