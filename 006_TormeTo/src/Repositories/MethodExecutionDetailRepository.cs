/*
 * Adds a bulk update for MethodExecutionDetail rows to the inherited RepositoryBase operations,
 * executed through the base DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

using System.Collections.Generic;
using Z.EntityFramework.Extensions;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public class MethodExecutionDetailRepository : RepositoryBase<MethodExecutionDetail>, IMethodExecutionDetailRepository
    {

        public MethodExecutionDetailRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<MethodExecutionDetail> data)
        {
            // Writes the entire list in one Z.EntityFramework.Extensions bulk call rather than
            // through the context's per-entity change tracking and SaveChanges.
            base.DataContext.BulkUpdate(data);
        }
    }
}
