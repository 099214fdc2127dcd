using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The area daily counting job (ReportController.GetAreaDailyCounting): a branch's camera
    /// hourly values turned into area hours through the area configuration saved in the SQL Server
    /// stand-in, by FFCompositeService.FilterAreaHourlyData over AreaConfigurationService.
    /// </summary>
    [Collection("SqlServer")]
    public class AreaHourlyTests
    {
        readonly ServerFixture f;
        public AreaHourlyTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("FFAreas", "CameraLineSettings", "AreaConfigurationSettings");
        }

        static DateTime At(int hour) => new DateTime(2024, 3, 4, hour, 0, 0);

        [Fact]
        public void InLinesCountForTheirAreaAndLineTwoCountsTheOtherWay()
        {
            using (var db = new TormeToContext())
            {
                // Keys are given in SQL: the stand-in keeps one spelling of ID/Id per database.
                db.Database.ExecuteSqlCommand("INSERT INTO FFAreas (Id, Name, BranchId, MinDwellThreshold, MaxDwellThreshold, MinDwellExclude, MaxDwellExclude, IsDeleted, TargetVisitorCount) VALUES (1, 'Entrance', 5, 0, 0, 0, 0, 0, 0), (2, 'Elsewhere', 6, 0, 0, 0, 0, 0, 0)");
                db.Database.ExecuteSqlCommand("INSERT INTO CameraLineSettings (ID, Name, LineNumber, IsDeleted, CameraId) VALUES (1, 'Line 1', 1, 0, 10), (2, 'Line 2', 2, 0, 11), (3, 'Line 1', 1, 0, 12), (4, 'Line 1', 1, 0, 13)");
                // camera 12 is an out line of the area, camera 13's setting is deleted, area 2 is another branch's
                db.Database.ExecuteSqlCommand("INSERT INTO AreaConfigurationSettings (ID, CameraLineId, AreaId, IsInLine, IsDeleted) VALUES (1, 1, 1, 1, 0), (2, 2, 1, 1, 0), (3, 3, 1, 0, 0), (4, 4, 1, 1, 1), (5, 1, 2, 1, 0)");
            }

            var hourly = new List<FFCameraHourlyValue>
            {
                new FFCameraHourlyValue { CameraId = 10, ValueDateTime = At(10), ValueIn = 5, ValueOut = 2 },
                new FFCameraHourlyValue { CameraId = 11, ValueDateTime = At(10), ValueIn = 1, ValueOut = 4 },
                new FFCameraHourlyValue { CameraId = 12, ValueDateTime = At(10), ValueIn = 100, ValueOut = 100 },
                new FFCameraHourlyValue { CameraId = 13, ValueDateTime = At(10), ValueIn = 100, ValueOut = 100 },
                new FFCameraHourlyValue { CameraId = 10, ValueDateTime = At(11), ValueIn = 3, ValueOut = 0 },
            };

            using (var db = new DatabaseFactory())
            {
                var configs = new AreaConfigurationService(new AreaConfigurationRepository(db), new UnitOfWork(db));
                var ctor = typeof(FFCompositeService).GetConstructors().Single();
                var service = (FFCompositeService)ctor.Invoke(ctor.GetParameters()
                    .Select(p => p.ParameterType == typeof(IAreaConfigurationService) ? configs : null).ToArray());

                var areaHours = service.FilterAreaHourlyData(hourly, 5).OrderBy(o => o.ValueDateTime).ToList();

                Assert.Equal(new long[] { 1, 1 }, areaHours.Select(a => a.AreaId));
                Assert.Equal("Entrance", areaHours[0].AreaName);
                Assert.Equal(new[] { 10, 11 }, areaHours.Select(a => a.Hour));
                Assert.Equal(new[] { 5 + 4, 3 }, areaHours.Select(a => a.ValueIn));
                Assert.Equal(new[] { 2 + 1, 0 }, areaHours.Select(a => a.ValueOut));
            }
        }
    }
}
