/*
 * Provides MMCameraSettingISO persistence purely through RepositoryBase, adding nothing beyond the
 * constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMCameraSettingISORespository : RepositoryBase<MMCameraSettingISO>, IMMCameraSettingISORepository
    {
        public MMCameraSettingISORespository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
