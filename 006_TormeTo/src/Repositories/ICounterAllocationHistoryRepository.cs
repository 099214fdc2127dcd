/*
 * Declares the CounterAllocationHistory repository contract, adding a bulk update that takes a
 * whole list of entities in one call.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface ICounterAllocationHistoryRepository : IRepository<CounterAllocationHistory>
    {
        void BulkUpdate(List<CounterAllocationHistory> data);
    }
}
