/*
 * Declares two live dustbin queries keyed by sensor ID strings and a date range. By name, one
 * returns local time and the other UTC.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.MongoService
{
    public interface IDustbinDataService
    {
        List<DustbinLiveVM> GetDustbinLiveLocalTime(IEnumerable<string> SensorID, DateTime StartDate, DateTime EndDate);

        List<DustbinLiveVM> GetDustbinLiveUTCTime(IEnumerable<string> SensorID, DateTime StartDate, DateTime EndDate);
    }
}
