/*
 * Gives Pages a typed repository with only inherited behavior.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IPagesRepository : IRepository<Pages>
    {    }

    public class PagesRepository : RepositoryBase<Pages>, IPagesRepository
    {
        public PagesRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
