/*
 * Reads footfall counter data from MongoDB and sums up electronic shelf label tag dwell times, per
 * day or per hour. It uses one aggregation pipeline on the "esl_blob_track" collection. The
 * pipeline filters by branch or counter serial and a date range, then splits each document into
 * one record per tag. It marks each record as a passer-by or an engagement against a dwell
 * threshold, then groups by time bucket and tag. The whole result set is buffered into a list.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.MongoModels;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace TormeTo.Repositories
{
    public class EslTrackerRepository
    {
        IMongoDatabase database;
        /// <summary>
        /// Each repository instance builds its own client. It uses the "MongoConnection" app
        /// setting when present, otherwise the driver's parameterless default.
        /// </summary>
        MongoClient client = (ConfigurationManager.AppSettings["MongoConnection"] != null ? new MongoClient(ConfigurationManager.AppSettings["MongoConnection"]) : new MongoClient());

        public EslTrackerRepository()
        {
            database = client.GetDatabase("footfallcounter");
        }

        /// <summary>
        /// A non-zero branchId filters on BranchID and ignores serial; only branchId 0 filters on
        /// Serial. The date window starts at fromDate, inclusive. Its exclusive end is toDate plus
        /// one day, so toDate's whole day is included; without toDate, only fromDate's day is
        /// covered.
        /// </summary>
        public List<EslDwellViewModel> GetTagDwell(double threshold, DateTime fromDate, DateTime? toDate, bool inHourly = false, long branchId = 0, string serial = null)
        {
            //e.g. { "BranchID": 6073, Datetime: {$gte: new Date('2021-8-24'), $lt: new Date('2021-8-25')} } }
            //OR { $match: { "Serial": "0F7D2298", Datetime: {$gte: new Date('2021-8-29'), $lt: new Date('2021-8-30')} } }

            var matchClause = branchId != 0 ?
                new BsonDocument("$match",
                new BsonDocument()
                .Add("BranchID", branchId)
                .Add("Datetime", new BsonDocument()
                        .Add("$gte", new BsonDateTime(fromDate))
                        .Add("$lt", new BsonDateTime(toDate.HasValue ? toDate.Value.AddDays(1) : fromDate.AddDays(1))))) :

                new BsonDocument("$match",
                new BsonDocument()
                .Add("Serial", serial)
                .Add("Datetime", new BsonDocument()
                        .Add("$gte", new BsonDateTime(fromDate))
                        .Add("$lt", new BsonDateTime(toDate.HasValue ? toDate.Value.AddDays(1) : fromDate.AddDays(1)))));

            // Emits one record per element of the ESLTagDwell array, so each tag reading is
            // classified and grouped on its own.
            var unwindClause = new BsonDocument("$unwind", "$ESLTagDwell");

            // Formatting Datetime to a string and parsing it back cuts the timestamp down to the
            // day or the hour, so the later group merges readings within that bucket. Each record
            // gets exactly one of IsPasserBy or IsEngage set to 1: below threshold counts as
            // passer-by, threshold or above as engagement.
            var projectClause = new BsonDocument("$project",
                                new BsonDocument()
                                .Add("date", new BsonDocument()
                                            .Add("$dateFromString",
                                            new BsonDocument()
                                            .Add("dateString",
                                            new BsonDocument()
                                            .Add("$dateToString",
                                                new BsonDocument()
                                                .Add("format", inHourly ? "%Y-%m-%d %H:00:00" : "%Y-%m-%d")
                                                .Add("date", "$Datetime"))))) //default "%Y-%m-%d 00:00:00"
                                .Add("serial", "$ESLTagDwell.Serial")
                                .Add("dwell", "$ESLTagDwell.DwellTime")
                                .Add("IsPasserBy", new BsonDocument().Add("$cond",
                                                    new BsonArray().Add(new BsonDocument()
                                                        .Add("$lt", new BsonArray().Add("$ESLTagDwell.DwellTime").Add(threshold)))
                                                .Add(1d)
                                                .Add(0d)))
                                .Add("IsEngage", new BsonDocument().Add("$cond",
                                                    new BsonArray().Add(new BsonDocument()
                                                        .Add("$gte", new BsonArray().Add("$ESLTagDwell.DwellTime").Add(threshold)))
                                                .Add(1d)
                                                .Add(0d)))
                                );

            // Averages only engaged dwell times, because $avg skips the null given to passers-by.
            // Example: dwells 2, 5 and 9 with threshold 4 give PasserByCount 1, EngageCount 2 and
            // AvgDwell 7.
            var groupClause = new BsonDocument("$group",
                                new BsonDocument()
                                .Add("_id", new BsonDocument()
                                            .Add("Date", "$date")
                                            .Add("Tag", "$serial"))
                                .Add("AvgDwell", new BsonDocument().Add("$avg",
                                                    new BsonDocument().Add("$cond",
                                                    new BsonArray()
                                                        .Add(new BsonDocument().Add("$gte", new BsonArray().Add("$dwell").Add(threshold)))
                                                        .Add("$dwell")
                                                        .Add(BsonNull.Value))))
                                .Add("PasserByCount", new BsonDocument().Add("$sum", "$IsPasserBy"))
                                .Add("EngageCount", new BsonDocument().Add("$sum", "$IsEngage"))
                                );

            // Output field names must match EslDwellViewModel's properties, because the driver
            // deserializes each result document into that type.
            var projectClause2 = new BsonDocument("$project",
                                new BsonDocument()
                                .Add("_id", 0d)
                                .Add("DateTime", "$_id.Date")
                                .Add("TagSerial", "$_id.Tag")
                                .Add("PasserBy", "$PasserByCount")
                                .Add("Engagement", "$EngageCount")
                                .Add("AvgDwell", new BsonDocument().Add("$ifNull", new BsonArray().Add("$AvgDwell").Add(0d)))  /*if null is returned (when there is no engagement), return 0*/
                                );

            // The stages run in array order; the match stage must come first so the unwind and
            // grouping only see the requested branch or serial and date range.
            var pipeline = (PipelineDefinition<EslBlobTrack, EslDwellViewModel>)new[] { matchClause, unwindClause, projectClause, groupClause, projectClause2 };

            // Lets the server spill large $group work to disk instead of failing at its in-memory
            // limit.
            var aggregateOptions = new AggregateOptions { AllowDiskUse = true };

            List<EslDwellViewModel> dwellTime = new List<EslDwellViewModel>();

            try
            {
                var collection = database.GetCollection<EslBlobTrack>("esl_blob_track");
                var cursor = collection.Aggregate(pipeline, aggregateOptions);

                // Each MoveNext fetches the next batch from the server, and Current holds that
                // batch's documents.
                while (cursor.MoveNext())
                {
                    dwellTime.AddRange(cursor.Current);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return dwellTime;
        }
    }
}
