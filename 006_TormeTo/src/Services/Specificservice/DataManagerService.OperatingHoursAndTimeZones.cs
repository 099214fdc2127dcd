/*
 * Builds per-ID, per-day operating-hour windows, resolves metric codes from a JSON file, pads
 * query results with default rows, normalizes a retrieval request and picks a branch time zone.
 * Operating hours are stored per branch, so area and camera IDs are first mapped to their branch
 * before hours are fetched. ProcessDataRetrieverTypeVM sets fields on the request it is given,
 * including ParentIDs, EndDateTime and TimeZoneInfo, and hands it through the other Process steps
 * in order. FillEmptyData appends to the caller's list before returning it sorted.
 */
using TormeTo.Services.MongoService;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.Specificservice;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// Returns, for each requested ID string, a map from each day in the range to that day's
        /// hour windows. Company IDs get a synthetic window, branch IDs their own hours, and area
        /// or camera IDs their branch's hours. Both levels of the map are filled with Add, so a
        /// repeated ID or day throws.
        /// </summary>
        private Dictionary<string, Dictionary<DateTime, List<FFBranchOperatingHourViewModel>>> GetRespectiveBranchOperatingHour(DataRetrieverTypeVM dataToObtain)
        {
            // Maps each area or camera ID to its branch; filled only in the Area/Camera case.
            Dictionary<long, long> idsToBranchId = new Dictionary<long, long>();

            Dictionary<string, Dictionary<DateTime, List<FFBranchOperatingHourViewModel>>> IDDateToOperatingHour = new Dictionary<string, Dictionary<DateTime, List<FFBranchOperatingHourViewModel>>>();

            List<DateTime> DateTimeList = Utility.GetAllDayBetweenTwoDate(dataToObtain.StartDateTime, dataToObtain.EndDateTime);

            Dictionary<long, List<FFBranchOperatingHourViewModel>> BranchToOperatingHours = new Dictionary<long, List<FFBranchOperatingHourViewModel>>();

            Dictionary<long, List<FFBranchOperatingHourViewModel>> BranchToSpecialOperatingHours = new Dictionary<long, List<FFBranchOperatingHourViewModel>>();

            // Levels not handled below leave the result empty.
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Company:
                    dataToObtain.IDs.ForEach((string companyId) =>
                    {
                        IDDateToOperatingHour.Add(companyId, new Dictionary<DateTime, List<FFBranchOperatingHourViewModel>>());

                        DateTimeList.ForEach((DateTime date) =>
                        {
                            // No store lookup for companies: a day D gives one window from D 00:00
                            // to D 23:00.
                            FFBranchOperatingHourViewModel hrs = new FFBranchOperatingHourViewModel()
                            {
                                StartTime = date.AddHours(0),
                                EndTime = date.AddHours(23),
                            };

                            IDDateToOperatingHour[companyId].Add(date, new List<FFBranchOperatingHourViewModel>() { hrs });
                        });
                    });
                    break;

                case DataRetrievalLevel.Branch:

                    // Regular hours for all branches come in one call and are grouped by BranchId,
                    // so the loop below only does dictionary lookups.
                    BranchToOperatingHours = compositeOperatingHourService.GetMultipleBranchOperatingHour(dataToObtain.IDs.ParseTo<List<long>>())
                            .GroupBy(x => x.BranchId)
                            .ToDictionary(x => x.Key, x => x.ToList());

                    // Special hours are fetched and grouped the same way, kept apart so the
                    // per-date call can weigh them against regular hours.
                    BranchToSpecialOperatingHours = compositeOperatingHourService.GetMultipleBranchSpecialOperatingHour(dataToObtain.IDs.ParseTo<List<long>>())
                        .GroupBy(x => x.BranchId)
                        .ToDictionary(x => x.Key, x => x.ToList());

                    dataToObtain.IDs.ForEach((string id) =>
                    {
                        // Regular and special hours are optional and default to an empty
                        // list.
                        long branchId = id.ParseTo<long>();
                        List<FFBranchOperatingHourViewModel> OperatingHour = BranchToOperatingHours.ContainsKey(branchId) ? BranchToOperatingHours[branchId] : new List<FFBranchOperatingHourViewModel>();
                        List<FFBranchOperatingHourViewModel> SpecialOperatingHour = BranchToSpecialOperatingHours.ContainsKey(branchId) ? BranchToSpecialOperatingHours[branchId] : new List<FFBranchOperatingHourViewModel>();

                        IDDateToOperatingHour.Add(id, new Dictionary<DateTime, List<FFBranchOperatingHourViewModel>>());

                        DateTimeList.ForEach((DateTime date) =>
                        {
                            // The service picks the windows that apply to this date from the
                            // branch's regular and special hours.
                            List<FFBranchOperatingHourViewModel> hrs = compositeOperatingHourService.GetSpecificDateBranchOperatingHour(date, OperatingHour, SpecialOperatingHour, true);

                            IDDateToOperatingHour[id].Add(date, hrs);
                        });
                    });
                    break;

                case DataRetrievalLevel.Camera:
                case DataRetrievalLevel.Area:
                    {
                        // IDs are matched as strings against Id.ToString(), so an ID that does not
                        // print the same way finds nothing and is absent from idsToBranchId.
                        if (dataToObtain.DataLevel == DataRetrievalLevel.Area)
                            idsToBranchId = ffAreaService.GetMany(x => dataToObtain.IDs.Contains(x.Id.ToString()))
                                .ToDictionary(x => x.Id, x => x.BranchId);
                        else
                            idsToBranchId = ffCameraService.GetCameras(x => dataToObtain.IDs.Contains(x.ID.ToString()))
                            .ToDictionary(x => x.ID, x => x.BranchId);

                        // Several areas or cameras can share a branch, so this branch sequence can
                        // hold repeats.
                        BranchToOperatingHours = compositeOperatingHourService.GetMultipleBranchOperatingHour(idsToBranchId.Select(x => x.Value))
                        .GroupBy(x => x.BranchId)
                        .ToDictionary(x => x.Key, x => x.ToList());

                        BranchToSpecialOperatingHours = compositeOperatingHourService.GetMultipleBranchSpecialOperatingHour(idsToBranchId.Select(x => x.Value))
                                                .GroupBy(x => x.BranchId)
                                                .ToDictionary(x => x.Key, x => x.ToList());

                        dataToObtain.IDs.ForEach((string id) =>
                        {
                            // Hours default to an empty list if the ID matched no area or
                            // camera, or if that ID's branch has no stored operating
                            // hours.
                            long branchId;
                            // An unmatched ID leaves knownId false, so both lists fall back to
                            // empty and every day gets an empty hour list.
                            bool knownId = idsToBranchId.TryGetValue(id.ParseTo<long>(), out branchId);
                            List<FFBranchOperatingHourViewModel> OperatingHour = knownId && BranchToOperatingHours.ContainsKey(branchId) ? BranchToOperatingHours[branchId] : new List<FFBranchOperatingHourViewModel>();
                            List<FFBranchOperatingHourViewModel> SpecialOperatingHour = knownId && BranchToSpecialOperatingHours.ContainsKey(branchId) ? BranchToSpecialOperatingHours[branchId] : new List<FFBranchOperatingHourViewModel>();
                            IDDateToOperatingHour.Add(id, new Dictionary<DateTime, List<FFBranchOperatingHourViewModel>>());

                            DateTimeList.ForEach((DateTime date) =>
                            {
                                List<FFBranchOperatingHourViewModel> hrs = compositeOperatingHourService.GetSpecificDateBranchOperatingHour(date, OperatingHour, SpecialOperatingHour, true);

                                IDDateToOperatingHour[id].Add(date, hrs);
                            });
                        });

                        break;
                    }
            }

            return IDDateToOperatingHour;
        }

        /// <summary>
        /// Reads Content\MetricCodeJSON.json under the app root on each call and matches the code
        /// ignoring case. A record matching both interval and granularity wins; otherwise the first
        /// record with that code is used; with no record at all, all three ref outputs become null.
        /// </summary>
        private void ProcessMetricCodeToAppropriateItem(string metricCode, DataRetrievalInterval interval, DataRetrievalLevel granularity, ref DataRetrievalMetric? metricType, ref string propertyName, ref string aggregationType)
        {
            string jsonPath = Utility.Root() + "Content\\MetricCodeJSON.json";
            List<MetricCodeBinderVM> metricCodeJSON = Utility.ReadJsonFromFile<List<MetricCodeBinderVM>>(jsonPath);
            var metricRecord = metricCodeJSON.Where(x => x.MetricCode.ToLower() == metricCode.ToLower());
            var record = metricRecord.Where(x => x.DataRetrievalIntervalType == interval && x.DataRetrievalGranularityType == granularity);
            // If a code has records for Hourly/Branch and Daily/Area and Daily/Branch is asked
            // for, no pair matches, so the Hourly/Branch record is used.
            var record2 = record.Count() > 0 ? record.FirstOrDefault() : metricRecord.FirstOrDefault();

            metricType = record2?.DataRetrievalMetricType;
            propertyName = record2?.PropertyName;
            aggregationType = record2?.AggregationType;
        }

        /// <summary>
        /// Adds a row holding defaultValue for each requested ID and time slot missing from result,
        /// then orders rows by ID and time. Only Hourly and Daily produce slots; Live, Weekly and
        /// Monthly leave DateTimeList empty, so rows are sorted but none are added.
        /// </summary>
        private IEnumerable<DataRetrieverDataObject> FillEmptyData(List<DataRetrieverDataObject> result, DataRetrieverTypeVM dataToObtain, Dictionary<string, string> IDToName, string PropertyName, object defaultValue)
        {
            List<DateTime> DateTimeList = new List<DateTime>();
            List<string> IDList = dataToObtain.IDs;
            DateTime fromDateTime = dataToObtain.StartDateTime, toDateTime = dataToObtain.EndDateTime;
            Dictionary<long, List<DateTime>> ldItemToDateTimeDict = new Dictionary<long, List<DateTime>>();

            switch (dataToObtain.DataInterval)
            {
                case DataRetrievalInterval.Live:
                    break;
                case DataRetrievalInterval.Hourly:
                    DateTimeList = Utility.GetAllHourBetweenTwoDate(fromDateTime, toDateTime);
                    break;
                case DataRetrievalInterval.Daily:
                    DateTimeList = Utility.GetAllDayBetweenTwoDate(fromDateTime, toDateTime);
                    break;
                case DataRetrievalInterval.Weekly:
                    break;
                case DataRetrievalInterval.Monthly:
                    break;
            }

            foreach (string id in IDList)
            {
                foreach (DateTime time in DateTimeList)
                {
                    // IDs match ignoring case, but times must be equal: a row stamped 10:30 does
                    // not fill the 10:00 slot, so a default 10:00 row is added. Each slot scans
                    // the whole list.
                    DataRetrieverDataObject dtDataObject = result.
                        FirstOrDefault(x => x.ID.ToString().ToLower() == id.ToString().ToLower() && x.ValueDateTime == time);

                    if (dtDataObject == null)
                    {
                        // The added row uses the lowercased ID and looks up its name by that key,
                        // falling back to an empty name.
                        result.Add(new DataRetrieverDataObject()
                        {
                            ID = id.ToString().ToLower(),
                            Name = IDToName.ContainsKey(id.ToString().ToLower()) ? IDToName[id.ToString().ToLower()] : "",
                            ValueDateTime = time,
                            PropertyName = PropertyName,
                            Value = defaultValue
                        });
                    };
                }
            }

            // OrderBy is deferred: sorting happens when the caller enumerates, over the list as it
            // is then.
            IEnumerable<DataRetrieverDataObject> AfterFillResult = result.OrderBy(x => x.ID).ThenBy(x => x.ValueDateTime);

            return AfterFillResult;
        }

        /// <summary>
        /// The first two characters of MetricCode choose the path: PB and PF resolve device IDs,
        /// anything else, including no code, goes through type and child resolution.
        /// </summary>
        private DataRetrieverTypeVM ProcessDataRetrieverTypeVM(DataRetrieverTypeVM dataToObtain)
        {
            string type = dataToObtain.MetricCode.IsNullOrEmpty() ? null : dataToObtain.MetricCode.Substring(0, 2);

            List<string> originalIDs = dataToObtain.IDs;
            dataToObtain.ParentObtainLevel = dataToObtain.ObtainLevel;
            dataToObtain.ParentIDs = originalIDs;
            // With DateOnly, an end time of 14:20 on day D becomes D 23:00, matching the last hour
            // slot of that day.
            dataToObtain.EndDateTime = dataToObtain.DateOnly ? dataToObtain.EndDateTime.Date.AddHours(23) : dataToObtain.EndDateTime;

            if (type == "PB" || type == "PF")
            {
                dataToObtain = ProcessDataRetrieverVMToGetDeviceIDs(dataToObtain);
            }
            else
            {
                // Type correction runs before and after child resolution. originalIDs is passed by
                // ref, and whatever it holds afterwards is written back to IDs.
                dataToObtain = ProcessToGetCorrectDataRetrieverType(dataToObtain);
                dataToObtain = ProcessDataRetrieverVMToGetChild(dataToObtain, ref originalIDs);
                dataToObtain = ProcessToGetCorrectDataRetrieverType(dataToObtain);

                dataToObtain.IDs = originalIDs;

                // Company requests keep whatever TimeZoneInfo they already had.
                if (!(dataToObtain.DataLevel == DataRetrievalLevel.Company))
                    dataToObtain.TimeZoneInfo = GetCurrentTimeZoneForBranch(dataToObtain);
            }

            return dataToObtain;
        }

        #region just refrested
        /// <summary>
        /// Builds one result row from a document dictionary. The date is read from dateTimeName
        /// (ValueDateTime when none is given) or else from Date. A missing ID key, or a missing
        /// date under both names, throws KeyNotFoundException. A passed value overrides the row's
        /// property, and a missing property yields null.
        /// </summary>
        private DataRetrieverDataObject GetDataObject(Dictionary<string, object> data, string IDName, string propertyName, string dateTimeName = null, object value = null)
        {
            dateTimeName = dateTimeName.DefaultValueIfEmptyOrNull("ValueDateTime");

            return new DataRetrieverDataObject()
            {
                ID = Convert.ToString(data[IDName]),
                ValueDateTime = Convert.ToDateTime(data.ContainsKey(dateTimeName) ? data[dateTimeName] : data["Date"]),
                Value = value ?? (data.ContainsKey(propertyName) ? data[propertyName] : null),
                PropertyName = propertyName
            };
        }
        #endregion

        /// <summary>
        /// Only the first branch returned is used, so IDs spanning several branches share one zone.
        /// Company and other levels leave BranchIDs empty. With no branch found, the Olson name UTC
        /// is converted.
        /// </summary>
        public TimeZoneInfo GetCurrentTimeZoneForBranch(DataRetrieverTypeVM dataToObtain)
        {
            string timezone = "UTC";
            var BranchIDs = new List<long>();

            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Area:
                    BranchIDs = ffAreaService.GetMany(x => dataToObtain.IDs.Contains(x.Id.ToString()))
                        .Select(x => x.BranchId).ToList();
                    break;
                case DataRetrievalLevel.Branch:
                    BranchIDs = dataToObtain.IDs.ParseTo<List<long>>();
                    break;
                case DataRetrievalLevel.Camera:
                    BranchIDs = ffCameraService.GetCameras(x => dataToObtain.IDs.Contains(x.ID.ToString()))
                        .Select(x => x.BranchId).ToList();
                    break;
            }

            FFBranch branch = ffBranchService.GetBranches(BranchIDs).FirstOrDefault();

            if (branch != null)
                timezone = branch.Timezone;

            return Utility.OlsonTimeZoneToTimeZoneInfo(timezone);
        }

        /// <summary>
        /// Midnight of today's date in the given zone. At 23:30 UTC, a UTC+2 zone already gives the
        /// next day.
        /// </summary>
        private DateTime GetStartOfCurrentTimeZoneDate(TimeZoneInfo timeZone)
        {
            return Utility.ConvertUtcToTimeZone(DateTime.UtcNow, timeZone).Date;
        }
    }
}
