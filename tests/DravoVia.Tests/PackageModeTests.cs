using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace DravoVia.Tests
{
    /// <summary>
    /// Runs DravoVia.exe under Mono the way a user does: from a RccpBackup tree laid out here,
    /// with the mode and package name as arguments, then reads the ZIP it builds.
    /// </summary>
    public class PackageModeTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "dravovia-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch (Exception) { }
        }

        void Write(string relative, string text)
        {
            string path = Path.Combine(root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        static void Run(string file, string arguments, string directory)
        {
            var info = new ProcessStartInfo(file, arguments) { WorkingDirectory = directory, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            // Mono maps the code's Windows paths (backslashes) onto this file system.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(info))
            {
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                Assert.True(process.WaitForExit(180000), "timed out");
                Assert.True(process.ExitCode == 0, output.Result + error.Result);
            }
        }

        /// <summary>The deployed tree: web root files, the service, the forecast tool, the backup
        /// tool and this installer in RccpBackup. The code spells the service folder both
        /// "FensaTix" and "Fensatix"; one folder on Windows, a link here.</summary>
        string LayOut(string listing)
        {
            Write("Web.config", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <connectionStrings>\n" +
                "    <add name=\"DefaultConnection\" connectionString=\"Data Source=127.0.0.1,14330;Initial Catalog=TormeTo;User ID=ffc_user;Password=secret\" providerName=\"System.Data.SqlClient\" />\n" +
                "    <add name=\"MongoConnection\" connectionString=\"mongodb://127.0.0.1:27017\" />\n  </connectionStrings>\n  <appSettings>\n" +
                string.Concat(new[] { "TormeToURL", "FensaTix", "PhantomjsPath", "Server", "ControlPanelDir" }.Select(key => "    <add key=\"" + key + "\" value=\"http://127.0.0.1:8080/\" />\n")) +
                "  </appSettings>\n</configuration>\n");
            Write("Views/Home/Index.cshtml", "<h1>Home</h1>");
            Write("FensaTix/Superbug/QuadeVia.exe", "service");
            Write("FensaTix/Superbug/QuadeVia.sln", "solution");
            Write("FensaTix/Superbug/PredictiveAnalytics/PredictiveAnalytics.exe", "forecast");
            Run("ln", "-s FensaTix Fensatix", root);
            Write("RccpBackup/DraleRa-ServerDatabaseBackup/DraleRa-ServerDatabaseBackup.exe", "backup");
            Write("RccpBackup/Tools/InstallationShieldRequired.txt", listing);
            string shield = Path.Combine(root, "RccpBackup/DraleRa-InstallationShield");
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../003_DravoVia/bin/Debug"));
            foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".exe") || f.EndsWith(".dll") || f.EndsWith(".config")))
            {
                Directory.CreateDirectory(shield);
                File.Copy(file, Path.Combine(shield, Path.GetFileName(file)));
            }
            return Path.Combine(shield, "DravoVia.exe");
        }

        [Fact]
        public void MigrationPackageHoldsTheDeployedTreeAndASetupWithoutPlatform()
        {
            string exe = LayOut("FensaTix\\Superbug+\nFensaTix\\Superbug\\QuadeVia\\bin\\Debug*\nFensaTix\\Superbug\\PredictiveAnalytics*\n" +
                "RccpBackup\\DraleRa-ServerDatabaseBackup*\nRccpBackup\\DraleRa-InstallationShield*\nViews*\nApp_Data+\nWeb.config\n");

            Run("mono", "\"" + exe + "\" 1 20261213_0100", Path.GetDirectoryName(exe));

            string zip = Path.Combine(root, "RccpBackup/InstallationShield/Installer-20261213_0100.ZIP");
            Assert.True(File.Exists(zip), "no package");
            Assert.False(Directory.Exists(Path.Combine(root, "RccpBackup/InstallationShield-Working")));
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                var names = archive.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
                foreach (string expected in new[] { "DravoVia.exe", "Setup.bat", "FFCCPInstallerFile/Web.config", "FFCCPInstallerFile/Views/Home/Index.cshtml",
                    "FFCCPInstallerFile/FensaTix/Superbug/QuadeVia.exe", "FFCCPInstallerFile/FensaTix/Superbug/PredictiveAnalytics/PredictiveAnalytics.exe",
                    "FFCCPInstallerFile/RccpBackup/DraleRa-ServerDatabaseBackup/DraleRa-ServerDatabaseBackup.exe",
                    "FFCCPInstallerFile/RccpBackup/DraleRa-InstallationShield/DravoVia.exe" })
                {
                    Assert.Contains(expected, names);
                }
                Assert.Contains(names, n => n.TrimEnd('/') == "FFCCPInstallerFile/App_Data");
                Assert.DoesNotContain("FFCCPInstallerFile/FensaTix/Superbug/QuadeVia.sln", names);

                string setup = Read(archive, "Setup.bat");
                Assert.Contains("DraleRa-InstallationShield.exe 3", setup);
                Assert.DoesNotContain("x86", setup);

                string webConfig = Read(archive, "FFCCPInstallerFile/Web.config");
                Assert.Contains("connectionString=\"Data Source=;Initial Catalog=TormeTo;User ID=ffc_user;", webConfig);
                Assert.DoesNotContain("127.0.0.1", webConfig);
                Assert.DoesNotContain("MongoConnection", webConfig);
                Assert.DoesNotContain("secret", webConfig);
            }
        }

        static string Read(ZipArchive archive, string name)
        {
            using (var reader = new StreamReader(archive.Entries.Single(e => e.FullName.Replace('\\', '/') == name).Open()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
