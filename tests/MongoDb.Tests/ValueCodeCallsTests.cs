using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;
using Xunit;

namespace MongoDb.Tests
{
    /// <summary>The hourly/minute/day value code of FFCompositeService (find with filters, the day
    /// value upsert, the GenerateMissingReport insert and remove) and the PSM zone lookup of
    /// FensaTixController, made with the served driver against the stand-in.</summary>
    public class ValueCodeCallsTests
    {
        public class HourlyValue
        {
            public ObjectId Id { get; set; }
            public long CameraId { get; set; }
            public long CheckpointId { get; set; }
            public long DateTime { get; set; }
            public int ValueIn { get; set; }
        }

        [Fact]
        public void HourlyValueFiltersSelectCameraCheckpointAndTickRangeAcrossBatches()
        {
            using (var standIn = new StandIn())
            {
                var collection = standIn.Database.GetCollection<HourlyValue>("FFCameraHourlyValue");
                var start = new DateTime(2024, 3, 1);
                var rows = new List<HourlyValue>();
                for (int h = 0; h < 24 * 10; h++)
                    foreach (var camera in new long[] { 1, 2, 3 })
                        rows.Add(new HourlyValue { CameraId = camera, CheckpointId = camera == 2 && h % 2 == 0 ? 20 : 10, DateTime = start.AddHours(h).Ticks, ValueIn = h });
                collection.InsertMany(rows);
                var f = Builders<HourlyValue>.Filter;
                var end = start.AddDays(5);

                var oneCamera = collection.Find(f.And(f.Eq(x => x.CameraId, 2L), f.Eq(x => x.CheckpointId, 10L), f.Gte(x => x.DateTime, start.AddDays(1).Ticks), f.Lte(x => x.DateTime, end.Ticks))).ToList();
                var someCameras = collection.Find(f.And(f.In(x => x.CameraId, new long[] { 1, 3 }), f.Gte(x => x.DateTime, start.Ticks), f.Lte(x => x.DateTime, end.Ticks))).ToList();
                var allOfThem = collection.Find(f.In(x => x.CameraId, new long[] { 1, 2, 3 })).ToList();

                Assert.Equal(Enumerable.Range(25, 96).Where(h => h % 2 == 1), oneCamera.Select(x => x.ValueIn));
                Assert.Equal(2 * 121, someCameras.Count);
                Assert.DoesNotContain(someCameras, x => x.CameraId == 2);
                Assert.Equal(720, allOfThem.Count); // more than a first batch: the rest comes by getMore
            }
        }

        [Fact]
        public void PsmZoneLookupTakesTheNewestConfigOfTheBranch()
        {
            using (var standIn = new StandIn())
            {
                var collection = standIn.Database.GetCollection<BsonDocument>("SiteSoftwareContainer");
                collection.InsertMany(new[]
                {
                    new BsonDocument { { "FF_BranchId", "7" }, { "type", "psm_zone" }, { "createTime", new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc) }, { "config", new BsonArray { 1 } } },
                    new BsonDocument { { "FF_BranchId", "7" }, { "type", "psm_zone" }, { "createTime", new DateTime(2024, 2, 1, 0, 0, 0, DateTimeKind.Utc) }, { "config", new BsonArray { 2 } } },
                    new BsonDocument { { "FF_BranchId", "7" }, { "type", "other" }, { "createTime", new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc) }, { "config", new BsonArray { 3 } } },
                    new BsonDocument { { "FF_BranchId", "8" }, { "type", "psm_zone" }, { "createTime", new DateTime(2024, 4, 1, 0, 0, 0, DateTimeKind.Utc) }, { "config", new BsonArray { 4 } } },
                });
                var filter = Builders<BsonDocument>.Filter.And(Builders<BsonDocument>.Filter.Eq("FF_BranchId", "7"), Builders<BsonDocument>.Filter.Eq("type", "psm_zone"));

                var newest = collection.Find(filter).Sort(Builders<BsonDocument>.Sort.Descending("createTime")).FirstOrDefault();
                var older = collection.Find(filter).Sort(Builders<BsonDocument>.Sort.Descending("createTime")).Skip(1).Limit(5)
                    .Project(Builders<BsonDocument>.Projection.Include("config").Exclude("_id")).ToList();

                Assert.Equal(new BsonArray { 2 }, newest["config"]);
                Assert.Equal(new[] { new BsonDocument("config", new BsonArray { 1 }) }, older);
            }
        }

        public class DayValue
        {
            public ObjectId Id { get; set; }
            public long CameraId { get; set; }
            public DateTime Date { get; set; }
            public int ValueIn { get; set; }
        }

        [Fact]
        public void DayValueUpsertInsertsOnceThenReplacesInPlace()
        {
            using (var standIn = new StandIn())
            {
                var collection = standIn.Database.GetCollection<DayValue>("FFCameraDayValue");
                var day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
                Func<DayValue, WriteModel<DayValue>> upsert = a =>
                {
                    var filter = Builders<DayValue>.Filter.And(Builders<DayValue>.Filter.Eq(x => x.CameraId, a.CameraId), Builders<DayValue>.Filter.Eq(x => x.Date, a.Date));
                    return new ReplaceOneModel<DayValue>(filter, a) { IsUpsert = true };
                };

                var first = collection.BulkWrite(new[] { new DayValue { Id = ObjectId.GenerateNewId(), CameraId = 1, Date = day, ValueIn = 5 }, new DayValue { Id = ObjectId.GenerateNewId(), CameraId = 2, Date = day, ValueIn = 6 } }.Select(upsert));
                var stored = collection.Find(x => x.CameraId == 1 && x.Date == day).FirstOrDefault();
                stored.ValueIn = 50;
                var second = collection.BulkWrite(new[] { stored }.Select(upsert));

                Assert.Equal(2, first.Upserts.Count);
                Assert.Equal(new long[] { 0, 1, 1 }, new[] { second.Upserts.Count, second.MatchedCount, second.ModifiedCount });
                Assert.Equal(new[] { 50, 6 }, collection.Find(Builders<DayValue>.Filter.Empty).SortBy(x => x.CameraId).ToList().Select(x => x.ValueIn));
            }
        }

        public class MissingReport
        {
            public ObjectId Id { get; set; }
            public long cameraGroupId { get; set; }
            public DateTime dateStart { get; set; }
            public int checkpointThreshold { get; set; }
            public int status { get; set; }
        }

        [Fact]
        public void MissingReportBookkeepingFindsPendingAndRemovesOnlyFinished()
        {
            using (var standIn = new StandIn())
            {
                var collection = standIn.Database.GetCollection<MissingReport>("GenerateMissingReport");
                var start = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
                var f = Builders<MissingReport>.Filter;
                Func<int, FilterDefinition<MissingReport>> key = status => f.And(f.Eq(x => x.status, status), f.Eq(x => x.checkpointThreshold, 4), f.Eq(x => x.dateStart, start), f.Eq(x => x.cameraGroupId, 9L));
                collection.InsertMany(new[]
                {
                    new MissingReport { cameraGroupId = 9, dateStart = start, checkpointThreshold = 4, status = 0 },
                    new MissingReport { cameraGroupId = 9, dateStart = start, checkpointThreshold = 4, status = 1 },
                    new MissingReport { cameraGroupId = 9, dateStart = start, checkpointThreshold = 4, status = 1 },
                    new MissingReport { cameraGroupId = 8, dateStart = start, checkpointThreshold = 4, status = 1 },
                });

                bool exist = collection.Find(key(0)).FirstOrDefault() != null;
                var removed = collection.DeleteMany(key(1));

                Assert.True(exist);
                Assert.Equal(2, removed.DeletedCount);
                Assert.Equal(new[] { 0, 1 }, collection.Find(f.Empty).ToList().Select(x => x.status).OrderBy(s => s));
            }
        }

        [Fact]
        public void DriverThatHandshakesOverOpMsgIsServedToo()
        {
            using (var standIn = new StandIn(s => s.ServerApi = new ServerApi(ServerApiVersion.V1)))
            {
                var collection = standIn.Database.GetCollection<BsonDocument>("live_counting");
                collection.InsertOne(new BsonDocument { { "Serial", "S1" }, { "Timestamp", 10L } });
                collection.UpdateOne(Builders<BsonDocument>.Filter.Eq("Serial", "S1"), Builders<BsonDocument>.Update.Inc("Timestamp", 5L));
                collection.UpdateOne(Builders<BsonDocument>.Filter.Eq("Serial", "S2"), Builders<BsonDocument>.Update.Set("Timestamp", 1L).SetOnInsert("Count", 0), new UpdateOptions { IsUpsert = true });

                var all = collection.Find(Builders<BsonDocument>.Filter.Empty).Sort(Builders<BsonDocument>.Sort.Ascending("Serial")).Project(Builders<BsonDocument>.Projection.Exclude("_id")).ToList();

                Assert.Equal(new[] { BsonDocument.Parse("{ Serial: 'S1', Timestamp: NumberLong(15) }"), BsonDocument.Parse("{ Serial: 'S2', Timestamp: NumberLong(1), Count: 0 }") }, all);
            }
        }
    }
}
