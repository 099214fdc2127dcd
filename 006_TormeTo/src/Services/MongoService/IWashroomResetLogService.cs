/*
 * Declares washroom reset log lookups: for a single camera, or for several cameras within a date
 * range.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.MongoService
{
    public interface IWashroomResetLogService
    {
        List<WashroomResetLogVM> GetMany(long cameraID);

        List<WashroomResetLogVM> GetMany(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate);
    }
}
