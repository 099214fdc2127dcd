// The start of the service: Main loads the settings into Service1's static fields and runs it as
// Windows does (ServiceBase.Run); under Mono, mono-service runs this Main.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;

namespace QuadeVia
{
    static class Program
    {
        static void Main()
        {
            Service1.LoadSettings();
            ServiceBase.Run(new ServiceBase[] { new Service1() });
        }
    }

    public partial class Service1
    {
        /// <summary>Keys the installer (003) writes under another name than the field's.</summary>
        static readonly (string Field, string Key)[] SettingKeyAliases =
        {
            ("centralServerUrl", "FensatixUrl"),
            ("RCCPPATH", "LocalFFCCPPath"),
            ("recentCounterHealthCheckInterval", "CounterRecentHealthCheckInterval"),
            ("ProxyAddress", "ClientServerProxyAddress"),
        };

        /// <summary>The ModuleConfig a module gets when SBModuleConfig.json lacks it (enabled|start s|repeat s|value).</summary>
        const string DefaultModuleConfig = "true|60|3600|";

        /// <summary>
        /// Sets each static setting field from the appSettings key of its name (any case, or the
        /// installer's name for it), the request timeout from ServerActionTimeoutHour/Minute/Second,
        /// and each ModuleConfig field from RccpBackup\Tools\SBModuleConfig.json.
        /// </summary>
        public static void LoadSettings()
        {
            var settings = ConfigurationManager.AppSettings;
            var keys = settings.AllKeys;
            foreach (var field in typeof(Service1).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.IsLiteral || field.IsInitOnly)
                    continue;
                var type = field.FieldType;
                if (type != typeof(string) && type != typeof(bool) && type != typeof(int) && type != typeof(long))
                    continue;
                string alias = SettingKeyAliases.FirstOrDefault(a => a.Field == field.Name).Key;
                string key = keys.FirstOrDefault(k => string.Equals(k, field.Name, StringComparison.OrdinalIgnoreCase))
                    ?? keys.FirstOrDefault(k => k == alias);
                if (key == null)
                    continue;
                field.SetValue(null, Convert.ChangeType(settings[key], type, CultureInfo.InvariantCulture));
            }

            if (keys.Contains("ServerActionTimeoutHour"))
                timeout = new TimeSpan(GetConfigInt("ServerActionTimeoutHour"), GetConfigInt("ServerActionTimeoutMinute"), GetConfigInt("ServerActionTimeoutSecond"));
            SBLogDir = SBLogDir ?? Utility.SBLogDir();
            // The packaged config holds these blank until the installer (003) sets them.
            RCCPPATH = string.IsNullOrEmpty(RCCPPATH) ? Utility.RCCPPATH() : RCCPPATH;
            SBPATH = string.IsNullOrEmpty(SBPATH) ? Utility.SBDir : SBPATH;
            // GetModuleConfig creates SBModuleConfig.json but not its folder.
            Directory.CreateDirectory(Path.Combine(RCCPPATH, "RccpBackup", "Tools"));

            foreach (var field in typeof(Service1).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(ModuleConfig)))
                field.SetValue(null, GetModuleConfig(field.Name, DefaultModuleConfig));
        }

        static int GetConfigInt(string key) => Convert.ToInt32(ConfigurationManager.AppSettings[key], CultureInfo.InvariantCulture);
    }
}
