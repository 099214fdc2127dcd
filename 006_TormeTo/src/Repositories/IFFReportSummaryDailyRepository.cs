/*
 * Declares the FFReportSummaryDaily repository contract: last-record lookups per camera, counting
 * queries over camera-id lists bounded by long start and end values, and a bulk merge for writing
 * rows back.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFReportSummaryDailyRepository : IRepository<FFReportSummaryDaily>
    {
        DateTime GetLastRecordDate(long cameraId);
        /// <summary>
        /// The Lite and LiteEqualRange variants share identical signatures, so both take camera ids
        /// plus long start and end.
        /// </summary>
        List<SummaryDailyVM> GetCountingLite(List<long> cameraIds, long start, long end);

        List<SummaryDailyVM> GetCountingLiteEqualRange(List<long> cameraIds, long start, long end);

        /// <summary>
        /// GetLastRecord is overloaded: one camera id gives a single summary, a list gives one
        /// list.
        /// </summary>
        SummaryDailyVM GetLastRecord(long cameraId);
        List<SummaryDailyVM> GetLastRecord(List<long> cameraIds);

        /// <summary>
        /// Takes per-counter verified dates plus a DateTime range, unlike the long bounds used by
        /// the other queries.
        /// </summary>
        List<SummaryDailyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start, DateTime end);
        List<SummaryDailyVM> GetDailyReportRawData(string companyCode, long start, long end);
        List<SummaryDailyVM> GetDailyReportRawDataByUserAccess(string userName, long start, long end);
        /// <summary>
        /// Writes a whole list of FFReportSummaryDaily rows in one merge call.
        /// </summary>
        void BulkMerge(List<FFReportSummaryDaily> reportSummaryDaily);
    }
}
