using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver;
using MongoDbStandIn;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The daily part of FFCompositeService.GetFullReportByTimeFrame over the report layer's hourly
    /// documents (CrudService, ReportService) in the MongoDB stand-in on 14396 (App.config's
    /// MongoConnection).
    /// </summary>
    public class FullReportTests
    {
        [Fact]
        public void EachDayCountsTheHoursOfTheCameraFirstLiveLine()
        {
            var mongo = new WireServer(14396, new Store());
            mongo.Start();
            try
            {
                new CrudService(); // the report layer reads its setting and sets its document conventions first, as in the app
                var day1 = new DateTime(2024, 5, 6);
                Func<long, long, int, int, int, int, FFCameraHourlyValue> hour = (camera, line, h, valueIn, valueOut, ot) => new FFCameraHourlyValue
                {
                    CameraId = camera, CheckpointId = line, ValueDateTime = day1.AddHours(h), ValueIn = valueIn, ValueOut = valueOut, OutsideTraffic = ot
                };
                new MongoClient("mongodb://127.0.0.1:14396").GetDatabase("footfallcounter").GetCollection<FFCameraHourlyValue>("FFCameraHourlyValue").InsertMany(new[]
                {
                    hour(41, 8, 10, 5, 4, 20), hour(41, 8, 15, 3, 3, 10), hour(41, 8, 33, 7, 6, 30),
                    hour(41, 7, 11, 100, 100, 100),  // the deleted line
                    hour(42, 8, 10, 50, 50, 50),     // another camera
                    hour(41, 8, 50, 9, 9, 9),        // after the time frame
                });
                var camera = new FFCamera { ID = 41, CameraLineSettings = new List<CameraLineSetting>
                {
                    new CameraLineSetting { ID = 7, LineNumber = 1, IsDeleted = true },
                    new CameraLineSetting { ID = 8, LineNumber = 2 },
                } };
                var ctor = typeof(FFCompositeService).GetConstructors().Single();
                var service = (FFCompositeService)ctor.Invoke(ctor.GetParameters().Select(p => (object)null).ToArray());

                var report = service.GetFullReportByTimeFrame(day1, day1.AddHours(36), 8, 0, 0, "daily", new List<FFCamera> { camera });

                Assert.Equal(new[] { day1, day1.AddDays(1) }, report.Daily.ReportSummary.Select(d => d.DateTime));
                Assert.Equal(new[] { 8, 7 }, report.Daily.ReportSummary.Select(d => d.ValueIn));
                Assert.Equal(new[] { 7, 6 }, report.Daily.ReportSummary.Select(d => d.ValueOut));
                Assert.Equal(new[] { 30, 30 }, report.Daily.ReportSummary.Select(d => d.OutsideTraffic));
                Assert.Empty(report.Hourly.ReportSummary);
            }
            finally
            {
                mongo.Stop();
            }
        }

        [Fact]
        public void EachCameraKeepsItsDailyRowsWhenSeveralAreAsked()
        {
            var mongo = new WireServer(14396, new Store());
            mongo.Start();
            try
            {
                new CrudService();
                var day1 = new DateTime(2024, 5, 6);
                new MongoClient("mongodb://127.0.0.1:14396").GetDatabase("footfallcounter").GetCollection<FFCameraHourlyValue>("FFCameraHourlyValue").InsertMany(new[]
                {
                    new FFCameraHourlyValue { CameraId = 51, CheckpointId = 18, ValueDateTime = day1.AddHours(10), ValueIn = 5, ValueOut = 4, OutsideTraffic = 20 },
                    new FFCameraHourlyValue { CameraId = 52, CheckpointId = 19, ValueDateTime = day1.AddHours(11), ValueIn = 50, ValueOut = 40, OutsideTraffic = 200 },
                });
                var cameras = new List<FFCamera>
                {
                    new FFCamera { ID = 51, CameraLineSettings = new List<CameraLineSetting> { new CameraLineSetting { ID = 18, LineNumber = 1 } } },
                    new FFCamera { ID = 52, CameraLineSettings = new List<CameraLineSetting> { new CameraLineSetting { ID = 19, LineNumber = 1 } } },
                };
                var ctor = typeof(FFCompositeService).GetConstructors().Single();
                var service = (FFCompositeService)ctor.Invoke(ctor.GetParameters().Select(p => (object)null).ToArray());

                var report = service.GetFullReportByTimeFrame(day1, day1.AddHours(12), 8, 0, 0, "daily", cameras);

                Assert.Equal(new[] { 5, 50 }, report.Daily.ReportSummary.Select(d => d.ValueIn));
            }
            finally
            {
                mongo.Stop();
            }
        }
    }
}
