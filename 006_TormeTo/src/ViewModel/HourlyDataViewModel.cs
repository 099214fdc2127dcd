/*
 * Pairs a camera ID with last year's and this year's HourlyData lists.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class HourlyDataViewModel
    {
        public long CameraId { get; set; }
        public List<HourlyData> LastYear { get; set; }
        public List<HourlyData> ThisYear { get; set; }
    }
}
