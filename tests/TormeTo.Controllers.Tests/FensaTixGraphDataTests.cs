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
using TormeTo.Databases;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// FensaTixController.GetGraphData (the site/report picker's chart data) as the application's
    /// container makes it, on the SQL Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class FensaTixGraphDataTests
    {
        [Fact]
        public void Graph_data_sums_the_sites_counter_hours_by_month_and_day()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            string code = "GD" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            var company = new Company { CompanyCode = code, CompanyName = "Graph Co", UpdatedDateTime = at, UserId = user.ID };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "Graph St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var cameras = container.GetInstance<IFFCameraService>();
            cameras.CreateCamera(new FFCamera
            {
                BranchId = branchId, Serial = code, DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at,
                FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at, PatchUpgradedLocalDateTime = at, AllocationDateTime = at,
                LastPredictionDateTime = at, CounterFirstAllocationDateTime = at, CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            });
            long cameraId = cameras.GetCamera(c => c.Serial == code).ID;
            var context = container.GetInstance<TormeToContext>();
            foreach (var hour in new[] { (new DateTime(2024, 3, 5, 10, 0, 0), 30), (new DateTime(2024, 3, 5, 11, 0, 0), 12), (new DateTime(2024, 3, 6, 9, 0, 0), 5) })
                context.ffCameraHourlyValue.Add(new FFCameraHourlyValue { CameraId = cameraId, ValueDateTime = hour.Item1, ValueTimestamp = hour.Item1, ValueIn = hour.Item2 });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(user.UserName + "|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var controller = container.GetInstance<FensaTixController>();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            var result = controller.GetGraphData(new List<long> { branchId }, null, new DateTime(2024, 3, 1), new DateTime(2024, 3, 20));

            var data = JObject.FromObject(result.Data)["data"];
            Assert.Equal(new[] { "Mar 47" }, data["MonthlyData"].Select(m => (string)m["Month"] + " " + (double)m["Data"]));
            Assert.Equal(new[] { "05 Mar 42", "06 Mar 5" }, data["DailyData"].Where(d => (double)d["Data"] > 0).Select(d => (string)d["Date"] + " " + (double)d["Data"]));
        }

        [Fact]
        public void Graph_data_for_a_single_day_holds_that_day()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var at = new DateTime(2024, 3, 5, 10, 0, 0);
            string code = "GS" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var user = new User { UserName = code.ToLower(), Password = "-", PasswordHashed = "-", Salt = "-", Name = "QA", Email = "qa@localhost", CompanyCode = code, UserRole = "admin" };
            container.GetInstance<IUserService>().CreateUser(user);
            var company = new Company { CompanyCode = code, CompanyName = "Single Day Co", UpdatedDateTime = at, UserId = user.ID };
            container.GetInstance<ICompanyService>().CreateCompany(company);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "Single St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var context = container.GetInstance<TormeToContext>();
            var camera = new FFCamera
            {
                BranchId = branchId, Serial = "GS-" + branchId, DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at,
                FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at, PatchUpgradedLocalDateTime = at, AllocationDateTime = at,
                LastPredictionDateTime = at, CounterFirstAllocationDateTime = at, CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            };
            context.ffCamera.Add(camera);
            context.SaveChanges();
            context.ffCameraHourlyValue.Add(new FFCameraHourlyValue { CameraId = camera.ID, ValueDateTime = at, ValueTimestamp = at, ValueIn = 30 });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(user.UserName + "|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var controller = container.GetInstance<FensaTixController>();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            var result = controller.GetGraphData(new List<long> { branchId }, null, new DateTime(2024, 3, 5), new DateTime(2024, 3, 5));

            var data = JObject.FromObject(result.Data)["data"];
            Assert.Equal(new[] { "05 Mar 30" }, data["DailyData"].Select(d => (string)d["Date"] + " " + (double)d["Data"]));
        }

        [Fact]
        public void Analytics_graphs_read_the_dates_in_the_company_s_month_first_order()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            string code = "GM" + Guid.NewGuid().ToString("N").Substring(0, 6);
            container.GetInstance<TormeTo.Services.CompositeService.IAccountService>().RegisterNewCompanyServiceForSuperBug(new TormeTo.ViewModel.RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "Month Co", UserName = "gm-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "monthFirst", FirstDayOfWeek = "Monday", FinancialWeekDate = "12/29/2014" });
            var company = container.GetInstance<ICompanyService>().GetCompany(code);
            long branchId = container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = code, BranchName = "Month St", CompanyId = company.ID, UserId = 1, UpdatedDateTime = at });
            var context = container.GetInstance<TormeToContext>();
            context.ffCamera.Add(new FFCamera { BranchId = branchId, CameraName = "Door", Serial = "GM-" + code, CompanyCode = code, DateUpdated = at, UpdatedDateTime = at });
            context.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = 1, StartTime = at.AddHours(9), EndTime = at.AddHours(21) });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("gm-" + code + "|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var controller = container.GetInstance<FensaTixController>();
            var daily = JArray.FromObject(controller.AnalyticsAIONew1("03/04/2024", "03/04/2024", 12, branchId).Data);
            var mallHourly = JArray.FromObject(controller.AnalyticsAIONewMall1("03/13/2024", "03/13/2024", 11, branchId).Data);

            Assert.Equal(new[] { "Mon 04/03/2024" }, daily.Select(d => (string)d["Datetime"]));
            Assert.Equal(24, mallHourly.Count);
        }
    }
}
