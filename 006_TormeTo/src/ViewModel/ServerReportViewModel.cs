/*
 * Statistics for a set of cameras. FFStatisticViewModel holds the per-camera list plus YTD, MTD
 * and five weekly totals, and each FFStatisticCameraViewModel holds one camera's YTD, MTD and
 * seven-day lists for the same five weeks. Totals are stored, not summed from the lists. YTDTotal
 * is a long while the other totals are int.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;

namespace TormeTo.ViewModel
{
    public class FFStatisticViewModel
    {
        public List<FFStatisticCameraViewModel> Cameras { get; set; }
        public long YTDTotal { get; set; }
        public int MTDTotal { get; set; }
        public int FourWeeksAgoTotal { get; set; }
        public int ThreeWeeksAgoTotal { get; set; }
        public int TwoWeeksAgoTotal { get; set; }
        public int LastWeekTotal { get; set; }
        public int ThisWeekTotal { get; set; }
    }
    public class FFStatisticCameraViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public int YTD { get; set; }
        public int MTD { get; set; }
        public List<FFCameraCountingValueDayViewModel> FourWeeksAgo7Days { get; set; }
        public List<FFCameraCountingValueDayViewModel> ThreeWeeksAgo7Days { get; set; }
        public List<FFCameraCountingValueDayViewModel> TwoWeeksAgo7Days { get; set; }
        public List<FFCameraCountingValueDayViewModel> LastWeek7Days { get; set; }
        public List<FFCameraCountingValueDayViewModel> ThisWeek7Days { get; set; }
        /// <summary>
        /// A second last-week and this-week pair that uses FFCameraCountingValueDayViewModel3
        /// entries.
        /// </summary>
        public List<FFCameraCountingValueDayViewModel3> LastWeek7Days2 { get; set; }
        public List<FFCameraCountingValueDayViewModel3> ThisWeek7Days2 { get; set; }
    }
}
