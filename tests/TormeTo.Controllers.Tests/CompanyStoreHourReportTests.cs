using System;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;
using TormeTo.Databases;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// FensaTixController.CreateTelerikReportForDownload as the application's container makes it:
    /// the company store-hour report lists each store's operating hours in the written PDF.
    /// </summary>
    [Collection("sql stand-in")]
    public class CompanyStoreHourReportTests
    {
        [Fact]
        public void Company_store_hour_report_lists_each_store_day_with_its_hours()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            string code = "SH" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var user = new User { UserName = "sh-" + code, Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Owner", Email = "owner@localhost", CompanyCode = code, UserRole = "admin" };
            MvcApplication.container.GetInstance<IUserService>().CreateUser(user);
            var company = new Company { CompanyCode = code, CompanyName = "Hours Co", UpdatedDateTime = at, UserId = user.ID };
            MvcApplication.container.GetInstance<ICompanyService>().CreateCompany(company);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "H1", BranchName = "Hour St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            context.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = 1, StartTime = at.AddHours(9), EndTime = at.AddHours(18) });
            context.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = 0, StartTime = at, EndTime = at, isDayOff = true });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("1|" + user.UserName + "|" + code + "|owner@localhost|admin|Hours Co|false"), new string[0]);
            var pdf = MvcApplication.container.GetInstance<FensaTixController>()
                .CreateTelerikReportForDownload("{\"reportName\":\"CompanyStoreHourReport\",\"language\":\"en-GB\",\"comment\":\"\"}");

            var text = Encoding.UTF8.GetString(File.ReadAllBytes(pdf));
            Assert.Contains("Hour St Monday 09:00-18:00", text);
            Assert.Contains("Hour St Sunday", text);
            Assert.DoesNotContain("Hour St Sunday 00:00", text);
        }
    }
}
