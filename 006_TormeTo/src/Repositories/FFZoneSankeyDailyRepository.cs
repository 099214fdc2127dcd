/*
 * Gives FFZoneSankeyDaily a typed repository interface and class, relying only on inherited
 * members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFZoneSankeyDailyRepository : IRepository<FFZoneSankeyDaily>
    {    }

    public class FFZoneSankeyDailyRepository : RepositoryBase<FFZoneSankeyDaily>, IFFZoneSankeyDailyRepository
    {
        public FFZoneSankeyDailyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
