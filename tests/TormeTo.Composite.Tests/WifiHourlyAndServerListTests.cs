using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// A counter's wifi hourly upload (InsertWifiHourlyPi and its async form) with the readings it
    /// reports saved, the hourly values of a date range (GetCountingAllQuarterHour), and a server's
    /// aggregation status line, on the SQL Server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class WifiHourlyAndServerListTests
    {
        public WifiHourlyAndServerListTests(ServerFixture f)
        {
            f.CreateTables("FFCameras", "FFCameraHourlyValues", "FFBranches", "FFBranchOperatingHourArchives", "FFBranchSpecialOperatingHours");
        }

        static FFCompositeService Service(DatabaseFactory db)
        {
            var uow = new UnitOfWork(db);
            var cameras = new FFCameraRepository(db);
            var branches = new FFBranchService(new FFBranchRepository(db), uow);
            return ServerFixture.Composite(new Dictionary<Type, object>
            {
                { typeof(IFFCameraService), new FFCameraService(cameras, uow) },
                { typeof(IFFCameraHourlyValueService), new FFCameraHourlyValueService(new FFCameraHourlyValueRepository(db), cameras, uow, null, null, null, null, null, null, null, null) },
                { typeof(ICompositeOperatingHourService), new CompositeOperatingHourService(null, branches,
                    new FFBranchOperatingHourArchiveService(new FFBranchOperatingHourArchiveRepository(db), uow),
                    new FFBranchSpecialOperatingHourService(new FFBranchSpecialOperatingHourRepository(db), uow)) },
            });
        }

        /// <summary>25 hourly readings from the given UTC hour, oldest first, uploaded with offset 0.</summary>
        static FFWifiHourlyValueViewModel Upload(DateTime from) => new FFWifiHourlyValueViewModel
        {
            cameraData = new CameraData { Offset = 0 },
            data = Enumerable.Range(0, 25).Select(h => new WifiHourlyValue { timestamp = Utility.ConvertToTimestamp(from.AddHours(h)), LocalTime = from.AddHours(h), count = 5 }).ToList()
        };

        [Fact]
        public void WifiUploadMarksSavedOnlyTheReadingsItWrote()
        {
            var upload = Upload(new DateTime(2024, 3, 4));
            using (var db = new DatabaseFactory())
                Assert.Equal(0, Service(db).InsertWifiHourlyPi(new FFCamera { ID = 8501 }, upload));

            // Only the 24 newest are written; the oldest stays unsaved, to be sent again.
            Assert.Equal(1, upload.data[0].status);
            Assert.All(upload.data.Skip(1), r => Assert.Equal(0, r.status));
        }

        [Fact]
        public void AsyncWifiUploadMarksSavedOnlyTheReadingsItWrote()
        {
            var upload = Upload(new DateTime(2024, 3, 6));
            using (var db = new DatabaseFactory())
                Assert.Equal(0, Service(db).InsertWifiHourlyPiAsync(new FFCamera { ID = 8601 }, upload).Result);

            Assert.Equal(1, upload.data[0].status);
            Assert.All(upload.data.Skip(1), r => Assert.Equal(0, r.status));
        }

        [Fact]
        public void AllQuarterHourIncludesTheWholeLastDay()
        {
            var monday = new DateTime(2024, 3, 11);
            using (var db = new TormeToContext())
            {
                var camera = AnalyticHourlyTests.Dated(new FFCamera { Serial = "0000000000008701", CameraName = "Door", BranchName = "Range" });
                db.ffCamera.Add(camera);
                db.SaveChanges();
                foreach (var h in new[] { 10, 34 })
                    db.ffCameraHourlyValue.Add(AnalyticHourlyTests.Dated(new FFCameraHourlyValue { CameraId = camera.ID, ValueDateTime = monday.AddHours(h), ValueIn = h }));
                db.SaveChanges();
            }

            AutoMapper.Mapper.Reset();
            AutoMapper.Mapper.Initialize(cfg => { cfg.CreateMissingTypeMaps = true; cfg.ValidateInlineMaps = false; });
            using (var db = new DatabaseFactory())
            {
                var result = Service(db).GetCountingAllQuarterHour(new QuaterHourViewModel { BranchName = "Range", CameraName = "Door", dateFrom = "11/03/2024", dateTo = "12/03/2024" });

                Assert.Equal(new[] { 10, 34 }, result.Countings.Select(c => c.ValueIn));
            }
        }

        [Fact]
        public void AggregationStatusWithoutRunTimeShowsNotAvailable()
        {
            var status = ServerFixture.Composite(new Dictionary<Type, object>()).LimitLastAggregationMaxLength(@"Idle\Branch 1 done");

            Assert.Equal(@"Idle\Branch 1 done", status.AggregationStatus);
            Assert.Equal("N/A", status.LastDataAggregationRunDateTime);
        }
    }
}
