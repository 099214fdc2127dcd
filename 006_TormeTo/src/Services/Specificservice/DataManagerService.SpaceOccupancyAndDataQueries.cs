/*
 * Answers the data-manager queries for space occupancy, raw data, queue-serve, drive-through and
 * heat-map data. SpaceOccupancy maps a metric code to a value and, for some codes, two thresholds,
 * which its local functions resolve from the capacity service and the threshold configuration for
 * the first requested ID. GetRawData first normalizes the request through
 * ProcessDataRetrieverTypeVM, then dispatches on DataMetric and converts the result with ParseTo
 * into a list of the requested type. The queue-serve, drive-through and heat-map methods branch on
 * level and interval, and any combination they do not handle returns an empty list. For hourly
 * heat maps, the requested entities are resolved to cameras, heat values are filtered to opened
 * patches in the date window, and the result is built by ProcessHeatmapToHeatmapValue with the
 * entity-to-camera map.
 */
#region Using

using TormeTo.Services.MongoService;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.Specificservice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

#endregion

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        #region Query Methods

        #region Space Counting

        /// <summary>
        /// Codes not listed in the switch leave Data unset. Any exception is caught and stored in
        /// Message, so the caller always gets an object back. Values assigned before the failure,
        /// such as thresholds, stay set. The local functions after the return capture dataToObtain,
        /// so GetSO01LpData sees the window that SO01L rewrites.
        /// </summary>
        private ReturnDataVM SpaceOccupancy(DataRetrieverTypeVM dataToObtain)
        {
            // SO03 and SO04 thresholds are fixed numbers, while the SO01 and SO02 thresholds are
            // looked up. For example, SO04 returns Threshold1 50 and Threshold2 80 together with
            // the live count.
            var SO03_T1 = 50;
            var SO03_T2 = 100;
            var SO04_T1 = 50;
            var SO04_T2 = 80;
            var returnData = new ReturnDataVM();
            try
            {
                switch (dataToObtain.MetricCodeEnum)
                {
                    case MetricCode.SO01_T1:
                        returnData.Data = GetSO01_T1Data();
                        break;
                    case MetricCode.SO01_T2:
                        returnData.Data = GetSO01_T2Data();
                        break;
                    case MetricCode.SO01L:
                        // SO01L overwrites the caller's window with the current day in the
                        // request's time zone. The end is start plus one day minus one minute, so
                        // a start of 00:00 gives an end of 23:59 on the same day.
                        dataToObtain.StartDateTime =
                            GetStartOfCurrentTimeZoneDate(dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = dataToObtain.StartDateTime.AddDays(1).AddMinutes(-1);
                        // Each threshold call runs Capacity() again, so the capacity service is
                        // queried once per threshold.
                        returnData.Threshold1 = GetSO01_T1Data();
                        returnData.Threshold2 = GetSO01_T2Data();
                        returnData.Data = GetSO01LpData();
                        break;
                    case MetricCode.SO01A:
                        returnData.Data = getSO01A_A();
                        break;
                    case MetricCode.SO02L:
                        returnData.Threshold1 = GetSO02_T1Data();
                        returnData.Threshold2 = GetSO02_T2Data();
                        returnData.Data = GetSO02Lpdat();
                        break;
                    case MetricCode.SO02_T1:
                        returnData.Data = GetSO02_T1Data();
                        break;
                    case MetricCode.SO02_T2:
                        returnData.Data = GetSO02_T2Data();
                        break;
                    // SO03 and SO03L read the same live value, and only SO03 attaches the
                    // thresholds. SO04 and SO04L follow the same pattern.
                    case MetricCode.SO03:
                        returnData.Threshold1 = SO03_T1;
                        returnData.Threshold2 = SO03_T2;
                        returnData.Data = GetSO03Lpdata();
                        break;
                    case MetricCode.SO03L:
                        returnData.Data = GetSO03Lpdata();
                        break;
                    case MetricCode.SO03_T1:
                        returnData.Data = SO03_T1;
                        break;
                    case MetricCode.SO03_T2:
                        returnData.Data = SO03_T2;
                        break;
                    case MetricCode.SO04_T1:
                        returnData.Data = SO04_T1;
                        break;
                    case MetricCode.SO04_T2:
                        returnData.Data = SO04_T2;
                        break;
                    case MetricCode.SO04L:
                        returnData.Data = getSO04LPdata();
                        break;
                    case MetricCode.SO04:
                        returnData.Threshold1 = SO04_T1;
                        returnData.Threshold2 = SO04_T2;
                        returnData.Data = getSO04LPdata();
                        break;
                }
            }
            catch (Exception ex)
            {
                returnData.Message = Utility.ProcessExceptionDetails(ex);
            }

            return returnData;

            // The SO thresholds: the live capacity setting of the first ID, then the configured
            // metric threshold, then the default, as the SO metric methods use them.
            VisitorCapacity Capacity() => visitorCapacityService.Get(dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault()));
            int Threshold(MetricCode code, int defaultValue) => metricThresholdConfigurationService.GetValue(code, dataToObtain.DataLevel, Convert.ToInt64(dataToObtain.IDs.FirstOrDefault())) ?? defaultValue;
            // Fallback order: the capacity record's live threshold, then the configured metric
            // threshold, then the default. With no capacity record and no configuration, SO01_T1
            // returns 50.
            int GetSO01_T1Data() => Capacity()?.LiveThreshold1 ?? Threshold(MetricCode.SO01_T1, 50);
            int GetSO01_T2Data() => Capacity()?.LiveThreshold2 ?? Threshold(MetricCode.SO01_T2, 100);
            int GetSO02_T1Data() => Threshold(MetricCode.SO02_T1, 50);
            int GetSO02_T2Data() => Threshold(MetricCode.SO02_T2, 80);
            // Live values: occupancy now, capacity achieved and space covered in percent; the
            // occupancy series by minute; the live object count of the spaces.
            int GetSO01LpData() => GetRealTimeOccupancyValue(dataToObtain);
            object getSO01A_A() => GetMinuteOccupancy(dataToObtain);
            double GetSO02Lpdat() => GetSO02_CapacityAchievementRealtimeValue(dataToObtain);
            double GetSO03Lpdata() => GetSO03_SpaceCoveredRealtimeValue(dataToObtain);
            // The space-count value is the sum of ObjectCount over every space-counting row
            // returned for the request.
            int getSO04LPdata() => GetSpaceCountingData(dataToObtain).Sum(x => x.ObjectCount);
        }

        #endregion

        #region Get Raw Data

        /// <summary>
        /// Only the normalized request returned by ProcessDataRetrieverTypeVM is used, so the
        /// dispatch and data methods see its values rather than the caller's. A metric outside the
        /// four cases leaves returnData null before ParseTo.
        /// </summary>
        public List<T> GetRawData<T>(DataRetrieverTypeVM dataToObtain)
        {
            dataToObtain = ProcessDataRetrieverTypeVM(dataToObtain);
            object returnData;
            switch (dataToObtain.DataMetric)
            {
                case DataRetrievalMetric.CountingAndWifi:
                    returnData = GetCountingData(dataToObtain);
                    break;
                case DataRetrievalMetric.QueueServe:
                    returnData = GetQueueServeData(dataToObtain);
                    break;
                case DataRetrievalMetric.HeatMap:
                    returnData = GetHeatMapData(dataToObtain);
                    break;
                case DataRetrievalMetric.SpaceCounting:
                    returnData = GetSpaceCountingData(dataToObtain);
                    break;
                default:
                    returnData = null;
                    break;
            }

            return returnData.ParseTo<List<T>>();
        }

        /// <summary>
        /// Each row comes back as a dictionary from field name to value.
        /// </summary>
        public List<Dictionary<string, object>> GetRawData(DataRetrieverTypeVM dataToObtain)
        {
            return GetRawData<Dictionary<string, object>>(dataToObtain);
        }

        #endregion

        #region QueueServe Data

        /// <summary>
        /// At Camera level the requested IDs are used directly as camera IDs, while Branch level
        /// first expands branches to their cameras. Hourly, other intervals and other levels return
        /// the empty list.
        /// </summary>
        public List<QueueServeLiveVM> GetQueueServeData(DataRetrieverTypeVM dataToObtain)
        {
            var returnData = new List<QueueServeLiveVM>();
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Camera:
                    switch (dataToObtain.DataInterval)
                    {
                        case DataRetrievalInterval.Live:
                            returnData =
                                queueDataService.GetQueueServeLiveLocalTime(
                                    dataToObtain.IDs.ParseTo<List<long>>(),
                                    dataToObtain.StartDateTime,
                                    dataToObtain.EndDateTime);
                            break;
                        case DataRetrievalInterval.Hourly:
                            break;
                    }

                    break;
                case DataRetrievalLevel.Branch:
                    switch (dataToObtain.DataInterval)
                    {
                        case DataRetrievalInterval.Live:
                            // This is a deferred Select, so the camera query result is enumerated
                            // when the queue service reads it.
                            var cameraIDs =
                                ffCameraService.GetAllCameraByBranchIDList(dataToObtain.IDs.ParseTo<List<long>>())
                                    .Select(x => x.ID);
                            returnData =
                                queueDataService.GetQueueServeLiveLocalTime(cameraIDs, dataToObtain.StartDateTime,
                                    dataToObtain.EndDateTime);
                            break;
                        case DataRetrievalInterval.Hourly:
                            break;
                    }

                    break;
            }

            return returnData;
        }

        #endregion

        #region DriveThrough Data

        /// <summary>
        /// Unlike the other methods, this one branches on DataGranularity and takes the IDs and
        /// dates as separate arguments instead of reading them from the request. Only Branch with
        /// Live returns rows.
        /// </summary>
        public List<DriveThroughVM> GetDriveThroughData<T>(DataRetrieverVM<T> dataToObtain, IEnumerable<long> ids,
            DateTime StartDate, DateTime EndDate)
        {
            var returnData = new List<DriveThroughVM>();
            switch (dataToObtain.DataGranularity)
            {
                case DataRetrievalLevel.Camera:
                    switch (dataToObtain.DataInterval)
                    {
                        case DataRetrievalInterval.Live:
                            break;
                        case DataRetrievalInterval.Hourly:
                            break;
                    }

                    break;
                case DataRetrievalLevel.Branch:
                    switch (dataToObtain.DataInterval)
                    {
                        case DataRetrievalInterval.Live:
                            returnData =
                                DriveThroughDataService.GetBranchDriveThroughDataLiveLocalTime(ids, StartDate, EndDate);
                            break;
                        case DataRetrievalInterval.Hourly:
                            break;
                    }

                    break;
            }

            return returnData;
        }

        #endregion

        #region HeatMap Data

        /// <summary>
        /// Live uses the same path as Hourly. IDName is set on the caller's request object after
        /// the fetch, so the caller sees "ID" once this returns.
        /// </summary>
        private List<HeatmapValue> GetHeatMapData(DataRetrieverTypeVM dataToObtain)
        {
            var returnData = new List<HeatmapValue>();
            switch (dataToObtain.DataInterval)
            {
                case DataRetrievalInterval.Daily:
                    returnData = GetHeatMapDataDailyData(dataToObtain);
                    break;
                case DataRetrievalInterval.Hourly:
                case DataRetrievalInterval.Live:
                    returnData = GetHeatMapHourlyData(dataToObtain);
                    break;
            }

            dataToObtain.IDName = "ID";
            return returnData;
        }

        /// <summary>
        /// listIDs maps each requested entity, as a TempDataInfoViewModel holding its ID and name,
        /// to its camera IDs. At Camera level it stays null and the heat values are passed on
        /// ungrouped. Every branch keeps values whose ValueDateTime lies within both bounds
        /// inclusive and whose PatchStatus is "opened" in any letter case.
        /// </summary>
        private List<HeatmapValue> GetHeatMapHourlyData(DataRetrieverTypeVM dataToObtain)
        {
            var StartDate = dataToObtain.StartDateTime;
            var EndDate = dataToObtain.EndDateTime;
            var ids = dataToObtain.IDs;
            List<string> serials = new List<string>();
            List<long> counterIds = new List<long>();
            Dictionary<TempDataInfoViewModel, List<long>> listIDs = null;
            IEnumerable<FFCameraHeatValue> res = new List<FFCameraHeatValue>();
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Camera:
                    // IDs holds strings, so each camera ID is converted to string before the
                    // Contains test.
                    res = FFCameraHeatValueService.GetMany(w =>
                        ids.Contains(w.CameraId.ToString()) && w.ValueDateTime >= StartDate &&
                        w.ValueDateTime <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;
                case DataRetrievalLevel.Area:
                    // Each area's cameras come from the camera line settings of its configuration
                    // and are deduplicated within that area. A camera shared by two areas appears
                    // under both keys and twice in cameraIds.
                    listIDs = ffAreaService.GetMany(x => ids.Contains(x.Id.ToString())).ToList()
                        .ToDictionary(
                            x =>
                                new TempDataInfoViewModel(x.Id.ToString(), x.Name, null, 0, false),
                            y =>
                                y.AreaConfigurationSettings.Select(x => x.CameraLineSetting.CameraId)
                                    .Distinct().ToList());
                    var cameraIds = listIDs.SelectMany(x => x.Value);
                    res = FFCameraHeatValueService.GetMany(w =>
                        cameraIds.Contains(w.CameraId) && w.ValueDateTime >= StartDate &&
                        w.ValueDateTime <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;
                case DataRetrievalLevel.Branch:
                    List<FFCamera> cameras = ffCameraService.GetAllCameraByBranchIDList(ids.ParseTo<List<long>>());
                    // Cameras are grouped by branch ID and name, and each group's value is the
                    // list of its camera IDs.
                    listIDs = cameras.GroupBy(x => new { x.BranchId, x.BranchName }, x => x.ID)
                        .ToDictionary(
                            x => new TempDataInfoViewModel(x.Key.BranchId.ToString(), x.Key.BranchName, null, 0,
                                false), x => x.ToList());
                    List<long> camerasID = cameras.Select(w => w.ID).ToList();
                    res = FFCameraHeatValueService.GetMany(w =>
                        camerasID.Contains(w.CameraId) && w.ValueDateTime >= StartDate &&
                        w.ValueDateTime <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;
                case DataRetrievalLevel.Product:
                    // Products reach cameras through ESL tags: the tags' counter serials are
                    // resolved to counter IDs by GetCounterIDsOfParentIds. The serial-to-ID map
                    // then throws if two cameras share a serial.
                    serials = eslTagService.GetMany(w => ids.Contains(w.ProductId.ToString()))
                        .Select(s => s.CounterSerial).Distinct().ToList();
                    counterIds = GetCounterIDsOfParentIds(dataToObtain, serials).ParseTo<List<long>>();
                    var serial_idMapping =
                        ffCameraService.GetCameras(w => counterIds.Contains(w.ID))
                            .ToDictionary(x => x.Serial, x => x.ID);

                    // The tag query is run a second time for grouping. The serial_idMapping
                    // indexer throws KeyNotFoundException for a tag whose serial is not among the
                    // resolved cameras, and nothing in this method catches it.
                    listIDs = eslTagService.GetMany(w => ids.Contains(w.ProductId.ToString())).GroupBy(x =>
                        new { x.ProductId, x.ProductName }
                        , x => serial_idMapping[x.CounterSerial]).ToDictionary(
                        x => new TempDataInfoViewModel(x.Key.ProductId.ToString(), x.Key.ProductName, null, 0,
                            false), x => x.ToList());
                    res = FFCameraHeatValueService.GetMany(w =>
                        counterIds.Contains(w.CameraId) && w.ValueDateTime >= StartDate &&
                        w.ValueDateTime <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;
                case DataRetrievalLevel.ProductCategory:
                    // This mirrors the Product case but selects tags by their product's category
                    // ID. It reuses the serial_idMapping variable declared in the Product case,
                    // since all cases share the switch's scope.
                    serials = eslTagService.GetMany(w => ids.Contains(w.Product.ProductCategoryId.ToString()))
                        .Select(s => s.CounterSerial).Distinct().ToList();
                    counterIds = GetCounterIDsOfParentIds(dataToObtain, serials).ParseTo<List<long>>();
                    serial_idMapping =
                        ffCameraService.GetCameras(w => counterIds.Contains(w.ID))
                            .ToDictionary(x => x.Serial, x => x.ID);
                    listIDs = eslTagService.GetMany(w => ids.Contains(w.Product.ProductCategoryId.ToString()))
                        .GroupBy(x =>
                            new { x.ProductCategoryId, x.ProductCategoryName }
                            , x => serial_idMapping[x.CounterSerial]).ToDictionary(
                            x => new TempDataInfoViewModel(x.Key.ProductCategoryId.ToString(), x.Key.ProductCategoryName, null, 0,
                                false), x => x.ToList());
                    res = FFCameraHeatValueService.GetMany(w =>
                        counterIds.Contains(w.CameraId) && w.ValueDateTime >= StartDate &&
                        w.ValueDateTime <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;
            }

            // At Camera level listIDs is still null when it is passed here.
            var returnData = ProcessHeatmapToHeatmapValue(dataToObtain, res, listIDs);
            return returnData.ToList();
        }

        #endregion

        #endregion
    }
}
