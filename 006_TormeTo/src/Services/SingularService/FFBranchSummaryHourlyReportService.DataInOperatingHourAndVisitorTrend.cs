/*
 * Turns rows of hourly branch visitor and sales data into report rows. GetDataInOperatingHour
 * looks up operating hours for the rows' day, either for one branch or as the span across all
 * listed branches, then merges rows that share a timestamp and derives conversion and turn-in
 * percentages. CalculateVisitorTrend hands off to CalculateScVisitorTrend when scReport is set.
 * Otherwise it merges all rows by hour of day, but only for company-wide reports, returning null
 * in every other case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;
using TormeTo.Services;
using TormeTo.Repositories;


// ReSharper disable once CheckNamespace
namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {
        public List<BranchSummaryHourlyReportViewModel> GetDataInOperatingHour(List<BranchSummaryHourlyReportViewModel> rawData, bool companyWide = false)
        {
            // The day comes from the first row only, so all rows are expected to share one day; an
            // empty list gives 0.
            int selectedDay = rawData.Select(s => s.Day).FirstOrDefault();

            DateTime firstTransaction = new DateTime();
            // Min throws on an empty list, so empty input returns null before any repository call
            // is made.
            try
            {
                firstTransaction = rawData.Min(m => m.ValueDateTime.Date);
            }
            catch (Exception)
            {
                return null;
            }
            
            FFBranchOperatingHourViewModel operatingHour = null;

            if (companyWide)
            {

                List<long> branchIds = rawData.Select(s => s.BranchId).ToList();
                // Company-wide hours span the earliest opening to the latest closing among the
                // listed branches for that day. operatingHour stays null if no branch has hours for
                // that day.
                var rawOperatingHours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchIds(branchIds).Where(w => w.Day == selectedDay);
                if (rawOperatingHours.Any())
                {
                    // Seconds are dropped when the earliest and latest times are rebuilt on the
                    // fixed 1970-01-01 date below.
                    TimeSpan startTimeSpan = rawOperatingHours.Min(x => x.StartTime.TimeOfDay);
                    TimeSpan endTimeSpan = rawOperatingHours.Max(x => x.EndTime.TimeOfDay);

                    operatingHour = new FFBranchOperatingHourViewModel
                    {
                        StartTime = new DateTime(1970, 01, 01, startTimeSpan.Hours, startTimeSpan.Minutes, 00),
                        EndTime = new DateTime(1970, 01, 01, endTimeSpan.Hours, endTimeSpan.Minutes, 00)
                    };
                }
            }
            else
            {
                // FirstOrDefault can yield null here when the branch has no hours for that day.
                operatingHour = _branchOperatingHourRepository.GetBranchOperatingHourByBranchId(rawData.Select(s => s.BranchId).FirstOrDefault()).Where(w => w.Day == selectedDay).FirstOrDefault();
            }

            // Rounds the opening down to the whole hour: 09:45 becomes 09:00, while seconds are
            // left as they are.
            if (operatingHour != null)
                operatingHour.StartTime = operatingHour.StartTime.Minute > 0 ? operatingHour.StartTime.AddMinutes(0 - operatingHour.StartTime.Minute) : operatingHour.StartTime;

            // Rows are merged on their exact timestamp, so several branches reporting the same
            // hour sum into one row; the result is sorted by time.
            var result = rawData.GroupBy(g => g.ValueDateTime).Select(s => new BranchSummaryHourlyReportViewModel
            {
                ValueIn = s.Sum(g => g.ValueIn),
                SalesConversion = s.Sum(g => g.TransactionCount) == 0 ? 0 : (s.Sum(g => g.ValueIn) == 0 ? 0 : (double)s.Sum(g => g.TransactionCount) / s.Sum(g => g.ValueIn) > 1 ? 100 : Math.Round(s.Sum(g => g.TransactionCount) * 100.0 / s.Sum(g => g.ValueIn), 2)),
                OutsideTraffic = s.Sum(g => g.OutsideTraffic),
                TransactionCount = s.Sum(g => g.TransactionCount),
                TurnInRate = s.Sum(g => g.ValueIn) == 0 ? 0 : s.Sum(g => g.OutsideTraffic) == 0 ? 100 : s.Sum(g => g.ValueIn) / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)) > 1 ? 100 : Math.Round(s.Sum(g => g.ValueIn) * 100.0 / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)), 2),
                ValueDateTime = s.Key,
                Hour = s.Key.ToShortTimeString(),
                SalesAmount = s.Sum(x => x.SalesAmount)
            }).OrderBy(o => o.ValueDateTime).ToList();

            return result;
        }



        public List<BranchSummaryHourlyReportViewModel> CalculateVisitorTrend(List<BranchSummaryHourlyReportViewModel> rawData, bool companywide = false, bool scReport = false)
        {
            List<BranchSummaryHourlyReportViewModel> result = null;
            // scReport takes precedence over companywide when choosing the calculation.
            if(scReport)
            {
                result = CalculateScVisitorTrend(rawData, companywide);
            }
            else
            {
                result = CalculateNormalVisitorTrend(rawData, companywide);
            }

            return result;
        }
        private List<BranchSummaryHourlyReportViewModel> CalculateNormalVisitorTrend(List<BranchSummaryHourlyReportViewModel> rawData, bool companywide)
        {
            if (!companywide)
            {
                return null;
            }

            // Grouping on hour of day alone merges the same hour from different dates; groups keep
            // the order in which each hour first appears, and labels are not zero-padded, e.g.
            // "9:00".
            var result = rawData.GroupBy(g => g.ValueDateTime.Hour)
                .Select(s => new BranchSummaryHourlyReportViewModel
                {
                    Hour = s.Key.ToString() + ":00",
                    ValueIn = s.Sum(x => x.ValueIn),
                    SalesAmount = s.Sum(x => x.ValueIn),
                    TransactionCount = s.Sum(x => x.TransactionCount),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : s.Sum(x => x.OutsideTraffic) == 0 ? 100 : Math.Round(s.Sum(x => x.ValueIn) * 100.0 / (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2),
                    SalesConversion = s.Sum(g => g.TransactionCount) == 0 ? 0 : (s.Sum(g => g.ValueIn) == 0 ? 0 : (double)s.Sum(g => g.TransactionCount) / s.Sum(g => g.ValueIn) > 1 ? 100 : Math.Round(s.Sum(g => g.TransactionCount) * 100.0 / s.Sum(g => g.ValueIn), 2))
                }).ToList();

            return result;
        }
    }
}
