/*
 * Reads per-minute camera counts. There are raw entity reads over a half-open time window, and
 * lighter projections for summaries. The summary reads widen the end time by 59 minutes and fill a
 * zero secondary count with the primary one. The view-model overload then tags each row with its
 * camera's branch in a second, in-memory pass.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System;
using System.Linq;
using System.Collections.Generic;
using TormeTo.ViewModel;
using System.Data.Entity;

namespace TormeTo.Repositories
{
    public class FFCameraMinuteValueRepository : RepositoryBase<FFCameraMinuteValue>, IFFCameraMinuteValueRepository
    {
        public FFCameraMinuteValueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        /// <summary>
        /// Contains on the ID list becomes an IN filter in the database. The window includes start
        /// and excludes end.
        /// </summary>
        public List<FFCameraMinuteValue> GetRaw(List<long> cameraIds, DateTime start, DateTime end)
        {
            return dbset.Where(r => cameraIds.Contains(r.CameraId) && r.ValueDateTime >= start && r.ValueDateTime < end).ToList();
        }

        public List<FFCameraMinuteValue> GetRaw(long cameraID, DateTime start, DateTime end)
        {
            // Uses the same half-open window as the list overload, restricted to one camera.
            return dbset.Where(r => r.CameraId == cameraID && r.ValueDateTime >= start && r.ValueDateTime < end).ToList();
        }

        public List<SummaryMinuteVM> GetCountingLite(List<FFCamera> cameras, DateTime start, DateTime end)
        {
            List<long> cameraIds = cameras.Select(s => s.ID).ToList();
            // The end is treated as the start of the last hour and is inclusive, so start 08:00
            // with end 10:00 reads minutes from 08:00 through 10:59.
            end = end.AddMinutes(59);
            // AsNoTracking keeps these read-only rows out of the context's change tracking. A zero
            // ValueIn2 or ValueOut2 falls back to the primary value, so ValueIn 12 with ValueIn2 0
            // gives 12.
            var datas =
            dbset.Where(r => cameraIds.Contains(r.CameraId) && r.ValueDateTime >= start && r.ValueDateTime <= end)
            .AsNoTracking()
            .Select(s => new SummaryMinuteVM
            {
                CameraId = s.CameraId,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                ValueIn2 = (s.ValueIn2 == 0) ? s.ValueIn : s.ValueIn2,
                ValueOut2 = (s.ValueOut2 == 0) ? s.ValueOut : s.ValueOut2,
                ValueDateTime = s.ValueDateTime,
            }).ToList();
            return datas;
        }

        public List<SummaryMinuteVM> GetCountingLite(List<FFCameraViewModel> cameras, DateTime start, DateTime end)
        {
            List<long> cameraIds = cameras.Select(s => s.ID).ToList();
            // Widens the end by 59 minutes and makes it inclusive, the same as the FFCamera
            // overload.
            end = end.AddMinutes(59);
            var datas =
            dbset.Where(r => cameraIds.Contains(r.CameraId) && r.ValueDateTime >= start && r.ValueDateTime <= end)
            .AsNoTracking()
            .Select(s => new SummaryMinuteVM
            {
                CameraId = s.CameraId,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                ValueIn2 = (s.ValueIn2 == 0) ? s.ValueIn : s.ValueIn2,
                ValueOut2 = (s.ValueOut2 == 0) ? s.ValueOut : s.ValueOut2,
                ValueDateTime = s.ValueDateTime
            }).ToList();
            // BranchId comes from the caller's camera list, so it is attached in memory after
            // loading. Every row's CameraId came from that list, so Find always has a match, but
            // the search is linear for each row.
            datas = datas.Select(s => new SummaryMinuteVM
            {
                BranchId = cameras.Find(f => f.ID == s.CameraId).BranchId,
                CameraId = s.CameraId,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                ValueIn2 = s.ValueIn2,
                ValueOut2 = s.ValueOut2,
                ValueDateTime = s.ValueDateTime
            }).ToList();
            return datas;
        }
    }
}
