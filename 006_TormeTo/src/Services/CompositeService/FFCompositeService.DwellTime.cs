/*
 * Builds a per-day dwell-time report for one branch or for a set of branches. Each overload
 * gathers the camera IDs of the branches through ffCameraService and passes them, with the date
 * range, to ffReportSummaryDailyService.GetCounting. It groups the returned rows by their Date
 * timestamp and turns each group into one DwellTimeData3 with three dwell-band percentages, summed
 * counts and a mean dwell time. Days in the range with no rows get a zero-filled entry, and the
 * list is then sorted by timestamp. The two overloads differ only in how they gather the camera
 * IDs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.WebSockets;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns one entry per day from startDate to endDate inclusive, in ascending Date order.
        /// The band percentages are whole numbers truncated toward zero, so the three of them can
        /// total less than 100.
        /// </summary>
        public List<DwellTimeData3> GetDwellTimeData(long branchId, DateTime startDate, DateTime endDate)
        {
            #region Initialize

            // Only cameras whose BranchId matches are kept, and their IDs are the only filter
            // handed to GetCounting.
            var camera = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            List<long> cameraIds = new List<long>();
            foreach (var item in camera)
            {
                cameraIds.Add(item.ID);
            }

            // Rows from all cameras that share a Date fall into one group, so per-camera counts
            // are summed before any percentage is taken. Each band is its count over the sum of
            // the three counts, times 100, cast to int: counts of 30, 15 and 5 give 60, 30 and 10,
            // while 1, 1 and 1 give 33 each. A band is 0 when the OutsideTraffic sum is not
            // positive or when the three counts sum to 0; the second check keeps the divisor
            // nonzero. AverageDwellTime is the plain mean of per-row values over 60, so each row
            // weighs the same whatever its traffic.
            List<DwellTimeData3> grouping = ffReportSummaryDailyService.GetCounting(cameraIds, startDate, endDate).GroupBy(g => g.Date)
                .Select(s => new DwellTimeData3
                {
                    Date = s.First().Date,
                    DateString = Utility.ConvertToDateTime(s.First().Date).ToString("dd/MM/yyyy HH:mm (ddd)"),

                    LessThan15mins = s.Sum(v => v.OutsideTraffic) > 0 ? (s.Sum(v => v.FifteenMinWifiCount) +
                                      s.Sum(v => v.ThirteenMinWifiCount) +
                                      s.Sum(v => v.OverWifiCount)) > 0 ?
                                      (int)((s.Sum(v => v.FifteenMinWifiCount) * 1.0 /
                                            (s.Sum(v => v.FifteenMinWifiCount) +
                                                s.Sum(v => v.ThirteenMinWifiCount) +
                                                s.Sum(v => v.OverWifiCount))) * 100.0) : 0 : 0,

                    Between15Till30mins = s.Sum(v => v.OutsideTraffic) > 0 ? (s.Sum(v => v.FifteenMinWifiCount) +
                                      s.Sum(v => v.ThirteenMinWifiCount) +
                                      s.Sum(v => v.OverWifiCount)) > 0 ?
                                      (int)((s.Sum(v => v.ThirteenMinWifiCount) * 1.0 /
                                            (s.Sum(v => v.FifteenMinWifiCount) +
                                                s.Sum(v => v.ThirteenMinWifiCount) +
                                                s.Sum(v => v.OverWifiCount))) * 100.0) : 0 : 0,

                    LargerThan30mins = s.Sum(v => v.OutsideTraffic) > 0 ? (s.Sum(v => v.FifteenMinWifiCount) +
                                      s.Sum(v => v.ThirteenMinWifiCount) +
                                      s.Sum(v => v.OverWifiCount)) > 0 ?
                                      (int)((s.Sum(v => v.OverWifiCount) * 1.0 /
                                            (s.Sum(v => v.FifteenMinWifiCount) +
                                                s.Sum(v => v.ThirteenMinWifiCount) +
                                                s.Sum(v => v.OverWifiCount))) * 100.0) : 0 : 0,

                    TotalCount = s.Sum(v => v.ValueIn),
                    OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                    AverageDwellTime = s.Average(v => v.AverageDwellTime / 60.0),
                })
                .ToList();

            // Steps one day at a time and keeps startDate's time of day. A day counts as present
            // only when a group's Date equals the converted timestamp exactly; otherwise a zero
            // entry is added for it.
            for (var date = startDate; date <= endDate; date = date.AddDays(1))
            {
                var currentData = grouping.Find(r => r.Date == Utility.ConvertToTimestamp(date));
                if (currentData == null)
                    grouping.Add(new DwellTimeData3
                    {
                        Date = Utility.ConvertToTimestamp(date),
                        DateString = date.ToString("dd/MM/yyyy HH:mm (ddd)"),
                        Between15Till30mins = 0,
                        LargerThan30mins = 0,
                        LessThan15mins = 0,
                        TotalCount = 0,
                        AverageDwellTime = 0,
                    });
            }

            // Filler entries were appended after the grouped ones, so this sort puts all days back
            // into ascending order.
            grouping = grouping.OrderBy(o => o.Date).ToList();
            return grouping;
            #endregion
        }

        /// <summary>
        /// Produces the same report as the single-branch overload, but merges the cameras of every
        /// branch in branchIds into one figure per day.
        /// </summary>
        public List<DwellTimeData3> GetDwellTimeData(List<long> branchIds, DateTime startDate, DateTime endDate)
        {
            #region Initialize

            List<FFCamera> camera = new List<FFCamera>();

            // Runs one camera query per branch. A branch listed twice adds its cameras twice, so
            // their IDs repeat in cameraIds.
            foreach (var branchId in branchIds)
            {
                var cam = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                camera.AddRange(cam);
            }
            List<long> cameraIds = camera.Select(s => s.ID).ToList();

            // The grouping, the percentage rules and the zero guards are identical to the
            // single-branch overload, so a change to one needs the same change in the other to
            // keep the two reports consistent.
            List<DwellTimeData3> grouping = ffReportSummaryDailyService.GetCounting(cameraIds, startDate, endDate).GroupBy(g => g.Date)
                .Select(s => new DwellTimeData3
                {
                    Date = s.First().Date,
                    DateString = Utility.ConvertToDateTime(s.First().Date).ToString("dd/MM/yyyy HH:mm (ddd)"),
                    LessThan15mins = s.Sum(v => v.OutsideTraffic) > 0 ? (s.Sum(v => v.FifteenMinWifiCount) +
                                      s.Sum(v => v.ThirteenMinWifiCount) +
                                      s.Sum(v => v.OverWifiCount)) > 0 ?
                                      (int)((s.Sum(v => v.FifteenMinWifiCount) * 1.0 /
                                            (s.Sum(v => v.FifteenMinWifiCount) +
                                                s.Sum(v => v.ThirteenMinWifiCount) +
                                                s.Sum(v => v.OverWifiCount))) * 100.0) : 0 : 0,

                    Between15Till30mins = s.Sum(v => v.OutsideTraffic) > 0 ? (s.Sum(v => v.FifteenMinWifiCount) +
                                      s.Sum(v => v.ThirteenMinWifiCount) +
                                      s.Sum(v => v.OverWifiCount)) > 0 ?
                                      (int)((s.Sum(v => v.ThirteenMinWifiCount) * 1.0 /
                                            (s.Sum(v => v.FifteenMinWifiCount) +
                                                s.Sum(v => v.ThirteenMinWifiCount) +
                                                s.Sum(v => v.OverWifiCount))) * 100.0) : 0 : 0,

                    LargerThan30mins = s.Sum(v => v.OutsideTraffic) > 0 ? (s.Sum(v => v.FifteenMinWifiCount) +
                                      s.Sum(v => v.ThirteenMinWifiCount) +
                                      s.Sum(v => v.OverWifiCount)) > 0 ?
                                      (int)((s.Sum(v => v.OverWifiCount) * 1.0 /
                                            (s.Sum(v => v.FifteenMinWifiCount) +
                                                s.Sum(v => v.ThirteenMinWifiCount) +
                                                s.Sum(v => v.OverWifiCount))) * 100.0) : 0 : 0,

                    TotalCount = s.Sum(v => v.ValueIn),
                    OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                    AverageDwellTime = s.Average(v => v.AverageDwellTime / 60.0),
                })
                .ToList();

            // Adds a zero entry for each day in the range that has no grouped data, exactly as the
            // single-branch overload does.
            for (var date = startDate; date <= endDate; date = date.AddDays(1))
            {
                var currentData = grouping.Find(r => r.Date == Utility.ConvertToTimestamp(date));
                if (currentData == null)
                    grouping.Add(new DwellTimeData3
                    {
                        Date = Utility.ConvertToTimestamp(date),
                        DateString = date.ToString("dd/MM/yyyy HH:mm (ddd)"),
                        Between15Till30mins = 0,
                        LargerThan30mins = 0,
                        LessThan15mins = 0,
                        TotalCount = 0,
                        AverageDwellTime = 0,
                    });
            }

            // Restores ascending date order after the filler days were appended at the end.
            grouping = grouping.OrderBy(o => o.Date).ToList();
            return grouping;
            #endregion
        }
    }
}
