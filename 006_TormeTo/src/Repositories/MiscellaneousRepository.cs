/*
 * Adds a single bulk update, through Z.EntityFramework.Extensions, to the generic Miscellaneous
 * repository.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public interface IMiscellaneousRepository : IRepository<Miscellaneous>
    {
        void BulkUpdate(List<Miscellaneous> data);
    }

    public class MiscellaneousRepository : RepositoryBase<Miscellaneous>, IMiscellaneousRepository
    {
        public MiscellaneousRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public void BulkUpdate(List<Miscellaneous> data)
        {
            // Changes reach the database through this call itself, not through a later
            // SaveChanges.
            DataContext.BulkUpdate(data);
        }
    }
}
