using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using TormeTo.Databases;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// FensaTixController.API_GetLast7DayHeatMapReport as the application's container makes it: a
    /// branch's heat map counters, day by day over the past days, within the 08:00 to 23:59 window;
    /// and FensaTixController.GetFloorHeatmapDailyData's opening hours of the day.
    /// </summary>
    [Collection("sql stand-in")]
    public class HeatMapReportTests
    {
        [Fact]
        public void Last_days_heat_map_sums_each_counter_day_within_opening_window_under_its_site()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            long branchId = 1730000 + new Random().Next(100000);
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            var camera = new FFCamera { CameraName = "Aisle", Serial = "HM-" + branchId, BranchId = branchId, BranchCode = "HM1", BranchName = "Heat St", CompanyCode = "HMCO", CounterCameraType = "heatmap", ManualZoneID = "Z" + branchId, SiteFloorOrder = 2, DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
            context.ffCamera.Add(camera);
            context.SaveChanges();
            var day = DateTime.Today.AddDays(-1);
            foreach (var (hour, stay, dwell) in new[] { (10, 4, 90.0), (11, 6, 60.0), (7, 100, 600.0) })
                context.FFCameraHeatValue.Add(new FFCameraHeatValue { CameraId = camera.ID, ValueDateTime = day.AddHours(hour), ValueTimestamp = day.AddHours(hour), Value = "", HeatMapStay = stay, HeatMapAvgDwell = dwell });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var result = (JsonResult)MvcApplication.container.GetInstance<FensaTixController>().API_GetLast7DayHeatMapReport(branchId.ToString());

            var days = (List<HeatMapReport7Day>)result.Data;
            Assert.Equal(7, days.Count);
            Assert.Equal(day.ToString("dd/MM/yyyy"), days[0].Day);
            var item = Assert.Single(days[0].Items);
            Assert.Equal("(HM1)Heat St", item.CameraName);
            Assert.Equal(10, item.HeatMapStay); // the 07:00 hour is before the window
            Assert.Equal(2.5, item.HeatMapAvgDwellMin);
            Assert.All(days.Skip(1), d => Assert.Empty(d.Items));
        }

        [Fact]
        public void Floor_heat_map_and_product_sales_conversion_of_a_weekday_without_stored_hours_span_the_whole_day()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var made = ForeignBranchAccessTests.Company("Floor St", "Door");
            string code = made.Item1;
            long branchId = made.Item2;
            var context = container.GetInstance<TormeToContext>();
            // Hours stored for Monday only; 12 March 2024 is a Tuesday.
            context.ffBranchOperatingHour.Add(new FFBranchOperatingHour { BranchId = branchId, Day = 1, StartTime = new DateTime(2001, 1, 1, 9, 0, 0), EndTime = new DateTime(2001, 1, 1, 18, 0, 0) });
            context.Set<CompanySetting>().Add(new CompanySetting { CompanyId = container.GetInstance<ICompanyService>().GetCompany(code).ID, FinancialWeekDate = "01/01/2024", DateFormat = "dateFirst" });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("fh|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var result = container.GetInstance<FensaTixController>().GetFloorHeatmapDailyData("12/03/2024", "", branchId);

            var vm = JObject.Parse(result.Content);
            Assert.Equal("00:00:00", (string)vm["siteOperatingStartTime"]);
            Assert.Equal(24, vm["siteOperatingHourList"].Count());

            vm = JObject.Parse(container.GetInstance<FensaTixController>().GetProductSalesConversionWeeklyAnalytic("12/03/2024", "12/03/2024", made.Item3, branchId).Content);
            Assert.Equal("00:00:00", (string)vm["siteOperatingStartTime"]);
        }
    }
}
