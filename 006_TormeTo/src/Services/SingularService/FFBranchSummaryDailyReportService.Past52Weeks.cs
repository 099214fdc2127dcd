using System;
using System.Collections.Generic;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService
    {
        /// <summary>
        /// The weeks of a 52-week window (financialStartEnd.ThisYear), numbered from its first day,
        /// for the report charts that show the past year week by week.
        /// </summary>
        public List<WeeklyData> CalculateWeeklyTrendPast52Weeks(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd)
        {
            return CalculateWeeklyTrend(branchDailyRawData, startd, firstDayOfWeek, financialStartEnd).ThisYear;
        }
    }
}
