/*
 * Adds a list-wide bulk update for MagicMirrorCompanyLink rows to the inherited RepositoryBase
 * operations, run on the base DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class MagicMirrorCompanyLinkRepository : RepositoryBase<MagicMirrorCompanyLink>, IMagicMirrorCompanyLinkRepository
    {
        public MagicMirrorCompanyLinkRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<MagicMirrorCompanyLink> data)
        {
            // Executes as a single Z.EntityFramework.Extensions bulk operation instead of tracking
            // and saving each entity separately.
            base.DataContext.BulkUpdate(data);
        }
    }
}
