using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One operating-hour row of a branch (Day is the DayOfWeek number), regular or special
    /// (Date, isRecurrence).
    /// </summary>
    public class FFBranchOperatingHourViewModel
    {
        public long ID { get; set; }
        public long BranchId { get; set; }
        public long FFBranchIDKey { get => BranchId; set => BranchId = value; }
        public int Day { get; set; }
        public DateTime Date { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string StartTimeString { get; set; }
        public string EndTimeString { get; set; }
        public string StringStartTime { get; set; }
        public string StringEndTime { get; set; }
        public int OpenHour { get; set; }
        public bool isDayOff { get; set; }
        public bool isRecurrence { get; set; }
        public bool IsActive { get; set; }
        public bool hasSetOptHour { get; set; }
        public double HoursInDifference { get; set; }
    }
}
