/*
 * Declares fetching one FFCameraCountingRecord by an expression predicate, plus creating and
 * updating one record at a time.
 */
using TormeTo.Models;
using System;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraCountingRecordService
    {
        FFCameraCountingRecord GetCameraCountingRecord(Expression<Func<FFCameraCountingRecord, bool>> where);

        void CreateCameraCountingRecord(FFCameraCountingRecord model);

        void UpdateCameraCountingRecord(FFCameraCountingRecord model);
    }
}
