/*
 * Declares inserting and updating counter firmware patch logs, and fetching a single log that
 * matches a predicate.
 */
using TormeTo.Models;
using System;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICounterFirmwarePatchLogService
    {
        void InsertCounterFirmwarePatchLog(CounterFirmwarePatchLog model);
        void UpdateCounterFirmwarePatchLog(CounterFirmwarePatchLog model);
        CounterFirmwarePatchLog GetMultipleCounterFirmwarePatchLog(Expression<Func<CounterFirmwarePatchLog, bool>> where);
    }
}
