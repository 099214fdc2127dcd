using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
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
    /// FensaTixController.CompanyWideFootfallReport (.77) for a company admin who chose no region:
    /// the page opens with the branch's day against the same day a week before.
    /// </summary>
    [Collection("sql stand-in")]
    public class CompanyWideFootfallReportTests
    {
        [Fact]
        public void Company_admin_without_a_region_gets_the_day_against_last_week()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            var day = new DateTime(2024, 3, 10);
            string code = "CW" + Guid.NewGuid().ToString("N").Substring(0, 6);
            MvcApplication.container.GetInstance<IAccountService>().RegisterNewCompanyServiceForSuperBug(new RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "Wide Co", UserName = "cw-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });
            var company = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(code);
            var user = MvcApplication.container.GetInstance<IUserService>().GetUser("cw-" + code);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "W1", BranchName = "Wide St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            var camera = new FFCamera { BranchId = branchId, BranchName = "Wide St", CameraName = "Door", Serial = "CW-" + code, CompanyCode = code, DateUpdated = at, UpdatedDateTime = at };
            context.ffCamera.Add(camera);
            context.SaveChanges();
            context.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = company.ID, Date = Utility.ConvertToTimestamp(day), ValueIn = 120, TurnInRate = 50 });
            context.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = company.ID, Date = Utility.ConvertToTimestamp(day.AddDays(-7)), ValueIn = 100, TurnInRate = 40 });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/FensaTix/CompanyWideFootfallReport", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("1|" + user.UserName + "|" + code + "|owner@localhost|admin|Wide Co|false"), new string[0]);
            var controller = MvcApplication.container.GetInstance<FensaTixController>();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            controller.ViewEngineCollection = new ViewEngineCollection();

            var view = (ViewResult)controller.CompanyWideFootfallReport(day.ToString("yyyy-MM-dd"), "");

            Assert.Equal(120, (int)view.ViewBag.AverageFootFall);
            Assert.Equal(100, (int)view.ViewBag.AverageLastWeekFootfall);
            Assert.Equal(40.0, (double)view.ViewBag.AverageLastWeekTurnInRate, 3);
        }
    }
}
