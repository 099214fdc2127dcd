using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CentralServerStandIn;
using Newtonsoft.Json;
using Xunit;

namespace QuadeVia.Tests
{
    /// <summary>001's central-server jobs, run the way its timers call them, against the stand-in.</summary>
    public class CentralJobTests : IDisposable
    {
        class Jobs : Service1
        {
            public void PushCompanyList() => PushClientServerCompanyList();
            public static void SyncBackupTool() => SyncRccpBackupTool();
        }

        readonly string folder = NewFolder();
        readonly Server central;

        public CentralJobTests()
        {
            central = new Server(FreePort(), folder);
            central.Start();
            Service1.centralServerUrl = "http://localhost:" + central.Port + "/";
            Service1.timeout = TimeSpan.FromSeconds(20);
        }

        public void Dispose() => central.Stop();

        static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "central-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void CompanyListJobUploadsTheListTheWebAppMadeAndTheCentralServerKeepsIt()
        {
            var listFile = Path.Combine(NewFolder(), "CompanyList-20261213.json");
            File.WriteAllText(listFile, "[{\"CompanyCode\":\"C1\"}]");

            // The web app's own step (GenerateAllActiveCompanyListFile) answered the way 006 answers it.
            var local = new HttpListener();
            int localPort = FreePort();
            local.Prefixes.Add("http://127.0.0.1:" + localPort + "/");
            local.Start();
            var serve = Task.Run(() =>
            {
                var ctx = local.GetContext();
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { IsSuccessful = true, CompanyListFilePath = listFile }));
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
            Service1.localUrl = "http://127.0.0.1:" + localPort;

            new Jobs().PushCompanyList();
            Assert.True(serve.Wait(20000));
            local.Stop();

            Assert.Equal("[{\"CompanyCode\":\"C1\"}]", File.ReadAllText(Path.Combine(folder, "UploadClientServerCompanyList", "CompanyList-20261213.json")));
            Assert.False(File.Exists(listFile));
        }

        [Fact]
        public void BackupToolJobDownloadsTheScriptsThenTakesOnlyANewerVersion()
        {
            // The job's own folder: RCCPPATH() + RccpBackup\Tools\ (backslashes stay in the name on Linux).
            string tools = typeof(Service1).Assembly.Location.Replace(Path.Combine("Fensatix", "Superbug", "QuadeVia.exe"), string.Empty) + @"RccpBackup\Tools\";
            File.Delete(tools + "BatchFileVersion.txt");
            if (Directory.Exists(tools))
                Directory.Delete(tools, true);

            Publish(1, "echo one");
            Jobs.SyncBackupTool();
            Assert.Equal("echo one", File.ReadAllText(Path.Combine(tools, "backup.bat")));

            // Same version again: the local copy stays.
            File.WriteAllText(Path.Combine(tools, "backup.bat"), "local");
            Jobs.SyncBackupTool();
            Assert.Equal("local", File.ReadAllText(Path.Combine(tools, "backup.bat")));

            Publish(2, "echo two");
            Jobs.SyncBackupTool();
            Assert.Equal("echo two", File.ReadAllText(Path.Combine(tools, "backup.bat")));
            Assert.Equal("2", File.ReadAllText(tools + "BatchFileVersion.txt").Trim());
        }

        /// <summary>Puts a version of the backup scripts where the central server offers them.</summary>
        void Publish(int version, string script)
        {
            var dir = Path.Combine(folder, "RccpBackup", "Transfer", "RccpBackupTools");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "BatchFileVersion.txt"), version.ToString());
            var zip = Path.Combine(dir, "BatchScripts.zip");
            File.Delete(zip);
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("backup.bat").Open()))
                writer.Write(script);
        }
    }
}
