/*
 * Works on camera video schedules, where status is a plain number compared directly. One method
 * sets a camera's schedules above status 3 back to 3 and saves at once. Another joins schedules to
 * cameras and lists those with status 1 or 4 for a set of serials. A third narrows that list to
 * status 1 in memory, and lists of schedules go to the data context's bulk delete.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI.WebControls.WebParts;
using TormeTo.ViewModel;
namespace TormeTo.Repositories
{
    public class FFVideoScheduleRepository : RepositoryBase<FFVideoSchedule>, IFFVideoScheduleRepository
    {
        public FFVideoScheduleRepository(IDatabaseFactory databaseFactory)
           : base(databaseFactory)
        {

        }

        public void UpdateAllVideoStatusToDefault(long cameraId)
        {
            // For example, a camera's schedules with statuses 1, 3, 4 and 5 load only the 4 and 5
            // rows, which both become 3. The status 1 and 3 rows are left untouched.
            var videoSchedules = this.dbset.Where(v => v.FFCameraId == cameraId && v.Status > 3).ToList();
            foreach(var videoSchedule in videoSchedules)
            {
                videoSchedule.Status = 3;
            }
            // SaveChanges commits every pending change tracked by the shared context, not only
            // these status edits.
            this.DataContext.SaveChanges();
        }

        public List<FFVideoScheduleViewModelSB> GetSchedulesSB(List<string> serials)
        {
            // Schedules with no matching camera drop out of the inner join. RecordingType is
            // copied into isDepthMap unchanged.
            var videoSchedules = this.DataContext.ffVideoSchedule.Join(this.DataContext.ffCamera, v => v.FFCameraId, c => c.ID, (v, c) => new
            {
                v = v,
                c = c
            }).Where(a => serials.Contains(a.c.Serial) && a.c.ID == a.v.FFCameraId && (a.v.Status == 1 || a.v.Status == 4)).Select(s=>new FFVideoScheduleViewModelSB
            {
                FFCameraFFCameraIDKey = s.c.ID,
                Serial = s.c.Serial,
                ScheduleDateTime = s.v.ScheduleDateTime,
                Duration = s.v.Duration,
                Status = s.v.Status,
                isDepthMap = s.v.RecordingType,
                FileName = s.v.FileName,
                SystemCountIn = s.v.SystemCountIn,
                SystemCountOut = s.v.SystemCountOut,
                ManualCountIn = s.v.ManualCountIn,
                ManualCountOut = s.v.ManualCountOut,
                AccuracyIn = s.v.AccuracyIn,
                AccuracyOut = s.v.AccuracyOut,
                VerifyBy = s.v.VerifyBy
            }).ToList();
            return videoSchedules;
        }

        /// <summary>
        /// The schedules of GetSchedulesSB still in progress (status 1).
        /// </summary>
        public List<FFVideoScheduleViewModelSB> GetSchedulesInProgress(List<string> serials)
        {
            // This runs the full query for statuses 1 and 4 and then filters in memory, so status
            // 4 rows are loaded only to be dropped.
            return GetSchedulesSB(serials).Where(w => w.Status == 1).ToList();
        }

        public void BulkDelete(List<FFVideoSchedule> data)
        {
            this.DataContext.BulkDelete(data);
        }
    }
}
