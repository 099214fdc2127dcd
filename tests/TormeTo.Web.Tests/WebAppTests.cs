using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SqlServerStandIn;
using Xunit;

namespace TormeTo.Web.Tests
{
    /// <summary>
    /// The web app under stubs/WebHost on 127.0.0.1:18080 over the SQL Server stand-in on 14330 (both
    /// reused when already running; PostgreSQL must run: .ci/sqlserver.sh). A new company and its
    /// admin are made by the register-company job (001's call), the password comes by mail (a sink on
    /// 127.0.0.1:25, where Web.config sends mail) and the admin signs in through the login form.
    /// </summary>
    public sealed class SignedInWebApp : IDisposable
    {
        public const string Root = "http://127.0.0.1:18080/";
        private readonly Server sql;
        private readonly Process web;
        private readonly TcpListener smtp = new TcpListener(IPAddress.Loopback, 25);
        private readonly List<string> mails = new List<string>();
        public readonly HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(5) };
        public readonly string UserName, CompanyCode, RegisterReply;

        public SignedInWebApp()
        {
            var repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
            if (PortFree(14330))
            {
                sql = new Server(14330, new Backend(SqlServerStandIn.Program.DefaultPostgres, Path.Combine(repo, "006_TormeTo/src/App_Data/StoredProcedures")));
                sql.Start();
            }
            if (PortFree(18080))
            {
                var start = new ProcessStartInfo("mono", "stubs/WebHost/bin/Debug/WebHost.exe 006_TormeTo/src 18080") { WorkingDirectory = repo, UseShellExecute = false };
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                web = Process.Start(start);
            }
            smtp.Start();
            new Thread(ReceiveMail) { IsBackground = true }.Start();
            for (var tries = 0; ; tries++)
            {
                try { if (Client.GetAsync(Root + "Account/Login").Result.IsSuccessStatusCode) break; }
                catch (AggregateException) when (tries < 300) { }
                Thread.Sleep(1000);
            }

            CompanyCode = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant();
            UserName = "admin" + CompanyCode.ToLowerInvariant();
            var request = "[{\"CompanyName\":\"" + CompanyCode + " Shop\",\"UserName\":\"" + UserName + "\",\"UserDisplayName\":\"Shop Admin\",\"UserEmailAddress\":\"" + UserName + "@localhost\",\"OdooPartnerId\":1}]";
            RegisterReply = Client.PostAsync(Root + "api/action/superBugMassRegisterNewCompany", new StringContent(request, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
            var password = MailedPassword(UserName);
            Assert.True(password != null, RegisterReply);
            Post(Client, "Account/Login", new Dictionary<string, string> { ["UserName"] = UserName, ["Password"] = password }).EnsureSuccessStatusCode();
        }

        public string MailedPassword(string userName)
        {
            for (var i = 0; i < 100; i++, Thread.Sleep(100))
                lock (mails)
                    foreach (var mail in mails)
                        if (mail.Contains("User name: " + userName))
                            return WebUtility.HtmlDecode(Regex.Match(mail, "Password: ([^<\r\n]*)").Groups[1].Value);
            return null;
        }

        /// <summary>Posts the form of the page at path, with the page's anti-forgery token.</summary>
        public static HttpResponseMessage Post(HttpClient client, string path, Dictionary<string, string> fields)
        {
            var page = client.GetStringAsync(Root + path).Result;
            fields["__RequestVerificationToken"] = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            return client.PostAsync(Root + path, new FormUrlEncodedContent(fields)).Result;
        }

        public string Get(string path)
        {
            var response = Client.GetAsync(Root + path).Result;
            var body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode && response.RequestMessage.RequestUri.AbsolutePath != "/Account/Login", path + ": " + response.StatusCode + " " + body);
            return body;
        }

        /// <summary>Takes each message the app sends: EHLO, MAIL, RCPT, DATA ... ".", QUIT.</summary>
        private void ReceiveMail()
        {
            while (true)
            {
                TcpClient client;
                try { client = smtp.AcceptTcpClient(); } catch (SocketException) { return; } catch (ObjectDisposedException) { return; }
                using (client)
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 localhost");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var command = line.ToUpperInvariant();
                        if (command.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            var data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line);
                            lock (mails) mails.Add(data.ToString());
                            writer.WriteLine("250 ok");
                        }
                        else if (command.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                }
            }
        }

        private static bool PortFree(int port)
        {
            try { using (var c = new TcpClient()) c.Connect(IPAddress.Loopback, port); return false; }
            catch (SocketException) { return true; }
        }

        public void Dispose()
        {
            smtp.Stop();
            if (web != null && !web.HasExited) web.Kill();
            sql?.Stop();
        }
    }

    public class WebAppTests : IClassFixture<SignedInWebApp>
    {
        private readonly SignedInWebApp app;

        public WebAppTests(SignedInWebApp app) { this.app = app; }

        [Fact]
        public void RegisteredAdminReachesTheLandingPageAndAJsonAction()
        {
            Assert.Contains("\"IsCreated\":true", app.RegisterReply);
            var landing = app.Get("");
            Assert.Contains("Company Overview", landing);
            Assert.Contains(app.UserName, landing);
            var json = app.Get("FensaTix/getPageAccessUser?companyCode=" + app.CompanyCode);
            Assert.Contains("\"Username\":\"" + app.UserName + "\",\"Role\":\"admin\"", json);
            // the area configuration of a site of the admin's company
            long branchId;
            System.Data.Entity.Database.SetInitializer<TormeTo.Databases.TormeToContext>(null);
            using (var db = new TormeTo.Databases.TormeToContext())
            {
                db.Database.Connection.ConnectionString = "Data Source=127.0.0.1,14330;Initial Catalog=TormeTo;User ID=sa;Password=x";
                var at = DateTime.UtcNow;
                var branch = new TormeTo.Models.FFBranch { BranchCode = "S1", BranchName = "First Site", CompanyId = db.company.Single(c => c.CompanyCode == app.CompanyCode).ID,
                    UserId = db.user.Single(u => u.UserName == app.UserName).ID, UpdatedDateTime = at, deleteDate = at, BranchInstallationDatetime = at, LastPredictionDateTime = at };
                db.ffBranch.Add(branch);
                db.SaveChanges();
                branchId = branch.ID;
            }
            Assert.Contains("\"IsSuccessful\":true", app.Get("FensaTix/GetAreaConfigurationSettingsByBranch?branchId=" + branchId));
        }

        [Fact]
        public void ViewsShowTheDataTheJobsMade()
        {
            var name = "Board " + app.CompanyCode;
            var id = app.Get("FensaTix/AddNewDashboard?dashboardName=" + Uri.EscapeDataString(name));
            var row = "<td>" + id + "</td>";

            Assert.Matches(row + "<td>[0-9]+</td><td>0</td><td>" + name + "</td>", app.Get("FensaTix/NewDashboard?name=x"));
            var partial = app.Get("FensaTix/GetDashboardList");
            Assert.StartsWith("<div>", partial.Trim());
            Assert.Contains(row + "<td>", partial);
            Assert.Contains("<td>" + name + "</td>", partial);
            var form = app.Get("FensaTix/PageAccessUser");
            Assert.Contains("<dt>Companies</dt><dd>" + app.CompanyCode + "</dd>", form);
            Assert.Contains("<form action=\"/FensaTix/SavePageAccessUserSettings\" method=\"post\">", form);
        }

        [Fact]
        public void AdminAddsAUserWhoSignsInWithTheMailedPassword()
        {
            var name = "clerk" + app.CompanyCode.ToLowerInvariant();
            var list = SignedInWebApp.Post(app.Client, "Account/UserList", new Dictionary<string, string>
            {
                ["job"] = "Add", ["UserName"] = name, ["Name"] = "Clerk", ["Email"] = name + "@localhost", ["UserRole"] = "user"
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("<p>OK</p>", list);

            // Signed in, the login form answers with a redirect to the landing page; a refused sign-in shows the form again.
            var clerk = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
            var login = SignedInWebApp.Post(clerk, "Account/Login", new Dictionary<string, string> { ["UserName"] = name, ["Password"] = app.MailedPassword(name) });
            Assert.Equal(HttpStatusCode.Found, login.StatusCode);
            // Within the second the admin opened it, the clerk's landing page is the clerk's, not the admin's kept copy.
            Assert.Contains(app.UserName, app.Get(""));
            Assert.Contains(name, clerk.GetAsync(SignedInWebApp.Root).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void AProductPageLeavesTheMapsMadeAtStart()
        {
            app.Client.PostAsync(SignedInWebApp.Root + "Product/GetBrandList", new FormUrlEncodedContent(new Dictionary<string, string> { ["Skip"] = "0", ["ItemPerPage"] = "10" })).Result.EnsureSuccessStatusCode();
            // A new counter's heartbeat answers its settings, mapped with the configuration Global.asax made.
            var beat = new StringContent("{\"InternalIP\":\"127.0.0.1\",\"Port\":\"80\",\"DateTime\":\"2026-12-13 19:00:00\",\"Version\":\"3.0\"}", Encoding.UTF8, "application/json");
            Assert.Contains("\"LineOut\":55", app.Client.PostAsync(SignedInWebApp.Root + "api/Action/HeartBeat?serial=HB" + app.CompanyCode, beat).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void AdminCreatesTwoProducts()
        {
            // Each product gets its own id: a second one is not refused as a repeat of the first.
            foreach (var serial in new[] { "P1", "P2" })
            {
                var reply = app.Client.PostAsync(SignedInWebApp.Root + "Product/Create", new FormUrlEncodedContent(new Dictionary<string, string> { ["Name"] = "Item " + serial, ["Price"] = "1.5", ["ProductSerial"] = serial + app.CompanyCode })).Result;
                Assert.Contains("\"isSuccess\":true", reply.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void AnActionTakingACounterBindsIt()
        {
            var reply = app.Client.PostAsync(SignedInWebApp.Root + "FensaTix/SetCounterFloorPlan", new FormUrlEncodedContent(new Dictionary<string, string> { ["ID"] = "0", ["FloorPlanID"] = "0" })).Result;
            Assert.Contains("Counter / branch floor plan not found", reply.Content.ReadAsStringAsync().Result);
        }
    }
}
