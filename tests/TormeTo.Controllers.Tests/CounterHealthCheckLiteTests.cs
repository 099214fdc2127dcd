using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using TormeTo.Databases;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The counter health check list (FensaTix health check page) through the container's
    /// FFCompositeService.GetCameraHealthChecksLite, for a signed-in admin, on the SQL Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class CounterHealthCheckLiteTests
    {
        [Fact]
        public void A_counter_in_a_half_hour_zone_behind_utc_is_listed()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var at = new DateTime(2024, 3, 5, 10, 0, 0);
            string code = "HC" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var camera = new FFCamera
            {
                BranchId = 1, BranchName = "Water St", CameraName = "Door", CompanyCode = code, Serial = code, CameraStatus = 1,
                DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at, FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at,
                PatchUpgradedLocalDateTime = at, AllocationDateTime = at, LastPredictionDateTime = at, CounterFirstAllocationDateTime = at,
                CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            };
            var context = container.GetInstance<TormeToContext>();
            context.ffCamera.Add(camera);
            context.SaveChanges();
            // Newfoundland, UTC-3:30
            context.ffCameraSetting.Add(new FFCameraSetting { CameraId = camera.ID, TimeZone = "America/St_Johns", SettingAdjustedTime = at });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("hc|HC|" + code + "|HC Co|admin"), null);
            var checks = container.GetInstance<IFFCompositeService>().GetCameraHealthChecksLite();

            Assert.Equal(code, Assert.Single(checks).Camera.Serial);
        }

        [Fact]
        public void Counter_list_answers_each_counter_with_its_branch_and_company_as_json()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            string guid = "CL" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var context = container.GetInstance<TormeToContext>();
            context.CounterHealthCheck.Add(new CounterHealthCheck { ServerGUID = guid, CompanyID = 5, BranchID = 6, Serial = guid });
            context.AllServerBranch.Add(new AllServerBranch { ServerGUID = guid, CompanyID = 5, BranchID = 6, BranchName = "Quay St" });
            context.AllServerCompany.Add(new AllServerCompany { ServerGUID = guid, CompanyID = 5, CompanyName = "Quay Co" });
            context.SaveChanges();

            object result = container.GetInstance<SampleController>().GetCounterList();

            var row = Assert.Single(JArray.FromObject(Assert.IsType<JsonResult>(result).Data), r => (string)r["chc"]["Serial"] == guid);
            Assert.Equal(new[] { "Quay St", "Quay Co" }, new[] { (string)row["asb"]["BranchName"], (string)row["asc"]["CompanyName"] });
        }
    }
}
