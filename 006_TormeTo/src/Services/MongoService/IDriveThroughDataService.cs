/*
 * Declares a drive-through query over a set of branch IDs and a date range; its name marks the
 * results as local time.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.MongoService
{
    public interface IDriveThroughDataService
    {
        List<DriveThroughVM> GetBranchDriveThroughDataLiveLocalTime(IEnumerable<long> branchIDs, DateTime StartDate, DateTime EndDate);
    }
}
