/*
 * Aggregates the last seven days of daily report rows for the given cameras into one summary row
 * per branch. Wifi-type cameras are found first so that their in and out counts are left out of
 * the sums. Each branch row gets wait-time bucket percentages, distinct customer counts and an
 * average turn-in rate. A second pass then sets ValueIn to zero on rows whose camera is wifi-type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        public List<FFReportSummaryDaily> GetBranchCounting(List<long> cameraIds, DateTime date)
        {
            // The window starts after the timestamp for date minus seven days and ends at the
            // timestamp for date itself, so the start is excluded and the end is included.
            var start = Utility.ConvertToTimestamp(date.AddDays(-7));
            long end = Utility.ConvertToTimestamp(date);
            var skipInIds = ffCameraRepository.GetMany(c => cameraIds.Contains(c.ID) && c.CounterCameraType == "wifi").Select(v => v.ID).ToList();
            // The Select below is lazy and only runs at the ToList further down.
            var list = ffReportSummaryDailyRepository.GetMany(r => cameraIds.Contains(r.CameraId) && (r.Date > start && r.Date <= end)).GroupBy(g => new { g.BranchId })
                .Select(s =>
                {
                    FFReportSummaryDaily ffReportSummaryDaily = new FFReportSummaryDaily();
                    // These fields come from the group's first row, so CameraId and CameraName
                    // name just one camera of the branch.
                    ffReportSummaryDaily.BranchId = s.First().BranchId;
                    ffReportSummaryDaily.CameraId = s.First().CameraId;
                    ffReportSummaryDaily.CameraName = s.First().CameraName;
                    ffReportSummaryDaily.CompanyId = s.First().CompanyId;
                    ffReportSummaryDaily.Date = s.First().Date;
                    // Percentage of FifteenMinWifiCount among the three buckets, rounded by
                    // Convert.ToInt32. For example, 30, 10 and 10 give 30/50*100 = 60. The result
                    // is 0 when OutsideTraffic sums to zero or the bucket total is zero, which
                    // also avoids dividing by zero.
                    ffReportSummaryDaily.FifteenMinWifiCount = (s.Sum(v => v.OutsideTraffic) > 0) ? s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0 ? Convert.ToInt32((s.Sum(v => v.FifteenMinWifiCount) * 1.0 / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount))) * 100.0) : 0 : 0;
                    // Same share for ThirteenMinWifiCount, but without the OutsideTraffic
                    // condition.
                    ffReportSummaryDaily.ThirteenMinWifiCount = (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0) ? Convert.ToInt32((s.Sum(v => v.ThirteenMinWifiCount) * 1.0 / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount))) * 100.0) : 0;
                    ffReportSummaryDaily.OverWifiCount = (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0) ? Convert.ToInt32((s.Sum(v => v.OverWifiCount) * 1.0 / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount))) * 100.0) : 0;
                    ffReportSummaryDaily.ValueIn = s.Where(w => !skipInIds.Contains(w.CameraId)).Sum(v => v.ValueIn);
                    ffReportSummaryDaily.ValueOut = s.Where(w => !skipInIds.Contains(w.CameraId)).Sum(v => v.ValueOut);
                    ffReportSummaryDaily.OutsideTraffic = s.Sum(v => v.OutsideTraffic);
                    // Every day's comma-separated list is joined before distinct entries are
                    // counted, so a value seen on several days counts once.
                    ffReportSummaryDaily.NewCustomer = string.Join(",", s.Select(x => x.CustomerMacs)).Split(',').ToList().Distinct().Count();
                    ffReportSummaryDaily.MonthlyCustomer = string.Join(",", s.Select(x => x.MonthlyCustomerMacs)).Split(',').ToList().Distinct().Count();
                    ffReportSummaryDaily.WeeklyCustomer = string.Join(",", s.Select(x => x.WeeklyCustomerMacs)).Split(',').ToList().Distinct().Count();
                    // A plain mean of the daily rates, not weighted by traffic.
                    ffReportSummaryDaily.TurnInRate = s.Average(v => v.TurnInRate);
                    return ffReportSummaryDaily;
                });

            // The results are materialized so the ValueIn changes below stick, because enumerating
            // list again would build new objects.
            var list2 = list.ToList();
            var camerasIds = list2.Select(s => s.CameraId).Distinct();
            foreach (var id in camerasIds)
            {
                FFCamera camera = ffCameraRepository.GetById(id);
                if(camera != null)
                {
                    if(camera.CounterCameraType == "wifi")
                    {
                        // ToList forces the lazy Select, so the assignment actually runs.
                        list2.Where(w=> w.CameraId == id).Select(c => {
                            c.ValueIn = 0;
                            return c;
                        }).ToList();
                    }
                }
            }
            return list2;
        }
    }
}
