/*
 * Builds storefront conversion figures from daily report summaries: a ranking of one camera's
 * turn-in rate against its company's cameras, and a per-day series for one branch. Both methods
 * get camera ids from the camera service, fetch daily rows for the date range from the daily
 * summary service, then group and sum those rows in memory. Turn-in rate is ValueIn as a
 * percentage of OutsideTraffic, and is 0 whenever traffic sums to zero.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Rate for one camera's period ranked against every camera of its company that has data in
        /// the period.
        /// </summary>
        public StoreFrontConvertionDataRanking GetWeeklyStandardTableRankingByCam(long cameraId,
            System.DateTime startDate, System.DateTime endDate)
        {
            StoreFrontConvertionDataRanking ret = new StoreFrontConvertionDataRanking();
            List<long> cameraIds = ffCameraService.GetAllCameras(ffCameraService.GetCameraById(cameraId)?.CompanyCode, null).Select(s => s.ID).ToList();
            var q = ffReportSummaryDailyService.GetCounting(cameraIds, startDate, endDate);
            // Collapses the rows to one per camera; e.g. ValueIn summing to 30 over OutsideTraffic
            // summing to 120 gives 100*30/120 = 25. Sorting descending makes list position the
            // rank, and ties keep their input order because OrderByDescending is stable.
            var q2 = q.GroupBy(g => new { g.CameraId }).Select(s => new FFReportSummaryDaily
            {
                CameraId = s.First().CameraId,
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                TurnInRate = s.Sum(d => d.OutsideTraffic) > 0
                    ? 100d * s.Sum(o => o.ValueIn) / s.Sum(o => o.OutsideTraffic)
                    : 0,
            }).OrderByDescending(o => o.TurnInRate).ToList();


            var this_store = q2.Find(f => f.CameraId == cameraId);
            // A camera with no rows in the period is not in q2, so every field of ret keeps its
            // default value.
            if (this_store != null)
            {
                ret.thisStore = (float)this_store.TurnInRate;
                ret.highest = (float)q2.Max(m => m.TurnInRate);
                ret.lowest = (float)q2.Min(m => m.TurnInRate);
                ret.totalBranch = q2.Count();
                // IndexOf finds this exact object, so the rank is its 1-based position and the top
                // camera gets 1.
                ret.ranking = q2.IndexOf(this_store) + 1;
                ret.average = (float)q2.Average(a => a.TurnInRate);
            }

            return ret;
        }

        /// <summary>
        /// Returns a branch's per-day totals summed over all its cameras, adds a zero entry for
        /// each day in the range that has no data, and sorts the result by timestamp.
        /// </summary>
        public StoreFrontConversionCombine GetDailyCounting(long branchId, System.DateTime startDate,
            System.DateTime endDate)
        {
            // BranchName is left null if the branch has no cameras.
            var q = ffCameraService.GetCameras(b => b.BranchId == branchId).ToList();
            StoreFrontConversionCombine ret = new StoreFrontConversionCombine();
            ret.StoreFrontConversion = new List<StoreFrontConversionData3>();

            // Countings holds a single entry that carries only the branch name.
            ret.Countings = new List<FFCameraCountingValueDayViewModel>();
            ret.Countings.Add(new FFCameraCountingValueDayViewModel
            {
                BranchName = q.FirstOrDefault()?.BranchName
            });

            List<long> cameraIds = new List<long>();


            foreach (var qc in q)
            {
                cameraIds.Add(qc.ID);
            }

            var q3 = ffReportSummaryDailyService.GetCountingLite(cameraIds, startDate, endDate);
            // Gives one row per branch and date; because every camera belongs to the one branch,
            // this is one row per day.
            var q4 = q3.GroupBy(g => new { g.BranchId, g.Date }).Select(s => new SummaryDailyVM
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();

            foreach (var o in q4)
            {
                var data_day = new StoreFrontConversionData3();
                data_day.DateTime = o.Date;
                data_day.OutsideTraffic = o.OutsideTraffic;
                
                data_day.TurnInRate = o.OutsideTraffic > 0 ? (100d * o.ValueIn) / o.OutsideTraffic : 0;
                data_day.ValueIn = o.ValueIn;
                data_day.ValueOut = o.ValueOut;
                ret.StoreFrontConversion.Add(data_day);
            }

            // Steps one day at a time from startDate to endDate inclusive and keeps startDate's
            // time of day; if startDate is after endDate, nothing is added. Only these filler
            // entries get start and end strings, set fifteen minutes apart.
            for (var d = startDate; d <= endDate; d = d.AddDays(1))
            {
                if (ret.StoreFrontConversion.Find(r => r.DateTime ==  Utility.ConvertToTimestamp(d)) == null)
                {
                    ret.StoreFrontConversion.Add(new StoreFrontConversionData3()
                    {
                        DateTime = Utility.ConvertToTimestamp(d),
                        DateTimeStartString = d.ToString("dd/MM/yyyy HH:mm"),
                        DateTimeEndString = d.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                        OutsideTraffic = 0,
                        TurnInRate = 0,
                        ValueIn = 0,
                        ValueOut = 0
                    });
                }
            }

            // Fillers were appended after the days that have data, so this sort puts the whole
            // series back in chronological order.
            ret.StoreFrontConversion = ret.StoreFrontConversion.OrderBy(o => o.DateTime).ToList();

            return ret;
        }
    }
}
