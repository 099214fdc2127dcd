/*
 * Gives MMCameraSettingAV entities the RepositoryBase operations; the constructor only hands over
 * the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMCameraSettingAVRespository : RepositoryBase<MMCameraSettingAV>, IMMCameraSettingAVRepository
    {
        public MMCameraSettingAVRespository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
