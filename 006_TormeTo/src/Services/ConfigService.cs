using System.Linq;
using TormeTo.Databases;
using TormeTo.Models;

namespace TormeTo.Services
{
    /// <summary>The settings of the system (table SystemSettings), read by name.</summary>
    public class ConfigService
    {
        public static SystemSettings getByItemName(string itemName)
        {
            using (var db = new TormeToContext())
                return db.SystemSettings.FirstOrDefault(s => s.SettingName == itemName);
        }
    }
}
