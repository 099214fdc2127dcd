/*
 * Repository for FFDVRHC records that adds no members of its own and inherits all data access from
 * RepositoryBase through the supplied database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public class FFDvrHealthChecksRepository : RepositoryBase<FFDVRHC>, IFFDvrHealthChecksRepository
    {
        public FFDvrHealthChecksRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {

        }
    }
}
