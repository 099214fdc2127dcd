/*
 * Gives UserGroups a typed repository interface and class, relying on inherited members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IUserGroupsRepository : IRepository<UserGroups>
    {    }

    public class UserGroupsRepository : RepositoryBase<UserGroups>, IUserGroupsRepository
    {
        public UserGroupsRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }        
    }
}
