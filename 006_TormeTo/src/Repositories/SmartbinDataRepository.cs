/*
 * Adds bulk update and bulk insert for SmartbinData lists to the inherited RepositoryBase
 * operations, both run on the base DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class SmartbinDataRepository : RepositoryBase<SmartbinData>, ISmartbinDataRepository
    {
        public SmartbinDataRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<SmartbinData> data)
        {
            // Updates existing rows in one Z.EntityFramework.Extensions bulk operation.
            base.DataContext.BulkUpdate(data);
        }

        public void BulkCreate(List<SmartbinData> data)
        {
            // Inserts new rows with the library's BulkInsert instead of adding each entity and
            // saving.
            base.DataContext.BulkInsert(data);
        }
    }
}
