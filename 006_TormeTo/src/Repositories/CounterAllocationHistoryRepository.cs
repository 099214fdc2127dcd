/*
 * Gives data access to CounterAllocationHistory records and adds a method that writes many changed
 * records in one call.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public class CounterAllocationHistoryRepository : RepositoryBase<CounterAllocationHistory>, ICounterAllocationHistoryRepository
    {
        public CounterAllocationHistoryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public void BulkUpdate(List<CounterAllocationHistory> data)
        {
            // Sends the whole list to the data context's bulk update in one operation.
            DataContext.BulkUpdate(data);
        }
    }
}
