using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using SqlServerStandIn;
using Xunit;

namespace DravoVia.Tests
{
    /// <summary>
    /// Runs DraleRa-InstallationShield.exe (003) under Mono the way a user does: from a RccpBackup tree laid out here,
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
        string LayOut(string listing, string shieldFolder, string connectionString = "Data Source=127.0.0.1,14330;Initial Catalog=TormeTo;User ID=ffc_user;Password=secret")
        {
            Write("Web.config", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <connectionStrings>\n" +
                "    <add name=\"DefaultConnection\" connectionString=\"" + connectionString + "\" providerName=\"System.Data.SqlClient\" />\n" +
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
            string shield = Path.Combine(root, shieldFolder);
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../003_DravoVia/bin/Debug"));
            foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".exe") || f.EndsWith(".dll") || f.EndsWith(".config")))
            {
                Directory.CreateDirectory(shield);
                File.Copy(file, Path.Combine(shield, Path.GetFileName(file)));
            }
            return Path.Combine(shield, "DraleRa-InstallationShield.exe");
        }

        [Fact]
        public void MigrationPackageHoldsTheDeployedTreeAndASetupWithoutPlatform()
        {
            string exe = LayOut("FensaTix\\Superbug+\nFensaTix\\Superbug\\QuadeVia\\bin\\Debug*\nFensaTix\\Superbug\\PredictiveAnalytics*\n" +
                "RccpBackup\\DraleRa-ServerDatabaseBackup*\nRccpBackup\\DraleRa-InstallationShield*\nViews*\nApp_Data+\nWeb.config\n",
                "RccpBackup/DraleRa-InstallationShield");

            Run("mono", "\"" + exe + "\" 1 20261213_0100", Path.GetDirectoryName(exe));

            string zip = Path.Combine(root, "RccpBackup/InstallationShield/Installer-20261213_0100.ZIP");
            Assert.True(File.Exists(zip), "no package");
            Assert.False(Directory.Exists(Path.Combine(root, "RccpBackup/InstallationShield-Working")));
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                var names = archive.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
                foreach (string expected in new[] { "DraleRa-InstallationShield.exe", "Setup.bat", "FFCCPInstallerFile/Web.config", "FFCCPInstallerFile/Views/Home/Index.cshtml",
                    "FFCCPInstallerFile/FensaTix/Superbug/QuadeVia.exe", "FFCCPInstallerFile/FensaTix/Superbug/PredictiveAnalytics/PredictiveAnalytics.exe",
                    "FFCCPInstallerFile/RccpBackup/DraleRa-ServerDatabaseBackup/DraleRa-ServerDatabaseBackup.exe",
                    "FFCCPInstallerFile/RccpBackup/DraleRa-InstallationShield/DraleRa-InstallationShield.exe" })
                {
                    Assert.Contains(expected, names);
                }
                Assert.Contains(names, n => n.TrimEnd('/') == "FFCCPInstallerFile/App_Data");
                Assert.DoesNotContain("FFCCPInstallerFile/FensaTix/Superbug/QuadeVia.sln", names);

                string setup = Read(archive, "Setup.bat");
                Assert.Contains("DraleRa-InstallationShield.exe 3", setup);
                Assert.DoesNotContain("x86", setup);
                // the password a migration install gives the built-in superadmin is the packed installer's setting
                Assert.Contains("<add key=\"SuperadminPassword\"", Read(archive, "DraleRa-InstallationShield.exe.config"));

                string webConfig = Read(archive, "FFCCPInstallerFile/Web.config");
                Assert.Contains("connectionString=\"Data Source=;Initial Catalog=TormeTo;User ID=ffc_user;", webConfig);
                Assert.DoesNotContain("127.0.0.1", webConfig);
                Assert.DoesNotContain("MongoConnection", webConfig);
                Assert.DoesNotContain("secret", webConfig);
            }
        }

        [Fact]
        public void InstallerPackageHoldsBuildOutputsSetupForX86AndTheDatabaseScript()
        {
            // The live database, on the SQL Server stand-in (PostgreSQL must run: .ci/sqlserver.sh).
            string procedures = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../006_TormeTo/src/App_Data/StoredProcedures"));
            var server = new Server(0, new Backend(SqlServerStandIn.Program.DefaultPostgres, procedures));
            server.Start();
            string connectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=dv_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ";User ID=sa;Password=x;Pooling=false";
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                new SqlCommand("CREATE TABLE Pages (ID int IDENTITY(1,1) PRIMARY KEY, pageID int NOT NULL, ActionName nvarchar(max), ControllerName nvarchar(max), Description nvarchar(max), Logo nvarchar(max), [Group] nvarchar(max), " +
                    "UserDefault bit NOT NULL, AdminDefault bit NOT NULL, ResellerDefault bit NOT NULL, CompanyDefault bit NOT NULL, paramString nvarchar(max), sortOrder int NOT NULL DEFAULT 0, subGroup nvarchar(max), " +
                    "AccType nvarchar(max), DefaultPage nvarchar(max), emailSchedulerStatus int NOT NULL DEFAULT 0, frequency nvarchar(max), reportType nvarchar(max), GroupSort int NOT NULL DEFAULT 0, " +
                    "reportLevel int NOT NULL DEFAULT 0, IsDeleted bit NOT NULL DEFAULT 0, MetaOnly bit NOT NULL DEFAULT 0, TelerikModelName varchar(50))", connection).ExecuteNonQuery();
                new SqlCommand("INSERT INTO Pages (pageID, ActionName, ControllerName, Description, Logo, [Group], UserDefault, AdminDefault, ResellerDefault, CompanyDefault, paramString) " +
                    "VALUES (1101, 'CompanyOverview', 'FensaTix', 'Owner''s Dashboard', NULL, 'Dashboard', 1, 1, 0, 0, 'range=7')", connection).ExecuteNonQuery();
                new SqlCommand("CREATE TABLE Countries (ID int IDENTITY(1,1) PRIMARY KEY, CountryName nvarchar(max), CountryShortCode nvarchar(max))", connection).ExecuteNonQuery();
            }
            string forecastBin = "Fensatix/Superbug/PredictiveAnalytics/PredictiveAnalytics/bin/";
            string forecastConfig = File.ReadAllText(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_PredictiveAnalytics/App.config")));
            foreach (string platform in new[] { "x86", "x64" })
            {
                Write("FensaTix/Superbug/PredictiveAnalytics/PredictiveAnalytics/bin/" + platform + "/Release/PredictiveAnalytics.exe", "forecast");
                Write("FensaTix/Superbug/PredictiveAnalytics/PredictiveAnalytics/bin/" + platform + "/Release/PredictiveAnalytics.exe.config", forecastConfig);
            }
            string exe = LayOut("FensaTix\\Superbug\\PredictiveAnalytics*\nViews*\nWeb.config\n",
                "RccpBackup/DraleRa-InstallationShield/DraleRa-InstallationShield/bin/Release/x86", connectionString);

            Run("mono", "\"" + exe + "\" 0", Path.GetDirectoryName(exe));

            string zip = Directory.GetFiles(Path.Combine(root, "RccpBackup/InstallationShield"), "Installer-*.ZIP").Single();
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                var names = archive.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
                foreach (string expected in new[] { "x86/DraleRa-InstallationShield.exe", "Setup.bat", "Database/Database-Setup.txt", "Database/Database-Store-Procedure.txt", "FFCCPInstallerFile/Web.config",
                    "FFCCPInstallerFile/Views/Home/Index.cshtml", "FFCCPInstallerFile/FensaTix/Superbug/PredictiveAnalytics/x86/PredictiveAnalytics.exe",
                    "FFCCPInstallerFile/FensaTix/Superbug/PredictiveAnalytics/x64/PredictiveAnalytics.exe.config" })
                {
                    Assert.Contains(expected, names);
                }
                Assert.Contains("DraleRa-InstallationShield.exe 3 x86", Read(archive, "Setup.bat"));

                // the application login owns its database only: no shell commands, no server-wide rights
                string setupScript = Read(archive, "Database/Database-Setup.txt", Encoding.Unicode);
                Assert.DoesNotContain("xp_cmdshell", setupScript);
                Assert.DoesNotContain("sysadmin", setupScript);
                Assert.Contains("USE TormeTo\n\nCREATE USER [ffc_user] FOR LOGIN [ffc_user]\nEXEC sp_addrolemember 'db_owner', 'ffc_user'", setupScript.Replace("\r\n", "\n"));

                // the setup script replays into a new database as mode 3 runs it (GO dropped)
                string replay = connectionString.Replace("Initial Catalog=dv_", "Initial Catalog=dvr_");
                using (var connection = new SqlConnection(replay))
                {
                    connection.Open();
                    new SqlCommand(Read(archive, "Database/Database-Setup.txt", Encoding.Unicode).Replace("GO", "")
                        .Replace("USE TormeTo", "USE " + new SqlConnectionStringBuilder(replay).InitialCatalog), connection).ExecuteNonQuery();
                    using (var reader = new SqlCommand("SELECT ID, pageID, Description, Logo, UserDefault, sortOrder FROM Pages", connection).ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Equal("1/1101/Owner's Dashboard//True/0", string.Join("/", Enumerable.Range(0, 6).Select(reader.GetValue)));
                        Assert.False(reader.Read());
                    }
                    Assert.Equal(30, (int)new SqlCommand("SELECT COUNT(*) FROM Countries", connection).ExecuteScalar());
                }
                string procedureScript = Read(archive, "Database/Database-Store-Procedure.txt", Encoding.Unicode);
                Assert.Contains("CREATE PROCEDURE dbo.GetBranchDailyPrediction", procedureScript);
                Assert.Contains("\n|||", procedureScript);
            }
            server.Stop();
        }

        static string Read(ZipArchive archive, string name, Encoding encoding = null)
        {
            using (var reader = new StreamReader(archive.Entries.Single(e => e.FullName.Replace('\\', '/') == name).Open(), encoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
