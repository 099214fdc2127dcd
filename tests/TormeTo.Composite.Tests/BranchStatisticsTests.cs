using System;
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
    /// Branch dashboards of FFCompositeService over the cameras and daily summaries saved in the
    /// SQL Server stand-in, through FFCameraService and FFReportSummaryDailyService.
    /// </summary>
    [Collection("SqlServer")]
    public class BranchStatisticsTests
    {
        readonly ServerFixture f;
        public BranchStatisticsTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("FFCameras", "FFReportSummaryDailies");
        }

        static FFCompositeService Service(DatabaseFactory db)
        {
            var unitOfWork = new UnitOfWork(db);
            var cameras = new FFCameraService(new FFCameraRepository(db), unitOfWork);
            var daily = new FFReportSummaryDailyService(new FFReportSummaryDailyRepository(db), null, new FFCameraRepository(db),
                null, null, null, null, null, null, null, null, null, unitOfWork);
            var ctor = typeof(FFCompositeService).GetConstructors().Single();
            return (FFCompositeService)ctor.Invoke(ctor.GetParameters()
                .Select(p => p.ParameterType == typeof(IFFCameraService) ? cameras
                           : p.ParameterType == typeof(IFFReportSummaryDailyService) ? (object)daily : null).ToArray());
        }

        [Fact]
        public void WeekComparisonOfABranchWithoutCamerasIsEmpty()
        {
            using (var db = new DatabaseFactory())
            {
                var statistics = Service(db).CompareGetDailyCounting(9001);

                Assert.Empty(statistics.Cameras);
                Assert.Equal(0, statistics.ThisWeekTotal);
                Assert.Equal(0, statistics.LastWeekTotal);
            }
        }
    }
}
