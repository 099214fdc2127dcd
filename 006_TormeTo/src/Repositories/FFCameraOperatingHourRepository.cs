/*
 * A repository for FFCameraOperatingHour records that adds no members; all data access comes from
 * RepositoryBase through the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Web;

namespace TormeTo.Repositories
{
    public class FFCameraOperatingHourRepository : RepositoryBase<FFCameraOperatingHour>, IFFCameraOperatingHourRepository
    {
        public FFCameraOperatingHourRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
