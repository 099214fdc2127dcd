/*
 * Adds a list-wide bulk update for ESLCounterDbm rows to the inherited RepositoryBase operations,
 * run on the base DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class ESLCounterDbmRepository : RepositoryBase<ESLCounterDbm>, IESLCounterDbmRepository
    {
        public ESLCounterDbmRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<ESLCounterDbm> data)
        {
            // Runs as one Z.EntityFramework.Extensions bulk operation, so the rows are written
            // without going through per-entity change tracking.
            base.DataContext.BulkUpdate(data);
        }
    }
}
