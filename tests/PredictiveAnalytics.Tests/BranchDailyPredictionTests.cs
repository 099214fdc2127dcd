using System;
using System.Collections.Generic;
using System.Linq;
using PredictiveAnalytics;
using PredictiveAnalytics.Features;
using Xunit;

namespace PredictiveAnalytics.Tests
{
    public class BranchDailyPredictionTests
    {
        static readonly DateTime Start = new DateTime(2026, 3, 2); // a Monday

        // 180 days of history before Start: Saturdays 300, other days 100 plus a small wobble;
        // Sundays are a day off in the operating hours.
        static List<BranchDailyAverageViewModel> History(long branchId)
        {
            var rows = new List<BranchDailyAverageViewModel>();
            for (int d = 1; d <= 180; d++)
            {
                DateTime day = Start.AddDays(-d);
                uint value = day.DayOfWeek == DayOfWeek.Saturday ? 300u : (uint)(100 + d % 5);
                rows.Add(new BranchDailyAverageViewModel { BranchID = branchId, Date = (ulong)(day - new DateTime(1970, 1, 1)).TotalSeconds, AverageValue = value });
            }
            return rows;
        }

        static List<FFBranchOperatingHour> Hours(long branchId) =>
            Enumerable.Range(0, 7).Select(day => new FFBranchOperatingHour
            {
                BranchID = branchId, Day = day, isDayOff = day == (int)DayOfWeek.Sunday,
                StartTime = new DateTime(1900, 1, 1, 10, 0, 0), EndTime = new DateTime(1900, 1, 1, 22, 0, 0)
            }).ToList();

        [Fact]
        public void BranchDailyForecastIsEmptyWithoutOperatingHours()
        {
            double rmse = 0, smape = 0;
            var predictions = new PredictiveAnalyzer(1).PredictDailyBranch(History(7), new List<FFBranchOperatingHour>(), Start, 7, 3, 7, ref rmse, ref smape);
            Assert.Empty(predictions);
            Assert.Equal(0, rmse);
        }

        [Fact]
        public void BranchDailyForecastIsEmptyWhenEveryCountFallsOnADayOff()
        {
            double rmse = 0, smape = 0;
            var sundays = History(7).Where(r => new DateTime(1970, 1, 1).AddSeconds(r.Date).DayOfWeek == DayOfWeek.Sunday).ToList();
            Assert.Empty(new PredictiveAnalyzer(1).PredictDailyBranch(sundays, Hours(7), Start, 7, 3, 7, ref rmse, ref smape));
        }

        [Fact]
        public void BranchDailyForecastTakesAWeekdayWithoutOperatingHoursAsClosed()
        {
            double rmse = 0, smape = 0;
            var hours = Hours(7).Where(h => h.Day != (int)DayOfWeek.Sunday).ToList();
            var predictions = new PredictiveAnalyzer(1).PredictDailyBranch(History(7), hours, Start, 7, 3, 7, ref rmse, ref smape);
            Assert.Equal(7, predictions.Count);
            Assert.Equal(0u, predictions.Single(p => new DateTime(1970, 1, 1).AddSeconds(p.Date).DayOfWeek == DayOfWeek.Sunday).AverageValue);
        }

        [Fact]
        public void AnomalyScoreIsTheShareOfWindowsOverEitherThreshold()
        {
            var actual = new List<uint> { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
            var predicted = new List<uint> { 100, 100, 100, 100, 100, 100, 100, 100, 400, 100 };
            // Window starts run 0..7 (10 - 3 + 1 = 8 windows); the ones starting at 6 and 7 hold
            // the outlier at 8.
            double score = new AbnormalFootfallDetector().DetectFootfallAnomaly(actual, predicted, 3, 50, 1000);
            Assert.Equal(200.0 / 8, score, 6);
            Assert.Equal(0, new AbnormalFootfallDetector().DetectFootfallAnomaly(actual, predicted.Take(9).ToList(), 3, 50, 1000));
        }
    }
}
