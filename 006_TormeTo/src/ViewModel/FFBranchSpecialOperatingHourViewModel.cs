using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A special operating day of a branch; the String* fields carry the form's text values.
    /// </summary>
    public class FFBranchSpecialOperatingHourViewModel
    {
        public long ID { get; set; }
        public long BranchId { get; set; }
        public DateTime Date { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string StringDate { get; set; }
        public string StringStartTime { get; set; }
        public string StringEndTime { get; set; }
        public bool isDayOff { get; set; }
        public string Comment { get; set; }
    }
}
