/*
 * Builds per-branch daily counting summaries from stored report rows. One method gathers a week of
 * rows, groups them by branch, and turns them into wifi dwell percentages and door counts. The
 * other turns a branch and date range into camera ids and a timestamp window for a repository
 * query. Both convert dates to timestamps before querying and filter cameras by their
 * CounterCameraType.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        public List<FFReportSummaryDaily> GetBranchCountingLite(List<long> cameraIds, DateTime date)
        {
            // The window runs from seven days before date up to, but not including, the day after
            // it, so it spans eight days including date itself.
            long start = Utility.ConvertToTimestamp(date.AddDays(-7));
            long end = Utility.ConvertToTimestamp(date.AddDays(1));

            var reportSummaryDailies = ffReportSummaryDailyRepository.GetMany(r => cameraIds.Contains(r.CameraId) && r.Date >= start && r.Date < end);
            // Wifi cameras are collected here so their in and out counts can be left out of the
            // branch totals below.
            var skipInIds = ffCameraRepository.GetMany(c => cameraIds.Contains(c.ID) && c.CounterCameraType == "wifi").Select(v => v.ID).ToList();
            // One row is made per branch, and camera, name, company and date come from that
            // group's first row only. Each wifi bucket becomes its truncated percent of the
            // three-bucket total, so 3, 1, 0 gives 75, 25, 0; all three are 0 when the total is 0.
            var data = reportSummaryDailies.GroupBy(g => new { g.BranchId })
                                      .Select(s => new FFReportSummaryDaily()
                                      {
                                          BranchId = s.First().BranchId,
                                          CameraId = s.First().CameraId,
                                          CameraName = s.First().CameraName,
                                          CompanyId = s.First().CompanyId,
                                          Date = s.First().Date,
                                          FifteenMinWifiCount = s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0 ? (int)((s.Sum(v => v.FifteenMinWifiCount) * 1.0) / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount)) * 100) : 0,
                                          ThirteenMinWifiCount = s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0 ? (int)((s.Sum(v => v.ThirteenMinWifiCount) * 1.0) / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount)) * 100) : 0,
                                          OverWifiCount = s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0 ? (int)((s.Sum(v => v.OverWifiCount) * 1.0) / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount)) * 100) : 0,
                                          ValueIn = s.Where(v => !skipInIds.Contains(v.CameraId)).Sum(v => v.ValueIn),
                                          ValueOut = s.Where(v => !skipInIds.Contains(v.CameraId)).Sum(v => v.ValueOut),
                                          OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                                          TurnInRate = s.Average(v => v.TurnInRate)
                                      }).ToList();

            var lists = data.ToList();
            var cameras = lists.Select(s => s.CameraId).Distinct();
            // Only each branch's representative camera is checked. When it is a wifi camera, that
            // branch's ValueIn is zeroed in place.
            foreach (var id in cameras)
            {
                var item = ffCameraRepository.GetById(id);
                if (item != null)
                {
                    if (item.CounterCameraType == "wifi")
                    {
                        // ToList forces the deferred Select to run, so the assignment reaches the
                        // objects held in lists.
                        lists.Where(w => w.CameraId == id).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }
            }

            return lists;
        }

        public List<SummaryDailyVM> GetStoreSummaryDaily(long branchId, DateTime startDate, DateTime endDate)
        {   
            var cameraIds = new List<long>();            

            // With branchId 0 the camera list stays empty, and Heatmap cameras are never included.
            if (branchId != 0) cameraIds = ffCameraRepository.GetMany(c => c.BranchId == branchId && c.CounterCameraType != "Heatmap").Select(c => c.ID).ToList();

            long start = Utility.ConvertToTimestamp(startDate.Date);
            // Adding a day to endDate's midnight makes the range cover endDate in full.
            long end = Utility.ConvertToTimestamp(endDate.Date.AddDays(1));

            var data = ffReportSummaryDailyRepository.GetCountingLite(cameraIds, start, end).ToList();
            return data;

        }
    }
}
