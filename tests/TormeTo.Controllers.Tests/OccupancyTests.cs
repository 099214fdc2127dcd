using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using Newtonsoft.Json.Linq;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The occupancy settings of an area (OccupancyController, made by the application's container)
    /// on rows of the SQL Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class OccupancyTests
    {
        [Fact]
        public void Area_settings_list_the_counters_of_its_in_lines_when_another_counter_has_only_an_out_line()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            var occupancy = MvcApplication.container.GetInstance<OccupancyController>();
            var cameras = MvcApplication.container.GetInstance<IFFCameraService>();
            var areas = MvcApplication.container.GetInstance<IAreaService>();

            var at = new DateTime(2024, 1, 1);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var user = new User { UserName = "oc-" + tag, Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Owner", Email = "owner@localhost", CompanyCode = "OC" + tag, UserRole = "admin" };
            MvcApplication.container.GetInstance<IUserService>().CreateUser(user);
            var company = new Company { CompanyCode = "OC" + tag, CompanyName = "Occupancy Co", UpdatedDateTime = at, UserId = user.ID };
            MvcApplication.container.GetInstance<ICompanyService>().CreateCompany(company);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "O1", BranchName = "Area St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            var lines = new List<CameraLineSetting>();
            foreach (var serial in new[] { "IN-" + tag, "OUT-" + tag })
            {
                cameras.CreateCamera(new FFCamera
                {
                    BranchId = branchId, Serial = serial, CameraName = serial, CompanyCode = company.CompanyCode, DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at,
                    FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at, PatchUpgradedLocalDateTime = at, AllocationDateTime = at,
                    LastPredictionDateTime = at, CounterFirstAllocationDateTime = at, CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
                });
                lines.Add(new CameraLineSetting { Name = "Line 1", LineNumber = 1, CameraId = cameras.GetCamera(c => c.Serial == serial).ID });
            }
            var area = new FFArea { Name = "Area " + tag, BranchId = branchId };
            areas.Insert(area);
            areas.Commit();
            MvcApplication.container.GetInstance<ICameraLineSettingService>().BulkCreateCameraLineSetting(lines);
            MvcApplication.container.GetInstance<IAreaConfigurationService>().BulkCreateAreaConfig(new List<AreaConfigurationSetting>
            {
                new AreaConfigurationSetting { AreaId = area.Id, CameraLineId = lines[0].ID, IsInLine = true },
                new AreaConfigurationSetting { AreaId = area.Id, CameraLineId = lines[1].ID, IsInLine = false },
            });

            var response = JObject.FromObject(occupancy.GetOccupancySettings(branchId, area.Id).Data);

            Assert.True((bool)response["success"], (string)response["errorMessage"]);
            Assert.Contains("IN-" + tag, response["dataset"].ToString());
        }
    }
}
