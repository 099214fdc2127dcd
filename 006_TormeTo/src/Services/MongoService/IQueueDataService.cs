/*
 * Declares live queue queries keyed by camera IDs over a date range. One returns queue length; two
 * return queue serve data and differ by name in local versus UTC time.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.MongoService
{
    public interface IQueueDataService
    {
        List<QueueLengthLiveVM> GetQueueLengthLive(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate);

        List<QueueServeLiveVM> GetQueueServeLiveLocalTime(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate);

        List<QueueServeLiveVM> GetQueueServeLiveUTCTime(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate);
    }
}
