/*
 * Declares live counting queries over a date range that return LiveCountingVM lists. One is keyed
 * by branch IDs and one by camera IDs, and both are named for UTC time.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.MongoService
{
    public interface ILiveCountingDataService
    {
        List<LiveCountingVM> GetBranchCountingDataLiveUTCTime(IEnumerable<long> branchIDs, DateTime StartDate, DateTime EndDate);

        List<LiveCountingVM> GetCameraCountingDataLiveUTCTime(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate);
    }
}
