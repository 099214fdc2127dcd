using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// The branch summary figures of the weekly and monthly reports, computed from daily rows
    /// alone, for a branch whose latest period has no rows or whose earlier period had no traffic.
    /// </summary>
    public class BranchSummaryDailyReportTests
    {
        private static FFBranchSummaryDailyReportService Service()
        {
            return (FFBranchSummaryDailyReportService)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FFBranchSummaryDailyReportService));
        }

        [Fact]
        public void WeeklyFiguresForAWeekWithoutRowsAreZero()
        {
            // Rows for the week of 4 March only; the selected week ends on 17 March.
            var rows = Enumerable.Range(0, 7).Select(day => new BranchSummaryDailyReportViewModel
            {
                BranchId = 1,
                BranchName = "Station Road",
                ValueDateTime = new DateTime(2024, 3, 4).AddDays(day),
                ValueIn = 10,
                OutsideTraffic = 90,
                TransactionCount = 2
            }).ToList();

            var result = Service().CalculateMatricData(rows, true, new DateTime(2024, 3, 17));

            Assert.Equal(0, result.ValueIn);
            Assert.Equal(0, result.OutsideTraffic);
        }

        [Fact]
        public void MonthlyMallFiguresForAMonthWithoutRowsAreZero()
        {
            var lastMonth = new List<BranchSummaryDailyReportViewModel>
            {
                new BranchSummaryDailyReportViewModel { ValueDateTime = new DateTime(2024, 2, 5), ValueIn = 120, OutsideTraffic = 300 }
            };

            var result = Service().GetTopMatricMallMonthly(new List<BranchSummaryDailyReportViewModel>(), lastMonth, null, null);

            Assert.Equal(0, result.ValueIn);
            Assert.Equal(0d, result.VisitDuration);
            Assert.Equal(0, result.HighestStoreVisitorCount);
        }

        [Fact]
        public void WeekOnWeekChangeFromAWeekWithoutTrafficIsFinite()
        {
            var weeks = new List<WeeklyData>
            {
                new WeeklyData { Week = 10, ValueIn = 0, OutsideTraffic = 0 },
                new WeeklyData { Week = 11, ValueIn = 40, OutsideTraffic = 160, TurnInRate = 20 }
            };

            var result = Service().CalculateDifference(weeks);

            Assert.False(double.IsInfinity(result.OutsideTrafficDiff) || double.IsNaN(result.OutsideTrafficDiff));
            Assert.False(double.IsInfinity(result.ValueInDiff) || double.IsNaN(result.ValueInDiff));
        }
    }
}
