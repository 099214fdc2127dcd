/*
 * Declares the HotspotSetting repository contract, returning a hotspotSettingResponse for a
 * serial.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;


namespace TormeTo.Repositories
{
    public interface IHotspotSettingRepository : IRepository<HotspotSetting>
    {
        hotspotSettingResponse getHotspotSetting(string serial);
    }
}
