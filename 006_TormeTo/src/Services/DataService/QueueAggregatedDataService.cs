/*
 * Computes average ordering, queue and pickup times from live queue records for a set of branches
 * or cameras over a date range. GetQueueTypeData fetches the raw rows through the data manager
 * service, choosing the retriever by level, and keeps one queue type. Each public average then
 * drops rows whose times are not above queueTimeConstant and divides the sum of the chosen time by
 * the remaining count. It returns 0 when nothing survives the filters.
 */
using TormeTo.Enums;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.DataService
{
    public class QueueAggregatedDataService : IQueueAggregatedDataService
    {
        private readonly SpecificService.IDataManagerService dataManagerService;
        /// <summary>
        /// Lower bound used by every average below; a time must be strictly greater than this to
        /// count, so a value of exactly 2.5 is excluded.
        /// </summary>
        private const float queueTimeConstant = 2.5f;

        public QueueAggregatedDataService(SpecificService.IDataManagerService dataManagerService)
        {
            this.dataManagerService = dataManagerService;
        }
        /// <summary>
        /// Any level other than Branch or Camera leaves the empty list in place, so the result is
        /// empty and the averages return 0.
        /// </summary>
        private IEnumerable<QueueServeLiveVM> GetQueueTypeData(DataRetrievalLevel level, IEnumerable<long> IDS /*Branch || Camera IDs*/, DateTime startDate, DateTime endDate, int queueType)
        {
            IEnumerable<QueueServeLiveVM> queuesAll = new List<QueueServeLiveVM>();
            switch (level)
            {
                case DataRetrievalLevel.Branch:
                    queuesAll = dataManagerService.GetRawData<QueueServeLiveVM>(DataRetrieverTypeVM.Create<QueueServeLiveVM>(DataRetrieverVM.BranchQueueServeLive, IDS, startDate, endDate, false));
                    break;
                case DataRetrievalLevel.Camera:
                    queuesAll = dataManagerService.GetRawData<QueueServeLiveVM>(DataRetrieverTypeVM.Create<QueueServeLiveVM>(DataRetrieverVM.CameraQueueServeLive, IDS, startDate, endDate, false));
                    break;
            }

            // Filtering by queue type happens after the full range has been fetched; the callers
            // pass 1 or 0.
            return queuesAll.Where(x => x.QueueType == queueType);
        }

        // QUEUE AVG QUERIES
        public double GetAvgOrderingTimeData(DataRetrievalLevel level, IEnumerable<long> IDS /*Branch || Camera IDs*/, DateTime startDate, DateTime endDate)
        {
            // Example: ServeTime values 1, 3 and 5 leave 3 and 5 after the filter, so the result
            // is (3+5)/2 = 4.
            var orderOnly = GetQueueTypeData(level, IDS, startDate, endDate, 1).Where(x => x.ServeTime > queueTimeConstant);

            return (orderOnly != null && orderOnly.Count() > 0) ? orderOnly.Sum(x => x.ServeTime) / orderOnly.Count() : 0;
        }
        public double GetAvgQueueTime(DataRetrievalLevel level, IEnumerable<long> IDS /*Branch || Camera IDs*/, DateTime startDate, DateTime endDate)
        {
            // Same queue type as the ordering average, but it filters on and averages QueueTime
            // instead of ServeTime.
            var orderOnly = GetQueueTypeData(level, IDS, startDate, endDate, 1).Where(x => x.QueueTime > queueTimeConstant);

            return (orderOnly != null && orderOnly.Count() > 0) ? orderOnly.Sum(x => x.QueueTime) / orderOnly.Count() : 0;
        }

        public double GetAvgPickupTime(DataRetrievalLevel level, IEnumerable<long> IDS /*Branch || Camera IDs*/, DateTime startDate, DateTime endDate)
        {
            // Uses queue type 0 and needs both times above the threshold, yet averages only
            // QueueTime; a row with QueueTime 4 and ServeTime 2 is dropped.
            var orderOnly = GetQueueTypeData(level, IDS, startDate, endDate, 0).Where(x => x.QueueTime > queueTimeConstant && x.ServeTime > queueTimeConstant);

            return (orderOnly != null && orderOnly.Count() > 0) ? orderOnly.Sum(x => x.QueueTime) / orderOnly.Count() : 0;
        }
    }
}
