using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using Newtonsoft.Json.Linq;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// FensaTixController pages and jobs that take a branch or counter id, as the application's container
    /// makes them, signed in as the admin of one company: another company's branch or counter is refused.
    /// </summary>
    [Collection("sql stand-in")]
    public class ForeignBranchAccessTests
    {
        /// <summary>A company with its admin user, one branch and one counter; returns (code, branch id, counter id).</summary>
        internal static Tuple<string, long, long> Company(string branchName, string cameraName)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            string code = "FB" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            var company = new Company { CompanyCode = code, CompanyName = code + " Retail", UpdatedDateTime = at, UserId = user.ID };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = branchName, CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var cameras = container.GetInstance<IFFCameraService>();
            cameras.CreateCamera(new FFCamera
            {
                BranchId = branchId, BranchName = branchName, CameraName = cameraName, Serial = code, CompanyCode = code, CameraSetting = new FFCameraSetting(),
                DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at, FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at,
                PatchUpgradedLocalDateTime = at, AllocationDateTime = at, LastPredictionDateTime = at, CounterFirstAllocationDateTime = at,
                CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            });
            return Tuple.Create(code, branchId, cameras.GetCamera(c => c.Serial == code).ID);
        }

        /// <summary>A FensaTixController for a request (with a session) of the admin of the company <paramref name="code"/>.</summary>
        private static FensaTixController SignedIn(string code)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(code.ToLower() + "|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var controller = MvcApplication.container.GetInstance<FensaTixController>();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            controller.ViewEngineCollection = new ViewEngineCollection();
            return controller;
        }

        [Fact]
        public void Heatmap_page_lists_the_own_branch_and_refuses_another_company_s()
        {
            var own = Company("North St", "Door");
            var other = Company("South St", "Till");

            var page = (ViewResult)SignedIn(own.Item1).HeatmapAnalyticDetails(bi: own.Item2);
            Assert.Equal(new[] { own.Item2.ToString(), own.Item3.ToString() }, ((List<object>)page.ViewData["Stores"]).Cast<StoreFrontConversionStoreViewModel>().Select(s => s.id));

            var refused = Assert.Throws<HttpException>(() => SignedIn(own.Item1).HeatmapAnalyticDetails(bi: other.Item2));
            Assert.Equal(403, refused.GetHttpCode());
        }

        [Fact]
        public void Graph_data_sums_the_own_site_and_refuses_another_company_s_site_or_counter()
        {
            var own = Company("Hill St", "Door");
            var other = Company("Vale St", "Till");
            DateTime from = new DateTime(2024, 3, 1), to = new DateTime(2024, 3, 20);

            Assert.True((bool)JObject.FromObject(SignedIn(own.Item1).GetGraphData(new List<long> { own.Item2 }, null, from, to).Data)["success"]);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).GetGraphData(new List<long> { other.Item2 }, null, from, to)).GetHttpCode());
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).GetGraphData(null, new List<long> { other.Item3 }, from, to)).GetHttpCode());
        }

        [Fact]
        public void New_counter_page_shows_the_own_counter_and_branches_only()
        {
            var own = Company("East St", "Door");
            var other = Company("West St", "Till");
            var twin = Company("East St", "Door");
            AutoMapper.Mapper.Reset(); // as Application_Start sets it up
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });

            var page = (FFCounterInfoVM)((ViewResult)SignedIn(own.Item1).ConfigureNewCounter("East St", "Door", "1")).Model;
            Assert.Equal(own.Item3, page.Camera.ID);
            Assert.Equal(new[] { own.Item2 }, page.BranchList.Select(b => b.ID));

            Assert.Null(((FFCounterInfoVM)((ViewResult)SignedIn(own.Item1).ConfigureNewCounter("West St", "Till", "1")).Model).Camera);
            Assert.Equal(twin.Item3, ((FFCounterInfoVM)((ViewResult)SignedIn(twin.Item1).ConfigureNewCounter("East St", "Door", "1")).Model).Camera.ID);
        }

        [Fact]
        public void Video_schedule_is_made_on_the_own_counter_only()
        {
            var own = Company("Quay St", "Door");
            var other = Company("Mill St", "Till");
            var schedules = MvcApplication.container.GetInstance<IFFVideoScheduleService>();
            var at = new DateTime(2030, 1, 2, 10, 0, 0);

            Assert.Equal("OK", ((JsonResult)SignedIn(own.Item1).VerifiyingVideo2(own.Item3, own.Item1, "QA", 1, at, 10)).Data);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).VerifiyingVideo2(other.Item3, own.Item1, "QA", 1, at, 10)).GetHttpCode());
            Assert.Empty(schedules.GetVideoScheduleList(w => w.FFCameraId == other.Item3));
            Assert.False(MvcApplication.container.GetInstance<IFFCameraService>().GetCameraById(other.Item3).CameraSetting.Recording);
        }

        [Fact]
        public void Visitor_and_dwell_data_of_another_company_s_branch_or_counter_are_refused()
        {
            var own = Company("Bay St", "Door");
            var other = Company("Cape St", "Till");
            AutoMapper.Mapper.Reset(); // as Application_Start sets it up
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensatix", "csv"));
            Func<long, GetBranchDailyVisitorInParam> range = b => new GetBranchDailyVisitorInParam { BranchId = b, RangeStartDate = "01/03/2024", RangeEndDate = "02/03/2024" };

            Assert.Equal(200, ((APIRequestResponse)SignedIn(own.Item1).GetBranchDailyVisitorIn(range(own.Item2)).Data).statusCode);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).GetBranchDailyVisitorIn(range(other.Item2))).GetHttpCode());
            Assert.True((bool)JObject.FromObject(SignedIn(own.Item1).GetBranchLatestDayVisitorCount(own.Item2).Data)["Success"]);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).GetBranchLatestDayVisitorCount(other.Item2)).GetHttpCode());
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).GetBranchDailyVisitorIn_v2("01/03/2024", "dd/MM/yyyy", other.Item2)).GetHttpCode());

            Assert.Equal(own.Item3, ((DwellTimeViewModel)SignedIn(own.Item1).DwellTimeData(own.Item3.ToString(), "01/03/2024", "02/03/2024").Data).Camera.ID);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).DwellTimeData(other.Item3.ToString(), "01/03/2024", "02/03/2024")).GetHttpCode());
            Assert.Equal(2, ((DwellTimeViewModel)SignedIn(own.Item1).DwellTimeDataNew("01/3/2024", "02/3/2024", branchId: own.Item2).Data).Countings.Count);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).DwellTimeDataNew("01/3/2024", "02/3/2024", branchId: other.Item2)).GetHttpCode());
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).DwellTimeDataNew("01/3/2024", "02/3/2024", cameraId: other.Item3)).GetHttpCode());
        }

        [Fact]
        public void Store_front_conversion_takes_the_counter_name_among_the_own_branches_and_refuses_another_company_s_counter_or_branch()
        {
            var other = Company("Dune St", "Door");
            var far = Company("Fen St", "Fen Gate");
            var own = Company("Elm St", "Door");
            AutoMapper.Mapper.Reset(); // as Application_Start sets it up
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensatix", "csv"));
            var day = new DateTime(2024, 3, 1);

            Assert.Equal(own.Item3, ((StoreFrontConversionViewModel)SignedIn(own.Item1).StoreFrontConversionData("Door", day, day).Data).Camera.ID);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).StoreFrontConversionData("Fen Gate", day, day)).GetHttpCode());

            Assert.NotNull(((StoreFrontConversionViewModel)SignedIn(own.Item1).BranchFrontConversionData(own.Item1, day, day).Data).Countings);
            Assert.Equal(403, Assert.Throws<HttpException>(() => SignedIn(own.Item1).BranchFrontConversionData(far.Item1, day, day)).GetHttpCode());
        }

        internal class VerbRequest : HttpRequestWrapper
        {
            private readonly string verb;
            public VerbRequest(string verb) : base(HttpContext.Current.Request) { this.verb = verb; }
            public override string HttpMethod { get { return verb; } }
        }

        internal class VerbContext : HttpContextWrapper
        {
            private readonly string verb;
            public VerbContext(string verb) : base(HttpContext.Current) { this.verb = verb; }
            public override HttpRequestBase Request { get { return new VerbRequest(verb); } }
        }

        [Fact]
        public void Floor_plan_delete_and_counter_reset_by_id_answer_no_get()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var controller = (MvcApplication.container ?? Bootstrapper.Initialise()).GetInstance<FensaTixController>();
            var descriptor = new System.Web.Mvc.Async.ReflectedAsyncControllerDescriptor(typeof(FensaTixController));
            Func<string, string, ActionDescriptor> action = (verb, name) => descriptor.FindAction(new ControllerContext(new VerbContext(verb), new RouteData(), controller), name);

            Assert.Null(action("GET", "DeleteFloorPlan"));
            Assert.Equal("DeleteFloorPlan", ((System.Web.Mvc.Async.TaskAsyncActionDescriptor)action("DELETE", "DeleteFloorPlan")).MethodInfo.Name);
            Assert.Equal("EditZone", ((ReflectedActionDescriptor)action("POST", "DeleteFloorPlan")).MethodInfo.Name);
            foreach (string name in new[] { "ResetCamera", "ClearCameraData" })
            {
                Assert.Null(action("GET", name));
                Assert.NotNull(action("DELETE", name));
            }
        }

        [Fact]
        public void Floor_plan_delete_by_id_keeps_another_company_s_floor()
        {
            var own = Company("Pier St", "Door");
            var other = Company("Dock St", "Till");
            var floors = MvcApplication.container.GetInstance<IFFBranchFloorService>();
            long ownFloor = floors.CreateFFBranchFloor(new FFBranchFloor { BranchId = own.Item2, Name = "Ground", SiteFloorPlanName = "Ground", LayoutURL = "own.png" });
            long otherFloor = floors.CreateFFBranchFloor(new FFBranchFloor { BranchId = other.Item2, Name = "Ground", SiteFloorPlanName = "Ground", LayoutURL = "other.png" });

            Assert.True(((MethodResponse)SignedIn(own.Item1).DeleteFloorPlan(ownFloor).Result.Data).IsSuccessful);
            Assert.False(((MethodResponse)SignedIn(own.Item1).DeleteFloorPlan(otherFloor).Result.Data).IsSuccessful);
            Assert.Null(floors.GetFFBranchFloor(w => w.ID == ownFloor));
            Assert.NotNull(floors.GetFFBranchFloor(w => w.ID == otherFloor));
        }

        [Fact]
        public void Deleting_an_import_setting_keeps_another_company_s_import_logs()
        {
            var own = Company("Dock St", "Door");
            var other = Company("Pier St", "Till");
            var companies = MvcApplication.container.GetInstance<ICompanyService>();
            var settings = MvcApplication.container.GetInstance<IAutoImportSettingService>();
            var logs = MvcApplication.container.GetInstance<IAutoImportLogService>();
            long ownId = companies.GetCompany(own.Item1).ID, otherId = companies.GetCompany(other.Item1).ID;
            var at = new DateTime(2024, 1, 1);
            foreach (var id in new[] { ownId, otherId })
            {
                settings.CreateAutoImportSetting(new AutoImportSetting { CompanyId = id, dataType = "Sales", frequency = "Daily", ImportedDateTime = at, ImportDateTime = at });
                logs.CreateAutoImportLog(new AutoImportLog { CompanyId = id, dataType = "Sales", frequency = "Daily", ImportedDateTime = at, status = "Done", ImportLogsLocation = "none.txt" });
            }

            SignedIn(own.Item1).DeleteAutoImportSetting(settings.GetAutoImportSetting(w => w.CompanyId == ownId).ID);

            Assert.Empty(logs.GetMultipleAutoImportLog(w => w.CompanyId == ownId));
            Assert.Single(logs.GetMultipleAutoImportLog(w => w.CompanyId == otherId));
        }

        /// <summary>A second branch of the company <paramref name="code"/> with one counter; returns (branch id, counter id).</summary>
        private static Tuple<long, long> SecondBranch(string code, string branchName)
        {
            var at = new DateTime(2024, 1, 1);
            var company = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(code);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code + "2", BranchName = branchName, CompanyId = company.ID, UserId = company.UserId.Value, UpdatedDateTime = at });
            var context = MvcApplication.container.GetInstance<TormeTo.Databases.TormeToContext>();
            var camera = new FFCamera { BranchId = branchId, BranchName = branchName, CameraName = "Door", Serial = code + "2", CompanyCode = code, DateUpdated = at, UpdatedDateTime = at };
            context.ffCamera.Add(camera);
            context.SaveChanges();
            return Tuple.Create(branchId, camera.ID);
        }

        [Fact]
        public void Dwell_time_of_all_branches_averages_the_branches_of_each_day()
        {
            var own = Company("Park St", "Door");
            var second = SecondBranch(own.Item1, "Lake St");
            long companyId = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(own.Item1).ID;
            long day = TormeTo.Helper.Utility.ConvertToTimestamp(new DateTime(2024, 3, 10));
            var context = MvcApplication.container.GetInstance<TormeTo.Databases.TormeToContext>();
            context.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = own.Item3, BranchId = own.Item2, CompanyId = companyId, Date = day, ValueIn = 100, OutsideTraffic = 10, FifteenMinWifiCount = 50, ThirteenMinWifiCount = 30, OverWifiCount = 20, AverageDwellTime = 600 });
            context.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = second.Item2, BranchId = second.Item1, CompanyId = companyId, Date = day, ValueIn = 200, OutsideTraffic = 10, FifteenMinWifiCount = 10, ThirteenMinWifiCount = 30, OverWifiCount = 60, AverageDwellTime = 1200 });
            context.SaveChanges();
            AutoMapper.Mapper.Reset(); // as Application_Start sets it up
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false;
                cfg.CreateMap<IEnumerable<FFUserAccess>, UserAccessVM>().ConvertUsing(a => new UserAccessVM { branchIds = a.Select(s => s.BranchId).ToList(), branchCodes = a.Select(s => s.Branch.BranchCode).ToList() }); });

            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensatix", "csv")); // the CSV and sheet go under the web root (the test's base folder here)

            var row = ((DwellTimeViewModel)SignedIn(own.Item1).DwellTimeDataNew("10/3/2024", "10/3/2024", -1).Data).Countings.Single();

            Assert.Equal(15, row.AverageDwellTime, 3);
            Assert.Equal(30, row.Between15Till30mins);
            Assert.Equal(40, row.LargerThan30mins);
            Assert.Equal(30, row.LessThan15mins);
        }

        [Fact]
        public void Product_sales_conversion_of_a_region_covers_the_counters_of_its_sites()
        {
            var own = Company("Bay St", "Door");
            var second = SecondBranch(own.Item1, "Cove St");
            MvcApplication.container.GetInstance<ICompanySettingService>().CreateCompanySetting(new CompanySetting
                { CompanyId = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(own.Item1).ID, DateFormat = "dateFirst", FinancialWeekDate = "01/01/2024", FirstDayOfWeek = "Monday" });
            var context = MvcApplication.container.GetInstance<TormeTo.Databases.TormeToContext>();
            foreach (var branchId in new[] { own.Item2, second.Item1 })
            {
                context.SiteTag.Add(new SiteTag { branchID = branchId, tagName = "Coast" + own.Item1 });
                for (int day = 0; day < 7; day++)
                    context.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = day, StartTime = new DateTime(2024, 1, 1, 9, 0, 0), EndTime = new DateTime(2024, 1, 1, 18, 0, 0) });
            }
            context.SaveChanges();

            var report = JObject.Parse(SignedIn(own.Item1).GetProductSalesConversion("10/03/2024", "10/03/2024", "Coast" + own.Item1, own.Item2).Content);

            Assert.Equal(2, (int)report["numberOfCounter"]);
        }

        [Fact]
        public void Create_report_answers_get_with_the_counter_s_page_and_post_with_the_paged_list()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var controller = (MvcApplication.container ?? Bootstrapper.Initialise()).GetInstance<FensaTixController>();
            var descriptor = new System.Web.Mvc.Async.ReflectedAsyncControllerDescriptor(typeof(FensaTixController));
            Func<string, ActionDescriptor> action = verb => descriptor.FindAction(new ControllerContext(new VerbContext(verb), new RouteData(), controller), "CreateReport");

            Assert.Equal(typeof(string), ((ReflectedActionDescriptor)action("GET")).MethodInfo.GetParameters()[0].ParameterType);
            Assert.Equal(typeof(int?), ((ReflectedActionDescriptor)action("POST")).MethodInfo.GetParameters()[0].ParameterType);
        }
    }
}
