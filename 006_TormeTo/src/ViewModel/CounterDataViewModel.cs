/*
 * Groups one camera's DailyData series by metric: all data, footfall, outside traffic, returning
 * customers, visit duration and grouped metrics, plus a MinTimeStamp list for four of them.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterDataViewModel
    {
       
        public long CameraId { get; set; }
        public List<DailyData> AllData { get; set; }
        public List<DailyData> FootfallData { get; set; }
        public List<DailyData> OutsideTrafficData { get; set; }
        public List<DailyData> ReturningCustomerData { get; set; }
        public List<DailyData> VisitDurationData { get; set; }
        public List<DailyData> GroupAllMatrices { get; set; }
        /// <summary>
        /// Each MinTimeStamp list is its own property and is not derived from the matching metric
        /// list.
        /// </summary>
        public List<DailyData> footfallMinTimeStamp { get; set; }
        public List<DailyData> outsideTrafficMinTimeStamp { get; set; }
        public List<DailyData> returningCustomerMinTimeStamp { get; set; }
        public List<DailyData> visitDurationMinTimeStamp { get; set; }
    }
}
