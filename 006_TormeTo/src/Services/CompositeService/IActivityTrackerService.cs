/*
 * Declares the activity tracker contract, with queries by area id, one of them also bounded by
 * string start and end times.
 */
using System.Collections.Generic;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public interface IActivityTrackerService
    {
        ActivityTrackerViewModel GetActivityTracker(string startTime, string endTime,long areaID);

        List<ActivityViewModel> GetActivityTrackerbyAreaID(long areaID);
    }
}
