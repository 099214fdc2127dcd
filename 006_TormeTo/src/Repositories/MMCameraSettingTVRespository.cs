/*
 * Handles MMCameraSettingTV entities through RepositoryBase, forwarding the database factory and
 * adding no members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMCameraSettingTVRespository : RepositoryBase<MMCameraSettingTV>, IMMCameraSettingTVRepository
    {
        public MMCameraSettingTVRespository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
