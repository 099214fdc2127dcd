/*
 * Builds the rows of a branch summary daily report table. GetTableContent limits the financial day
 * and month to calendar ranges, then either totals raw branch rows into one row per date for the
 * SC variant or passes the limited values to GetWeeklyTableContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        public List<BranchSummaryDailyReportViewModel> GetTableContent(int financialday, int financialmonth, List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startDate, DayOfWeek firstDayOfWeek, bool scReport = false)
        {
            // Values outside 1 to 31 become 0, so 32 turns into 0 while 15 stays 15; the month is
            // limited the same way to 1 to 12.
            financialday = !financialday.IsNull() && financialday <= 31 && financialday >= 1 ? financialday : 0;
            financialmonth = !financialmonth.IsNull() && financialmonth <= 12 && financialmonth >= 1 ? financialmonth : 0;

            List<BranchSummaryDailyReportViewModel> rt = null;

            if (scReport)
            {
                // The SC path does not use the financial day or month.
                rt = GetScWeeklyTableContent(branchDailyRawData, startDate, firstDayOfWeek);
            }
            else
            {
                rt = GetWeeklyTableContent(financialday, financialmonth, branchDailyRawData, startDate, firstDayOfWeek);
            }

            return rt;
        }

        private List<BranchSummaryDailyReportViewModel> GetScWeeklyTableContent(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startDate, DayOfWeek firstDayOfWeek)
        {
            // Keeps rows from startDate to six days later, both ends included, and groups them by
            // exact ValueDateTime. TurnInRate is ValueIn as a share of ValueIn plus
            // OutsideTraffic, so 30 and 70 give 30. SalesConversion is capped at 100. Sorting
            // counts days from firstDayOfWeek: with Monday first, Sunday gets (0 - 1 + 7) % 7 = 6.
            var branchWeekly = branchDailyRawData
                                .Where(w => w.ValueDateTime >= startDate && w.ValueDateTime <= startDate.AddDays(6))
                                .GroupBy(g => g.ValueDateTime)
                                .Select(
                                    s => new BranchSummaryDailyReportViewModel
                                    {
                                        DayOfWeek = s.Key.DayOfWeek.ToString(),
                                        ValueDateTime = s.Key,
                                        ValueIn = s.Sum(g => g.ValueIn),
                                        OutsideTraffic = s.Sum(g => g.OutsideTraffic),
                                        TurnInRate = s.Sum(g => g.OutsideTraffic) == 0 || s.Sum(g => g.ValueIn) == 0 ? 0 : Math.Round(s.Sum(g => g.ValueIn) * 100.0 / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)), 2),
                                        SalesAmount = s.Sum(g => g.SalesAmount),
                                        TransactionCount = s.Sum(g => g.TransactionCount),
                                        SalesConversion = s.Sum(g => g.ValueIn) == 0 ? 0 : s.Sum(g => g.TransactionCount) > s.Sum(g => g.ValueIn) ? 100 : Math.Round(s.Sum(g => g.TransactionCount) * 100.0 / s.Sum(g => g.ValueIn), 2),
                                    }
                                ).OrderBy(x => ((int)x.ValueDateTime.DayOfWeek - (int)firstDayOfWeek + 7) % 7).ToList();
            // Dates with no rows are missing, so the list can hold fewer than seven rows.
            return branchWeekly;
        }
    }
}
