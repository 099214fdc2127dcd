/*
 * Declares the FFCameraMinuteValue repository contract: raw minute entities for one camera or
 * several, and counting summaries returned as SummaryMinuteVM rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories 
{
    public interface IFFCameraMinuteValueRepository: IRepository<FFCameraMinuteValue>
    {
        List<FFCameraMinuteValue> GetRaw(List<long> cameraIds, DateTime start, DateTime end);
        List<FFCameraMinuteValue> GetRaw(long cameraId, DateTime start, DateTime end);
        /// <summary>
        /// The two overloads accept either FFCamera entities or FFCameraViewModel objects, so
        /// callers holding either type need not convert.
        /// </summary>
        List<SummaryMinuteVM> GetCountingLite(List<FFCamera> cameras, DateTime start, DateTime end);
        List<SummaryMinuteVM> GetCountingLite(List<FFCameraViewModel> cameras, DateTime start, DateTime end);
    }
}
