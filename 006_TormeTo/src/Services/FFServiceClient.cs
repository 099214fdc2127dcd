using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;

namespace TormeTo.Services
{
    /// <summary>
    /// Stand-in for the client of the report server's service, which can't be had: of the hours
    /// whose values are incomplete, an hour is missed once it has ended.
    /// </summary>
    public class FFServiceClient : IDisposable
    {
        public MissedHoursResult GetMissedHours(int checkpointThreshold, List<DateTime> hours)
        {
            var now = DateTime.UtcNow.AddHours(checkpointThreshold);
            return new MissedHoursResult { missedHourly = hours.Where(h => h.AddHours(1) <= now).Select(h => (DateTime?)h).ToList() };
        }

        public void Dispose()
        {
        }
    }
}
