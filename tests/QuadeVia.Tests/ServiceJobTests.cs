using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using FootfallCounter_ServerDatabaseBackup;
using Newtonsoft.Json;
using Xunit;

namespace QuadeVia.Tests
{
    /// <summary>Reaches the service's protected jobs the way its timers call them.</summary>
    class TestService : Service1
    {
        public void RunBranchSync() => RunServerBranchSync();
    }

    public class ServiceJobTests
    {
        static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "quadevia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static void MakeFile(string dir, string name, int daysOld)
        {
            File.WriteAllText(Path.Combine(dir, name), name);
            File.SetLastWriteTimeUtc(Path.Combine(dir, name), DateTime.UtcNow.AddDays(-daysOld));
        }

        [Fact]
        public void CleanUpOldFileByDaysRemovesOnlyFilesOlderThanTheDaysKept()
        {
            var dir = NewFolder();
            MakeFile(dir, "old1.zip", 40);
            MakeFile(dir, "old2.zip", 31);
            MakeFile(dir, "new1.zip", 29);
            MakeFile(dir, "new2.zip", 0);

            new TestService().CleanUpOldFileByDays(dir, 30);

            Assert.Equal(new[] { "new1.zip", "new2.zip" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void CleanUpOldFileByDaysKeepsTheNewestMinimumAndOnlyMatchingNames()
        {
            var dir = NewFolder();
            MakeFile(dir, "backup-a.zip", 50);
            MakeFile(dir, "backup-b.zip", 45);
            MakeFile(dir, "backup-c.zip", 40);
            MakeFile(dir, "other.txt", 60);

            new TestService().CleanUpOldFileByDays(dir, 30, minFileKept: 3, fileName: "backup");

            // other.txt does not match the name and counts among the three kept, so only the
            // oldest backup goes.
            Assert.Equal(new[] { "backup-b.zip", "backup-c.zip", "other.txt" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void LoadSettingsReadsFieldNamesInAnyCaseInstallerNamesAndModuleConfigs()
        {
            Service1.LoadSettings();

            Assert.Equal("http://127.0.0.1:8090/", Service1.centralServerUrl);
            Assert.Equal("http://127.0.0.1:8080/", Service1.localUrl);
            Assert.Equal("quadevia-settings-test/", Service1.RCCPPATH);
            Assert.True(Service1.enableServerHeartBeat);
            Assert.Equal(900000, Service1.recentCounterHealthCheckInterval);
            Assert.Equal(5000000000L, Service1.ServerSoftwareBackupInterval);
            Assert.Equal(new TimeSpan(0, 5, 30), Service1.timeout);

            // A module missing from SBModuleConfig.json gets the default, which is written back.
            var moduleField = typeof(Service1).GetField("PageAccessSync", BindingFlags.Static | BindingFlags.NonPublic);
            var module = (ModuleConfig)moduleField.GetValue(null);
            Assert.Equal("PageAccessSync", module.ModuleName);
            Assert.True(module.IsEnabled);
            Assert.Equal(3600000, module.RepeatInterval);
            var json = File.ReadAllText("quadevia-settings-test/RccpBackup\\Tools\\SBModuleConfig.json");
            Assert.Contains("\"PageAccessSync\"", json);
        }
    }
}
