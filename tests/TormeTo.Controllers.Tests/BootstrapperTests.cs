using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Threading;
using System.Threading.Tasks;
using Quartz;
using Quartz.Impl;
using SimpleInjector;
using TormeTo.Quartz;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The container the application starts with (Bootstrapper.Initialise, run by WebActivator after
    /// start), on the SQL Server stand-in; each test runs inside a request of its own, as the
    /// per-web-request registrations need.
    /// </summary>
    [Collection("sql stand-in")]
    public class BootstrapperTests
    {
        private static readonly Lazy<Container> Started = new Lazy<Container>(() =>
        {
            BeginRequest();
            return Bootstrapper.Initialise();
        });

        private static void BeginRequest()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
        }

        [Fact]
        public void Initialise_builds_a_container_that_verifies_and_is_the_one_the_application_reads()
        {
            // Initialise verifies the container: a missing registration, a constructor that throws
            // or a lifestyle mismatch fails here.
            Container container = Started.Value;

            Assert.Same(container, MvcApplication.container);
        }

        [Fact]
        public void Scheduler_heartbeat_through_the_application_container_stamps_the_server()
        {
            var container = Started.Value;
            BeginRequest();
            container.GetInstance<IFFServerService>().CreateFFServer(new FFServer { ServerGUID = "HB-SERVER", SchedulerVersion = "1.0" });

            BeginRequest();
            var before = DateTime.UtcNow.AddSeconds(-1);
            var result = MvcApplication.container.GetInstance<ActionController>().SchedulerHeartBeat(" HB-SERVER ", "2.5", null);

            Assert.True(result.IsSuccessful, result.ErrorMessage);
            BeginRequest();
            var server = container.GetInstance<IFFServerService>().GetFFServer(s => s.ServerGUID == "HB-SERVER");
            Assert.Equal("2.5", server.SchedulerVersion);
            Assert.True(server.SchedulerLastHeartBeat >= before);
        }
    
        [Fact]
        public void Company_creation_requests_from_the_windows_service_are_made_and_handed_back_with_their_outcome()
        {
            var container = Started.Value;
            BeginRequest();
            var requests = new List<CompanyCreationRequest>
            {
                new CompanyCreationRequest { CompanyName = "Corner Shop", UserName = "corner", UserDisplayName = "Corner Owner", UserEmailAddress = "corner@localhost", ResellerId = 1 },
                new CompanyCreationRequest { CompanyName = "No Mail", UserName = "nomail", UserDisplayName = "No Mail" }
            };

            var answered = container.GetInstance<ActionController>().superBugMassRegisterNewCompany(requests);

            Assert.Equal(new[] { true, false }, answered.Select(r => r.IsCreated));
            BeginRequest();
            var user = container.GetInstance<IUserService>().GetAllFFUsers().Single(u => u.UserName == "corner");
            Assert.Equal("Corner Shop", container.GetInstance<ICompanyService>().GetCompany(user.CompanyCode).CompanyName);
        }

        [Fact]
        public void A_counters_newest_health_check_comes_back_from_GetHealthCheckData_with_its_flags()
        {
            var container = Started.Value;
            AutoMapper.Mapper.Reset(); // as Application_Start sets it up
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            BeginRequest();
            container.GetInstance<IFFCameraService>().CreateCamera(new FFCamera { Serial = "HC-T1", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow });
            var open = DateTime.UtcNow.Date.AddHours(8);
            var checks = container.GetInstance<IFFCcHealthChecksService>();
            checks.CreateHealthCheck(new FFCounterCameraHC { Serial = "HC-T1", operatingStartTime = open, operatingEndTime = open.AddHours(12), Timestamp = 1000, DatabaseStatus = "ok", Temp = "40", Storage = 900000000 });
            checks.CreateHealthCheck(new FFCounterCameraHC { Serial = "HC-T1", operatingStartTime = open, operatingEndTime = open.AddHours(12), Timestamp = 2000, DatabaseStatus = "SafeMode", Temp = "75", Storage = 50000000 });

            BeginRequest();
            var response = container.GetInstance<ActionController>().GetHealthCheckData(new List<string> { "HC-T1" });

            var counter = Assert.Single(Newtonsoft.Json.Linq.JArray.Parse(response.Content.ReadAsStringAsync().Result));
            Assert.Equal(2000, (long)counter["LastHeartBeat"]);
            string log = (string)counter["RecentHealthCheckLog"];
            Assert.Contains("|isSafeMode:1|", log);
            Assert.Contains("|isLowStorage:1|StorageSize:50|", log);
            Assert.Contains("|isHighTemperatureString:1|temperature:75|", log);
        }

        [Fact]
        public void A_counter_without_any_health_check_still_comes_back_from_GetHealthCheckData()
        {
            var container = Started.Value;
            AutoMapper.Mapper.Reset(); // as Application_Start sets it up
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            BeginRequest();
            container.GetInstance<IFFCameraService>().CreateCamera(new FFCamera { Serial = "HC-NEW", DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow });

            BeginRequest();
            var response = container.GetInstance<ActionController>().GetHealthCheckData(new List<string> { "HC-NEW" });

            var counter = Assert.Single(Newtonsoft.Json.Linq.JArray.Parse(response.Content.ReadAsStringAsync().Result));
            Assert.Equal("HC-NEW", (string)counter["Serial"]);
        }

        [Fact]
        public void Norvanor_sales_import_keeps_a_stored_hour_the_file_does_not_bring_again()
        {
            var container = Started.Value;
            BeginRequest();
            string code = "NV" + Guid.NewGuid().ToString("N").Substring(0, 6);
            container.GetInstance<TormeTo.Services.CompositeService.IAccountService>().RegisterNewCompanyServiceForSuperBug(new TormeTo.ViewModel.RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "Norvanor", UserName = "nv-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });
            var company = container.GetInstance<ICompanyService>().GetCompany(code);
            var user = container.GetInstance<IUserService>().GetUser("nv-" + code);
            long a = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code + "A", BranchName = "A St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
            long b = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code + "B", BranchName = "B St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
            long ten = TormeTo.Helper.Utility.ConvertToTimestamp(new DateTime(2024, 3, 12, 10, 0, 0)), eleven = ten + 3600;
            var context = container.GetInstance<TormeTo.Databases.TormeToContext>();
            context.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = a, BranchCode = code + "A", Timestamp = ten, TransactionCount = 1 });
            context.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = b, BranchCode = code + "B", Timestamp = eleven, TransactionCount = 1 });
            context.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = a, BranchCode = code + "A", Timestamp = eleven, TransactionCount = 7 });
            context.SaveChanges();
            // The till export drops its files in Fensatix\NorvanorCSV under the web root (the test's base folder here).
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensatix", "NorvanorCSV");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, code + ".csv"), new[] { "StoreCode,DateTime,TotalTransactionQty,TotalTransactionValue", code + "A,12/03/2024 10:00:00,2,20", code + "B,12/03/2024 11:00:00,3,30" });

            BeginRequest();
            var controller = container.GetInstance<ActionController>();
            controller.Request = new System.Net.Http.HttpRequestMessage();
            controller.ScheduleEposTransactionforNorvanor();

            // Branch A's 11:00 hour is not in the file, so the import leaves it as stored.
            var kept = new TormeTo.Databases.TormeToContext().ffEPosTransactionData.Where(t => t.BranchId == a && t.Timestamp == eleven).Select(t => t.TransactionCount).ToList();
            Assert.Equal(new[] { 7 }, kept);
        }

        [Fact]
        public void NorvaLix_sales_import_books_each_record_to_the_branch_of_its_store_code()
        {
            var container = Started.Value;
            BeginRequest();
            string code = "NL" + Guid.NewGuid().ToString("N").Substring(0, 6);
            container.GetInstance<TormeTo.Services.CompositeService.IAccountService>().RegisterNewCompanyServiceForSuperBug(new TormeTo.ViewModel.RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "NorvaLix", UserName = "nl-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });
            var company = container.GetInstance<ICompanyService>().GetCompany(code);
            var user = container.GetInstance<IUserService>().GetUser("nl-" + code);
            long norvaLix = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "NorvaLix", BranchName = "N St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
            container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "Chaumont", BranchName = "C St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
            // Record type, store code, date and hour, amount (01) or transaction count (02).
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensatix", "NorvaLixCSV");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, code + ".csv"), new[] { "01,MAG-0001,12/03/2024 10:00,100.50", "02,MAG-0001,12/03/2024 10:00,4", "01,MAG-0002,12/03/2024 11:00,60", "02,MAG-0002,12/03/2024 11:00,3" });

            BeginRequest();
            var controller = container.GetInstance<ActionController>();
            controller.Request = new System.Net.Http.HttpRequestMessage();
            controller.ScheduleEposTransactionforNorvaLix();

            long ten = TormeTo.Helper.Utility.ConvertToTimestamp(new DateTime(2024, 3, 12, 10, 0, 0));
            var booked = new TormeTo.Databases.TormeToContext().ffEPosTransactionData.Where(t => t.BranchId == norvaLix).Select(t => t.Timestamp).ToList();
            Assert.Equal(new[] { ten }, booked);
        }

        [Fact]
        public void Weekly_report_pdf_is_mailed_to_the_schedule_s_address()
        {
            var container = Started.Value;
            BeginRequest();
            string code = "WR" + Guid.NewGuid().ToString("N").Substring(0, 6);
            container.GetInstance<TormeTo.Services.CompositeService.IAccountService>().RegisterNewCompanyServiceForSuperBug(new TormeTo.ViewModel.RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "Weekly", UserName = "wr-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });
            var company = container.GetInstance<ICompanyService>().GetCompany(code);
            var user = container.GetInstance<IUserService>().GetUser("wr-" + code);
            container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "W St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
            using (var db = new TormeTo.Databases.TormeToContext())
            {
                var report = db.ffReport.Add(new FFReport { ReportName = "Store Weekly Report", Link = "FensaTix/StoreWeeklyReport?x=1" });
                db.ffEmailReport.Add(new FFEmailReport { FFReport = report, CompanyCode = code, UserId = (int)user.ID, Email = code + "@localhost", CreatedDateTime = DateTime.UtcNow, SendTime = DateTime.UtcNow });
                db.SaveChanges();
            }
            // The renderer here leaves the report the test put in place.
            string renderer = Path.GetFullPath(System.Configuration.ConfigurationManager.AppSettings["PhantomjsPath"]);
            Directory.CreateDirectory(renderer);
            File.WriteAllText(Path.Combine(renderer, "phantomjs"), "#!/bin/sh\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(renderer, "phantomjs") + "\"").WaitForExit();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensatix", "Store Weekly Report", code);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Store Weekly Report-W St.pdf"), "%PDF-1.4");
            var smtp = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 14394);
            smtp.Start();
            var recipients = Task.Run(() =>
            {
                using (var client = smtp.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    string line, to = "";
                    writer.WriteLine("220 localhost");
                    while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                    {
                        if (line.StartsWith("RCPT TO")) to += line;
                        if (line.StartsWith("DATA")) { writer.WriteLine("354 go on"); while (reader.ReadLine() != ".") { } }
                        writer.WriteLine("250 ok");
                    }
                    return to;
                }
            });

            BeginRequest();
            var controller = container.GetInstance<ActionController>();
            controller.Request = new System.Net.Http.HttpRequestMessage();
            var response = controller.GenerateWeeklyReportPDF();
            smtp.Stop();

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains(code + "@localhost", recipients.Result, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void Started_scheduler_runs_an_import_trigger_on_the_durable_import_job_made_by_the_container()
        {
            Started.Value.GetHashCode();
            JobScheduler.Start();
            // As ImportController and FensaTix find it.
            IScheduler scheduler = Assert.Single(new StdSchedulerFactory().GetAllSchedulers().GetAwaiter().GetResult());
            var ran = new RanListener();
            scheduler.ListenerManager.AddJobListener(ran);

            scheduler.ScheduleJob(TriggerBuilder.Create().WithIdentity("1_1").ForJob("importJob", "importJobGroup")
                .UsingJobData("companyId", "1").UsingJobData("dataType", "Sales").UsingJobData("frequency", "Daily")
                .UsingJobData("importDateTime", DateTime.UtcNow.ToString()).StartNow().Build()).GetAwaiter().GetResult();

            Assert.True(ran.Done.Wait(TimeSpan.FromSeconds(30)), "the import trigger did not run");
            Assert.IsType<ImportJob>(ran.Context.JobInstance);
            Assert.Null(ran.Error);
            scheduler.Shutdown().GetAwaiter().GetResult();
        }

        [Fact]
        public void Verification_result_absent_here_is_asked_of_the_file_server_by_its_whole_name()
        {
            var container = Started.Value;
            BeginRequest();
            string name = "Shop & Co #" + Guid.NewGuid().ToString("N") + ".zip", asked = null;
            // The verification file server, reached as a proxy: it has no such file.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var files = new HttpListener();
            files.Prefixes.Add(url.Replace("127.0.0.1", "*"));
            files.Start();
            Task.Run(() =>
            {
                var context = files.GetContext();
                asked = context.Request.QueryString["fileName"];
                context.Response.StatusCode = 404;
                context.Response.Close();
            });
            var proxy = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy(url, true);
                container.GetInstance<ActionController>().GenerateVerificationReportFromOfflineSim(name);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                files.Close();
            }

            Assert.Equal(name, asked);
        }

        private class RanListener : IJobListener
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public IJobExecutionContext Context;
            public JobExecutionException Error;
            public string Name => "ran";
            public Task JobToBeExecuted(IJobExecutionContext context, CancellationToken cancellationToken = default) => Task.CompletedTask;
            public Task JobExecutionVetoed(IJobExecutionContext context, CancellationToken cancellationToken = default) => Task.CompletedTask;
            public Task JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException, CancellationToken cancellationToken = default)
            {
                Context = context;
                Error = jobException;
                Done.Set();
                return Task.CompletedTask;
            }
        }
    }
}
