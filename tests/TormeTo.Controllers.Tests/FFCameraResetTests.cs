using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// FensaTixController.FFCameraReset (.76), daily list, for a counter whose branch has no
    /// operating hours saved: each day of the range is listed.
    /// </summary>
    [Collection("sql stand-in")]
    public class FFCameraResetTests
    {
        [Fact]
        public void Daily_list_of_a_branch_without_operating_hours_lists_the_day()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            var day = new DateTime(2024, 3, 10);
            string code = "CR" + Guid.NewGuid().ToString("N").Substring(0, 6);
            MvcApplication.container.GetInstance<IAccountService>().RegisterNewCompanyServiceForSuperBug(new RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "Reset Co", UserName = "cr-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });
            var company = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(code);
            var user = MvcApplication.container.GetInstance<IUserService>().GetUser("cr-" + code);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "R1", BranchName = "Reset St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            var camera = new FFCamera { BranchId = branchId, BranchName = "Reset St", CameraName = "Door", Serial = "CR-" + code, CompanyCode = code, DateUpdated = at, UpdatedDateTime = at };
            context.ffCamera.Add(camera);
            context.SaveChanges();
            context.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = company.ID, Date = Utility.ConvertToTimestamp(day), ValueIn = 12 });
            context.ffCameraHourlyValue.Add(new FFCameraHourlyValue { CameraId = camera.ID, ValueDateTime = day.AddHours(10), ValueTimestamp = day.AddHours(10), Day = (int)day.DayOfWeek, ValueIn = 12 });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/FensaTix/FFCameraReset", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("1|" + user.UserName + "|" + code + "|owner@localhost|admin|Reset Co|false"), new string[0]);
            var controller = MvcApplication.container.GetInstance<FensaTixController>();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            controller.ViewEngineCollection = new ViewEngineCollection();

            var view = (ViewResult)controller.FFCameraReset(-1, (int)camera.ID, "10/03/2024", "10/03/2024", 1, true);

            var days = (List<FFReportSummaryDaily>)view.ViewBag.result;
            Assert.Equal(new[] { "Sun 10/03/2024" }, days.ConvertAll(d => d.CameraName));
        }
    }
}
