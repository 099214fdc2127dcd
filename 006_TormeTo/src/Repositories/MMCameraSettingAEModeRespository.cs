/*
 * Serves MMCameraSettingAEMode entities through RepositoryBase and implements
 * IMMCameraSettingAEModeRepository without adding members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMCameraSettingAEModeRespository : RepositoryBase<MMCameraSettingAEMode>, IMMCameraSettingAEModeRepository
    {
        public MMCameraSettingAEModeRespository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
