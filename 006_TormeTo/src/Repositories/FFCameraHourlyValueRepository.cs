/*
 * Reads hourly camera counter rows from the database for reports, and returns them as
 * SummaryHourlyVM lists or raw entities. Each method filters by camera ids and a time window, runs
 * the query at once through ToList, and on the way computes values such as fallback second counts,
 * a turn-in percentage, a weekday index and dwell rounded to two decimals. The GetCountingLite
 * overloads then post-process in memory by camera type: wifi rows lose their in-counts and Heatmap
 * rows lose outside traffic. GetHourlyReportRawData instead joins through camera, branch and
 * company and drops those two camera types in SQL.
 */
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Queries go through the inherited dbset and DataContext members, which this class does not
    /// declare itself.
    /// </summary>
    public class FFCameraHourlyValueRepository : RepositoryBase<FFCameraHourlyValue>, IFFCameraHourlyValueRepository
    {
        public FFCameraHourlyValueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        /// <summary>
        /// Returns rows from 21 days before start up to, but not including, end, sorted by camera
        /// and then by time.
        /// </summary>
        public List<SummaryHourlyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start, DateTime end)
        {
            // for verified data
            DateTime lastWeekStart = start.AddDays(-21);
            // Only cameras flagged with GetDailyData are queried; an empty flagged set makes the
            // IN filter match nothing, so the result is empty.
            var tmpCameraIDs = counterVerifiedDateList.Where(w => w.GetDailyData == true).Select(s => s.CameraID).ToList();

            // ValueIn2 and ValueOut2 fall back to the first counts when stored as zero. For
            // example, ValueIn 40 with ValueIn2 0 yields ValueIn2 40.
            var result = dbset.Where(rat => tmpCameraIDs.Contains(rat.CameraId)
                                        && rat.ValueDateTime >= lastWeekStart
                                        && rat.ValueDateTime < end)
                        .Select(s => new SummaryHourlyVM
                        {
                            ValueDateTime = s.ValueDateTime,
                            CameraId = s.CameraId,
                            ValueIn = s.ValueIn,
                            ValueOut = s.ValueOut,
                            ValueIn2 = s.ValueIn2 == 0 ? s.ValueIn : s.ValueIn2,
                            ValueOut2 = s.ValueOut2 == 0 ? s.ValueOut : s.ValueOut2,
                            OutsideTraffic = s.OutsideTraffic
                        })
                        .OrderBy(o => o.CameraId)
                        .ThenBy(o => o.ValueDateTime)
                        .ToList();

            return result;
        }

        /// <summary>
        /// Returns hourly rows for the given cameras, then adjusts wifi and Heatmap rows in memory
        /// after the query has run.
        /// </summary>
        public List<SummaryHourlyVM> GetCountingLite(List<FFCamera> cameras, DateTime start, DateTime end)
        {
            var cameraIds = cameras.Select(s => s.ID).ToList(); // all camera Id
            // Day is the number of whole days since this fixed date, modulo 7. A row exactly two
            // weeks later gets 0 and the day after gets 1.
            var firstSunday = new DateTime(1753, 1, 7);

            // Adding 23 hours makes the upper bound inclusive up to 23:00, so an end given as a
            // midnight date still covers that day's hours.
            end = end.AddHours(23);
            // TurnInRate is ValueIn over OutsideTraffic as a percentage. For example, 30 in
            // against 120 outside gives 25, and zero outside traffic gives 0 instead of dividing
            // by zero.
            var tmp = dbset
                        .AsNoTracking()
                        .Where(r => cameraIds.Contains(r.CameraId)
                                    && r.ValueDateTime >= start
                                    && r.ValueDateTime <= end)
                .Select(s => new SummaryHourlyVM
                {
                    CameraId = s.CameraId,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    ValueIn2 = s.ValueIn2 == 0 ? s.ValueIn : s.ValueIn2,
                    ValueOut2 = s.ValueOut2 == 0 ? s.ValueOut : s.ValueOut2,
                    OutsideTraffic = s.OutsideTraffic,
                    ValueDateTime = s.ValueDateTime,
                    TurnInRate = s.OutsideTraffic > 0 ? s.ValueIn / (double)s.OutsideTraffic * 100 : 0,
                    Day = (int)DbFunctions.DiffDays(firstSunday, s.ValueDateTime) % 7
                }).ToList();

            // These type checks run in memory on the camera list, so "wifi" and "Heatmap" must
            // match exactly, including case.
            var wifiCounterIDs = cameras.Where(w => w.CounterCameraType == "wifi").Select(s => s.ID).ToList();
            var heatmapCounterIDs = cameras.Where(w => w.CounterCameraType == "Heatmap").Select(s => s.ID).ToList();

            // The Select lambdas zero a field on each matching row and return it. This overload
            // zeroes only ValueIn for wifi rows.
            List<SummaryHourlyVM> wifi = tmp.Where(w => wifiCounterIDs.Contains(w.CameraId))
                                            .Select(c => { c.ValueIn = 0;
                                                           return c; }).ToList();
            List<SummaryHourlyVM> heatmap = tmp.Where(w => heatmapCounterIDs.Contains(w.CameraId))
                                            .Select(c => {
                                                c.OutsideTraffic = 0;
                                                return c; }).ToList();

            // The adjusted rows are taken out of tmp here and appended again by the Union below,
            // so the result holds every other camera's rows first.
            tmp.RemoveAll(w => wifiCounterIDs.Contains(w.CameraId));
            tmp.RemoveAll(w => heatmapCounterIDs.Contains(w.CameraId));

            return tmp.Union(wifi).Union(heatmap).ToList();
        }

        /// <summary>
        /// Does the same as the FFCamera overload, but wifi rows lose both ValueIn and ValueOut,
        /// and the remaining rows get their BranchId from the matching view model.
        /// </summary>
        public List<SummaryHourlyVM> GetCountingLite(List<FFCameraViewModel> cameras, DateTime start, DateTime end)
        {
            var cameraIds = cameras.Select(s => s.ID).ToList(); // all camera Id
            var firstSunday = new DateTime(1753, 1, 7);

            end = end.AddHours(23);
            var tmp = dbset
                        .AsNoTracking()
                        .Where(r => cameraIds.Contains(r.CameraId)
                                    && r.ValueDateTime >= start
                                    && r.ValueDateTime <= end)
                .Select(s => new SummaryHourlyVM
                {
                    CameraId = s.CameraId,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    ValueIn2 = s.ValueIn2 == 0 ? s.ValueIn : s.ValueIn2,
                    ValueOut2 = s.ValueOut2 == 0 ? s.ValueOut : s.ValueOut2,
                    OutsideTraffic = s.OutsideTraffic,
                    ValueDateTime = s.ValueDateTime,
                    TurnInRate = s.OutsideTraffic > 0 ? s.ValueIn / (double)s.OutsideTraffic * 100 : 0,
                    Day = (int)DbFunctions.DiffDays(firstSunday, s.ValueDateTime) % 7
                }).ToList();

            // A camera has a single type string, so it can land in at most one of these two lists.
            var wifiCounterIDs = cameras.Where(w => w.CounterCameraType == "wifi").Select(s => s.ID).ToList();
            var heatmapCounterIDs = cameras.Where(w => w.CounterCameraType == "Heatmap").Select(s => s.ID).ToList();

            List<SummaryHourlyVM> wifi = tmp.Where(w => wifiCounterIDs.Contains(w.CameraId))
                                            .Select(c => {
                                                c.ValueIn = 0;
                                                c.ValueOut = 0;
                                                return c;
                                            }).ToList();
            List<SummaryHourlyVM> heatmap = tmp.Where(w => heatmapCounterIDs.Contains(w.CameraId))
                                            .Select(c => {
                                                c.OutsideTraffic = 0;
                                                return c;
                                            }).ToList();

            tmp.RemoveAll(w => wifiCounterIDs.Contains(w.CameraId));
            tmp.RemoveAll(w => heatmapCounterIDs.Contains(w.CameraId));

            // Find always has a match here, because every row's CameraId came from this same
            // camera list. If ids repeat, Find takes the first entry's BranchId.
            tmp = tmp.Select(s => new SummaryHourlyVM()
            {
                BranchId = cameras.Find(f => f.ID == s.CameraId).BranchId,
                CameraId = s.CameraId,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                ValueIn2 = s.ValueIn2,
                ValueOut2 = s.ValueOut2,
                OutsideTraffic = s.OutsideTraffic,
                ValueDateTime = s.ValueDateTime,
                TurnInRate = s.TurnInRate,
                Day = s.Day
            }).ToList();

            // Only the rows rebuilt above carry BranchId. The wifi and Heatmap rows are appended
            // as they were projected, without one.
            return tmp.Union(wifi).Union(heatmap).ToList();
        }

        /// <summary>
        /// Returns heatmap metrics for several cameras over [start, end). Unlike GetCountingLite,
        /// end is not extended here.
        /// </summary>
        public List<SummaryHourlyVM> GetHeatmapCountingLite(List<long> cameraIds, DateTime start, DateTime end)
        {
            // This uses the same weekday reference as GetCountingLite, so Day values line up
            // across both methods.
            DateTime firstSunday = new DateTime(1753, 1, 7);

            // HeatMapAvgDwellMin is HeatMapAvgDwell divided by 60 and rounded to two decimals.
            var tmp = dbset
                .Where(r => cameraIds.Contains(r.CameraId)
                            && r.ValueDateTime >= start
                            && r.ValueDateTime < end)
                .Select(s => new SummaryHourlyVM
                {
                    CameraId = s.CameraId,
                    HeatMapStay = s.HeatMapStay,
                    HeatMapPassBy = s.HeatMapPassBy,
                    HeatMapAvgDwell = s.HeatMapAvgDwell,
                    HeatMapAvgDwellMin = Math.Round(s.HeatMapAvgDwell / 60, 2),
                    ValueDateTime = s.ValueDateTime,
                    Day = (int)DbFunctions.DiffDays(firstSunday, s.ValueDateTime) % 7
                }).ToList();

            return tmp;
        }

        /// <summary>
        /// Runs the single-camera form of GetHeatmapCountingLite, using the same half-open window
        /// and projection.
        /// </summary>
        public List<SummaryHourlyVM> GetCounterHeatmapCountingLite(long cameraID, DateTime start, DateTime end)
        {
            DateTime firstSunday = new DateTime(1753, 1, 7);

            var tmp = dbset
                .Where(r => r.CameraId == cameraID
                            && r.ValueDateTime >= start
                            && r.ValueDateTime < end)
                .Select(s => new SummaryHourlyVM
                {
                    CameraId = s.CameraId,
                    HeatMapStay = s.HeatMapStay,
                    HeatMapPassBy = s.HeatMapPassBy,
                    HeatMapAvgDwell = s.HeatMapAvgDwell,
                    HeatMapAvgDwellMin = Math.Round(s.HeatMapAvgDwell / 60, 2),
                    ValueDateTime = s.ValueDateTime,
                    Day = (int)DbFunctions.DiffDays(firstSunday, s.ValueDateTime) % 7
                }).ToList();

            return tmp;
        }

        /// <summary>
        /// This overload filters on ValueTimestamp, while the single-camera GetRaw and the other
        /// methods filter on ValueDateTime.
        /// </summary>
        public List<FFCameraHourlyValue> GetRaw(List<long> cameraIds, DateTime start, DateTime end)
        {
            return dbset.Where(r => cameraIds.Contains(r.CameraId)
                                    && r.ValueTimestamp >= start
                                    && r.ValueTimestamp < end).ToList();
        }

        /// <summary>
        /// Only outside traffic, time and camera id are filled in. All other SummaryHourlyVM fields
        /// keep their defaults.
        /// </summary>
        public List<SummaryHourlyVM> GetZoneRaw(List<long> cameraIds, DateTime start, DateTime end)
        {
            return dbset.Where(r => cameraIds.Contains(r.CameraId)
                                    && r.ValueDateTime >= start
                                    && r.ValueDateTime < end)
                .Select(s => new SummaryHourlyVM
                {
                    OutsideTraffic = s.OutsideTraffic,
                    ValueDateTime = s.ValueDateTime,
                    CameraId = s.CameraId
                }).ToList();
        }

        /// <summary>
        /// Returns full entities for one camera whose ValueDateTime falls in [start, end).
        /// </summary>
        public List<FFCameraHourlyValue> GetRaw(long cameraID, DateTime start, DateTime end)
        {
            return dbset.Where(r => r.CameraId == cameraID
                                    && r.ValueDateTime >= start
                                    && r.ValueDateTime < end).ToList();
        }

        /// <summary>
        /// Returns a company's hourly rows, leaving out wifi and Heatmap cameras, from start
        /// through 23:00 of the end day.
        /// </summary>
        public List<SummaryHourlyVM> GetHourlyReportRawData(string companyCode, DateTime start, DateTime end)
        {
            end = end.AddHours(23);

            // The chain of GroupJoin, SelectMany and DefaultIfEmpty pairs each hourly row with its
            // camera, branch and company as left joins. The company-code test in the Where then
            // drops rows whose company code does not match. The camera-type exclusion is a
            // subquery evaluated in SQL, so its string match follows the database collation.
            // Unlike GetCountingLite, Day is read from the stored column here, and heatmap fields
            // and TurnInRate are filled in as well.
            var data = dbset.GroupJoin(DataContext.ffCamera, h => h.CameraId, c => c.ID, (h, ch) => new { h, ch })
                          .SelectMany(temp0 => temp0.ch.DefaultIfEmpty(), (temp0, c) => new { temp0.h, c })
                          .GroupJoin(DataContext.ffBranch, temp1 => temp1.c.BranchId, s => s.ID, (temp1, sh) => new { temp1, sh })
                          .SelectMany(temp2 => temp2.sh.DefaultIfEmpty(), (temp2, sch) => new { temp2, sch })
                          .GroupJoin(DataContext.company, temp3 => temp3.sch.CompanyId, a => a.ID, (temp3, ah) => new { temp3, ah })
                          .SelectMany(temp4 => temp4.ah.DefaultIfEmpty(), (temp4, ach) => new { temp4, ach })
                          .Where(temp5 => !DataContext.ffCamera.Where(ffcam => ffcam.CounterCameraType == "wifi"
                                                                                || ffcam.CounterCameraType == "Heatmap").Select(ffcam => ffcam.ID).Contains(temp5.temp4.temp3.temp2.temp1.c.ID)
                                       && temp5.ach.CompanyCode == companyCode
                                       && temp5.temp4.temp3.temp2.temp1.h.ValueDateTime >= start && temp5.temp4.temp3.temp2.temp1.h.ValueDateTime <= end)
                          .Select(temp5 => new SummaryHourlyVM
                          {
                              CameraId = temp5.temp4.temp3.temp2.temp1.h.CameraId,
                              ValueIn = temp5.temp4.temp3.temp2.temp1.h.ValueIn,
                              ValueOut = temp5.temp4.temp3.temp2.temp1.h.ValueOut,
                              ValueIn2 = temp5.temp4.temp3.temp2.temp1.h.ValueIn2 == 0 ? temp5.temp4.temp3.temp2.temp1.h.ValueIn : temp5.temp4.temp3.temp2.temp1.h.ValueIn2,
                              ValueOut2 = temp5.temp4.temp3.temp2.temp1.h.ValueOut2 == 0 ? temp5.temp4.temp3.temp2.temp1.h.ValueOut : temp5.temp4.temp3.temp2.temp1.h.ValueOut2,
                              OutsideTraffic = temp5.temp4.temp3.temp2.temp1.h.OutsideTraffic,
                              ValueDateTime = temp5.temp4.temp3.temp2.temp1.h.ValueDateTime,
                              Day = temp5.temp4.temp3.temp2.temp1.h.Day,
                              HeatMapStay = temp5.temp4.temp3.temp2.temp1.h.HeatMapStay,
                              HeatMapPassBy = temp5.temp4.temp3.temp2.temp1.h.HeatMapPassBy,
                              HeatMapAvgDwell = temp5.temp4.temp3.temp2.temp1.h.HeatMapAvgDwell,
                              HeatMapAvgDwellMin = Math.Round(temp5.temp4.temp3.temp2.temp1.h.HeatMapAvgDwell / 60, 2),
                              TurnInRate = temp5.temp4.temp3.temp2.temp1.h.OutsideTraffic > 0 ? temp5.temp4.temp3.temp2.temp1.h.ValueIn / (double)temp5.temp4.temp3.temp2.temp1.h.OutsideTraffic * 100 : 0
                          }).ToList();

            return data;
        }
    }
}
