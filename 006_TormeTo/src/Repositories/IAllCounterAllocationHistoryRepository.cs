/*
 * Adds a BulkUpdate taking a List, which a List argument selects over the inherited IEnumerable
 * overload.
 */
using System.Collections.Generic;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface IAllCounterAllocationHistoryRepository
         : IRepository<AllCounterAllocationHistory>
    {
        void BulkUpdate(List<AllCounterAllocationHistory> data);
    }
}
