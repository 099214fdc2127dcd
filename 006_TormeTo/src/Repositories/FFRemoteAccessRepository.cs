/*
 * Gives FFRemoteAccess a typed repository interface and class, with nothing added to the inherited
 * members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFRemoteAccessRepository : IRepository<FFRemoteAccess>
    {    }

    public class FFRemoteAccessRepository : RepositoryBase<FFRemoteAccess>, IFFRemoteAccessRepository
    {
        public FFRemoteAccessRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
