/*
 * Builds a per-day dwell-time series for one camera. Daily summary rows for the matching camera
 * IDs are grouped by date timestamp and turned into dwell-bucket percentages, totals and an
 * average dwell time. Any day in the range that has no group then gets a zero row, and the list is
 * sorted by date.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService: IFFCompositeService
	{
        public List<DwellTimeData3> GetDwellTimeDataByCam(long cameraId, DateTime startDate, DateTime endDate, out long branchId)
        {
            var cameras = ffCameraService.GetCameras(c => c.ID == cameraId).ToList();
            // The out branchId comes from the first matched camera, so at least one camera with
            // this ID is needed.
            branchId = cameras.FirstOrDefault().BranchId;
            var ids = new List<long>();
            foreach (var i in cameras)
            {
                ids.Add(i.ID);
            }
            // Each bucket is its share of the three wifi counts, truncated to an int percent. For
            // example, 30, 50 and 20 give 30, 50 and 20, while 1, 1 and 1 give 33 each, summing to
            // 99. A bucket is 0 when summed OutsideTraffic is 0 or the three counts sum to 0.
            // AverageDwellTime divides each row's value by 60 before averaging.
            var dList = ffReportSummaryDailyService.GetCounting(ids, startDate, endDate)

                 .GroupBy(g => g.Date)
                .Select(s => new DwellTimeData3 
                {
                    Date = s.First().Date,
                    DateString = Utility.ConvertToDateTime(s.First().Date).ToString("dd/MM/yyyy HH:mm"),
                    LessThan15mins = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0 ? (int) (s.Sum(v => v.FifteenMinWifiCount) * 1d / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount)) * 100.0) : 0 : 0,
                    Between15Till30mins = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0 ? (int)(s.Sum(v => v.ThirteenMinWifiCount) * 1d / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount)) * 100.0) : 0 : 0,
                    LargerThan30mins = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount) > 0 ? (int)(s.Sum(v => v.OverWifiCount) * 1d / (s.Sum(v => v.FifteenMinWifiCount) + s.Sum(v => v.ThirteenMinWifiCount) + s.Sum(v => v.OverWifiCount)) * 100.0) : 0 : 0,
                    TotalCount = s.Sum(v => v.ValueIn),
                    OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                    AverageDwellTime = s.Average(v => v.AverageDwellTime / 60d),
                })
                .ToList();
            // Steps one day at a time with both ends inclusive.
            for (var u = startDate; u <= endDate; u = u.AddDays(1))
            {
                // A day counts as present only if a group's Date equals ConvertToTimestamp of this
                // exact DateTime.
                if (dList.Find(r => r.Date == Helper.Utility.ConvertToTimestamp(u)) == null)
                {
                    dList.Add(new DwellTimeData3
                    {
                        Date = Helper.Utility.ConvertToTimestamp(u),
                        DateString = u.ToString("dd/MM/yyyy HH:mm"),
                        Between15Till30mins = 0,
                        LargerThan30mins = 0,
                        LessThan15mins = 0,
                        TotalCount = 0,
                        AverageDwellTime = 0
                    });
                }
            }
            // Sorting is needed because filler rows were appended after the grouped rows.
            dList = dList.OrderBy(o => o.Date).ToList();
            return dList;
        }
    }
}
