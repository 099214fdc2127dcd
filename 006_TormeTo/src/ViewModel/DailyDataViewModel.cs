/*
 * Pairs a camera ID with last year's and this year's DailyData lists.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class DailyDataViewModel
    {
        public long CameraId { get; set; }
        public List<DailyData> LastYear { get; set; }
        public List<DailyData> ThisYear { get; set; }
    }
}
