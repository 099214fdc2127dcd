/*
 * Gives userGroupsEmail a typed repository interface and class, relying on inherited generic
 * members only.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IuserGroupsEmailRepository : IRepository<userGroupsEmail>
    {    }

    public class userGroupsEmailRepository : RepositoryBase<userGroupsEmail>, IuserGroupsEmailRepository
    {
        public userGroupsEmailRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
