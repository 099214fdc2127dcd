/*
 * Bundles one camera's comparison series: weekly lists for this week, the four prior weeks and
 * this year, plus daily lists for day totals, this week, this month, the four-week span, and
 * per-branch daily rows for this and last week. Each list is filled independently; nothing here
 * checks that they cover matching periods.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class LastFourWeeksDailyDataViewModel
    {
        public long CameraId { get; set; }
        public List<WeeklyData> LastWeek { get; set; }
        public List<WeeklyData> ThisWeek { get; set; }
        public List<WeeklyData> LastTwoWeek { get; set; }
        public List<WeeklyData> LastThreeWeek { get; set; }
        public List<WeeklyData> LastFourWeek { get; set; }
        public List<WeeklyData> ThisYearWeek { get; set; }
        public List<DailyData> ThisWeekDayTotal { get; set; }
        public List<DailyData> ThisWeekDay { get; set; }
        public List<DailyData> LastWeekDayTotal { get; set; }
        public List<DailyData> LastTwoWeekDayTotal { get; set; }
        public List<DailyData> ThisMonthDay { get; set; }
        public List<DailyData> FourWeeksDay { get; set; }
        public List<DailyData> ThisWeekDailyBranches { get; set; }
        public List<DailyData> LastWeekDailyBranches { get; set; }
    }
}
