using System;
using System.IO;
using System.Net.Sockets;
using System.Web;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDbStandIn;
using Newtonsoft.Json.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// The live dashboard widgets (ReportController, made by the application's container) read the
    /// documents the counters put in the MongoDB stand-in at App.config's MongoConnection (started
    /// here on 27017 unless one runs there already).
    /// </summary>
    [Collection("sql stand-in")]
    public class LiveDashboardTests
    {
        private static readonly Lazy<IMongoDatabase> Mongo = new Lazy<IMongoDatabase>(() =>
        {
            try { new WireServer(27017, new Store()).Start(); }
            catch (SocketException) { } // the shared stand-in holds the port
            return new MongoClient("mongodb://127.0.0.1:27017").GetDatabase("footfallcounter");
        });

        private static ReportController Report()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            if (MvcApplication.container == null) Bootstrapper.Initialise();
            return MvcApplication.container.GetInstance<ReportController>();
        }

        private static JToken Data(System.Web.Mvc.JsonResult result)
        {
            var response = JObject.FromObject(result.Data);
            Assert.True((int)response["statusCode"] == 200, (string)response["errorMessage"]);
            return response["Data"];
        }

        [Fact]
        public void Dustbin_widget_shows_the_latest_fill_and_when_the_bin_was_last_empty()
        {
            string sensor = "BIN-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long emptied = Utility.ConvertToTimestamp(DateTime.UtcNow.AddHours(-3));
            long latest = Utility.ConvertToTimestamp(DateTime.UtcNow.AddMinutes(-5));
            Mongo.Value.GetCollection<BsonDocument>("live_dustbin").InsertMany(new[]
            {
                new BsonDocument { { "SensorID", sensor }, { "BinDistance", 1040.0 }, { "Timestamp", emptied }, { "LocalTimestamp", emptied } },
                new BsonDocument { { "SensorID", sensor }, { "BinDistance", 690.0 }, { "Timestamp", latest }, { "LocalTimestamp", latest } },
                new BsonDocument { { "SensorID", sensor }, { "BinDistance", 3000.0 }, { "Timestamp", latest + 60 }, { "LocalTimestamp", latest + 60 } },
            });

            var data = Data(Report().GetLiveDustbinUsagePercentage(sensor));

            Assert.Equal(54, (int)data["usageValue"]); // (1060 - 690) / 690; the 3000 reading is out of range
            Assert.Equal(emptied, (long)data["lastDateTime"]);
        }

        [Fact]
        public void Washroom_widget_counts_the_visitors_since_the_last_clean()
        {
            var at = new DateTime(2024, 1, 1);
            string serial = "WC-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var report = Report();
            var cameras = MvcApplication.container.GetInstance<IFFCameraService>();
            cameras.CreateCamera(new FFCamera
            {
                BranchId = 0, Serial = serial, CompanyCode = "LIVECO", DateUpdated = at, UpdatedDateTime = at, FirmwareUgradedDateTime = at,
                FirmwareUpgradedLocalDateTime = at, PatchUpgradedDateTime = at, PatchUpgradedLocalDateTime = at, AllocationDateTime = at,
                LastPredictionDateTime = at, CounterFirstAllocationDateTime = at, CounterWarrantyExpiryDateTime = at, OccupancyStartedAt = at
            });
            long cameraId = cameras.GetCamera(c => c.Serial == serial).ID;
            long cleaned = Utility.ConvertToTimestamp(DateTime.UtcNow.AddHours(-1));
            Mongo.Value.GetCollection<BsonDocument>("live_washroomreset_trigger").InsertMany(new[]
            {
                new BsonDocument { { "Serial", serial }, { "LastCleanTimestamp", cleaned - 7200 } },
                new BsonDocument { { "Serial", serial }, { "LastCleanTimestamp", cleaned } },
            });
            Mongo.Value.GetCollection<BsonDocument>("live_counting").InsertMany(new[]
            {
                new BsonDocument { { "Serial", serial }, { "Timestamp", cleaned - 600 }, { "ValueIn", 9 } },
                new BsonDocument { { "Serial", serial }, { "Timestamp", cleaned + 600 }, { "ValueIn", 4 } },
                new BsonDocument { { "Serial", serial }, { "Timestamp", cleaned + 1200 }, { "ValueIn", 2 } },
            });

            var data = Data(report.GetWashroomManagement(cameraId));

            Assert.Equal(cleaned, (long)data["cleanestTimestamp"]);
            Assert.Equal(6, (int)data["isBusy"]);
        }
    }
}
