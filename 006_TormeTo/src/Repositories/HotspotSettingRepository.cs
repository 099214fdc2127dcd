using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Repository for hotspot settings.
    /// </summary>
    public class HotspotSettingRepository : RepositoryBase<HotspotSetting>, IHotspotSettingRepository
    {
        public HotspotSettingRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }

        /// <summary>
        /// The hotspot setting of the company whose branch holds the counter with this serial;
        /// hotspotSetting is null when there is none.
        /// </summary>
        public hotspotSettingResponse getHotspotSetting(string serial)
        {
            var companyId = (from camera in DataContext.ffCamera
                             join branch in DataContext.ffBranch on camera.BranchId equals branch.ID
                             where camera.Serial == serial
                             select branch.CompanyId).FirstOrDefault();
            return new hotspotSettingResponse { hotspotSetting = dbset.FirstOrDefault(w => w.CompanyId == companyId) };
        }
    }
}
