/*
 * Builds daily trend series for month-to-date and year-to-date from summary records. Each method
 * keeps records from its period's first day (inclusive) up to today at midnight (exclusive) and
 * groups them by the converted DateTime of each timestamp. It then emits one point per group,
 * holding that group's summed ValueIn. Both results go in ThisYear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        /// <summary>
        /// Calculate this month MTD
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public DailyDataViewModel CalculateMTDTrend(List<SummaryDailyVM> data)
        {
            DailyDataViewModel result = new DailyDataViewModel();
            DateTime dtTodayDate = DateTime.Today;
            // Example: on 15 March this is 1 March, so the window covers 1–14 March. On the 1st
            // the window is empty and ThisYear is an empty list.
            DateTime dtMonthFirstDay = new DateTime(dtTodayDate.Year, dtTodayDate.Month, 1);
            long TodayTimestamp = Utility.ConvertToTimestamp(dtTodayDate);
            long ThisMonthFirstDayTimestamp = Utility.ConvertToTimestamp(dtMonthFirstDay);

            // Filter data
            var thisMTD = data.Where(d => d.Date >= ThisMonthFirstDayTimestamp && d.Date < TodayTimestamp);
            // Only records whose timestamps convert to the same instant share a group. Groups keep
            // their order of first appearance in the input and are not sorted.
            var thisMTDGroup = thisMTD.GroupBy(d => Utility.ConvertToDateTime(d.Date));

            // Create 'this month MTD'
            result.ThisYear = thisMTDGroup.Select(d => new DailyData()
            {
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
            }).ToList();
            return result;
        }

        public DailyDataViewModel CalculateYTDTrend(List<SummaryDailyVM> data)
        {
            DailyDataViewModel result = new DailyDataViewModel();
            DateTime dtTodayDate = DateTime.Today;
            DateTime dtThisYearFirstDay = new DateTime(dtTodayDate.Year, 1, 1);
            long TodayTimestamp = Utility.ConvertToTimestamp(dtTodayDate);
            // Despite the name, this holds the timestamp for 1 January. On 1 January the window is
            // empty.
            long ThisMonthFirstDayTimestamp = Utility.ConvertToTimestamp(dtThisYearFirstDay);

            // Filter data
            var thisMTD = data.Where(d => d.Date >= ThisMonthFirstDayTimestamp && d.Date < TodayTimestamp);
            // The Timestamp and label of each point come from the first record in its group.
            var thisMTDGroup = thisMTD.GroupBy(d => Utility.ConvertToDateTime(d.Date));

            // Create 'this year YTD'
            result.ThisYear = thisMTDGroup.Select(d => new DailyData()
            {
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
            }).ToList();
            return result;
        }
    }
}
