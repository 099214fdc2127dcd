/*
 * Declares reading counter exception logs by predicate, creating one, and a Save call kept
 * separate from Create.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface ICounterExceptionLogService
    {
        IEnumerable<CounterExceptionLog> GetMany(Expression<Func<CounterExceptionLog, bool>> where);
        void Create(CounterExceptionLog log);
        void Save();
    }
}
