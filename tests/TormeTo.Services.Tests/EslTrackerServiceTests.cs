using System;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.Services.MongoService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// The ESL tracker's daily dwell of a branch's shelf-label tags, aggregated by the MongoDB
    /// stand-in ("MongoConnection" in App.config) through EslTrackerService and its repository.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class EslTrackerServiceTests
    {
        private static BsonDocument Reading(long branchId, DateTime at, params (string tag, double dwell)[] dwells)
        {
            return new BsonDocument { { "BranchID", branchId }, { "Serial", "ESL-READER" }, { "Datetime", at },
                { "ESLTagDwell", new BsonArray(dwells.Select(d => new BsonDocument { { "Serial", d.tag }, { "DwellTime", d.dwell } })) } };
        }

        [Fact]
        public void DailyDwellSplitsPassersByFromEngagedAndAveragesTheEngaged()
        {
            var day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
            new MongoClient("mongodb://127.0.0.1:14392").GetDatabase("footfallcounter").GetCollection<BsonDocument>("esl_blob_track").InsertMany(new[]
            {
                Reading(77, day.AddHours(10), ("TAG-A", 2), ("TAG-A", 10), ("TAG-B", 1)),
                Reading(77, day.AddHours(15), ("TAG-A", 20)),
                Reading(77, day.AddDays(1).AddHours(9), ("TAG-A", 30)),
                Reading(78, day.AddHours(11), ("TAG-A", 40)),
            });

            using (var factory = new DatabaseFactory())
            {
                var service = new EslTrackerService(new EslTrackerRepository(), new EslTagRepository(factory));
                var dwell = service.GetEslDailyDwellTime(5, day, null, branchId: 77).OrderBy(d => d.TagSerial).ToList();

                Assert.Equal(new[] { "TAG-A", "TAG-B" }, dwell.Select(d => d.TagSerial));
                Assert.Equal((1d, 2d, 15d), (dwell[0].PasserBy, dwell[0].Engagement, dwell[0].AvgDwell));
                Assert.Equal((1d, 0d, 0d), (dwell[1].PasserBy, dwell[1].Engagement, dwell[1].AvgDwell));
            }
        }
    }
}
