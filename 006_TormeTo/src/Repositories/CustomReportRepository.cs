/*
 * Adds a bulk update for CustomReport rows to the inherited RepositoryBase operations, applied
 * through the base DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class CustomReportRepository : RepositoryBase<CustomReport>, ICustomReportRepository
    {
        public CustomReportRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<CustomReport> data)
        {
            // The whole list is written in one Z.EntityFramework.Extensions bulk operation instead
            // of entity-by-entity change tracking.
            base.DataContext.BulkUpdate(data);
        }
    }
}
