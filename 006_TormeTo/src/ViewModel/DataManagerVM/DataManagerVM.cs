/*
 * Defines camera event and occupancy records, with derived properties that key each record by its
 * local day and local hour. CameraEventLog falls back to computing its duration from numeric start
 * and end times. CameraOccupancyVM nests its counts as DateTimeData, RegionData, PeopleTypeData
 * and ObjectData, and sums them when no total is set.
 */
using MongoDB.Bson;
using Newtonsoft.Json;
using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.ViewModel.DataManagerVM
{

    /* This class is being used for CameraEventLog, CameraHourly, CameraDaily */
    public class CameraEventLog
    {
        public DateTime EventStartUTCTime { get; set; }			
		public DateTime EventEndUTCTime { get; set; }
        public DateTime EventStartLocalTime { get; set; }
        public DateTime EventEndLocalTime { get; set; }
        public CameraRawMetricType MetricId { get; set; }
        public int RoiId { get; set; }
        public String CameraSerial { get; set; }
        public Int32 PeopleId { get; set; }
        public DateTime UploadedLocalDateTime { get; set; }
        public DateTime UploadedUTCDateTime { get; set; }
        public Int64 EventStartTime { get; set; }
        public Int64 EventEndTime { get; set; }
        public int PeopleTypeID { get; set; }
        public int TotalObjectCount { get; set; }
        /// <summary>
        /// Both keys truncate the local start time: a start at 14:37 gives that day at 00:00 here
        /// and at 14:00 for ValueDateTime.
        /// </summary>
        public DateTime ValueTimestamp { get => EventStartLocalTime.Date; }
        public DateTime ValueDateTime {
            get => EventStartLocalTime.Date.AddHours(EventStartLocalTime.Hour);
        }
        /// <summary>
        /// A stored value of 0 means unset, so the getter returns EventEndTime minus
        /// EventStartTime; an explicit 0 cannot be kept. For example, start 1000 and end 1600 give
        /// 600 while unset.
        /// </summary>
        private long _Duration = 0;
        public long Duration {
            get
            {
                return _Duration == 0 ? (EventEndTime - EventStartTime) : _Duration;
            }
            set => _Duration = value;
        }
        public string PropertyName { get; set; }
        /// <summary>
        /// TypeID and TypeName are settable only inside this assembly, unlike the public setters of
        /// the same names on CameraOccupancyVM.
        /// </summary>
        public long TypeID { get; internal set; }
        public string TypeName { get; internal set; }
        public DataRetrievalLevel Type { get; set; }
    }

    /* This class is being used for CameraOccupancyHourly */
    public class CameraOccupancyVM
    {
        public DateTime UtcDateTime { get; set; }
        public DateTime LocalDateTime { get; set; }
        public DateTime UploadedLocalDateTime { get; set; }
        public DateTime UploadedUTCDateTime { get; set; }
        public String MetricType { get; set; }
        public String CameraSerial { get; set; }
        public DateTimeData DateTimeData { get; set; }
        public DateTime ValueDateTime { get => LocalDateTime.Date.AddHours(LocalDateTime.Hour); }
        public DateTime ValueTimestamp { get => LocalDateTime.Date; }
        private int _TotalObjectCount = 0;
        /// <summary>
        /// When no nonzero total is stored, the getter sums ObjectCount over every people type in
        /// every region, and null lists count as 0. For example, regions with counts 3 and 2, and
        /// 4, give 9.
        /// </summary>
        public int TotalObjectCount { 
            get {
                return _TotalObjectCount == 0 ? 
                    this.DateTimeData?.RegionData?.Sum(x => x.PeopleTypeData?.Sum(y => y.ObjectCount) ?? 0) ?? 0 : 
                    _TotalObjectCount; 
            }
            set {
                _TotalObjectCount = value;
            }
        }
        public long TypeID { get; set; }
        public String TypeName { get; set; }
        public DataRetrievalLevel Type { get; set; }

    }

    public class DateTimeData
    {
        public List<RegionData> RegionData { get; set; }
    }

    public class RegionData
    {
        public long RegionID { get; set; }
        public List<PeopleTypeData> PeopleTypeData { get; set; }
    }

    public class PeopleTypeData
    {
        public Int32 ObjectCount { get; set; }
        public Int32 PeopleTypeID { get; set; }
        public List<ObjectData> ObjectData { get; set; }
    }

    public class ObjectData
    {
        public List<List<Int32>> PathXY { get; set; }
        public long ObjectID { get; set; }
    }

}
