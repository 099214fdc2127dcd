/*
 * Holds a camera's DailyData for last week and this week, per camera and per branch, plus one more
 * branch list for this week; nothing here sorts it.
 */
using System.Collections.Generic;
using System.Web;

using TormeTo.Models;
using TormeTo.Enums;

namespace TormeTo.ViewModel
{
    public class LastWeekAndThisWeekDailyDataViewModel
    {
        public long CameraId { get; set; }
        public List<DailyData> LastWeek { get; set; }
        public List<DailyData> ThisWeek { get; set; }
        public List<DailyData> ThisWeekByBranch { get; set; }
        public List<DailyData> LastWeekByBranch { get; set; }
        public List<DailyData> ThisWeekByBranchOrderByFootFallCount { get; set; }
    }
}
