/*
 * Adds a list-wide bulk update for SystemSettings rows to the inherited RepositoryBase operations,
 * run on the base DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class SystemSettingsRepository : RepositoryBase<SystemSettings>, ISystemSettingsRepository
    {
        public SystemSettingsRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<SystemSettings> data)
        {
            // Runs as one Z.EntityFramework.Extensions bulk operation instead of through
            // per-entity change tracking.
            base.DataContext.BulkUpdate(data);
        }
    }
}
