/*
 * Gives data access to AllCounterAllocationHistory records through the shared repository base, and
 * adds one method that writes a whole list of changed records in one call.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public class AllCounterAllocationHistoryRepository : RepositoryBase<AllCounterAllocationHistory>, IAllCounterAllocationHistoryRepository
    {
        public AllCounterAllocationHistoryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public void BulkUpdate(List<AllCounterAllocationHistory> data)
        {
            // Hands the list to the data context's bulk update in a single call, rather than
            // attaching each record one at a time.
            DataContext.BulkUpdate(data);
        }
    }
}
