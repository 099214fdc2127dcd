/*
 * Fetches raw camera events from the data manager API, copies each one to the entities it belongs
 * to, and can sum them by hour or day. It also turns a list of IDs at a higher level of the
 * hierarchy into the IDs of their children. GetCameraEventProcessedLog runs GetCameraEventRawLog
 * and then ProcessCameraEventLog, so the summing always sees events already tagged with TypeID,
 * TypeName and Type. The child-ID helpers are reached through ProcessDataRetrieverVMToGetChild. It
 * rewrites the caller's ID list and then sets ObtainLevel to DataLevel on the DataRetrieverTypeVM
 * it returns.
 */
using TormeTo.Services.MongoService;
using System;
using System.Linq;
using TormeTo.Enums;
using TormeTo.Services.Specificservice;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.ViewModel.DataManagerVM;
using System.Collections.Generic;
using System.Web.UI.WebControls.WebParts;
using MongoDB.Driver;
namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// Returns one copy of an event for each entity mapped to the event's camera serial whose
        /// operating hours contain the event start. Each copy is tagged with that entity's ID and
        /// name, with DataLevel as Type. A raw event shared by two entities that are both open
        /// yields two records, so later counts add up per entity, not per camera.
        /// </summary>
        private List<CameraEventLog> GetCameraEventRawLog(DataRetrieverTypeVM dataToObtain, Func<CameraEventLog, bool> filterPredicate = null, params CameraRawMetricType[] metricTypeNeeded)
        {
            // Maps each camera serial to the entities it reports for. Its keys are the serials
            // requested from the API, and they also index every returned event below.
            Dictionary<string, List<TempDataInfoViewModel>> IDNameSerial = GetSerialsToIdNameForLive(dataToObtain, false);
            // Metric types are sent to the API as their integer values, joined with commas.
            IEnumerable<int> metricIdsToParse = metricTypeNeeded.Select(x => (int)x);
            string apiCallAddress = systemSettingsService.GetDataManagerAddress();

            // Queries the data manager's GetEventRaw action for all mapped serials and the chosen
            // metrics across the requested date range.
            List<CameraEventLog> data = Utility.GetModelFromAPICall<List<CameraEventLog>>(apiCallAddress + "/action/GetEventRaw?"
                + "serials=" + IDNameSerial.Keys.GetJoinString(",") + "&"
                + "metricIDs=" + metricIdsToParse.GetJoinString(",") + "&"

                + "startDate=" + dataToObtain.StartDateTime.ToDefaultString() + "&"
                + "endDate=" + dataToObtain.EndDateTime.ToDefaultString(), true);

            // Keeps only events whose local start falls inside an operating-hour window, inclusive
            // at both ends, of at least one entity mapped to the event's serial. Each entity's copy
            // is checked again against that entity's own hours below.
            data = data.Where(tempData => IDNameSerial[tempData.CameraSerial].Any(e => dataToObtain.IDToDateToOperatingHour.Any(h => h.Key.ToString() == e.ID.ToString() && h.Value.Any(x => x.Value.Any(y => tempData.EventStartLocalTime >= y.StartTime && tempData.EventStartLocalTime <= y.EndTime))))).ToList();

            // The caller's extra filter runs after the operating-hour filter and before the
            // per-entity copies are made. It therefore sees untagged events with their original
            // In/Out metric.
            if (filterPredicate != null)
                data = data.Where(filterPredicate).ToList();

            List<CameraEventLog> CameraEventLogData = new List<CameraEventLog>();
            data.ForEach(x =>
            {
                List<TempDataInfoViewModel> tempData = IDNameSerial[x.CameraSerial];
                // Repeats the operating-hour test for each entity, because the earlier filter only
                // proved that some entity of the serial was open. Entities that are closed at this
                // event's start get no copy.
                IEnumerable<CameraEventLog> EventLogs = tempData.Where(e => dataToObtain.IDToDateToOperatingHour.Any(h => h.Key.ToString() == e.ID.ToString() && h.Value.Any(o => o.Value.Any(w => x.EventStartLocalTime >= w.StartTime && x.EventStartLocalTime <= w.EndTime)))).Select(y => 
                {
                    CameraEventLog ins = x.ParseTo<CameraEventLog>();
                    ins.TypeID = y.ID.ParseTo<long>();
                    ins.TypeName = y.Name;
                    // Type records the requested level, so the later grouping keeps records of
                    // different levels apart.
                    ins.Type = dataToObtain.DataLevel;

                    // Checking if data shoulld be inverse
                    if (y.InverseInOut)
                    {
                        // For example, an In event becomes Out for such an entity; any other
                        // metric is left as it is.
                        if (ins.MetricId == CameraRawMetricType.In) ins.MetricId = CameraRawMetricType.Out;
                        else if (ins.MetricId == CameraRawMetricType.Out) ins.MetricId = CameraRawMetricType.In;
                    }

                    return ins;
                });

                // Copies are appended event by event, in the order the serial's entities are
                // listed.
                CameraEventLogData.AddRange(EventLogs);
            });

            return CameraEventLogData;
        }

        /// <summary>
        /// Live keeps every event with a count of one. Hourly and Daily collapse events that share
        /// entity, level, metric and time bucket into one record. Any other interval returns the
        /// list untouched. PropertyName is stamped on every output record only in these three
        /// cases.
        /// </summary>
        private List<CameraEventLog> ProcessCameraEventLog(List<CameraEventLog> data, DataRetrieverTypeVM dataToObtain, string PropertyName = "")
        {
            switch (dataToObtain.DataInterval)
            {
                case Enums.DataRetrievalInterval.Live:
                    data.ForEach(x => x.TotalObjectCount = 1);
                    data.ForEach(x =>
                    {
                        x.TotalObjectCount = 1;
                        x.PropertyName = PropertyName;
                    });
                    break;
                case Enums.DataRetrievalInterval.Hourly:
                    // Example: three In events for area 5 with the same ValueDateTime and
                    // durations 2, 3 and 4 become one record with TotalObjectCount 3 and Duration
                    // 9. All four time fields of that record are set to that ValueDateTime.
                    data = data.GroupBy(x => new
                    {
                        x.TypeID,
                        x.TypeName,
                        x.Type,
                        x.ValueDateTime,
                        x.MetricId
                    })
                        .Select(x => new CameraEventLog()
                        {
                            MetricId = x.Key.MetricId,
                            TypeID = x.Key.TypeID,
                            TypeName = x.Key.TypeName,
                            Type = x.Key.Type,
                            EventStartLocalTime = x.Key.ValueDateTime,
                            EventStartUTCTime = x.Key.ValueDateTime,
                            EventEndLocalTime = x.Key.ValueDateTime,
                            EventEndUTCTime = x.Key.ValueDateTime,
                            PropertyName = PropertyName,
                            TotalObjectCount = x != null ? x.Count() : 0,
                            Duration = x != null ? x.Sum(y => y.Duration) : 0
                        }).ToList();
                    break;
                case Enums.DataRetrievalInterval.Daily:
                    // Same collapse as Hourly, but keyed on ValueTimestamp and stamped with it
                    // instead of ValueDateTime.
                    data = data.GroupBy(x => new
                    {
                        x.TypeID,
                        x.TypeName,
                        x.Type,
                        x.ValueTimestamp,
                        x.MetricId
                    })
                        .Select(x => new CameraEventLog()
                        {
                            MetricId = x.Key.MetricId,
                            TypeID = x.Key.TypeID,
                            TypeName = x.Key.TypeName,
                            Type = x.Key.Type,
                            EventStartLocalTime = x.Key.ValueTimestamp,
                            EventStartUTCTime = x.Key.ValueTimestamp,
                            EventEndLocalTime = x.Key.ValueTimestamp,
                            EventEndUTCTime = x.Key.ValueTimestamp,
                            PropertyName = PropertyName,
                            TotalObjectCount = x != null ? x.Count() : 0,
                            Duration = x != null ? x.Sum(y => y.Duration) : 0
                        }).ToList();
                    break;
            }

            return data;
        }

        /// <summary>
        /// Passes no PropertyName, so processed records carry an empty one.
        /// </summary>
        private List<CameraEventLog> GetCameraEventProcessedLog(DataRetrieverTypeVM dataToObtain, Func<CameraEventLog, bool> filterPredicate = null, params CameraRawMetricType[] cameraMetricTypes)
        {
            List<CameraEventLog> data = GetCameraEventRawLog(dataToObtain, filterPredicate, cameraMetricTypes);
            data = ProcessCameraEventLog(data, dataToObtain);
            return data;
        }

        /// <summary>
        /// Acts only when ObtainLevel is set and differs from DataLevel. It then replaces the
        /// caller's IDs with the children at DataLevel and sets ObtainLevel to DataLevel on the
        /// same object, so a second call changes nothing. An ObtainLevel other than Company, Branch
        /// or Area keeps the IDs, but its level is still overwritten.
        /// </summary>
        private DataRetrieverTypeVM ProcessDataRetrieverVMToGetChild(DataRetrieverTypeVM dataToObtain, ref List<string> IDs)
        {
            if (dataToObtain.ObtainLevel != null && dataToObtain.DataLevel != dataToObtain.ObtainLevel)
            {
                switch (dataToObtain.ObtainLevel)
                {
                    case DataRetrievalLevel.Company:
                        IDs = ProcessCompanyLevelToGetChild(dataToObtain, IDs);
                        break;
                    case DataRetrievalLevel.Branch:
                        IDs = ProcessBranchLevelToGetChild(dataToObtain, IDs);
                        break;
                    case DataRetrievalLevel.Area:
                        IDs = ProcessAreaLevelToGetChild(dataToObtain, IDs);
                        break;
                }
                dataToObtain.ObtainLevel = dataToObtain.DataLevel;
            }
            return dataToObtain;
        }

        private List<string> ProcessCompanyLevelToGetChild(DataRetrieverTypeVM dataToObtain, List<string> IDs)
        {
            IEnumerable<string> returnedIDs = IDs;
            // IDs are company IDs here; they are compared as strings against each branch's
            // CompanyId.
            IEnumerable<long> branchIds = ffBranchService.GetBranches(w => IDs.Contains(w.CompanyId.ToString())).Select(s => s.ID);
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Branch:
                    returnedIDs = branchIds.ParseTo<List<string>>();
                    break;
                case DataRetrievalLevel.Area:
                    List<FFArea> areas = ffAreaService.GetMany(x => branchIds.Contains(x.BranchId)).ToList();
                    // Keeps only leaf areas: any area named as another area's parent is dropped.
                    // Example: with areas 1, 2 and 3, where 2 and 3 have parent 1, the result is 2
                    // and 3.
                    if (areas.Any(x => x.ParentAreaId != null))
                    {
                        var parentAreaIds = areas.Where(x => x.ParentAreaId != null).Select(x => x.ParentAreaId).ParseTo<List<string>>();
                        returnedIDs = areas.Where(x => !parentAreaIds.Contains(x.Id.ToString())).Select(x => x.Id.ToString());
                    }
                    else
                    {
                        returnedIDs = areas.Select(x => x.Id.ToString());
                    }
                    break;
                case DataRetrievalLevel.Camera:
                    returnedIDs = ffCameraService.GetCameras(x => branchIds.Contains(x.BranchId)).Select(x => x.ID.ToString());
                    break;
                // Any other DataLevel, including Company, returns the input IDs unchanged.
                default:
                    break;
            }

            return returnedIDs.ToList();
        }

        /// <summary>
        /// Works like the company version but starts from branch IDs. It can also go straight to
        /// products or product categories through the ESL tags of those branches.
        /// </summary>
        private List<string> ProcessBranchLevelToGetChild(DataRetrieverTypeVM dataToObtain, List<string> IDs)
        {
            IEnumerable<string> returnedIDs = IDs;
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Area:
                    List<FFArea> areas = ffAreaService.GetMany(x => IDs.Contains(x.BranchId.ToString())).ToList();
                    // Same leaf-area rule as in the company version.
                    if (areas.Any(x => x.ParentAreaId != null))
                    {
                        var parentAreaIds = areas.Where(x => x.ParentAreaId != null).Select(x => x.ParentAreaId).ParseTo<List<string>>();
                        returnedIDs = areas.Where(x => !parentAreaIds.Contains(x.Id.ToString())).Select(x => x.Id.ToString());
                    }
                    else
                        returnedIDs = areas.Select(x => x.Id.ToString());
                    break;
                case DataRetrievalLevel.Camera:
                    returnedIDs = ffCameraService.GetCameras(x => IDs.Contains(x.BranchId.ToString())).Select(x => x.ID.ToString());
                    break;
                case DataRetrievalLevel.Product:
                    // Distinct is needed because many tags in the same branches can point at one
                    // product; categories below are handled the same way.
                    returnedIDs = eslTagService.GetMany(w => IDs.Contains(w.BranchId.ToString())).Select(s => s.ProductId.ToString()).Distinct();
                    break;
                case DataRetrievalLevel.ProductCategory:
                    returnedIDs = eslTagService.GetMany(w => IDs.Contains(w.BranchId.ToString())).Select(s => s.ProductCategoryId.ToString()).Distinct();
                    break;
                default:
                    break;
            }
            return returnedIDs.ToList();
        }

    }
}
