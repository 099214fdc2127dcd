/*
 * Builds FFWifiFootfallCounting rows for one camera by pairing its counting values with wifi
 * values of the same timestamp over a date range, and reports the newest merged timestamp. The
 * merge reads both source sets fully into memory, adds one new row per counting value, then saves
 * all additions in one SaveChanges.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq;
using System;

namespace TormeTo.Repositories
{
    public class FFWifiFootfallRepository : RepositoryBase<FFWifiFootfallCounting>, IFFWifiFootfallRepository
    {
        public FFWifiFootfallRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// Both dates are treated as whole days: with dateFrom at day 1 10:00 and dateTo at day 3
        /// 15:00, rows from day 1 00:00 up to but excluding day 4 00:00 are merged.
        /// </summary>
        public void MergeWifiFootfallCounting(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            // Adding a day before truncation makes the exclusive upper bound the midnight after
            // dateTo, so dateTo's whole day is included.
            dateTo = dateTo.AddDays(1);
            var cc = DataContext.ffCameraCountingValue.Where(f => f.CameraId == cameraId && f.ValueDateTime >= System.Data.Entity.DbFunctions.TruncateTime(dateFrom) && f.ValueDateTime < System.Data.Entity.DbFunctions.TruncateTime(dateTo)).ToList();
            var wc = DataContext.ffCameraWifiValue.Where(w => w.CameraId == cameraId && w.ValueDateTime >= System.Data.Entity.DbFunctions.TruncateTime(dateFrom) && w.ValueDateTime < System.Data.Entity.DbFunctions.TruncateTime(dateTo)).ToList();
            foreach (var data in cc)
            {
                FFWifiFootfallCounting obj = new FFWifiFootfallCounting();
                obj.CameraId = data.CameraId;
                obj.Counter = data.Counter;
                obj.Day = data.Day;
                obj.ValueDateTime = data.ValueDateTime;
                obj.ValueIn = data.ValueIn;
                obj.ValueOut = data.ValueOut;
                // Matching needs an exact ValueDateTime equality; Find returns the first such wifi
                // row, and without a match OutsideTraffic keeps its default value.
                var wo = wc.Find(d => d.ValueDateTime == data.ValueDateTime);
                if (wo != null)
                {
                    obj.OutsideTraffic = wo.Value;
                }
                dbset.Add(obj);
            }
            // A single SaveChanges commits every row added in the loop together; if no counting
            // rows fall in the range, nothing is added.
            DataContext.SaveChanges();
        }
        /// <summary>
        /// Returns the newest merged ValueDateTime for the camera, or seven days before now,
        /// keeping the current time of day, when none exist.
        /// </summary>
        public DateTime GetLastDate(long cameraId)
        {
            var data = dbset.Where(d => d.CameraId == cameraId).OrderByDescending(o => o.ValueDateTime);
            if (data.Count() > 0)
                return data.First().ValueDateTime;
            else
                return DateTime.Now.AddDays(-7);
        }
    }
}
