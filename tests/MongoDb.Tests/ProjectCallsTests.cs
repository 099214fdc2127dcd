using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using Xunit;

namespace MongoDb.Tests
{
    /// <summary>The calls 006's Mongo code makes (MongoService.GetListFromMongo, the drive-through
    /// repository, EslTrackerRepository.GetTagDwell, the hourly/minute/day value code, the
    /// missing-report bookkeeping and the PSM zone lookup), made with the served driver against
    /// the stand-in. They move onto the project's own classes once those compile.</summary>
    public class ProjectCallsTests
    {
        public class LiveRow
        {
            public ObjectId Id { get; set; }
            public string Serial { get; set; }
            public long Timestamp { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void LiveDashboardQueryReturnsTheSerialsInTheWindowNewestFirst()
        {
            using (var standIn = new StandIn())
            {
                var collection = standIn.Database.GetCollection<LiveRow>("live_drivethru");
                collection.InsertMany(new[]
                {
                    new LiveRow { Serial = "A1", Timestamp = 100, Count = 1 },
                    new LiveRow { Serial = "A1", Timestamp = 300, Count = 2 },
                    new LiveRow { Serial = "B2", Timestamp = 200, Count = 3 },
                    new LiveRow { Serial = "B2", Timestamp = 900, Count = 4 },
                    new LiveRow { Serial = "C3", Timestamp = 150, Count = 5 },
                });
                IEnumerable<string> serials = new List<string> { "A1", "B2" }.Select(s => s);
                long start = 100, end = 300;

                // MongoService.GetListFromMongo and DriveThroughMongoRepository.GetDriveThroughLive
                var unordered = collection.AsQueryable().Where(x => serials.Contains(x.Serial) && x.Timestamp >= start && x.Timestamp <= end).ToList();
                var newestFirst = collection.AsQueryable().Where(x => serials.Contains(x.Serial) && x.Timestamp >= start && x.Timestamp <= end).OrderByDescending(o => o.Timestamp).ToList();

                Assert.Equal(new[] { 1, 2, 3 }, unordered.Select(x => x.Count).OrderBy(c => c));
                Assert.Equal(new[] { 2, 3, 1 }, newestFirst.Select(x => x.Count));
            }
        }

        [BsonIgnoreExtraElements]
        public class EslDwell
        {
            public DateTime DateTime { get; set; }
            public string TagSerial { get; set; }
            public double PasserBy { get; set; }
            public double Engagement { get; set; }
            public double AvgDwell { get; set; }
        }

        /// <summary>The pipeline EslTrackerRepository.GetTagDwell builds, stage for stage.</summary>
        static List<EslDwell> GetTagDwell(IMongoDatabase database, double threshold, DateTime fromDate, DateTime? toDate, bool inHourly, long branchId, string serial)
        {
            var range = new BsonDocument().Add("$gte", new BsonDateTime(fromDate)).Add("$lt", new BsonDateTime(toDate.HasValue ? toDate.Value.AddDays(1) : fromDate.AddDays(1)));
            var matchClause = branchId != 0 ? new BsonDocument("$match", new BsonDocument().Add("BranchID", branchId).Add("Datetime", range))
                : new BsonDocument("$match", new BsonDocument().Add("Serial", serial).Add("Datetime", range));
            var unwindClause = new BsonDocument("$unwind", "$ESLTagDwell");
            var projectClause = new BsonDocument("$project", new BsonDocument()
                .Add("date", new BsonDocument().Add("$dateFromString", new BsonDocument().Add("dateString", new BsonDocument().Add("$dateToString",
                    new BsonDocument().Add("format", inHourly ? "%Y-%m-%d %H:00:00" : "%Y-%m-%d").Add("date", "$Datetime")))))
                .Add("serial", "$ESLTagDwell.Serial")
                .Add("dwell", "$ESLTagDwell.DwellTime")
                .Add("IsPasserBy", new BsonDocument().Add("$cond", new BsonArray().Add(new BsonDocument().Add("$lt", new BsonArray().Add("$ESLTagDwell.DwellTime").Add(threshold))).Add(1d).Add(0d)))
                .Add("IsEngage", new BsonDocument().Add("$cond", new BsonArray().Add(new BsonDocument().Add("$gte", new BsonArray().Add("$ESLTagDwell.DwellTime").Add(threshold))).Add(1d).Add(0d))));
            var groupClause = new BsonDocument("$group", new BsonDocument()
                .Add("_id", new BsonDocument().Add("Date", "$date").Add("Tag", "$serial"))
                .Add("AvgDwell", new BsonDocument().Add("$avg", new BsonDocument().Add("$cond", new BsonArray()
                    .Add(new BsonDocument().Add("$gte", new BsonArray().Add("$dwell").Add(threshold))).Add("$dwell").Add(BsonNull.Value))))
                .Add("PasserByCount", new BsonDocument().Add("$sum", "$IsPasserBy"))
                .Add("EngageCount", new BsonDocument().Add("$sum", "$IsEngage")));
            var projectClause2 = new BsonDocument("$project", new BsonDocument()
                .Add("_id", 0d).Add("DateTime", "$_id.Date").Add("TagSerial", "$_id.Tag").Add("PasserBy", "$PasserByCount").Add("Engagement", "$EngageCount")
                .Add("AvgDwell", new BsonDocument().Add("$ifNull", new BsonArray().Add("$AvgDwell").Add(0d))));
            var pipeline = (PipelineDefinition<BsonDocument, EslDwell>)new[] { matchClause, unwindClause, projectClause, groupClause, projectClause2 };
            var dwellTime = new List<EslDwell>();
            var cursor = database.GetCollection<BsonDocument>("esl_blob_track").Aggregate(pipeline, new AggregateOptions { AllowDiskUse = true });
            while (cursor.MoveNext()) dwellTime.AddRange(cursor.Current);
            return dwellTime;
        }

        static BsonDocument Track(long branch, string serial, DateTime at, params object[] tagDwells)
        {
            var dwells = new BsonArray();
            for (int i = 0; i < tagDwells.Length; i += 2)
                dwells.Add(new BsonDocument { { "Serial", (string)tagDwells[i] }, { "DwellTime", (double)tagDwells[i + 1] } });
            return new BsonDocument { { "BranchID", branch }, { "Serial", serial }, { "Datetime", at }, { "ESLTagDwell", dwells } };
        }

        [Fact]
        public void EslTagDwellGroupsPassersByAndEngagementPerTagAndBucket()
        {
            using (var standIn = new StandIn())
            {
                var day = new DateTime(2021, 8, 24, 0, 0, 0, DateTimeKind.Utc);
                standIn.Database.GetCollection<BsonDocument>("esl_blob_track").InsertMany(new[]
                {
                    Track(6073, "0F7D2298", day.AddHours(10).AddMinutes(5), "T1", 2.0, "T2", 10.0),
                    Track(6073, "0F7D2298", day.AddHours(10).AddMinutes(40), "T1", 8.0, "T2", 1.0),
                    Track(6073, "0F7D2298", day.AddHours(11), "T1", 1.0),
                    Track(6073, "0F7D2298", day.AddDays(1).AddHours(9), "T1", 20.0),
                    Track(9999, "0F7D2298", day.AddHours(10), "T1", 30.0),
                });

                var daily = GetTagDwell(standIn.Database, 5, day, null, false, 6073, null).OrderBy(r => r.TagSerial).ToList();
                var hourly = GetTagDwell(standIn.Database, 5, day, day.AddDays(1), true, 0, "0F7D2298");

                Assert.Equal(2, daily.Count);
                Assert.All(daily, r => Assert.Equal(day, r.DateTime.ToUniversalTime()));
                Assert.Equal(new object[] { "T1", 2.0, 1.0, 8.0 }, new object[] { daily[0].TagSerial, daily[0].PasserBy, daily[0].Engagement, daily[0].AvgDwell });
                Assert.Equal(new object[] { "T2", 1.0, 1.0, 10.0 }, new object[] { daily[1].TagSerial, daily[1].PasserBy, daily[1].Engagement, daily[1].AvgDwell });

                var t1At11 = hourly.Single(r => r.TagSerial == "T1" && r.DateTime.ToUniversalTime() == day.AddHours(11));
                Assert.Equal(0.0, t1At11.AvgDwell); // no engagement: the null average turns into 0
                Assert.Equal(1.0, t1At11.PasserBy);
                Assert.Equal(4, hourly.Count); // T1 (both branches) and T2 at 10:00, T1 at 11:00, T1 next day 09:00
            }
        }
    }
}
