using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using TormeTo.Services.CompositeService;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// FFCompositeService.CheckOfflineSimProgramExist against a stand-in of the transfer server,
    /// reached as a proxy; the service's web root is a folder of the test's own.
    /// </summary>
    [Collection("SqlServer")]
    public class OfflineSimulatorDownloadTests
    {
        [Fact]
        public void FirstDownloadKeepsTheArchiveInTheDownloadFolderWhenTheVersionTextNamesAFolder()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var transfer = new HttpListener();
            transfer.Prefixes.Add(url.Replace("127.0.0.1", "*"));
            transfer.Start();
            var archive = new MemoryStream();
            using (var zip = new Ionic.Zip.ZipFile()) { zip.AddEntry("offlineSimulator.exe", "simulator"); zip.Save(archive); }
            Task.Run(() =>
            {
                while (transfer.IsListening)
                {
                    HttpListenerContext context;
                    try { context = transfer.GetContext(); } catch (Exception) { return; }
                    string path = context.Request.Url.AbsolutePath;
                    var bytes = path.EndsWith("/version_OfflineSimulator.txt") ? Encoding.UTF8.GetBytes("5") : path.EndsWith("/latest_OfflineSimulator.txt") ? Encoding.UTF8.GetBytes("2026/OfflineSimulator_5") : archive.ToArray();
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            var proxy = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy(url, true);
                var root = Path.Combine(Path.GetTempPath(), "offlinesim-test-" + Guid.NewGuid().ToString("N")) + "/";
                Directory.CreateDirectory(root);
                var ctor = typeof(FFCompositeService).GetConstructors().Single();
                var service = (FFCompositeService)ctor.Invoke(new object[ctor.GetParameters().Length]);
                typeof(FFCompositeService).GetField("RCCPPATH", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, root);

                Assert.True(service.CheckOfflineSimProgramExist());

                // the simulator is extracted, and the version text made no folder of its own
                Assert.Single(Directory.GetFiles(root, "*", SearchOption.AllDirectories), f => f.EndsWith("offlineSimulator.exe"));
                Assert.DoesNotContain(Directory.GetDirectories(root, "*", SearchOption.AllDirectories), d => d.EndsWith("2026"));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                transfer.Close();
            }
        }
    }
}
