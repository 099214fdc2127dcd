/*
 * Gives notificationModules a typed repository interface and class, with all behavior inherited
 * from RepositoryBase.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface InotificationModulesRepository : IRepository<notificationModules>
    { }
    
    public class notificationModulesRepository:
    RepositoryBase<notificationModules>, InotificationModulesRepository
    {
    public notificationModulesRepository(IDatabaseFactory databaseFactory)
    : base(databaseFactory)
    { }
    
    }
}
