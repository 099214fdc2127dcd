using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using FootfallCounter_ServerDatabaseBackup;
using Newtonsoft.Json;
using SqlServerStandIn;
using Xunit;

namespace QuadeVia.Tests
{
    /// <summary>Reaches the service's protected jobs the way its timers call them.</summary>
    class TestService : Service1
    {
        public void RunBranchSync() => RunServerBranchSync();
        public void RunHeartbeat() => PushServerDetails();
        public void RunCompanyCreation() => CompanyCreationRequest();
        public void RunDBBackup() => ServerBackup();
        public void RunAvailabilityCheck() => CheckIfFFCCPServiceAvailable();
        public void RunVerificationSchedules() => GetVerificationSchedules();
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

        [Fact]
        public void ServerHeartbeatPostsTheServerIdentificationToTheCentralUrl()
        {
            // The installer's version files beside the service (Utility.RCCPPATH() + RccpBackup\Tools\...),
            // as a folder for MONO_IOMAP and as plain names without it.
            var root = typeof(Service1).Assembly.Location;
            Directory.CreateDirectory(Path.Combine(root + "RccpBackup", "Tools"));
            foreach (var name in new[] { "version", "version_quadevia" })
            {
                File.WriteAllText(Path.Combine(root + "RccpBackup", "Tools", name), "7");
                File.WriteAllText(root + "RccpBackup\\Tools\\" + name, "7");
            }

            var server = new Server(14341, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
            try { server.Backend.Drop("QuadeViaTest"); } catch (Npgsql.PostgresException) { } // the web app's schema of the other test
            server.Start();
            var central = new HttpListener();
            try
            {
                var guid = Guid.NewGuid().ToString();
                using (var c = new SqlConnection("Data Source=127.0.0.1,14341;Initial Catalog=QuadeViaTest;User ID=sa;Password=x;Pooling=false"))
                {
                    c.Open();
                    try
                    {
                        new SqlCommand("CREATE TABLE ServerIdentifications (ID bigint IDENTITY PRIMARY KEY, GUID nvarchar(max), ServerName nvarchar(max), ResellerCompanyCode nvarchar(max), CompanyCode nvarchar(max), AggregationStatus nvarchar(max), EmailAddress nvarchar(max), FirmwareReleaseStatus nvarchar(max), CounterSoftPatchReleaseStatus nvarchar(max), ServerAddress nvarchar(max), PageAccess nvarchar(max))", c).ExecuteNonQuery();
                    }
                    catch (SqlException)
                    {
                    }
                    new SqlCommand("DELETE FROM ServerIdentifications", c).ExecuteNonQuery();
                    var insert = new SqlCommand("INSERT INTO ServerIdentifications (GUID, ServerName, CompanyCode, ResellerCompanyCode) VALUES (@g, 'Branch server', 'C042', 'R7')", c);
                    insert.Parameters.AddWithValue("@g", guid);
                    insert.ExecuteNonQuery();
                }

                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                central.Prefixes.Add("http://127.0.0.1:" + port + "/");
                central.Start();
                Service1.centralServerUrl = "http://127.0.0.1:" + port + "/";
                Service1.localUrl = "http://127.0.0.1:8080/";
                Service1.timeout = TimeSpan.FromSeconds(20);
                var received = Task.Run(() =>
                {
                    var context = central.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    context.Response.Close();
                    return Tuple.Create(context.Request.Url.AbsolutePath, body);
                });

                new TestService().RunHeartbeat();

                Assert.True(received.Wait(TimeSpan.FromSeconds(20)), "no heartbeat reached the central URL");
                Assert.Equal("/Api/Action/UpdateServerHeartBeat2", received.Result.Item1);
                var posted = JsonConvert.DeserializeObject<Dictionary<string, string>>(received.Result.Item2);
                Assert.Equal(guid, posted["serverID"]);
                Assert.Equal("Branch server", posted["serverName"]);
                Assert.Equal("C042", posted["companyCode"]);
                Assert.Equal("7", posted["version"]);
            }
            finally
            {
                central.Close();
                server.Stop();
            }
        }
        [Fact]
        public void DBBackupWritesTheCreateTableScriptOfEachTable()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "FootfallCounter.sln"))) root = Path.GetDirectoryName(root);
            var server = new Server(14341, new Backend(SqlServerStandIn.Program.DefaultPostgres, Path.Combine(root, "006_TormeTo/src/App_Data/StoredProcedures")));
            try { server.Backend.Drop("QuadeViaTest"); } catch (Npgsql.PostgresException) { }
            server.Start();
            try
            {
                using (var c = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
                {
                    c.Open();
                    new SqlCommand("CREATE TABLE FFBranches (ID bigint IDENTITY PRIMARY KEY, BranchName nvarchar(50) NOT NULL)", c).ExecuteNonQuery();
                }
                // The job's folder: RCCPPATH() + RccpBackup\DBBackup\<time>\, beside the service (backslashes
                // stay in the name on Linux, or become folders under MONO_IOMAP).
                string folder = Path.GetDirectoryName(typeof(Service1).Assembly.Location);
                var before = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);

                new TestService().RunDBBackup();

                var script = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Except(before)
                    .Single(f => f.Contains("RccpBackup") && f.Contains("ServerDBBackup_"));
                Assert.Contains("CREATE TABLE [dbo].[FFBranches] ([ID] bigint IDENTITY(1,1) NOT NULL, [BranchName] ", File.ReadAllText(script));
            }
            finally
            {
                server.Stop();
            }
        }

            static HttpListener Listen(out string url)
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            return listener;
        }

        /// <summary>Answers each request to the listener with what answer makes of its path and body.</summary>
        static void Serve(HttpListener listener, Func<string, string, string> answer)
        {
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    string reply;
                    try { reply = answer(context.Request.Url.AbsolutePath, body); }
                    catch (Exception ex) { reply = null; Console.Error.WriteLine(ex); }
                    context.Response.StatusCode = reply == null ? 500 : 200;
                    var bytes = Encoding.UTF8.GetBytes(reply ?? "");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        [Fact]
        public void ToolUpdateKeepsEachArchiveInItsDownloadFolderWhenTheVersionTextNamesAFolder()
        {
            // The transfer server, reached through a proxy: version 5 of each tool, its archive
            // named "2026/update_5", holding tool.txt.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var transfer = new HttpListener();
            transfer.Prefixes.Add(url.Replace("127.0.0.1", "*"));
            transfer.Start();
            var archive = new MemoryStream();
            using (var zip = new Ionic.Zip.ZipFile()) { zip.AddEntry("tool.txt", "tool"); zip.Save(archive); }
            Task.Run(() =>
            {
                while (transfer.IsListening)
                {
                    HttpListenerContext context;
                    try { context = transfer.GetContext(); } catch (Exception) { return; }
                    string path = context.Request.Url.AbsolutePath;
                    var bytes = path.Contains("/version_") ? Encoding.UTF8.GetBytes("5") : path.Contains("/latest_") ? Encoding.UTF8.GetBytes("2026/update_5") : archive.ToArray();
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            string rccpPath = Service1.RCCPPATH;
            var proxy = WebRequest.DefaultWebProxy;
            try
            {
                Service1.RCCPPATH = NewFolder() + "/";
                Service1.timeout = TimeSpan.FromSeconds(20);
                WebRequest.DefaultWebProxy = new WebProxy(url, true);

                typeof(Service1).GetMethod("CheckInstallationShieldAndServerDatabaseBackupExistence", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new TestService(), null);

                // both tools are extracted, each into its own folder
                Assert.Equal(2, Directory.GetFiles(Service1.RCCPPATH, "*", SearchOption.AllDirectories).Count(f => f.EndsWith("tool.txt")));
            }
            finally
            {
                Service1.RCCPPATH = rccpPath;
                WebRequest.DefaultWebProxy = proxy;
                transfer.Close();
            }
        }

        [Fact]
        public void AvailabilityCheckTogglesMaintenanceModeWithFalseWhenTheWebAppAnswersZero()
        {
            string localUrl;
            var local = Listen(out localUrl);
            string rccpPath = Service1.RCCPPATH, url = Service1.localUrl;
            try
            {
                string answer = "1";
                Serve(local, (path, body) => answer);
                Service1.localUrl = localUrl;
                Service1.RCCPPATH = NewFolder() + "/";
                Service1.timeout = TimeSpan.FromSeconds(20);
                Func<bool> round = () => Task.Run(() => new TestService().RunAvailabilityCheck()).Wait(TimeSpan.FromSeconds(30));

                // no app_offline page in the folder and the vendor's template out of reach: the round still ends
                Assert.True(round(), "the check did not end without a page");
                answer = "0";
                File.WriteAllText(Service1.RCCPPATH + "app_offline.html", "offline");

                Assert.True(round(), "the check did not end");
                // ToggleFFCCPMaintenanceMode(false) moves app_offline.html to app_offline.htm
                Assert.True(File.Exists(Service1.RCCPPATH + "app_offline.htm"));
            }
            finally
            {
                local.Close();
                Service1.RCCPPATH = rccpPath;
                Service1.localUrl = url;
            }
        }

        static void BeginRequest()
        {
            System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("", "http://127.0.0.1/", ""), new System.Web.HttpResponse(new StringWriter()));
        }

        [Fact]
        public void CompanyCreationRequestMakesEachCompanyThroughTheWebAppAndReportsItToTheCentralUrl()
        {
            var server = new Server(14341, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
            try { server.Backend.Drop("QuadeViaTest"); } catch (Npgsql.PostgresException) { } // the other test's hand-made table
            server.Start();
            string centralUrl, localUrl;
            var central = Listen(out centralUrl);
            var local = Listen(out localUrl);
            try
            {
                // Once System.Web starts, Mono swaps in the web configuration; the test keeps its App.config.
                var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
                var appConfig = configSystem.GetValue(null);
                BeginRequest();
                configSystem.SetValue(null, appConfig);
                var container = TormeTo.Bootstrapper.Initialise();

                // The web app's action, in process, behind the local URL.
                Serve(local, (path, body) =>
                {
                    Assert.EndsWith("/api/action/superBugMassRegisterNewCompany", path);
                    BeginRequest();
                    var controller = container.GetInstance<TormeTo.Controllers.ActionController>();
                    return JsonConvert.SerializeObject(controller.superBugMassRegisterNewCompany(JsonConvert.DeserializeObject<List<TormeTo.Models.CompanyCreationRequest>>(body)));
                });
                string reported = null;
                Serve(central, (path, body) =>
                {
                    if (path.EndsWith("/GetCompanyCreationRequest"))
                        return "[{\"Id\":5,\"CompanyName\":\"North Mall Retail\",\"UserName\":\"northadmin\",\"UserEmailAddress\":\"admin@north.example\"}]";
                    reported = path + " " + body;
                    return "1";
                });
                Service1.centralServerUrl = centralUrl;
                Service1.localUrl = localUrl;
                Service1.timeout = TimeSpan.FromSeconds(120);
                Service1.identification = new QuadeVia.ViewModel.ServerIdentification { GUID = Guid.NewGuid().ToString() };

                new TestService().RunCompanyCreation();

                Assert.NotNull(reported);
                Assert.Contains("/api/action/UpdateListOfCompanyCreationRequest ", reported);
                var request = JsonConvert.DeserializeObject<List<TormeTo.Models.CompanyCreationRequest>>(reported.Substring(reported.IndexOf(' ') + 1)).Single();
                Assert.Equal(5, request.Id);
                Assert.True(request.IsCreated, request.Message);
                using (var c = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
                {
                    c.Open();
                    var row = new SqlCommand("SELECT c.CompanyCode, u.Email FROM Companies c JOIN Users u ON u.CompanyCode = c.CompanyCode WHERE c.CompanyName = 'North Mall Retail' AND u.UserName = 'northadmin'", c);
                    using (var r = row.ExecuteReader())
                    {
                        Assert.True(r.Read(), "no company and user rows");
                        Assert.Equal("NORTHM", r.GetString(0));
                        Assert.Equal("admin@north.example", r.GetString(1));
                    }
                }
            }
            finally
            {
                central.Close();
                local.Close();
                server.Stop();
            }
        }

        [Fact]
        public void VerificationSchedulesReplaceThePendingSchedulesOfEachCounter()
        {
            var server = new Server(14341, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
            try { server.Backend.Drop("QuadeViaTest"); } catch (Npgsql.PostgresException) { }
            server.Start();
            string centralUrl;
            var central = Listen(out centralUrl);
            try
            {
                using (var c = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
                {
                    c.Open();
                    foreach (var sql in new[] {
                        "CREATE TABLE FFCameras (ID bigint IDENTITY PRIMARY KEY, Serial nvarchar(50))",
                        "CREATE TABLE FFCameraSettings (CameraId bigint, RecordingType int)",
                        "CREATE TABLE FFVideoSchedules (ID bigint IDENTITY PRIMARY KEY, FFCameraId bigint, ScheduleDateTime datetime, Duration int, SessionKey uniqueidentifier, Timestamp bigint, Progress int, Status int, VerificationStudyTimestamp bigint, SystemCountIn int, SystemCountOut int, ManualCountIn int, ManualCountOut int, AccuracyIn float, AccuracyOut float, VerifyBy nvarchar(max), CompanyCode nvarchar(max), OverallComment nvarchar(max), FileName nvarchar(max), SBStatus int, RecordingType int, RowCreatedDateTime datetime, VideoScheduleRetrivalStatus int)",
                        "INSERT INTO FFCameras (Serial) VALUES ('SN-1'), ('SN-2')",
                        "INSERT INTO FFVideoSchedules (FFCameraId, ScheduleDateTime, Status, SBStatus, VideoScheduleRetrivalStatus) VALUES (1, '2026-01-05 09:00', 1, 1, 0), (2, '2026-01-05 10:00', 1, 1, 0)" })
                        new SqlCommand(sql, c).ExecuteNonQuery();
                }
                // The central server schedules SN-1 at a new time and nothing for SN-2.
                Serve(central, (path, body) => "{\"result\":[{\"Serial\":\"SN-1\",\"ScheduleDateTime\":\"2026-01-06T10:00:00\",\"Duration\":600,\"Status\":1}]}");
                Service1.centralServerUrl = centralUrl;
                Service1.timeout = TimeSpan.FromSeconds(20);

                new TestService().RunVerificationSchedules();

                using (var c = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
                {
                    c.Open();
                    var rows = new List<string>();
                    using (var r = new SqlCommand("SELECT FFCameraId, ScheduleDateTime FROM FFVideoSchedules ORDER BY ID", c).ExecuteReader())
                        while (r.Read()) rows.Add(r.GetInt64(0) + " " + r.GetDateTime(1).ToString("yyyy-MM-dd HH:mm"));
                    // the pending schedule of SN-1 is replaced by the central's
                    Assert.DoesNotContain("1 2026-01-05 09:00", rows);
                    Assert.Contains("1 2026-01-06 10:00", rows);
                    // SN-2 has none left
                    Assert.DoesNotContain("2 2026-01-05 10:00", rows);
                }
            }
            finally
            {
                central.Close();
                server.Stop();
            }
        }
    }
}
