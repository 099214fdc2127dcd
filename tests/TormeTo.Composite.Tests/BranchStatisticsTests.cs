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

        [Fact]
        public void MonthlyTurnInRateIsTheRateOfTheMonthsSums()
        {
            var day1 = new DateTime(DateTime.Now.Year, 1, 2);
            using (var ctx = new TormeToContext())
            {
                var camera = new FFCamera { Serial = "MR-1", BranchId = 9100, DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                ctx.ffCamera.Add(camera);
                ctx.SaveChanges();
                ctx.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = 9100, CompanyId = 1, Date = Utility.ConvertToTimestamp(day1), ValueIn = 10, ValueOut = 10, OutsideTraffic = 100, TurnInRate = 10 });
                ctx.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = 9100, CompanyId = 1, Date = Utility.ConvertToTimestamp(day1.AddDays(1)), ValueIn = 30, ValueOut = 30, OutsideTraffic = 100, TurnInRate = 30 });
                ctx.SaveChanges();
            }

            using (var db = new DatabaseFactory())
            {
                var january = Service(db).GetMonthlyCounting(9100)[1].Single(m => m.Month == "001");

                Assert.Equal(40, january.ValueIn);
                Assert.Equal(200, january.OutsideTraffic);
                Assert.Equal(20.0, january.TurnInRate, 6);
            }
        }

        [Fact]
        public void ACameraIsRankedAmongTheCamerasOfItsCompany()
        {
            var day = new DateTime(2024, 5, 6);
            var ids = new List<long>();
            using (var ctx = new TormeToContext())
            {
                foreach (var valueIn in new[] { 30, 60, 12 })
                {
                    var camera = new FFCamera { Serial = "RK-" + valueIn, CameraName = "Door " + valueIn, CompanyCode = "RK01", BranchId = 9200, DateUpdated = DateTime.UtcNow, UpdatedDateTime = DateTime.UtcNow };
                    ctx.ffCamera.Add(camera);
                    ctx.SaveChanges();
                    ids.Add(camera.ID);
                    ctx.ffReportSummaryDaily.Add(new FFReportSummaryDaily { CameraId = camera.ID, BranchId = 9200, CompanyId = 1, Date = Utility.ConvertToTimestamp(day), ValueIn = valueIn, ValueOut = valueIn, OutsideTraffic = 120 });
                }
                ctx.SaveChanges();
            }

            using (var db = new DatabaseFactory())
            {
                var ranking = Service(db).GetWeeklyStandardTableRankingByCam(ids[0], day, day);

                Assert.Equal(new[] { 2, 3 }, new[] { ranking.ranking, ranking.totalBranch });
                Assert.Equal(new[] { 25f, 50f, 10f }, new[] { ranking.thisStore, ranking.highest, ranking.lowest });
            }
        }
    }
}
