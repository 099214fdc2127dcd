using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A live counting document ("live_counting") of one counter.
    /// </summary>
    public class LiveCountingVM
    {
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string _id { get; set; }
        public string Serial { get; set; }
        public long Timestamp { get; set; }
        public int ValueIn { get; set; }
    }

    /// <summary>
    /// A live drive-through document ("live_drivethru") of one counter.
    /// </summary>
    public class DriveThroughVM
    {
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string _id { get; set; }
        public string Serial { get; set; }
        public long Timestamp { get; set; }
        public long LocalTimestamp { get; set; }
    }

    /// <summary>
    /// A live smart-bin document ("live_dustbin"): the sensor's distance to the bin's content.
    /// </summary>
    public class DustbinLiveVM
    {
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string _id { get; set; }
        public string SensorID { get; set; }
        public double BinDistance { get; set; }
        public long Timestamp { get; set; }
        public long LocalTimestamp { get; set; }
    }

    /// <summary>
    /// A washroom reset trigger ("live_washroomreset_trigger"): when the counter's washroom was
    /// last cleaned.
    /// </summary>
    public class WashroomResetLogVM
    {
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string _id { get; set; }
        public string Serial { get; set; }
        public long LastCleanTimestamp { get; set; }
    }
}
