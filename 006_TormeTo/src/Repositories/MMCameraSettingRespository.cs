/*
 * Binds MMCameraSetting entities to RepositoryBase and adds no queries beyond those it inherits.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMCameraSettingRespository : RepositoryBase<MMCameraSetting>, IMMCameraSettingRepository
    {
        public MMCameraSettingRespository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
