/*
 * Declares read, create and update operations for FFCameraCheckLog entries.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraCheckLogService
    {
        IEnumerable<FFCameraCheckLog> GetAllCheckLogs();
        /// <summary>
        /// The only member that returns view models; it selects logs by a start and end date rather
        /// than by a predicate.
        /// </summary>
        List<CameraCheckLogViewModel> GetCheckLogsByDate(DateTime start, DateTime end);
        FFCameraCheckLog GetCameraCheckLog(Expression<Func<FFCameraCheckLog, bool>> where);
        void CreateCameraCheckLog(FFCameraCheckLog model);
        void UpdateCameraCheckLog(FFCameraCheckLog model);
        IEnumerable<FFCameraCheckLog> GetCheckLogs(Expression<Func<FFCameraCheckLog, bool>> where);
    }
}
