using System;

namespace TormeTo.Models
{
    /// <summary>
    /// A camera's counts of one day in the report layer (collection FFCameraDayValue), one per
    /// camera and Date.
    /// </summary>
    public class FFCameraDayValue
    {
        public long CameraId { get; set; }
        public long Date { get; set; }
        public long BranchId { get; set; }
        public long CompanyId { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public long Timestamp { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int DateValue { get; set; }
    }
}
