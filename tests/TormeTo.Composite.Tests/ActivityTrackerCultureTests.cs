using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The activity tracker on a server whose culture writes dates with dots (de-DE): the times it
    /// lists for an area's activity are sent back as the tracker's window, as the page does.
    /// </summary>
    [Collection("SqlServer")]
    public class ActivityTrackerCultureTests
    {
        readonly ServerFixture f;
        public ActivityTrackerCultureTests(ServerFixture f)
        {
            this.f = f;
            f.CreateTables("FFAreaHourlies", "MarketingTrackerReports", "MarketingTrackerReportSiteLists");
        }

        [Fact]
        public void TheListedTimesOfAnActivityAreTakenBackUnderADottedCulture()
        {
            // A report key of its own, so the report keys ActivityTrackerTests counts on stay free.
            using (var db = new TormeToContext())
            {
                db.Database.ExecuteSqlCommand("SET IDENTITY_INSERT MarketingTrackerReports ON; INSERT INTO MarketingTrackerReports (ID, companyID, Name, startDate, endDate, Budget, compare, creationDate, compareTargetID, Initiatives, IsDeleted) VALUES (9001, 1, @p0, @p1, @p2, 0, 0, @p1, 0, 0, 0); SET IDENTITY_INSERT MarketingTrackerReports OFF",
                    "Sale", new DateTime(2024, 5, 6, 9, 0, 0), new DateTime(2024, 5, 6, 18, 0, 0));
                db.Database.ExecuteSqlCommand("INSERT INTO MarketingTrackerReportSiteLists (MarketingTrackerReportID, branchID, areaID, isDeleted) VALUES (9001, 1, 9, 0)");
            }

            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var factory = new DatabaseFactory())
                {
                    var service = new ActivityTrackerService(new AreaHourlyRepository(factory),
                        new MarketingTrackerSiteListRepository(factory), new MarketingTrackerReportRepository(factory));
                    var listed = service.GetActivityTrackerbyAreaID(9).Single();
                    Assert.Equal("06/05/2024 09:00", listed.startTime);

                    var tracked = service.GetActivityTracker(listed.startTime, listed.endTime, 9).activityList.Single();
                    Assert.Equal(new[] { "06/05/2024 09:00", "06/05/2024 18:00" }, new[] { tracked.startTime, tracked.endTime });
                    Assert.Equal("Sale", service.GetActivityTracker(tracked.startTime, tracked.endTime, 9).activityList.Single().activityName);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
