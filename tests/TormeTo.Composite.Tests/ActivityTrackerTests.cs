using System;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The activity tracker job as Bootstrapper joins it: ActivityTrackerService over the area
    /// hourly and marketing tracker repositories, on rows saved in the SQL Server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class ActivityTrackerTests
    {
        readonly ServerFixture f;
        public ActivityTrackerTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("FFAreaHourlies", "MarketingTrackerReports", "MarketingTrackerReportSiteLists");
        }

        static DateTime At(int hour, int minute = 0) => new DateTime(2024, 3, 4, hour, minute, 0);

        [Fact]
        public void ActivitiesCountTheVisitorsOfTheirHoursAndMarkTheirStart()
        {
            // Rows are written in SQL: the stand-in keeps one spelling per column name in a
            // database, and EF reads back the new key as "Id" here and "ID" there.
            using (var db = new TormeToContext())
            {
                int[] values = { 5, 3, -2, 4 };
                const string hourly = "INSERT INTO FFAreaHourlies (AreaId, ValueDateTime, ValueTimestamp, ValueIn, ValueOut) VALUES (@p0, @p1, @p1, @p2, 0)";
                for (int i = 0; i < values.Length; i++)
                    db.Database.ExecuteSqlCommand(hourly, 7L, At(10 + i), values[i]);
                db.Database.ExecuteSqlCommand(hourly, 8L, At(10), 50);
                const string report = "INSERT INTO MarketingTrackerReports (companyID, Name, startDate, endDate, Budget, compare, creationDate, compareTargetID, Initiatives, IsDeleted) VALUES (1, @p0, @p1, @p2, 0, 0, @p1, 0, 0, 0)";
                db.Database.ExecuteSqlCommand(report, "Launch", At(10), At(12));
                db.Database.ExecuteSqlCommand(report, "Late", At(10, 30), At(13));
                db.Database.ExecuteSqlCommand(report, "Elsewhere", At(10), At(12));
                const string site = "INSERT INTO MarketingTrackerReportSiteLists (MarketingTrackerReportID, branchID, areaID, isDeleted) VALUES (@p0, 1, @p1, 0)";
                db.Database.ExecuteSqlCommand(site, 1L, 7L);
                db.Database.ExecuteSqlCommand(site, 2L, 7L);
                db.Database.ExecuteSqlCommand(site, 3L, 8L);
            }

            using (var factory = new DatabaseFactory())
            {
                var service = new ActivityTrackerService(new AreaHourlyRepository(factory),
                    new MarketingTrackerSiteListRepository(factory), new MarketingTrackerReportRepository(factory));
                var tracker = service.GetActivityTracker("04/03/2024 09:00", "04/03/2024 14:00", 7);

                // 10:00 and 11:00 count for Launch (its end hour does not); a negative hour counts 0.
                Assert.Equal(new[] { "Launch", "Late" }, tracker.activityList.Select(a => a.activityName));
                Assert.Equal(new[] { 8, 3 }, tracker.activityList.Select(a => a.visitorCount));
                Assert.Equal("04/03/2024 10:30", tracker.activityList[1].startTime);
                // A start between two hourly rows has no plot line position.
                Assert.Equal(new[] { 0, -1 }, tracker.activityPlotLines.Select(p => p.value));
                Assert.Equal(new[] { 5, 3, 0, 4 }, tracker.AreaHourlyChart.SeriesT.Single().data);
            }
        }
    }
}
