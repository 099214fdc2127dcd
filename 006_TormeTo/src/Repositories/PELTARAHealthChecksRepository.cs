/*
 * Repository for FFCounterCameraHC records, exposed through IFFCCHealthChecksRepository, that
 * inherits all its queries from RepositoryBase.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public class PELTARAHealthChecksRepository : RepositoryBase<FFCounterCameraHC>, IFFCCHealthChecksRepository
    {

        public PELTARAHealthChecksRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
            // Raises the command timeout to 300 seconds for commands run through this DataContext.
            DataContext.Database.CommandTimeout = 300;
        }
    }
}
