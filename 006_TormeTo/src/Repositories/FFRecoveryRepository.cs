/*
 * Gives FFRecovery a typed repository whose behavior all comes from RepositoryBase.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFRecoveryRepository : IRepository<FFRecovery>
    {    }

    public class FFRecoveryRepository : RepositoryBase<FFRecovery>, IFFRecoveryRepository
    {
        public FFRecoveryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
