/*
 * Holds queue and serving data for reports and live views. queueCountingViewModel is one
 * per-camera reading and derives an average time per counted object. The two live record types map
 * MongoDB documents through lowercase element names, and CameraQueueLiveData groups both lists
 * under one camera. The other classes carry per-camera, daily and hourly totals, and
 * QueueCountingVM stores a serial's timestamped counts with an upload time set when it is built.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class queueCountingViewModel
    {
        public int lastServeTime { get; set; }
        public float queueTime { get; set; }
        /// <summary>
        /// queueType is a float here, while QueueServeLiveVM keeps QueueType as an int.
        /// </summary>
        public float queueType { get; set; }
        public float serveTime { get; set; }
        public int timestamp { get; set; }
        public DateTime DateTime { get; set; }
        public long CameraId { get; set; }
        public int DateTimeBelong { get; set; }
        /// <summary>
        /// This is the divisor of ValueDecimalAverage, which returns 0 at a count of zero instead
        /// of dividing; for example, queueTime 30, serveTime 60 and a count of 4 give (30 + 60) / 4
        /// = 22.5.
        /// </summary>
        public int TotalObjectCount { get; set; }
        public string CameraSerial { get; set; }
        /// <summary>The local reading time (DateTime) under the name the queue metrics read.</summary>
        public DateTime InvLocalDateTime => DateTime;
        /// <summary>Average time per counted person: (queueTime + serveTime) / TotalObjectCount, 2 places.</summary>
        public double ValueDecimalAverage => TotalObjectCount == 0 ? 0 : Math.Round((double)(queueTime + serveTime) / TotalObjectCount, 2);
    }


    public class QueueServeLiveVM
    {
        /// <summary>
        /// Stored as a BSON ObjectId in the document's _id, so a non-empty value must parse as an
        /// ObjectId.
        /// </summary>
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string _id { get; set; }
        /// <summary>
        /// Each BsonElement string sets the stored field name; renaming the C# property leaves it
        /// alone, but changing the string stops existing documents from mapping onto this property.
        /// </summary>
        [BsonElement("dataID")]
        public long DataID { get; set; }
        [BsonElement("serial")]
        public string Serial { get; set; }
        [BsonElement("lastservetime")]
        public int LastServeTime { get; set; }
        [BsonElement("queuetime")]
        public double QueueTime { get; set; }
        [BsonElement("queuetype")]
        public int QueueType { get; set; }
        [BsonElement("servetime")]
        public double ServeTime { get; set; }
        [BsonElement("timestamp")]
        public int Timestamp { get; set; }
        [BsonElement("offset")]
        public double Offset { get; set; }
        [BsonElement("localtimestamp")]
        public int LocalTimestamp { get; set; }
    }

    public class QueueLengthLiveVM
    {
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string _id { get; set; }
        [BsonElement("serial")]
        public string Serial { get; set; }
        [BsonElement("child")]
        public int Child { get; set; }
        [BsonElement("count")]
        public int Count { get; set; }
        /// <summary>
        /// With Kind Utc the driver returns this value marked as UTC on read, and converts a Local
        /// value to UTC when writing.
        /// </summary>
        [BsonElement("datetime"),BsonDateTimeOptions(Kind = DateTimeKind.Utc)]
        public DateTime ValueDateTime { get; set; }
        [BsonElement("parent")]
        public int Parent { get; set; }
        [BsonElement("queuehead")]
        public int QueueHead { get; set; }
    }

    public class CameraQueueLiveData
    {
        public long CameraID { get; set; }
        public string Serial { get; set; }
        public List<QueueServeLiveVM> QueueServe { get; set; }
        public List<QueueLengthLiveVM> QueueLength { get; set; }
    }

    public class QueueCountingVMs
    {
        public long CameraID { get; set; }
        public DateTime DateTime { get; set; }
        public float ServeDuration { get; set; }
        public float QueueDuration { get; set; }
        public DateTime ServeEndTime { get; set; }
        public DateTime QueueEndTime { get; set; }
        public long BranchId { get; set; } // the branch of CameraID (the data manager filters on it)
    }

    public class DailyQueueCountingVMs
    {
        public long CameraID { get; set; }
        public DateTime DateTime { get; set; }
        public int QueueCount { get; set; }
        public float AverageQueueDuration { get; set; }
        public float AverageServeDuration { get; set; }
        /// <summary>
        /// These three counts split queue durations into below, between and over an interval, and
        /// they are stored as floats.
        /// </summary>
        public float LessIntervalQueueDurationCount { get; set; }
        public float BetweenIntervalQueueDurationCount { get; set; }
        public float OverIntervalQueueDurationCount { get; set; }
    }

    public class HourlyQueueOrderPickupTimeVMs
    {
        public DateTime DateTime { get; set; }
        public int Hour { get; set; }
        public string DateTimeString { get; set; }
        public double QueueTime { get; set; }
        public double OrderingTime { get; set; }
        public double PickUpTime { get; set; }
    }

    public class HourlyVisitorOrderCountVMs
    {
        public DateTime DateTime { get; set; }
        public int Hour { get; set; }
        public string DateTimeString { get; set; }
        public int ValueIn { get; set; }
        public int OrderCount { get; set; }
    }   

    public class QueueCountingVM
    {
        /// <summary>
        /// Every new instance, including one created by a deserializer through this constructor,
        /// takes UploadTime from the local clock; a stored value then replaces it if present.
        /// </summary>
        public QueueCountingVM()
        {
            UploadTime = DateTime.Now;
        }


        /// <summary>
        /// There is no BsonId attribute here; the MongoDB driver maps a property named Id to _id by
        /// convention.
        /// </summary>
        public ObjectId Id { get; set; }

        public string Serial { get; set; }

        /// <summary>
        /// This value is read back as DateTimeKind.Unspecified, so nothing on it marks which clock
        /// it came from.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Unspecified)]
        public DateTime DateTime { get; set; }

        public string DateTimeString { get; set; }
        public List<QueueDataSet> Data { get; set; }
        public int Status { get; set; }
        public DateTime UploadTime { get; set; }
        public int Offset { get; set; }



    }

    /// <summary>
    /// One timestamped count inside QueueCountingVM.Data; its time is read back as
    /// DateTimeKind.Unspecified as well.
    /// </summary>
    public class QueueDataSet
    {
        [BsonDateTimeOptions(Kind = DateTimeKind.Unspecified)]
        public DateTime DateTime { get; set; }
        public int Count { get; set; }
    }
}
