/*
 * Declares the FFVideoSchedule repository contract: per-camera status reset, schedule queries by
 * serial list, and bulk delete.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFVideoScheduleRepository : IRepository<FFVideoSchedule>
    {
        /// <summary>
        /// Acts on every schedule of one camera at once, with no return value.
        /// </summary>
        void UpdateAllVideoStatusToDefault(long cameraId);
        List<FFVideoScheduleViewModelSB> GetSchedulesSB(List<string> serials);
        /// <summary>
        /// Same input and output shape as GetSchedulesSB, narrowed by its name to in-progress
        /// schedules.
        /// </summary>
        List<FFVideoScheduleViewModelSB> GetSchedulesInProgress(List<string> serials);
        void BulkDelete(List<FFVideoSchedule> data);
    }
}
