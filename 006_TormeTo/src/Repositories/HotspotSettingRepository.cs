using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Repository for hotspot settings, with only the base members.
    /// </summary>
    public class HotspotSettingRepository : RepositoryBase<HotspotSetting>, IHotspotSettingRepository
    {
        public HotspotSettingRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
