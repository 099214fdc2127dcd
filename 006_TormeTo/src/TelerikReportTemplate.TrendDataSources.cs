/*
 * Builds Telerik report data for one branch from the shared sevenDayTrendData collection. One
 * source lists each day's sales conversion, and another sums inflow, outflow and target into a
 * single bullet-graph object. SumData gives the same sums by mode, CheckValueDenominator picks a
 * scaling divisor, and getFirstDayOf52Weeks finds where a 364-day window starts. Both data-source
 * builders swallow any exception and return the ObjectDataSource as it stands.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace TormeTo
{
    public partial class TelerikReportTemplate : Telerik.Reporting.Report
    {
        #region sevenDaysTrend
        public static DataSource sevenDayTrend(string branchCode)
        {
            var dataSource = new ObjectDataSource();

            try
            {
                // The query is deferred, so it runs when the report reads the source, after this
                // method and its try block have finished.
                IEnumerable<BranchSummaryDailyReportViewModel> reportData =
                    from w in sevenDayTrendData
                    where w.BranchCode == branchCode
                    select new BranchSummaryDailyReportViewModel
                    {
                        Date = w.Date,
                        SalesConversion = w.SalesConversion,
                        BranchCode = w.BranchCode
                    };

                dataSource.DataSource = reportData;
            }
            catch
            {

            }

            return dataSource;
        }

        #endregion

        #region bullet graph
        public static DataSource bulletGraphDataSource(string branchCode)
        {
            var dataSource = new ObjectDataSource();

            try
            {
                IEnumerable<BranchSummaryDailyReportViewModel> reportData =
                    from w in sevenDayTrendData
                    where w.BranchCode == branchCode
                    select new BranchSummaryDailyReportViewModel
                    {
                        Date = w.Date,
                        ValueIn = w.ValueIn,
                        ValueOut = w.ValueOut,
                        SalesTarget = w.SalesTarget,
                        BranchCode = w.BranchCode
                    };


                // Sum enumerates the query here, inside the try, so a failure leaves the source
                // without data. Count is fixed at 1 because all days collapse into one row.
                var bullet = new BulletGraphViewModel
                {
                    Count = 1,
                    value1 = reportData.Sum(s => s.ValueIn),
                    value2 = reportData.Sum(s => s.ValueOut),
                    value3 = reportData.Sum(s => s.SalesTarget)
                };

                dataSource.DataSource = bullet;
            }
            catch
            {

            }

            return dataSource;
        }

        public static long SumData(string branchCode, int mode)
        {
            IEnumerable<BranchSummaryDailyReportViewModel> reportData =
                    from w in sevenDayTrendData
                    where w.BranchCode == branchCode
                    select new BranchSummaryDailyReportViewModel
                    {
                        Date = w.Date,
                        ValueIn = w.ValueIn,
                        ValueOut = w.ValueOut,
                        SalesTarget = w.SalesTarget,
                        BranchCode = w.BranchCode
                    };

            // Mode 1 sums ValueIn, 2 sums ValueOut and 3 sums SalesTarget; any other mode returns
            // 0. Nothing here catches errors from the query.
            switch (mode)
            {
                case 1:
                    return reportData.Sum(s => s.ValueIn);
                case 2:
                    return reportData.Sum(s => s.ValueOut);
                case 3:
                    return reportData.Sum(s => s.SalesTarget);
                default:
                    return 0;
            }
        }

        public static long CheckValueDenominator(long minValue, long maxValue)
        {
            // Either bound can raise the divisor. For example, max 45,000,000 gives 10,000,000;
            // max 5,000 with min 200 gives 1,000; max 2,999 with min 999 gives 1.
            if (maxValue >= 30000000 || minValue >= 1000000)
                return 10000000;
            else if (maxValue >= 3000 || minValue >= 1000)
                return 1000;
            else
                return 1;
        }
        #endregion


        #region 52 weeks trend
        public DateTime getFirstDayOf52Weeks(DayOfWeek firstDayOfWeek)
        {
            DateTime earlyday;
            var endDay = DateTime.Today.AddDays(-7);
            var firstDayOfEndWeek = endDay.DayOfWeek;

            // This steps back from a week ago until the weekday matches, taking at most six steps.
            while (firstDayOfEndWeek != firstDayOfWeek)
            {
                endDay = endDay.AddDays(-1);
                firstDayOfEndWeek = endDay.DayOfWeek;
            }

            // Since 364 is 52 × 7, the result falls on the same weekday exactly 52 weeks earlier.
            earlyday = endDay.AddDays(-364);

            return earlyday;
        }
        #endregion
    }


}
