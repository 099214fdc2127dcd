/*
 * Extends the CounterParamArchive repository with a bulk update that sends a whole list to the
 * database through the inherited DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class CounterParamArchiveRepository : RepositoryBase<CounterParamArchive>, ICounterParamArchiveRepository
    {
        public CounterParamArchiveRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<CounterParamArchive> data)
        {
            // Uses the Z.EntityFramework.Extensions BulkUpdate, which writes the rows directly
            // rather than waiting for the context's SaveChanges.
            base.DataContext.BulkUpdate(data);
        }

    }
}
