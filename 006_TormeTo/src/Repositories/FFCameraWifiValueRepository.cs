/*
 * Reads camera Wi-Fi readings, which hold outside traffic, and pairs them with people-counting
 * readings taken at the same timestamp to report store-front conversion. Each result row carries
 * in and out counts, outside traffic and a turn-in rate, which is the percentage of outside
 * traffic that came in. The constructor must run first, because it fills the cached context that
 * all three queries read through the dataContext field. The single-camera methods join readings
 * per camera and timestamp, and the daily one also sums them per calendar day. The branch method
 * sums each source per timestamp across the branch's cameras before joining.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public class FFCameraWifiValueRepository : RepositoryBase<FFCameraWifiValue>, IFFCameraWifiValueRepository
    {
        protected IDatabaseFactory DatabaseFactory
        {
            get;
            private set;
        }
        /// <summary>
        /// Backing field for DataContext; the query methods read it directly and rely on the
        /// constructor having already filled it.
        /// </summary>
        private TormeToContext dataContext;
        /// <summary>
        /// Wi-Fi readings set, taken once from the context in the constructor and used as the root
        /// of every query below.
        /// </summary>
        protected readonly IDbSet<FFCameraWifiValue> dbset;
        protected TormeToContext DataContext
        {
            // Gets the context from the factory on first access and reuses that same context
            // afterwards.
            get { return dataContext ?? (dataContext = DatabaseFactory.Get()); }
        }

        public FFCameraWifiValueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
            DatabaseFactory = databaseFactory;
            // Reading DataContext here also fills the dataContext field that the query methods
            // use.
            dbset = DataContext.Set<FFCameraWifiValue>();
        }

        public List<StoreFrontConversionData> GetStoreFrontConversionData(long cameraId, DateTime startDate, DateTime endDate)
        {
            // The end date is pushed forward one day and compared as an exclusive bound at day
            // level below, so readings up to and including endDate are returned, as in the daily
            // and branch queries. For example, 1 to 3 March returns rows dated 1 to 3 March.
            endDate = endDate.AddDays(1);

            // The inner join keeps only Wi-Fi readings that have a counting reading at the same
            // camera and exact timestamp. The rate is not rounded and is 0 when traffic is 0; for
            // example, 30 in against 120 outside gives 25.
            List<StoreFrontConversionData> models = (from w in dbset
                                                     join c in dataContext.ffCameraCountingValue on new { w.CameraId, w.ValueDateTime } equals new { c.CameraId, c.ValueDateTime }
                                                     where w.CameraId == cameraId && DbFunctions.TruncateTime(w.ValueDateTime) >= DbFunctions.TruncateTime(startDate) && DbFunctions.TruncateTime(w.ValueDateTime) < DbFunctions.TruncateTime(endDate)
                                                     select new
                                                     {
                                                         CameraId = w.CameraId,
                                                         DateTime = w.ValueDateTime,
                                                         ValueIn = c.ValueIn,
                                                         ValueOut = c.ValueOut,
                                                         OutsideTraffic = w.Value,
                                                         TurnInRate = w.Value == 0 ? 0 : (((double)c.ValueIn * 100) / (double)w.Value)
                                                     }).Select(w => new StoreFrontConversionData
                                                     {
                                                         DateTime = w.DateTime,
                                                         ValueIn = w.ValueIn,
                                                         ValueOut = w.ValueOut,
                                                         OutsideTraffic = w.OutsideTraffic,
                                                         TurnInRate = w.TurnInRate
                                                     }).OrderBy(o => o.DateTime).ToList();

            return models;
        }
        public List<StoreFrontConversionData> GetStoreFrontConversionDailyData(long cameraId, DateTime startDate, DateTime endDate)
        {
            // The end date is inclusive here through the <= comparison on truncated dates. Rows
            // are grouped by camera and day, and each group's DateTime is that day at midnight.
            List<StoreFrontConversionData> models = (from w in dbset
                                                     join c in dataContext.ffCameraCountingValue on new { w.CameraId, w.ValueDateTime } equals new { c.CameraId, c.ValueDateTime }
                                                     where w.CameraId == cameraId && DbFunctions.TruncateTime(w.ValueDateTime) >= DbFunctions.TruncateTime(startDate) && DbFunctions.TruncateTime(w.ValueDateTime) <= DbFunctions.TruncateTime(endDate)
                                                     select new
                                                     {
                                                         CameraId = w.CameraId,
                                                         DateTime = w.ValueDateTime,
                                                         ValueIn = c.ValueIn,
                                                         ValueOut = c.ValueOut,
                                                         OutsideTraffic = w.Value,
                                                         TurnInRate = w.Value == 0 ? 0 : (((double)c.ValueIn * 100) / (double)w.Value)
                                                     }).GroupBy(g => new { cam = g.CameraId, datetime = DbFunctions.TruncateTime(g.DateTime) }).Select(v => new StoreFrontConversionData
                                                     {
                                                         DateTime = (DateTime)DbFunctions.TruncateTime(v.FirstOrDefault().DateTime),
                                                         ValueIn = v.Sum(g => g.ValueIn),
                                                         ValueOut = v.Sum(g => g.ValueOut),
                                                         OutsideTraffic = v.Sum(g => g.OutsideTraffic),
                                                         TurnInRate = Math.Round(v.Sum(g => g.OutsideTraffic) > v.Sum(g => g.ValueIn) ? (((double)v.Sum(g => g.ValueIn) * 100) / (double)v.Sum(g => g.OutsideTraffic)) : 0, 2)
                                                     }).OrderBy(o => o.DateTime).ToList();
            return models;
        }
        public List<StoreFrontConversionData> GetBranchFrontConversionData(string branchCode, DateTime startDate, DateTime endDate)
        {
            // Camera rows are loaded into memory so their IDs can go into Contains filters; a
            // branch with no cameras yields an empty list.
            var ffCams = dataContext.ffCamera.Where(c => c.BranchCode == branchCode).ToList();

            List<long> ids = new List<long>();
            foreach (var cam in ffCams)
            {
                ids.Add(cam.ID);
            }

            // Both date filters include the whole end day. These queries are deferred and run only
            // as part of the ToList call at the end.
            var wifiValues = dbset.Where(c => ids.Contains(c.CameraId) && DbFunctions.TruncateTime(c.ValueDateTime) >= DbFunctions.TruncateTime(startDate) && DbFunctions.TruncateTime(c.ValueDateTime) <= DbFunctions.TruncateTime(endDate)).Select(s => new {
                branch = branchCode,
                DateTime = s.ValueDateTime,
                OutsideTraffic = s.Value
            });

            var countingValues = dataContext.ffCameraCountingValue.Where(c => ids.Contains(c.CameraId) && DbFunctions.TruncateTime(c.ValueDateTime) >= DbFunctions.TruncateTime(startDate) && DbFunctions.TruncateTime(c.ValueDateTime) <= DbFunctions.TruncateTime(endDate)).Select(s => new {
                branch = branchCode,
                DateTime = s.ValueDateTime,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut
            });

            // Wi-Fi traffic is summed per exact timestamp across all branch cameras, and the
            // counting totals below are summed the same way. The two totals are formed
            // independently, so a camera can count toward one total at a timestamp without
            // counting toward the other.
            var wifiTotals = wifiValues.GroupBy(g => g.DateTime).Select(s => new {
                branch = s.FirstOrDefault().branch,
                DateTime = s.FirstOrDefault().DateTime,
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            });

            var countingTotals = countingValues.GroupBy(g => g.DateTime).Select(s => new {
                branch = s.FirstOrDefault().branch,
                DateTime = s.FirstOrDefault().DateTime,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut)
            });

            // Totals are paired by timestamp alone, so a timestamp present in only one source is
            // dropped. For example, 100 and 50 outside with 10 and 5 in at 10:00 gives 150
            // outside, 15 in and a rate of 10, unrounded and 0 when traffic is 0.
            List<StoreFrontConversionData> models =
            (from w in wifiTotals
             join c in countingTotals on new { w.DateTime } equals new { c.DateTime }
             select new
             {
                 DateTime = w.DateTime,
                 ValueIn = c.ValueIn,
                 ValueOut = c.ValueOut,
                 OutsideTraffic = w.OutsideTraffic,
                 TurnInRate = w.OutsideTraffic == 0 ? 0 : (((double)c.ValueIn * 100) / (double)w.OutsideTraffic)
             }).Select(v => new StoreFrontConversionData
             {
                 DateTime = v.DateTime,
                 ValueIn = v.ValueIn,
                 ValueOut = v.ValueOut,
                 OutsideTraffic = v.OutsideTraffic,
                 TurnInRate = v.TurnInRate
             }).OrderBy(o => o.DateTime).ToList();

            return models;
        }
    }
}
