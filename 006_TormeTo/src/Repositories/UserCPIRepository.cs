/*
 * Gives UserCPI a typed repository interface and class, with only inherited behavior.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IUserCPIRepository:IRepository<UserCPI>
    { }
    public class UserCPIRepository:RepositoryBase<UserCPI>,IUserCPIRepository
    {
        public UserCPIRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
