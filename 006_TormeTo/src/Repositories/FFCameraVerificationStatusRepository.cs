/*
 * Gives FFCameraVerificationStatus a typed repository interface and class, adding nothing to the
 * inherited generic members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFCameraVerificationStatusRepository : IRepository<FFCameraVerificationStatus>
    {    }

    public class FFCameraVerificationStatusRepository : RepositoryBase<FFCameraVerificationStatus>, IFFCameraVerificationStatusRepository
    {
        public FFCameraVerificationStatusRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
