/*
 * Exposes FFCameraCustomerValueArchive data through its own interface, with no members beyond what
 * IRepository and RepositoryBase supply.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFCameraCustomerValueArchiveRepository : IRepository<FFCameraCustomerValueArchive>
    {    }

    public class FFCameraCustomerValueArchiveRepository : RepositoryBase<FFCameraCustomerValueArchive>, IFFCameraCustomerValueArchiveRepository
    {
        public FFCameraCustomerValueArchiveRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
