namespace TormeTo.ViewModel
{
    /// <summary>One weekday's opening as the branch forms post it: Day 1..7 (7 is Sunday), times "HH:mm".</summary>
    public class OperatingHourVM
    {
        public int Day { get; set; }
        public bool isWorking { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public bool isOvernight { get; set; }
    }
}
