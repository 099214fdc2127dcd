using System;

namespace TormeTo.Models
{
    /// <summary>An event of a counter for its company to acknowledge, e.g. report hours down.</summary>
    public class Notification
    {
        public DateTime DateTimeCheck { get; set; }
        public string CompanyCode { get; set; }
        public long BranchId { get; set; }
        public ulong CameraId { get; set; }
        public bool Acknowledged { get; set; }
        public string Type { get; set; }
        public DateTime? HourFrom { get; set; }
        public DateTime? HourTo { get; set; }
        public string DeviceCategory { get; set; }
    }
}
