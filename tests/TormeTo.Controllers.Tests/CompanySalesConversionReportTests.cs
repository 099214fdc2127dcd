using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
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
    /// FensaTixController.GetCompanySalesConversionReport (.106) as the application's container makes it:
    /// a store's footfall and till transactions of a day stand on that day of the daily chart,
    /// and the weekday hour chart keeps the branches' opening hours when some hours have no counts;
    /// and FFEPosTransactionDataService's daily sales summary of the branches a role sees.
    /// </summary>
    [Collection("sql stand-in")]
    public class CompanySalesConversionReportTests
    {
        /// <summary>A company made by the register-company job (its admin "u-" + code), with one branch and one counter of
        /// <paramref name="cameraType"/>; the counter carries the branch id and the company code.</summary>
        private static FFCamera RegisteredCounter(string prefix, string companyName, string cameraType = null)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            string code = prefix + Guid.NewGuid().ToString("N").Substring(0, 6);
            MvcApplication.container.GetInstance<IAccountService>().RegisterNewCompanyServiceForSuperBug(new RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = companyName, UserName = "u-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });
            var company = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(code);
            var user = MvcApplication.container.GetInstance<IUserService>().GetUser("u-" + code);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "S1", BranchName = "Sale St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            var camera = new FFCamera { BranchId = branchId, CameraName = "Door", Serial = prefix + "-" + code, CompanyCode = code, CounterCameraType = cameraType, DateUpdated = at, UpdatedDateTime = at };
            context.ffCamera.Add(camera);
            context.SaveChanges();
            return camera;
        }
        [Fact]
        public void Daily_chart_shows_the_days_footfall_and_transactions()
        {
            var camera = RegisteredCounter("SC", "Sales Co");
            var at = new DateTime(2024, 1, 1);
            var day = new DateTime(2024, 3, 12);
            string code = camera.CompanyCode;
            long branchId = camera.BranchId;
            var company = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(code);
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            context.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = company.ID, Date = Utility.ConvertToTimestamp(day), ValueIn = 120 });
            context.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = branchId, BranchCode = "S1", Timestamp = Utility.ConvertToTimestamp(day.AddHours(10)), TransactionCount = 30, SalesAmount = 450 });
            context.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = 6, StartTime = at.AddHours(9), EndTime = at.AddHours(21) });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("1|u-" + code + "|" + code + "|owner@localhost|admin|Sales Co|false"), new string[0]);
            var charts = (List<ChartViewModel>)MvcApplication.container.GetInstance<FensaTixController>()
                .GetCompanySalesConversionReport("01/03/2024", "14/03/2024").Data;

            var daily = charts[2];
            int i = daily.categories.IndexOf("Tue 12/03");
            Assert.Equal(120, ((SeriesVM<int>)daily.series[0]).data[i]);
            Assert.Equal(30, ((SeriesVM<int>)daily.series[1]).data[i]);
            Assert.Equal(0, ((SeriesVM<int>)daily.series[0]).data[i - 1]);
            // Saturday's opening hours trim the weekday hour chart to 9:00-21:00, hours without counts too
            Assert.Equal(13, charts[8].categories.Count);
            Assert.Equal(13, ((SeriesVM<double>)charts[8].series[0]).data.Count);
        }

        [Fact]
        public void Daily_summary_rows_with_sales_keep_their_counter_and_visit_duration()
        {
            var camera = RegisteredCounter("SR", "Raw Co");
            var day = new DateTime(2024, 3, 12);
            string code = camera.CompanyCode;
            long branchId = camera.BranchId;
            var company = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(code);
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            context.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = branchId, CompanyId = company.ID, Date = Utility.ConvertToTimestamp(day), ValueIn = 120, AverageDwellTime = 4.5 });
            context.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = branchId, BranchCode = "S1", Timestamp = Utility.ConvertToTimestamp(day), TransactionCount = 30, SalesAmount = 450 });
            context.SaveChanges();

            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("1|raw|" + code + "|owner@localhost|admin|Raw Co|false"), new string[0]);
            var row = Assert.Single(MvcApplication.container.GetInstance<IFFReportSummaryDailyService>().GetSummaryDailyRawData(day, day).Item2);

            Assert.Equal(camera.ID, row.CameraId);
            Assert.Equal(4.5, row.AverageVisitDuration);
            Assert.Equal(30, row.TransactionCount);
        }

        [Fact]
        public void Weekly_statistic_of_a_wifi_counter_has_no_entries()
        {
            var camera = RegisteredCounter("WS", "Wifi Co", "wifi");
            var at = new DateTime(2024, 1, 1);
            var monday = new DateTime(2024, 3, 18);
            string code = camera.CompanyCode;
            long branchId = camera.BranchId;

            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("1|wifi|" + code + "|owner@localhost|admin|Wifi Co|false"), new string[0]);
            var year = new FinancialStartEnd { FinancialStartDate = at, FinancialEndDate = new DateTime(2024, 12, 31) };
            var rows = new List<SummaryDailyVM> { new SummaryDailyVM { CameraId = camera.ID, BranchId = branchId, Date = Utility.ConvertToTimestamp(monday.AddDays(-3)), ValueIn = 40, ValueOut = 40 } };
            var weekly = MvcApplication.container.GetInstance<IFFReportSummaryDailyService>()
                .StatisticWeekly(rows, monday, monday, monday, DayOfWeek.Monday, new FinancialYearVM { LastYear = year, ThisYear = year });

            Assert.Equal(0, Assert.Single(weekly.ThisWeek).ValueIn);
            Assert.Equal(40, weekly.ThisWeek.Single().ValueOut);
            Assert.All(weekly.ThisWeekDayTotal, d => Assert.Equal(0, d.ValueIn));
        }

        [Fact]
        public void Hour_axes_of_a_one_week_report_cover_its_hours()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            string code = "SW" + Guid.NewGuid().ToString("N").Substring(0, 6);
            MvcApplication.container.GetInstance<IAccountService>().RegisterNewCompanyServiceForSuperBug(new RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "Week Co", UserName = "sw-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("1|sw-" + code + "|" + code + "|owner@localhost|admin|Week Co|false"), new string[0]);
            var charts = (List<ChartViewModel>)MvcApplication.container.GetInstance<FensaTixController>()
                .GetCompanySalesConversionReport("04/03/2024", "10/03/2024").Data;

            var hourly = charts[7];
            Assert.Equal(7 * 24, hourly.categories.Count);
            Assert.Equal(hourly.categories.Count, ((SeriesVM<double>)hourly.series[1]).data.Count);
            Assert.Equal(24, charts[8].categories.Count); // weekday hours, no opening hours set
        }

        [Fact]
        public void Daily_sales_summary_lists_the_tills_of_a_superadmins_a_users_and_a_resellers_region()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            var day = new DateTime(2024, 3, 12);
            string code = "SD" + Guid.NewGuid().ToString("N").Substring(0, 6);
            MvcApplication.container.GetInstance<IAccountService>().RegisterNewCompanyServiceForSuperBug(new RegisterNewCompanyViewModel
                { CompanyCode = code, CompanyName = "Till Co", UserName = "sd-" + code, EmailAddress = "owner@localhost", Password = "Secret-1", DateFormat = "dateFirst" });
            var company = MvcApplication.container.GetInstance<ICompanyService>().GetCompany(code);
            var user = MvcApplication.container.GetInstance<IUserService>().GetUser("sd-" + code);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "T1", BranchName = "Till St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            context.ffEPosTransactionData.Add(new FFEPosTransactionData { BranchId = branchId, BranchCode = "T1", Timestamp = Utility.ConvertToTimestamp(day.AddHours(10)), TransactionCount = 30, SalesAmount = 450 });
            context.ffUserAccess.Add(new FFUserAccess { UserId = user.ID, BranchId = branchId });
            context.SaveChanges();

            foreach (var role in new[] { "superadmin", "user", "reseller" })
            {
                HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(user.UserName + "|Till|" + code + "|owner@localhost|" + role), new string[0]);
                var days = MvcApplication.container.GetInstance<IFFEPosTransactionDataService>()
                    .GetCompanySalesConversionSummaryDaily(code, day, day.AddDays(1), role == "reseller", new List<long> { branchId });

                Assert.Equal(30, Assert.Single(days, d => d.BranchId == branchId).TransactionCount);
            }
        }
    }
}
