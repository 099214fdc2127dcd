using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web;
using TormeTo.Databases;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// What the prediction tool (002) posts to api/Action/UpdateBranchAndCounterPrediction, taken by
    /// the ActionController the application's container makes, on the SQL Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class PredictionStoreTests
    {
        [Fact]
        public void Posted_predictions_are_stored_on_the_branch_the_counter_and_its_hourly_rows()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            var at = new DateTime(2024, 1, 1);
            var user = new User { UserName = "pa-" + Guid.NewGuid().ToString("N").Substring(0, 8), Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Owner", Email = "owner@localhost", CompanyCode = "PACO", UserRole = "admin" };
            MvcApplication.container.GetInstance<IUserService>().CreateUser(user);
            var company = new Company { CompanyCode = "PACO", CompanyName = "Forecast Co", UpdatedDateTime = at, UserId = user.ID };
            MvcApplication.container.GetInstance<ICompanyService>().CreateCompany(company);
            long branchId = MvcApplication.container.GetInstance<IFFBranchService>().CreateNewBranch(new FFBranch { BranchCode = "P1", BranchName = "Forecast St", CompanyId = company.ID, UserId = user.ID, UpdatedDateTime = at });
            string serial = "PA-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var cameras = MvcApplication.container.GetInstance<IFFCameraService>();
            cameras.CreateCamera(new FFCamera
            {
                BranchId = branchId, Serial = serial, DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at,
                FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at, PatchUpgradedLocalDateTime = at, AllocationDateTime = at,
                LastPredictionDateTime = at, CounterFirstAllocationDateTime = at, CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            });
            long cameraId = cameras.GetCamera(c => c.Serial == serial).ID;
            var counted = new DateTime(2026, 3, 2, 10, 0, 0);
            var context = MvcApplication.container.GetInstance<TormeToContext>();
            context.ffCameraHourlyValue.Add(new FFCameraHourlyValue { CameraId = cameraId, ValueDateTime = counted, ValueTimestamp = counted, ValueIn = 35 });
            context.SaveChanges();

            var action = MvcApplication.container.GetInstance<ActionController>();
            action.Request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/Action/UpdateBranchAndCounterPrediction")
            {
                Content = new StringContent("{\"BranchList\":[{\"ID\":" + branchId + ",\"WindowSize\":3,\"SMAPEThreshold\":0.5,\"RMSEThreshold\":2.5,\"DataPredictionStatus\":\"predicted\",\"LastPredictionDateTime\":\"2026-03-02T01:00:00Z\"}]," +
                    "\"CounterList\":[{\"CameraID\":" + cameraId + ",\"WindowSize\":3,\"SMAPEThreshold\":0.2,\"RMSEThreshold\":1.5,\"DataPredictionStatus\":\"predicted\",\"LastPredictionDateTime\":\"2026-03-02T01:00:00Z\"}]," +
                    "\"AggregatedCounterHourlyPredictions\":[{\"CameraID\":" + cameraId + ",\"ValueDateTime\":\"2026-03-02T10:00:00\",\"AverageValue\":40}," +
                    "{\"CameraID\":" + cameraId + ",\"ValueDateTime\":\"2026-03-02T11:00:00\",\"AverageValue\":42}]}")
            };
            action.UpdateBranchAndCounterPrediction().Wait();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var db = MvcApplication.container.GetInstance<TormeToContext>();
            var branch = db.ffBranch.Find(branchId);
            Assert.Equal(new object[] { "predicted", 3, 2.5 }, new object[] { branch.DataPredictionStatus, branch.WindowSize, branch.RMSEThreshold });
            Assert.Equal("predicted", db.ffCamera.Find(cameraId).DataPredictionStatus);
            var hours = db.ffCameraHourlyValue.Where(v => v.CameraId == cameraId).OrderBy(v => v.ValueDateTime).ToList();
            Assert.Equal(new[] { 40, 42 }, hours.Select(h => h.PredictedAverage));
            Assert.Equal(35, hours[0].ValueIn); // the counted hour keeps its count
        }
    }
}
