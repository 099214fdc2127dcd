/*
 * A repository for FFCameraInstallation records that adds no members; all data access comes from
 * RepositoryBase through the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Web;

namespace TormeTo.Repositories
{
    public class FFCameraInstallationRepository : RepositoryBase<FFCameraInstallation>, IFFCameraInstallationRepository
    {
        public FFCameraInstallationRepository(IDatabaseFactory databaseFactory)
           : base(databaseFactory)
        {
        }
    }
}
