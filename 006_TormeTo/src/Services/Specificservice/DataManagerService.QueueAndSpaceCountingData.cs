/*
 * Queue-counting records are read from the queue store by camera and by a UTC timestamp range.
 * They are then kept only inside the operating hours of their camera's entities and turned into
 * view models that count one each. GetProcessedQueueCounting rounds their times to the hour or day
 * and then merges them per camera and bucket. Occupancy and space-counting rows come from an HTTP
 * API keyed by camera serials, are filtered by the same operating-hour windows and are tagged with
 * the mapped entity's ID, name and data level. GetSerialsToIdNameForLive supplies the map that
 * every lookup here relies on.
 */
using TormeTo.Services.MongoService;
using TormeTo.Models;
using TormeTo.Services.Specificservice;
using log4net.Repository.Hierarchy;
using Newtonsoft.Json.Linq;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.ViewModel.DataManagerVM;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        #region Private
        /// <summary>
        /// Returns one view model per queue record within the requested local date range and inside
        /// the operating hours of its camera's entities, each counted as one object so later
        /// grouping can sum counts.
        /// </summary>
        private List<queueCountingViewModel> GetRawQueueCounting(DataRetrieverTypeVM dataToObtain, Func<queueCounting, bool> queueChecker = null)
        {
            List<queueCounting> results = null;
            // With true, the map's keys are compared with cameraID strings, so the query and every
            // lookup below use cameraID.ToString() as the key.
            var IDNameSerial = GetSerialsToIdNameForLive(dataToObtain, true);
            var IDs = IDNameSerial.Keys;

            // The requested range is local to dataToObtain.TimeZoneInfo. It is converted to UTC
            // timestamps so it can be compared with stored timestamps, which are read back below
            // as UTC.
            long startDateTimestamp = dataToObtain.StartDateTime.ConvertTimezoneToUTC(dataToObtain.TimeZoneInfo).ConvertToTimestamp();
            long endDateTimestamp = dataToObtain.EndDateTime.ConvertTimezoneToUTC(dataToObtain.TimeZoneInfo).ConvertToTimestamp();

            // Both bounds are inclusive, so a record stamped exactly at endDateTimestamp is
            // included.
            results = queueCountingService.GetqueueCountingMany(x => IDs.Contains(x.cameraID.ToString()) && x.timestamp >= startDateTimestamp && x.timestamp <= endDateTimestamp).ToList();

            // Each reading is filtered against the operating hours of the entities mapped to its
            // camera. A reading is kept if its local time falls inside any of those windows, with
            // both edges inclusive.
            results = results.Where(tempData =>
                dataToObtain.IDToDateToOperatingHour.Where(h => IDNameSerial[tempData.cameraID.ToString()].Any(e => e.ID == h.Key)).SelectMany(h => h.Value)
                .Any(x => x.Value.Any(y => ((long)tempData.timestamp).ConvertToDateTime().ConvertUtcToTimeZone(dataToObtain.TimeZoneInfo) >= y.StartTime
                                 && ((long)tempData.timestamp).ConvertToDateTime().ConvertUtcToTimeZone(dataToObtain.TimeZoneInfo) <= y.EndTime))
                ).ToList();

            // The caller's predicate runs after the operating-hours filter, on the raw records,
            // before they become view models.
            if (queueChecker != null)
            {
                results = results.Where(queueChecker).ToList();
            }

            // When a camera maps to several entities, only the first entry gives CameraId and
            // CameraSerial. TotalObjectCount is set to 1 so that summing after grouping yields the
            // record count.
            List<queueCountingViewModel> data = results
                .Select(x => new queueCountingViewModel
                {
                    CameraId = Convert.ToInt64(IDNameSerial[x.cameraID.ToString()].First().ID),
                    CameraSerial = IDNameSerial[x.cameraID.ToString()].First().Serial,
                    DateTime = ((long)x.timestamp).ConvertToDateTime().ConvertUtcToTimeZone(dataToObtain.TimeZoneInfo),
                    queueTime = x.queueTime,
                    serveTime = x.serveTime,
                    lastServeTime = x.lastServeTime,
                    TotalObjectCount = 1
                })
                .ToList();

            return data;
        }

        /// <summary>
        /// The steps must run in this order: times are rounded to buckets first, so grouping on an
        /// exact DateTime merges all records that fall in the same hour or day.
        /// </summary>
        private List<queueCountingViewModel> GetProcessedQueueCounting(DataRetrieverTypeVM dataToObtain, Func<queueCounting, bool> queueChecker = null)
        {
            var data = GetRawQueueCounting(dataToObtain, queueChecker);

            data = ProcessQueueCountingDateTimeID(dataToObtain, data);

            return GroupQueueCounting(dataToObtain, data);
        }

        private List<queueCountingViewModel> ProcessQueueCountingDateTimeID(DataRetrieverTypeVM dataToObtain, List<queueCountingViewModel> data)
        {
            // The list is changed in place. Intervals other than Hourly and Daily keep their full
            // times, so grouping then merges only records with identical timestamps.
            switch (dataToObtain.DataInterval)
            {
                case DataRetrievalInterval.Hourly:
                    data.ForEach(x =>
                    {
                        // Truncates to the start of the hour, for example 14:37:12 becomes
                        // 14:00:00 on the same date.
                        x.DateTime = x.DateTime.Date.AddHours(x.DateTime.Hour);
                    });
                    break;
                case DataRetrievalInterval.Daily:
                    data.ForEach(x =>
                    {
                        // Drops the time of day, so every record on a date groups at midnight.
                        x.DateTime = x.DateTime.Date;
                    });
                    break;
            }

            return data;
        }

        /// <summary>
        /// For example, two 14:00 records for one camera with queueTime 30 and 45 become one record
        /// with queueTime 75 and TotalObjectCount 2.
        /// </summary>
        private List<queueCountingViewModel> GroupQueueCounting(DataRetrieverTypeVM dataToObtain, List<queueCountingViewModel> data)
        {
            // Group by CameraId and DateTime
            // Sum queueTime, serveTime, TotalObjectCount
            // Max lastServeTime
            data = data.GroupBy(x => new
            {
                x.CameraId,
                x.DateTime
            })
            .Select(x => new queueCountingViewModel
            {
                CameraId = x.Key.CameraId,
                DateTime = x.Key.DateTime,
                CameraSerial = x.First().CameraSerial,
                queueTime = x.Sum(y => y.queueTime),
                serveTime = x.Sum(y => y.serveTime),
                lastServeTime = x.MaxZeroIfEmpty(y => y.lastServeTime),
                TotalObjectCount = x.Sum(y => y.TotalObjectCount)
            })
            .ToList();

            return data;
        }

        /// <summary>
        /// When latest is true, the API is asked for the latest queue values and the date range is
        /// not sent; otherwise the range is passed to the API.
        /// </summary>
        private List<CameraOccupancyVM> GetQueueOccupancyVMs(DataRetrieverTypeVM dataToObtain, bool latest = false)
        {
            List<CameraOccupancyVM> results = null;
            var IDNameSerial = GetSerialsToIdNameForLive(dataToObtain, false);

            // When the setting returns null, the literal server address that follows is used
            // instead.
            string apiServer = systemSettingsService.GetSettingValue("Data_Manager_API_Server") ?? "https://data.analytics-host.example";

            // Serials are sent as one comma-separated list. The start and end dates are sent in
            // local time, not converted to UTC, as formatted by ToDefaultString.
            if (latest)
                results = Utility.GetModelFromAPICall<List<CameraOccupancyVM>>(apiServer + "/action/GetLatestCameraQueue?serials=" + string.Join(",", IDNameSerial.Keys), true);
            else
                results = Utility.GetModelFromAPICall<List<CameraOccupancyVM>>(apiServer + "/action/GetCameraQueue?serials=" + string.Join(",", IDNameSerial.Keys) + "&startDate=" + dataToObtain.StartDateTime.ToDefaultString() + "&endDate=" + dataToObtain.EndDateTime.ToDefaultString(), true);

            // LocalDateTime from the API is compared directly with the operating-hour windows,
            // with no time-zone conversion. Every returned CameraSerial must be a key in
            // IDNameSerial for the lookup to succeed.
            results = results.Where(tempData =>
                dataToObtain.IDToDateToOperatingHour.Where(h => IDNameSerial[tempData.CameraSerial].Any(e => e.ID == h.Key)).SelectMany(h => h.Value)
                .Any(x => x.Value.Any(y => tempData.LocalDateTime >= y.StartTime
                                 && tempData.LocalDateTime <= y.EndTime))
                ).ToList();

            results.ForEach(x =>
            {
                // As in the raw queue data, only the first entity mapped to a serial labels the
                // row.
                x.TypeID = (IDNameSerial[x.CameraSerial].First().ID).ParseTo<long>();
                x.TypeName = IDNameSerial[x.CameraSerial].First().Name;
                x.Type = dataToObtain.DataLevel;
            });

            // Hourly buckets on ValueDateTime and Daily on ValueTimestamp. Both copy the key into
            // LocalDateTime and UtcDateTime and sum TotalObjectCount, and other intervals return
            // the rows ungrouped.
            switch (dataToObtain.DataInterval)
            {
                case DataRetrievalInterval.Hourly:
                    results = results.GroupBy(x => new
                    {
                        x.TypeID,
                        x.TypeName,
                        x.Type,
                        ValueDateTime = x.ValueDateTime
                    })
                    .Select(x => new CameraOccupancyVM
                    {
                        TypeID = x.Key.TypeID,
                        TypeName = x.Key.TypeName,
                        Type = x.Key.Type,
                        LocalDateTime = x.Key.ValueDateTime,
                        UtcDateTime = x.Key.ValueDateTime,
                        TotalObjectCount = x.Sum(y => y.TotalObjectCount)
                    })
                    .ToList();
                    break;
                case DataRetrievalInterval.Daily:
                    results = results.GroupBy(x => new
                    {
                        x.TypeID,
                        x.TypeName,
                        x.Type,
                        ValueTimestamp = x.ValueTimestamp
                    })
                    .Select(x => new CameraOccupancyVM
                    {
                        TypeID = x.Key.TypeID,
                        TypeName = x.Key.TypeName,
                        Type = x.Key.Type,
                        LocalDateTime = x.Key.ValueTimestamp,
                        UtcDateTime = x.Key.ValueTimestamp,
                        TotalObjectCount = x.Sum(y => y.TotalObjectCount)
                    })
                    .ToList();
                    break;
            }

            return results;
        }

        /// <summary>
        /// Always asks the API for the latest occupancy, sending no date range and doing no
        /// grouping, so each returned row stays separate after filtering and tagging.
        /// </summary>
        private List<CameraSpaceCountingVM> GetSpaceCountingData(DataRetrieverTypeVM dataToObtain)
        {
            List<CameraSpaceCountingVM> results = null;
            var IDNameSerial = GetSerialsToIdNameForLive(dataToObtain, false);

            // When the setting returns null, a fixed server address is used instead.
            string apiServer = systemSettingsService.GetSettingValue("Data_Manager_API_Server") ?? "https://203.0.113.15:8087";

            results = Utility.GetModelFromAPICall<List<CameraSpaceCountingVM>>(apiServer + "/action/GetLatestCameraOccupancy?serials=" + string.Join(",", IDNameSerial.Keys), true);

            // Rows whose LocalDateTime falls outside every operating window of their serial's
            // entities are dropped, with both edges of each window inclusive.
            results = results.Where(tempData =>
                dataToObtain.IDToDateToOperatingHour.Where(h => IDNameSerial[tempData.CameraSerial].Any(e => e.ID == h.Key)).SelectMany(h => h.Value)
                    .Any(x => x.Value.Any(y => tempData.LocalDateTime >= y.StartTime
                                     && tempData.LocalDateTime <= y.EndTime))
                ).ToList();

            results.ForEach(x =>
            {
                x.TypeID = (IDNameSerial[x.CameraSerial].First().ID).ParseTo<long>();
                x.TypeName = IDNameSerial[x.CameraSerial].First().Name;
                x.Type = dataToObtain.DataLevel;
            });

            return results;
        }
        #endregion
    }
}
