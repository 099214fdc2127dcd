/*
 * Reads FFCorridor rows while hiding soft-deleted ones. GetMany applies IsDeleted == false before
 * the caller's filter.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFCorridorRepository : IRepository<FFCorridor>
    {
        IEnumerable<FFCorridor> GetMany(Expression<Func<FFCorridor, bool>> where);
    }

    public class FFCorridorRepository : RepositoryBase<FFCorridor>, IFFCorridorRepository
    {
        public FFCorridorRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        /// <summary>
        /// This method is declared new, not override. A call through a
        /// RepositoryBase&lt;FFCorridor&gt; reference therefore runs the base GetMany without the
        /// deleted-row filter.
        /// </summary>
        public new IEnumerable<FFCorridor> GetMany(Expression<Func<FFCorridor, bool>> where)
        {
            return this.dbset.Where(w => w.IsDeleted == false).Where(where);
        }
    }
}
