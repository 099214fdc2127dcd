using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// FensaTixController as the application makes it (the container Bootstrapper.Initialise
    /// builds), on the SQL Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class FensaTixControllerTests
    {
        private static void BeginRequest()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
        }

        [Fact]
        public void Latest_firmware_lists_the_active_2D_version_and_a_dash_for_3D_without_one()
        {
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var versions = container.GetInstance<IFFCameraVersionService>();
            versions.CreateCameraVersion(new FFCameraVersion { CameraType = "Pi", Version = "3.2.1", Active = true, ReleaseDate = DateTime.UtcNow });
            versions.CreateCameraVersion(new FFCameraVersion { CameraType = "3DPi", Version = "1.0.0", Active = false, ReleaseDate = DateTime.UtcNow });

            BeginRequest();
            var result = container.GetInstance<FensaTixController>().GetCounterLatestFirmwareVersion();

            Assert.Equal(new[] { "2D 3.2.1", "3D -" }, result.Select(v => v.CounterType + " " + v.Version));
        }

        [Fact]
        public void Tenth_patch_of_3_1_is_listed_at_or_above_3_1_9()
        {
            BeginRequest();
            var versions = (MvcApplication.container ?? Bootstrapper.Initialise()).GetInstance<IFFCameraVersionService>();
            versions.CreateCameraVersion(new FFCameraVersion { CameraType = "Pi", Version = "3.1.10", Active = false, ReleaseDate = DateTime.UtcNow });

            var lists = versions.GetCounterFirmwareVersion319BelowAndAbove();
            Assert.Contains("3.1.10", lists.Version319AndAbove);
            Assert.DoesNotContain("3.1.10", lists.Version319Below);
        }
    
        [Fact]
        public void Report_comment_is_stamped_on_the_last_page_and_read_back()
        {
            string report = Path.Combine(Path.GetTempPath(), "report" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(report, new Telerik.Reporting.Processing.ReportProcessor().RenderReport("PDF",
                new Telerik.Reporting.InstanceReportSource { ReportDocument = new Telerik.Reporting.Report() }, null).DocumentBytes);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();

            string stamped = container.GetInstance<FensaTixController>().AddCommentToReport("Door sensor replaced", report);

            var reader = new iTextSharp.text.pdf.PdfReader(stamped);
            string text = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, reader.NumberOfPages);
            Assert.Contains("Comments :", text);
            Assert.Contains("Door sensor replaced", text);
        }
        [Fact]
        public void Data_integrity_lists_each_verified_counter_once_with_its_branch_and_latest_verification()
        {
            long branchId;
            var json = DataIntegrity(null, out branchId);

            var counter = Assert.Single(json["fullFFCameraList"]);
            Assert.Equal(new object[] { "Door 1", "Harbour St", "07/May/2024", "Verifier" },
                new object[] { (string)counter["CameraName"], (string)counter["BranchName"], (string)counter["FFDateString"], (string)counter["CreatedBy"] });
            Assert.Equal(branchId, (long)Assert.Single(json["branchList"])["ID"]);
        }

        [Fact]
        public void Data_integrity_day_row_of_a_counter_verified_before_the_day_sums_its_hours_and_counts_the_holes()
        {
            long branchId;
            var json = DataIntegrity(new Dictionary<DateTime, int> { { new DateTime(2024, 5, 1, 10, 0, 0), 3 }, { new DateTime(2024, 5, 8, 10, 0, 0), 5 } }, out branchId);

            Assert.True((bool)Assert.Single(json["branchList"])["GetDailyData"]);
            var day = Assert.Single(json["dailyGrouppedBranch"]);
            Assert.Equal(new[] { 5, 3, 23 }, new[] { (int)day["ValueIn"], (int)day["LastWeekValueIn"], (int)day["ThisDayHasData"] });
        }

        /// <summary>A branch with one counter verified on 5 March and 7 May 2024, whose hours are given
        /// (time, in); GetHourlyCountingDataIntegrity for 8 May 2024.</summary>
        private static JObject DataIntegrity(Dictionary<DateTime, int> hours, out long branchId)
        {
            string code = "DI" + Guid.NewGuid().ToString("N").Substring(0, 6), serial = code + "-SERIAL";
            var at = new DateTime(2024, 1, 1);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Harbour Retail", UpdatedDateTime = at };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            var branch = new FFBranch { BranchName = "Harbour St", BranchCode = code, CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at };
            container.GetInstance<IFFBranchService>().CreateBranch(branch);
            var cameras = container.GetInstance<IFFCameraService>();
            cameras.CreateCamera(new FFCamera
            {
                BranchId = branch.ID, BranchName = "Harbour St", CameraName = "Door 1", Serial = serial, CompanyCode = code, DateUpdated = at, UpdatedDateTime = at,
                FirmwareUgradedDateTime = at, FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at, PatchUpgradedLocalDateTime = at, AllocationDateTime = at,
                LastPredictionDateTime = at, CounterFirstAllocationDateTime = at, CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            });
            string cameraId = cameras.GetCamera(c => c.Serial == serial).ID.ToString();
            var reports = container.GetInstance<IFFVerificationStudyReportService>();
            foreach (var verified in new[] { new DateTime(2024, 3, 5, 12, 0, 0), new DateTime(2024, 5, 7, 12, 0, 0) })
                reports.SaveReport(cameraId, "2", "98", "97", "50", "49", new List<string>(), "qa", "", code, 0, 0, "Verifier", Utility.ConvertToTimestamp(verified));
            using (var db = new TormeTo.Databases.TormeToContext())
            {
                foreach (var hour in hours ?? new Dictionary<DateTime, int>())
                    db.ffCameraHourlyValue.Add(new FFCameraHourlyValue { CameraId = long.Parse(cameraId), ValueDateTime = hour.Key, ValueTimestamp = hour.Key, ValueIn = hour.Value, ValueOut = hour.Value });
                db.SaveChanges();
            }

            BeginRequest();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var result = (ContentResult)container.GetInstance<FensaTixController>().GetHourlyCountingDataIntegrity("08/05/2024");
            branchId = branch.ID;
            return JObject.Parse(result.Content);
        }

        private class CsvFile : HttpPostedFileBase
        {
            private readonly string text;
            public CsvFile(string text) { this.text = text; }
            public override string FileName { get { return "sales.csv"; } }
            public override int ContentLength { get { return text.Length; } }
            public override void SaveAs(string filename) { File.WriteAllText(filename, text); }
        }

        private class UploadServer : HttpServerUtilityBase
        {
            public override string MapPath(string path) { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "upload" + Guid.NewGuid().ToString("N"))).FullName; }
        }

        private class UploadContext : HttpContextBase
        {
            public override HttpServerUtilityBase Server { get { return new UploadServer(); } }
        }

        [Fact]
        public void Sales_import_replaces_only_the_uploaded_branch_and_time_pairs()
        {
            string code = "SI" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var at = new DateTime(2024, 1, 1);
            long t1 = Utility.ConvertToTimestamp(new DateTime(2024, 3, 12, 10, 0, 0)), t2 = Utility.ConvertToTimestamp(new DateTime(2024, 3, 12, 11, 0, 0));
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Till Co", UpdatedDateTime = at };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            var branches = container.GetInstance<IFFBranchService>();
            long a = branches.CreateNewBranch(new FFBranch { BranchName = "A St", BranchCode = code + "A", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            long b = branches.CreateNewBranch(new FFBranch { BranchName = "B St", BranchCode = code + "B", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var tills = container.GetInstance<IFFEPosTransactionDataService>();
            tills.BulkInsertTransactionData2(new List<FFEPosTransactionData>
            {
                new FFEPosTransactionData { BranchId = a, BranchCode = code + "A", Timestamp = t1, TransactionCount = 1 },
                new FFEPosTransactionData { BranchId = b, BranchCode = code + "B", Timestamp = t2, TransactionCount = 1 },
                new FFEPosTransactionData { BranchId = a, BranchCode = code + "A", Timestamp = t2, TransactionCount = 7 }
            });

            BeginRequest();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin|Till Co"), new string[0]);
            var controller = container.GetInstance<FensaTixController>();
            controller.ControllerContext = new ControllerContext(new UploadContext(), new System.Web.Routing.RouteData(), controller);
            var csv = new CsvFile("store,time,qty,value\n" + code + "A,2024-03-12 10:00,3,30\n" + code + "B,2024-03-12 11:00,4,40\n");
            Assert.IsType<JsonResult>(controller.UploadImportSetting(csv, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                "0", "1", "2", "3", "2", 11, null, "ffcFormat"));

            var stored = tills.GetMany(w => w.BranchId == a || w.BranchId == b).OrderBy(w => w.Timestamp).ThenBy(w => w.BranchCode);
            Assert.Equal(new[] { "A 3", "A 7", "B 4" }, stored.Select(w => w.BranchCode.Substring(code.Length) + " " + w.TransactionCount));
        }

        [Fact]
        public void Store_daily_sales_conversion_pdf_page_without_a_date_shows_yesterday()
        {
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();

            var controller = container.GetInstance<FensaTixController>();
            controller.ViewEngineCollection = new ViewEngineCollection();

            var result = (ViewResult)controller.StoreDailySalesConversionReport(1, "", true);

            Assert.Equal(DateTime.Now.AddDays(-1).ToString("dddd"), result.ViewData["day"]);
        }

        [Fact]
        public void Company_pdf_pages_open_for_their_own_company_only()
        {
            string code = "PW" + Guid.NewGuid().ToString("N").Substring(0, 6);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            container.GetInstance<ICompanyService>().CreateCompany(new Company { CompanyCode = code, CompanyName = "Other & Sons", UpdatedDateTime = new DateTime(2024, 1, 1) });
            Func<string, Func<FensaTixController, ActionResult>, ActionResult> pdfPage = (companyCode, page) =>
            {
                BeginRequest();
                if (companyCode != null)
                    HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + companyCode + "|qa@localhost|admin"), new string[0]);
                var controller = container.GetInstance<FensaTixController>();
                controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new System.Web.Routing.RouteData(), controller);
                controller.ViewEngineCollection = new ViewEngineCollection();
                return page(controller);
            };

            foreach (Func<FensaTixController, ActionResult> page in new Func<FensaTixController, ActionResult>[]
            {
                c => c.CompanyWideSalesConversionReport(pdf: true, pdfCompanyCode: code),
                c => c.CompanyEffectivenessReport(pdf: true, pdfCompanyCode: code),
                c => c.CompanyMonthlyReportViewer("01/01/2024", pdf: true, pdfCompanyCode: code)
            })
            {
                Assert.IsType<ViewResult>(pdfPage(code, page));
                Assert.Equal(403, Assert.IsType<HttpStatusCodeResult>(pdfPage(null, page)).StatusCode);
                Assert.Equal(403, Assert.IsType<HttpStatusCodeResult>(pdfPage("PX" + code, page)).StatusCode);
            }
        }

        [Fact]
        public void Default_notifications_are_set_up_in_the_caller_s_own_company_only()
        {
            string code = "DN" + Guid.NewGuid().ToString("N").Substring(0, 6);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Notify Retail", UpdatedDateTime = new DateTime(2024, 1, 1) };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            Func<string, System.Net.HttpStatusCode> setUp = companyCode =>
            {
                BeginRequest();
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + companyCode + "|qa@localhost|admin"), new string[0]);
                return container.GetInstance<FensaTixController>().defaultHealthCheck(company.ID, "qa@localhost", companyCode, 0);
            };

            Assert.Equal(System.Net.HttpStatusCode.Forbidden, setUp("DX" + code));
            Assert.Empty(container.GetInstance<IUserGroupsService>().GetMany(w => w.CompanyID == company.ID));
            Assert.Equal(System.Net.HttpStatusCode.OK, setUp(code));
            Assert.Single(container.GetInstance<IUserGroupsService>().GetMany(w => w.CompanyID == company.ID));
        }

        [Fact]
        public void Server_update_flags_are_set_by_the_meta_superadmin_only()
        {
            string guid = Guid.NewGuid().ToString();
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            container.GetInstance<IFFServerService>().CreateFFServer(new FFServer { ServerName = "Flag " + guid, ServerGUID = guid, LastBackupDateTime = new DateTime(2024, 1, 1) });
            Func<string, bool> flag = user =>
            {
                BeginRequest();
                if (user != null)
                    HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(user + "|QA|QA|qa@localhost|" + (user == "meta" ? "superadmin" : "admin")), new string[0]);
                container.GetInstance<FensaTixController>().UpdateServer(guid, true, 2);
                return container.GetInstance<IFFServerService>().GetFFServer(w => w.ServerGUID == guid).ShouldReboot;
            };

            Assert.False(flag(null));
            Assert.False(flag("qa"));
            Assert.True(flag("meta"));
        }

        [Fact]
        public void Application_and_language_dlls_are_not_replaced_for_a_company_admin()
        {
            string disassembled = Path.Combine(Utility.Root(), "bin", "disassem", "TormeTo.dll"), replaced = Path.Combine(Utility.Root(), "bin", "TormeTo.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(disassembled));
            File.WriteAllText(disassembled, "new build");
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|QA|qa@localhost|admin"), new string[0]);
            try
            {
                var controller = container.GetInstance<FensaTixController>();
                Assert.NotEqual("true", controller.replaceDLL());
                Assert.False(File.Exists(replaced));
                var descriptor = new System.Web.Mvc.Async.ReflectedAsyncControllerDescriptor(typeof(FensaTixController));
                foreach (string name in new[] { "syncLanguage", "backupResx" })
                    Assert.Null(descriptor.FindAction(new ControllerContext(new HttpContextWrapper(HttpContext.Current), new System.Web.Routing.RouteData(), controller), name));
            }
            finally
            {
                File.Delete(replaced);
                Directory.Delete(Path.GetDirectoryName(disassembled), true);
            }
        }

        [Fact]
        public void Company_pdf_pages_of_a_region_list_only_the_company_s_branches_with_that_tag()
        {
            string code = "RG" + Guid.NewGuid().ToString("N").Substring(0, 6), region = "North " + code;
            var at = new DateTime(2024, 1, 1);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var context = container.GetInstance<TormeTo.Databases.TormeToContext>();
            foreach (string companyCode in new[] { code, "X" + code })
            {
                var company = new Company { CompanyCode = companyCode, CompanyName = "Region Retail", UpdatedDateTime = at };
                container.GetInstance<ICompanyService>().CreateCompany(company);
                var user = new User { UserName = companyCode.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = companyCode, UserRole = "admin" };
                container.GetInstance<IUserService>().CreateUser(user);
                long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = companyCode, BranchName = companyCode + " St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
                context.SiteTag.Add(new SiteTag { branchID = branchId, tagName = region });
            }
            context.SaveChanges();
            Func<Func<FensaTixController, ActionResult>, IEnumerable<string>> branches = page =>
            {
                BeginRequest();
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
                var controller = container.GetInstance<FensaTixController>();
                controller.ViewEngineCollection = new ViewEngineCollection();
                return ((List<TormeTo.ViewModel.BranchMapDataViewModel>)((ViewResult)page(controller)).ViewData["BranchLocationDetails"]).Select(b => b.BranchCode);
            };

            Assert.Equal(new[] { code }, branches(c => c.CompanyWideSalesConversionReport(pdf: true, selectedRegionID: region, pdfCompanyCode: code)));
            Assert.Equal(new[] { code }, branches(c => c.CompanyEffectivenessReport(pdf: true, selectedRegionID: region, pdfCompanyCode: code)));
        }

        [Fact]
        public void Company_site_list_takes_the_superadmin_role_from_the_sign_in_not_the_query()
        {
            string guid = Guid.NewGuid().ToString("N");
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            container.GetInstance<ICounterHealthCheckService>().CreateCounterHealthCheck(new CounterHealthCheck { Serial = "RS" + guid.Substring(0, 8), ServerGUID = guid, CompanyID = 7, BranchID = 70, BranchName = "Quay St" });
            Func<string, string> sites = role =>
            {
                BeginRequest();
                if (role != null)
                    HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|QA" + guid.Substring(0, 6) + "|qa@localhost|" + role), new string[0]);
                return JObject.FromObject(container.GetInstance<FensaTixController>().GetCompanySite(7, guid, ur: 0, isResellerP: true).Data).ToString();
            };

            Assert.Contains("Quay St", sites("superadmin"));
            Assert.DoesNotContain("Quay St", sites(null));
            Assert.DoesNotContain("Quay St", sites("admin"));
        }

        [Fact]
        public void Company_site_list_2_takes_the_superadmin_role_from_the_sign_in_not_the_query()
        {
            string guid = Guid.NewGuid().ToString("N"), code = "RC" + guid.Substring(0, 6);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Quay Retail", UpdatedDateTime = new DateTime(2024, 1, 1) };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            container.GetInstance<ICounterHealthCheckService>().CreateCounterHealthCheck(new CounterHealthCheck { Serial = "RS" + guid.Substring(0, 8), ServerGUID = guid, CompanyID = company.ID, BranchID = 71, BranchName = "Quay St" });
            Func<string, string> sites = role =>
            {
                BeginRequest();
                if (role != null)
                    HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|" + role), new string[0]);
                return JObject.FromObject(container.GetInstance<FensaTixController>().GetCompanySite2(company.ID, guid, code, ur: 0, isResellerP: true).Data).ToString();
            };

            Assert.Contains("Quay St", sites("superadmin"));
            Assert.DoesNotContain("Quay St", sites(null));
            Assert.DoesNotContain("Quay St", sites("admin"));
        }

        [Fact]
        public void Company_site_list_2_of_a_chosen_company_is_for_its_own_or_its_parent_s_admin_only()
        {
            string code = "CP" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var at = new DateTime(2024, 1, 1);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var companies = container.GetInstance<ICompanyService>();
            var parent = new Company { CompanyCode = "P" + code, CompanyName = "Parent Retail", UpdatedDateTime = at };
            companies.CreateCompany(parent);
            companies.CreateCompany(new Company { CompanyCode = "X" + code, CompanyName = "Other Retail", UpdatedDateTime = at });
            var child = new Company { CompanyCode = code, CompanyName = "Child Retail", ParentCompanyId = parent.ID, FensaTix = true, UpdatedDateTime = at };
            companies.CreateCompany(child);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "Child St", CompanyId = child.ID, UserId = user.ID, UpdatedDateTime = at });
            Func<string, string> sites = companyCode =>
            {
                BeginRequest();
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + companyCode + "|qa@localhost|admin"), new string[0]);
                return JObject.FromObject(container.GetInstance<FensaTixController>().GetCompanySite2(companyCode: code).Data).ToString();
            };

            Assert.Contains("Child St", sites(code));
            Assert.Contains("Child St", sites("P" + code));
            Assert.DoesNotContain("Child St", sites("X" + code));
        }

        [Fact]
        public void Store_daily_report_2_answers_only_for_a_branch_of_the_caller_s_company()
        {
            string code = "SD" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var at = new DateTime(2024, 1, 1);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Dock Retail", UpdatedDateTime = at };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "Dock St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            Func<string, JsonResult> report = companyCode =>
            {
                BeginRequest();
                if (companyCode != null)
                    HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + companyCode + "|qa@localhost|admin"), new string[0]);
                return container.GetInstance<FensaTixController>().GetStoreDailyReport2("04/03/2024", "", branchId);
            };

            Assert.Equal(0, report(code).Data);
            Assert.Equal(403, Assert.Throws<HttpException>(() => report(null)).GetHttpCode());
            Assert.Equal(403, Assert.Throws<HttpException>(() => report("SX" + code)).GetHttpCode());
        }

        [Fact]
        public void Analytics_pdf_renders_this_application_s_pages_only()
        {
            string mark = Guid.NewGuid().ToString("N");
            string log = Utility.Root() + @"Log\PhantomJSCheck.txt";
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            Func<string, string> rendered = url =>
            {
                BeginRequest();
                container.GetInstance<FensaTixController>().GenerateAnalyticsPDF(url);
                return File.Exists(log) ? File.ReadAllText(log) : "";
            };

            Assert.Contains("FensaTix/Analytics?own=" + mark, rendered("FensaTix/Analytics?own=" + mark));
            Assert.Contains("http://127.0.0.1:8080/FensaTix/Analytics?full=" + mark, rendered("http://127.0.0.1:8080/FensaTix/Analytics?full=" + mark));
            Assert.DoesNotContain("other=" + mark, rendered("http://192.0.2.10/status?other=" + mark));
        }

        [Fact]
        public void Zone_daily_report_without_a_date_answers_invalid_to_a_get()
        {
            var body = new StringWriter();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(body));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var controller = container.GetInstance<FensaTixController>();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new System.Web.Routing.RouteData(), controller);

            controller.GetZoneDailyReport(0, null, "dateFirst").ExecuteResult(controller.ControllerContext);

            Assert.Contains("\"status\"", body.ToString());
        }

        [Fact]
        public void Zone_daily_report_of_a_branch_with_zone_data_answers_its_floors()
        {
            string code = "ZD" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var at = new DateTime(2024, 3, 12);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Zone Co", UpdatedDateTime = at };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            // A branch made first keeps this one's ID apart from the zone row IDs.
            container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code + "0", BranchName = "Old St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "Zone St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            using (var db = new TormeTo.Databases.TormeToContext())
            {
                var floor = db.BranchFloor.Add(new FFBranchFloor { BranchId = branchId, Name = "Ground", LayoutURL = "ground.png" });
                var zone = db.FFZone.Add(new FFZone { BranchId = branchId, Name = "Entrance", BranchFloor = floor });
                db.ZoneDaily.Add(new FFZoneDaily { Zone = zone, ValueDateTime = at, OutsideTraffic = 40 });
                db.SaveChanges();
            }

            BeginRequest();
            var result = container.GetInstance<FensaTixController>().GetZoneDailyReport(branchId, "12/03/2024", "dateFirst");

            var floors = Assert.IsType<List<TormeTo.ViewModel.FFBranchFloorViewModel>>(result.Data);
            Assert.Equal("Entrance", Assert.Single(Assert.Single(floors).AllocatedZoneVMs).Name);
        }

        [Fact]
        public void Marketing_tracker_top_table_averages_each_day_s_turn_in_rates_as_the_graph_does()
        {
            Func<long, double[], IGrouping<long, FFBranchSummaryDailyReport>> day = (date, rates) =>
                rates.Select(r => new FFBranchSummaryDailyReport { Date = date, TurnInRate = r }).GroupBy(g => g.Date).Single();
            var results = new TormeTo.ViewModel.MarketingTrackerReportReturnData { topTableData = new TormeTo.ViewModel.MarketingTrackerReportTopTableData { turnInRate = new TormeTo.ViewModel.TopTableTurnInRate() } };
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();

            var rate = container.GetInstance<FensaTixController>().mapTopTableDataTurnInRate(new List<IGrouping<long, FFBranchSummaryDailyReport>> { day(1, new[] { 20.0, 30.0 }) },
                new List<IGrouping<long, FFBranchSummaryDailyReport>> { day(2, new[] { 40.0, 50.0 }) }, new List<IGrouping<long, FFBranchSummaryDailyReport>> { day(3, new[] { 10.0, 10.0 }) },
                results, new List<FFBranchSummaryDailyReport>()).topTableData.turnInRate;

            Assert.Equal(new[] { 25.0, 45.0, 10.0 }, new[] { rate.avgBeforeCampaign, rate.avgDuringCampaign, rate.avgAfterCampaign });
        }

        [Fact]
        public void Dashboard_details_list_a_widget_added_from_a_counter_without_dates()
        {
            string name = "dd" + Guid.NewGuid().ToString("N").Substring(0, 8);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            container.GetInstance<IUserService>().CreateUser(new User { UserName = name, Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = name, UserRole = "admin" });
            Func<FensaTixController> signedIn = () =>
            {
                BeginRequest();
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(name + "|QA|" + name + "|qa@localhost|admin"), new string[0]);
                return container.GetInstance<FensaTixController>();
            };
            long dashboardId = signedIn().AddNewDashboard("Doors");
            signedIn().addDashboardbyCam(1, "counterDaily", "Doors", "today");

            var details = (IEnumerable<FFDashboardDetail>)signedIn().dashboardDetails((int)dashboardId).Data;

            var detail = Assert.Single(details);
            Assert.Equal("counterDaily", detail.BranchCode);
            Assert.Null(detail.FromDate);
        }

        [Fact]
        public void Ignoring_a_counter_with_a_health_check_but_no_camera_record_is_saved()
        {
            string serial = "IG" + Guid.NewGuid().ToString("N").Substring(0, 8);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            container.GetInstance<ICounterHealthCheckService>().CreateCounterHealthCheck(new CounterHealthCheck { Serial = serial });

            BeginRequest();
            var result = container.GetInstance<FensaTixController>().UpdateCounterAction(serial, "ignore");

            Assert.Equal(UpdateResult.Success, (UpdateResult)JObject.FromObject(result.Data)["result"].ToObject<int>());
            Assert.Equal("ignore", new TormeTo.Databases.TormeToContext().CounterHealthCheck.Single(c => c.Serial == serial).Verification_Try);
        }

        [Fact]
        public void Csv_lines_carry_each_item_s_property_values()
        {
            string path = Path.Combine(Path.GetTempPath(), "items" + Guid.NewGuid().ToString("N") + ".csv");
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();

            container.GetInstance<FensaTixController>().WriteCSV(new[] { new FFCameraVersion { CameraType = "Pi", Version = "3.2.1" } }, path);

            string line = Assert.Single(File.ReadAllLines(path));
            Assert.Contains("Pi", line.Split(new[] { ", " }, StringSplitOptions.None));
            Assert.Contains("3.2.1", line.Split(new[] { ", " }, StringSplitOptions.None));
        }

        [Fact]
        public void Store_comparison_of_stores_without_visitor_rows_gives_zero_totals()
        {
            string code = "SC" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var at = new DateTime(2024, 1, 1);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Quiet Retail", UpdatedDateTime = at };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            var branches = container.GetInstance<IFFBranchService>();
            long one = branches.CreateNewBranch(new FFBranch { BranchCode = code + "1", BranchName = "North St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            long two = branches.CreateNewBranch(new FFBranch { BranchCode = code + "2", BranchName = "South St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });

            BeginRequest();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var charts = (List<TormeTo.ViewModel.ChartViewModel>)container.GetInstance<FensaTixController>()
                .GetStoreComparisonReport("04/03/2024", "10/03/2024", one.ToString(), two.ToString()).Data;

            var series = charts[0].series;
            Assert.Equal(0, ((TormeTo.ViewModel.SeriesVM<int>)series[0]).visitorTotal);
            Assert.Equal(0, ((TormeTo.ViewModel.SeriesVM<int>)series[1]).visitorTotal);
        }

        [Fact]
        public void Company_weekly_sales_conversion_report_answers_for_a_company_without_settings()
        {
            string code = "WS" + Guid.NewGuid().ToString("N").Substring(0, 6);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            container.GetInstance<ICompanyService>().CreateCompany(new Company { CompanyCode = code, CompanyName = "Plain Retail", UpdatedDateTime = new DateTime(2024, 1, 1) });

            BeginRequest();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var result = (JsonResult)container.GetInstance<FensaTixController>().GetCompanyWideWeeklySalesConversionReport("04/03/2024", "10/03/2024");

            Assert.Equal(0, result.Data);
        }

        [Fact]
        public void Store_summary_report_answers_for_a_company_without_settings()
        {
            string code = "SS" + Guid.NewGuid().ToString("N").Substring(0, 6);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            container.GetInstance<ICompanyService>().CreateCompany(new Company { CompanyCode = code, CompanyName = "Plain Retail", UpdatedDateTime = new DateTime(2024, 1, 1) });

            BeginRequest();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var result = container.GetInstance<FensaTixController>().GetStoreSummaryReport2("04/03/2024", "10/03/2024");

            Assert.Equal(0, result.Data);
        }

        [Fact]
        public void Site_operating_date_of_a_branch_without_operating_hours_is_the_given_date()
        {
            string code = "OD" + Guid.NewGuid().ToString("N").Substring(0, 6);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "New Retail", UpdatedDateTime = new DateTime(2024, 1, 1) };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "New St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = new DateTime(2024, 1, 1) });

            BeginRequest();
            var context = HttpContext.Current;
            var controller = container.GetInstance<FensaTixController>();
            JsonResult result = null;
            var call = new System.Threading.Thread(() => { HttpContext.Current = context; result = controller.GetSiteOperatingDate(branchId, "03/12/2024", "DD/MM/YYYY"); }) { IsBackground = true };
            call.Start();

            Assert.True(call.Join(TimeSpan.FromSeconds(60)), "no answer within a minute");
            Assert.Equal("12/03/2024", (string)JObject.FromObject(result.Data)["operatingDate"]);
        }

        [Fact]
        public void Store_daily_report_of_a_branch_open_past_midnight_lists_its_open_hours()
        {
            string code = "MN" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var at = new DateTime(2024, 1, 1);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Night Co", UpdatedDateTime = at };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "Night St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var context = container.GetInstance<TormeTo.Databases.TormeToContext>();
            context.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = 1, StartTime = at.AddHours(18), EndTime = at.AddHours(2) });
            context.SaveChanges();

            AutoMapper.Mapper.Reset(); // as Application_Start sets it up
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            BeginRequest();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var charts = (List<TormeTo.ViewModel.ChartViewModel>)container.GetInstance<FensaTixController>().GetStoreDailyReport("04/03/2024", "", branchId).Data;

            Assert.Equal(new[] { "0:00", "1:00", "2:00", "18:00", "19:00", "20:00", "21:00", "22:00", "23:00" }, charts[0].categories);
        }

        [Fact]
        public void Widget_export_reads_and_deletes_the_files_of_the_ExportJson_folder_only()
        {
            string widget = Path.Combine(Utility.Root(), "ExportJson", "CustomReport", "Harbour Retail", "Footfall.json"), log = Path.Combine(Utility.Root(), "Log", "Footfall.json");
            var table = new System.Data.DataTable();
            table.Columns.Add("Visitors", typeof(int));
            table.Rows.Add(12);
            foreach (var file in new[] { widget, log })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, Newtonsoft.Json.JsonConvert.SerializeObject(new TormeTo.ViewModel.DataTableViewModel(table, "Footfall")));
            }
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|HR01|qa@localhost|admin|Harbour Retail"), new string[0]);
            var controller = container.GetInstance<FensaTixController>();

            var refused = (TormeTo.ViewModel.APIRequestResponse)controller.GetJsonFileData(Newtonsoft.Json.JsonConvert.SerializeObject(new[] { log })).Data;
            var exported = (TormeTo.ViewModel.APIRequestResponse)controller.GetJsonFileData(Newtonsoft.Json.JsonConvert.SerializeObject(new[] { widget })).Data;

            Assert.Equal(500, refused.statusCode);
            Assert.True(File.Exists(log));
            Assert.Equal(200, exported.statusCode);
            Assert.False(File.Exists(widget));
        }

        [Fact]
        public void Faq_question_and_answer_are_written_into_their_view_as_the_text_typed()
        {
            string root = Path.Combine(Path.GetTempPath(), "faq" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root + "Views/FensaTix/Faq");
            var webRoot = typeof(FensaTixController).GetField("RCCPPATH", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object given = webRoot.GetValue(null);
            webRoot.SetValue(null, root);
            try
            {
                BeginRequest();
                var container = MvcApplication.container ?? Bootstrapper.Initialise();
                container.GetInstance<FensaTixController>().AddFaq(new TormeTo.ViewModel.ChosenFaq { id = "7", question = "Is <b>bold</b> shown?", answer = "Opening hours @ Harbour St: 9-5" });

                var lines = File.ReadAllLines(root + "Views/FensaTix/Faq/Faq_Question_007.cshtml");
                Assert.Contains("Is &lt;b&gt;bold&lt;/b&gt; shown?", lines);
                Assert.Contains("Opening hours &#64; Harbour St: 9-5", lines);
            }
            finally
            {
                webRoot.SetValue(null, given);
            }
        }

        [Fact]
        public void Control_panel_settings_are_sent_without_the_ftp_and_smtp_passwords()
        {
            string code = "CP" + Guid.NewGuid().ToString("N").Substring(0, 6);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var company = new Company { CompanyCode = code, CompanyName = "Mail Co", UpdatedDateTime = new DateTime(2024, 1, 1) };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            container.GetInstance<ICompanySettingService>().CreateCompanySetting(new CompanySetting
            {
                CompanyId = company.ID, FTPUsername = "export", FTPPassword = "ftp pass", ImportFTPUsername = "import", ImportFTPPassword = "import pass",
                SMTPServer = "mail.shop.example", SMTPUsername = "mailer", SMTPPassword = "smtp pass"
            });

            BeginRequest();
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var setting = Assert.Single((List<TormeTo.ViewModel.CompanySettingViewModel>)container.GetInstance<FensaTixController>().GetControlPanelSettingData(code, "").Data);

            Assert.Equal(new[] { "export", "import", "mail.shop.example", "mailer" }, new[] { setting.FTPUsername, setting.ImportFTPUsername, setting.SMTPServer, setting.SMTPUsername });
            Assert.Equal(new string[] { null, null, null }, new[] { setting.FTPPassword, setting.ImportFTPPassword, setting.SMTPPassword });
        }

        [Fact]
        public void Deleting_a_company_removes_its_export_settings_whatever_their_id()
        {
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            foreach (Action<FensaTixController> delete in new Action<FensaTixController>[] { c => c.DeleteCompany(), c => c.deleteCompanyOld() })
            {
                string code = "DX" + Guid.NewGuid().ToString("N").Substring(0, 6);
                BeginRequest();
                var company = new Company { CompanyCode = code, CompanyName = "Closing Co", UpdatedDateTime = new DateTime(2024, 1, 1) };
                container.GetInstance<ICompanyService>().CreateCompany(company);
                new TormeTo.Databases.TormeToContext().Database.ExecuteSqlCommand("SET IDENTITY_INSERT AutoExportSettings ON; INSERT INTO AutoExportSettings (ID, CompanyId, FTPPort, Period, frequency, LastExportStatus, LastExport, ExportType, UserGroupID, SendTime, toggleFtp, UpdatedDateTime) " +
                    "VALUES (@p0, @p1, 21, 1, 1, 0, @p2, 0, 0, @p2, 0, @p2); SET IDENTITY_INSERT AutoExportSettings OFF", 40000 + company.ID, company.ID, new DateTime(2024, 1, 1));

                BeginRequest();
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
                delete(container.GetInstance<FensaTixController>());

                Assert.False(new TormeTo.Databases.TormeToContext().AutoExportSettings.Any(s => s.CompanyId == company.ID));
            }
        }

        [Fact]
        public void Failed_delete_of_an_import_setting_answers_a_code_other_than_OK()
        {
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();

            var status = (TormeTo.Enums.Status)container.GetInstance<FensaTixController>().DeleteAutoImportSetting(-1).Data;

            Assert.Equal("Delete Failed", status.Message);
            Assert.NotEqual(TormeTo.Enums.Status.OK.Code, status.Code);
        }
}
}
