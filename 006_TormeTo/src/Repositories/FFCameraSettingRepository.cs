/*
 * Provides FFCameraSetting persistence solely through RepositoryBase, with no members of its own
 * beyond construction.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class FFCameraSettingRepository : RepositoryBase<FFCameraSetting>, IFFCameraSettingRepository
    {
        public FFCameraSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
