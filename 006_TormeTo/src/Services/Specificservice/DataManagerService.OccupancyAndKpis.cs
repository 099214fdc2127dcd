/*
 * Computes occupancy figures and daily threshold-graded metrics for the locations whose IDs a
 * DataRetrieverTypeVM carries. Plain occupancy comes from queue occupancy records or from
 * door-camera minute counts. The SO01 to SO03 methods group raw data by day, pair each group's
 * value with two thresholds and pass both to GetDataObject to build one DataRetrieverDataObject
 * per group. Thresholds are looked up for the data level and the first ID only, falling back from
 * visitor-capacity settings to metric threshold configuration to a fixed default. The realtime
 * variants reduce the same sources to a single average or percentage.
 */
using TormeTo.Services.MongoService;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Enums;
using TormeTo.ViewModel;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using System.Data.SqlClient;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// Adds TotalObjectCount over every record GetQueueOccupancyVMs returns with the flag set
        /// to true; an empty result gives 0.
        /// </summary>
        public int GetRealTimeOccupancyValue(DataRetrieverTypeVM dataToObtain)
        {
            return GetQueueOccupancyVMs(dataToObtain, true).Sum(x => x.TotalObjectCount);
        }

        public object GetMinuteOccupancy(DataRetrieverTypeVM dataToObtain)
        {
            // Cameras are matched by comparing each BranchId as a string with the requested IDs,
            // then narrowed to serials whose health-check usage type contains "door", so only door
            // cameras feed the count.
            var cameras = ffCameraService.GetCameras(w => dataToObtain.IDs.Contains(w.BranchId.ToString()));
            List<string> DoorTagSerials = cameras.Select(s => s.Serial).ToList();
            DoorTagSerials = counterHealthCheckService.GetCounterHealthChecks(w => w.UsageType.Contains("door") && DoorTagSerials.Contains(w.Serial)).Select(s => s.Serial).ToList();

            List<long> CameraIDs = cameras.Where(w => DoorTagSerials.Contains(w.Serial)).Select(s => s.ID).ToList();
            // Values inside the inclusive start/end window are summed across all door cameras per
            // timestamp and sorted ascending, which the running total below depends on.
            var camerasMinuteValue = ffCameraMinuteValue.GetCameraMinuteValues(w => CameraIDs.Contains(w.CameraId) && w.ValueDateTime >= dataToObtain.StartDateTime && w.ValueDateTime <= dataToObtain.EndDateTime)
                .GroupBy(g => g.ValueDateTime, g => g)
                .Select(s => new
                {
                    ValueDateTime = s.Key,
                    ValueIn = s.Sum(y => y.ValueIn),
                    ValueOut = s.Sum(y => y.ValueOut)
                }).OrderBy(o => o.ValueDateTime);

            var TotalOccupancy = 0;
            var data = new List<MinuteOccupancy>();
            foreach (var d in camerasMinuteValue)
            {
                // Running net flow with no clamp: minutes with in 5/out 2 then in 3/out 4 give
                // occupancy 3 then 2, and more exits than entries can make it negative.
                TotalOccupancy += d.ValueIn - d.ValueOut;
                data.Add(new MinuteOccupancy() { timestamp = d.ValueDateTime.ConvertToTimestamp(), occupancy = TotalOccupancy });
            }
            return data;
        }

        public List<DayEventOccurence> GetDayEventOccurence(DataRetrieverTypeVM dataToObtain)
        {
            // Returns null for every input, so callers must handle a null list.
            return null;
        }

        public List<FFCameraDayEventOccurence> GetKpi2InteractionConversionRate(DataRetrieverTypeVM dataToObtain)
        {
            // Returns an empty list rather than null.
            var KPI2 = new List<FFCameraDayEventOccurence>();
            return KPI2;
        }

        public List<DataRetrieverDataObject> GetKpi3TransactionConversionRate(DataRetrieverTypeVM dataToObtain)
        {
            return null;
        }

        public List<DataRetrieverDataObject> GetKpi4SalesPerVisitor(DataRetrieverTypeVM dataToObtain)
        {
            return null;
        }

        public List<DataRetrieverDataObject> GetSO01_OverSitting(DataRetrieverTypeVM dataToObtain)
        {
            // Threshold lookup order is LiveThreshold1 from visitor capacity, then the SO01_T1
            // configuration, then 50; Convert.ToInt64 turns a null first ID into 0, so an empty ID
            // list looks up ID 0.
            var t1 = visitorCapacityService.Get(dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault()))?.LiveThreshold1 ?? metricThresholdConfigurationService.GetValue(MetricCode.SO01_T1, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 50;
            var t2 = visitorCapacityService.Get(dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault()))?.LiveThreshold2 ?? metricThresholdConfigurationService.GetValue(MetricCode.SO01_T2, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 100;

            var data = GetQueueOccupancyVMs(dataToObtain, true);
            // One group per local date, TypeID and TypeName, so two types on the same day stay
            // separate.
            var dataGroup = data.GroupBy(g => new { g.LocalDateTime.Date, g.TypeID, g.TypeName }, g => g, (key, g) => new { Date = key, OccupancyVMs = g.ToList() });

            var collection = new List<DataRetrieverDataObject>();
            foreach (var group in dataGroup)
            {
                // Counts are sorted highest first before CreatePercentage grades them against t1
                // and t2, and the first record of the group supplies the other fields of the
                // output object.
                var sortedDescTotalObjectCount = group.OccupancyVMs.OrderByDescending(x => x.TotalObjectCount).Select(s => s.TotalObjectCount).ToList();
                var distribution = DataRetrievalDistributionVM.CreatePercentage(sortedDescTotalObjectCount, t1, t2);
                collection.Add(GetDataObject(
                    group.OccupancyVMs.First().ToDictionary(),
                    "TypeID",
                    "TotalObjectCount",
                    "LocalDateTime",
                    distribution));
            }
            return collection;
        }

        public double GetSO01_OverSittingRealtimeValue(DataRetrieverTypeVM dataToObtain)
        {
            // Overwrites the caller's window with the last 15 minutes, converted from UTC to the
            // request's time zone, so the same object carries the new dates afterwards.
            dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-15), dataToObtain.TimeZoneInfo);
            dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
            // Average Duration of QueueWait events in that window, 0 when none exist, rounded by
            // ToDecimalPlace.
            return GetCameraEventRawLog(dataToObtain, null, CameraRawMetricType.QueueWait).AverageZeroIfEmpty(x => x.Duration).ToDecimalPlace();
        }

        public List<DataRetrieverDataObject> GetSO02_CapacityAchievement(DataRetrieverTypeVM dataToObtain)
        {
            var t1 = metricThresholdConfigurationService.GetValue(MetricCode.SO02_T1, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 50;
            var t2 = metricThresholdConfigurationService.GetValue(MetricCode.SO02_T2, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 80;

            var rawEvents = GetCameraEventRawLog(dataToObtain, null, CameraRawMetricType.In, CameraRawMetricType.Out);
            var entities =
                from incoming in rawEvents
                group incoming by new { incoming.EventStartLocalTime.Date, incoming.TypeID, incoming.TypeName } into g
                select new
                {
                    // For each day, TypeID and TypeName, In and Out events are counted separately
                    // from one combined raw log.
                    Date = g.Key.Date,
                    EventCnt_In = g.Count(x => x.MetricId == CameraRawMetricType.In),
                    EventCnt_Out = g.Count(x => x.MetricId == CameraRawMetricType.Out),
                };

            var collection = new List<DataRetrieverDataObject>();
            foreach (var entry in entities)
            {
                int Occupancy = entry.EventCnt_In - entry.EventCnt_Out;
                // Net occupancy is clamped at zero: 3 in and 7 out gives 0.
                Occupancy = Occupancy < 0 ? 0 : Occupancy;
                // Occupancy fills both DistributionNo1 and DistributionNo2, with t1 as
                // DistributionTotal and t2 as DistributionNo3.
                var distribution = new DataRetrievalDistributionVM { DistributionNo1 = Occupancy, DistributionTotal = t1, DistributionNo2 = Occupancy, DistributionNo3 = t2 };
                collection.Add(GetDataObject(
                    entry.ToDictionary(),
                    "Date",
                    "EventCnt_In",
                    "Date",
                    distribution));
            }
            return collection;
        }

        public double GetSO02_CapacityAchievementRealtimeValue(DataRetrieverTypeVM dataToObtain)
        {
            // Capacity is LiveThreshold2, then the SO01_T2 configuration value, then 100.
            int t2 = visitorCapacityService.Get(dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault()))?.LiveThreshold2 ?? metricThresholdConfigurationService.GetValue(MetricCode.SO01_T2, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 100;

            var rawEvents = GetCameraEventRawLog(dataToObtain, null, CameraRawMetricType.In, CameraRawMetricType.Out);
            // Uses whatever window dataToObtain already carries; unlike the SO01 realtime value,
            // nothing here resets it.
            var RealtimeOccupancy_Cnt = rawEvents.Count(x => x.MetricId == CameraRawMetricType.In) - rawEvents.Count(x => x.MetricId == CameraRawMetricType.Out);
            RealtimeOccupancy_Cnt = RealtimeOccupancy_Cnt < 0 ? 0 : RealtimeOccupancy_Cnt;
            // Percentage of capacity in float arithmetic: net 30 with capacity 100 gives 30; a
            // capacity of 0 gives infinity, or NaN when the count is also 0.
            return (Convert.ToSingle(RealtimeOccupancy_Cnt) * 100f) / t2;
        }

        public List<DataRetrieverDataObject> GetSO03_SpaceCovered(DataRetrieverTypeVM dataToObtain)
        {
            var t1 = metricThresholdConfigurationService.GetValue(MetricCode.SO03_T1, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 50;
            var t2 = metricThresholdConfigurationService.GetValue(MetricCode.SO03_T2, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 80;

            var spaceCountingVMs = GetSpaceCountingData(dataToObtain);

            var dataGroup =
                from data in spaceCountingVMs
                group data by new { data.LocalDateTime.Date, data.CameraSerial } into g
                select new
                {
                    // Grouped by day and camera serial, so one day yields one entry per camera,
                    // each summing that camera's ObjectCount.
                    Date = g.Key.Date,
                    Occupancy = g.Sum(x => x.ObjectCount),
                };

            var collection = new List<DataRetrieverDataObject>();
            foreach (var group in dataGroup)
            {
                // Here t2 is DistributionTotal and t1 is DistributionNo3, the reverse of the SO02
                // assignment.
                var distribution = new DataRetrievalDistributionVM { DistributionNo1 = group.Occupancy, DistributionTotal = t2, DistributionNo2 = group.Occupancy, DistributionNo3 = t1 };
                collection.Add(GetDataObject(
                    group.ToDictionary(),
                    "Date",
                    "Occupancy",
                    "Date",
                    distribution));
            }
            return collection;
        }

        public double GetSO03_SpaceCoveredRealtimeValue(DataRetrieverTypeVM dataToObtain)
        {
            // Area comes from visitor-capacity SQ, then the SO03_T2 configuration, then 100; 25
            // counted objects over an area of 50 returns 50.
            var sq = visitorCapacityService.Get(dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault()))?.SQ ?? metricThresholdConfigurationService.GetValue(MetricCode.SO03_T2, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? 100;

            var RealtimeOccupancy_Cnt = GetSpaceCountingData(dataToObtain).Sum(x => x.ObjectCount);
            return (Convert.ToSingle(RealtimeOccupancy_Cnt) * 100f) / sq;
        }
    }
}
