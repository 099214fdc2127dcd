using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    [Collection("sql stand-in")]
    public class SystemControllerTests
    {
        [Fact]
        public void Connection_test_reaches_a_configured_server_domain_and_no_other_address()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string domain = "127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            var server = new HttpListener();
            server.Prefixes.Add("http://" + domain + "/");
            server.Start();
            int requests = 0;
            new Thread(() => { try { while (true) { server.GetContext().Response.Close(); requests++; } } catch (HttpListenerException) { } }) { IsBackground = true }.Start();
            try
            {
                HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
                var container = MvcApplication.container ?? Bootstrapper.Initialise();
                var settings = container.GetInstance<SystemSettingsService>();
                var domains = settings.GetSystemSetting(w => w.SettingName == settings.SERVER_DOMAIN_LIST);
                if (domains == null)
                    settings.CreateSystemSetting(domains = new SystemSettings { SettingName = settings.SERVER_DOMAIN_LIST, SettingValue = "branch.shop.example" });
                var controller = container.GetInstance<SystemController>();

                domains.SettingValue = "branch.shop.example";
                settings.UpdateSystemSetting(domains);
                Assert.Equal("Failed", controller.testConnection("http://" + domain + "/").Data);
                Assert.Equal(0, requests);

                domains.SettingValue = "branch.shop.example|" + domain;
                settings.UpdateSystemSetting(domains);
                Assert.Equal("Connected", controller.testConnection("http://" + domain + "/").Data);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
