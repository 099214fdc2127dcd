/*
 * Gives SerialCounter a typed repository interface and class, relying on inherited members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface ISerialCounterRepository : IRepository<SerialCounter>
    {    }

    public class SerialCounterRepository : RepositoryBase<SerialCounter>, ISerialCounterRepository
    {
        public SerialCounterRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
