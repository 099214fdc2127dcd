using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Web.Mvc;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>RetailCamController.GetCountingZone reading a counter's zone rules over HTTP and HTTPS.</summary>
    public class RetailCamControllerTests
    {
        /// <summary>Answers each connection on a free port with the body, over TLS when a certificate is given.</summary>
        static int Serve(string body, X509Certificate2 certificate)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        try
                        {
                            Stream stream = client.GetStream();
                            if (certificate != null) { var ssl = new SslStream(stream); ssl.AuthenticateAsServer(certificate); stream = ssl; }
                            var reader = new StreamReader(stream);
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            var bytes = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                            stream.Write(bytes, 0, bytes.Length);
                            stream.Flush();
                        }
                        catch (Exception) { }
                    }
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>A self-signed certificate for 127.0.0.1, as any host can make for itself.</summary>
        internal static X509Certificate2 SelfSignedCertificate()
        {
            var dir = Path.Combine(Path.GetTempPath(), "cert-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var openssl = Process.Start(new ProcessStartInfo("sh", "-c \"openssl req -x509 -newkey rsa:2048 -nodes -keyout k.pem -out c.pem -days 1 -subj /CN=127.0.0.1 && " +
                "openssl pkcs12 -export -inkey k.pem -in c.pem -out c.pfx -passout pass:x -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1\"") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
            openssl.StandardError.ReadToEnd();
            openssl.WaitForExit();
            return new X509Certificate2(Path.Combine(dir, "c.pfx"), "x");
        }

        [Fact]
        public void Counting_zone_is_read_over_http_and_refused_from_a_server_whose_certificate_is_not_trusted()
        {
            var certificate = SelfSignedCertificate();
            var controller = new RetailCamController(null);

            var zone = controller.GetCountingZone("http://127.0.0.1:" + Serve("{\"zone\":[1,2]}", null) + "/zone.json") as JsonResult;
            Assert.Equal("{\"zone\":[1,2]}", zone?.Data);

            Assert.Null(controller.GetCountingZone("https://127.0.0.1:" + Serve("{\"zone\":[1,2]}", certificate) + "/zone.json"));
        }
    }
}
