/*
 * Turns stored camera heatmap rows into HeatmapValue results and fetches people-counting rows for
 * a requested level, interval and time range. For heatmaps, camera rows are either merged under
 * parent groups, merged per camera and day, or mapped one-to-one, and overlapping grid points are
 * combined along the way. For counting, GetCountingData picks a fetcher by interval, each fetcher
 * picks a data service by level, and the rows are reshaped into a list of dictionaries. The
 * services the fetchers query are fields of the class.
 */
using TormeTo.Services.MongoService;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.Specificservice;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using TormeTo.Models;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Services.SingularService;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {

        /// <summary>
        /// Chooses one of three shapes: grouped under each parent when the level is not Camera, per
        /// camera and day for daily camera data, and otherwise one result per stored row.
        /// </summary>
        private IEnumerable<HeatmapValue> ProcessHeatmapToHeatmapValue(DataRetrieverTypeVM dataToObtain, IEnumerable<FFCameraHeatValue> heatmapVal, Dictionary<TempDataInfoViewModel, List<long>> ParentIdNameToCameraIds)
        {
            IEnumerable<HeatmapValue> result = new List<HeatmapValue>();

            if (dataToObtain.DataLevel != DataRetrievalLevel.Camera)
            {
                // Each dictionary entry pairs a parent ID and name with its camera IDs, so a
                // camera listed under two parents counts toward both. Rows are bucketed by
                // ValueTimestamp for daily requests and by ValueDateTime otherwise.
                result = ParentIdNameToCameraIds.SelectMany(x =>
                    {
                        return heatmapVal.Where(y => x.Value.Contains(y.CameraId))
                            .GroupBy(z => dataToObtain.DataInterval == DataRetrievalInterval.Daily ? z.ValueTimestamp : z.ValueDateTime)
                            .Select(data =>
                            {
                                // Every row's Value is a JSON list of grid points, and points at
                                // the same x and y are merged across the bucket: their values are
                                // summed, while scale and scaled keep the maximum (0 when there
                                // are none). For example, (3,4) with value 2 and (3,4) with value
                                // 5 merge into (3,4) with value 7.
                                List<RawHeatmapDataViewModel> Value = data.SelectMany(CameraHeatMapDataHourly => Utility.ReadJson<List<RawHeatmapDataViewModel>>(CameraHeatMapDataHourly.Value, null))
                                    .GroupBy(y => new { y.x, y.y }, y => y)
                                    .Select(y => new RawHeatmapDataViewModel { x = y.Key.x, y = y.Key.y, scale = y.MaxZeroIfEmpty(z => z.scale), scaled = y.MaxZeroIfEmpty(z => z.scaled), value = y.Sum(z => z.value) })
                                    .ToList();
                                // Pass-by and stay counts are summed over the bucket and dwell is
                                // averaged. MaxValue is the largest merged point value, or 0 when
                                // no points were parsed.
                                return new HeatmapValue
                                {
                                    ID = x.Key.ID.ToString(),
                                    Name = x.Key.Name,
                                    ValueDateTime = data.Key,
                                    HeatMapPassBy = data.Sum(y => y.HeatMapPassBy),
                                    HeatMapStay = data.Sum(y => y.HeatMapStay),
                                    HeatMapAvgDwell = data.Average(y => y.HeatMapAvgDwell).ToDecimalPlace(),
                                    Value = Utility.ConvertModelToString(Value),
                                    MaxValue = Value.MaxZeroIfEmpty(y => y.value)
                                };
                            });
                    });
            }
            else
            {
                // Daily camera data is grouped by camera, camera name and timestamp. The same key
                // is used here and below so that lookups match.
                if (dataToObtain.DataInterval == DataRetrievalInterval.Daily)
                {
                    // Holds the merged grid points for each camera-day, built ahead of the result.
                    // The anonymous-type key compares by value, which lets each result group find
                    // its points with data.Key.
                    var hourlyValue = heatmapVal.GroupBy(x => new { x.CameraId, x.Camera.CameraName, x.ValueTimestamp }, x => x.Value)
                        .ToDictionary(X => X.Key, CameraHeatMapData => CameraHeatMapData.SelectMany(CameraHeatMapDataHourly => Utility.ReadJson<List<RawHeatmapDataViewModel>>(CameraHeatMapDataHourly, null)).ToList()
                              .GroupBy(x => new { x.x, x.y }, x => x)
                              .Select(x => new RawHeatmapDataViewModel { x = x.Key.x, y = x.Key.y, scale = x.MaxZeroIfEmpty(v => v.scale), scaled = x.MaxZeroIfEmpty(v => v.scaled), value = x.Sum(y => y.value) }));

                    // Both MaxValue and AverageMaxValue range over the whole hourlyValue
                    // dictionary, so every camera-day in the result carries the same two figures.
                    // For example, with peaks of 10 and 15 they are 15 and Convert.ToInt32(12.5),
                    // which rounds to even and gives 12.
                    result = heatmapVal.GroupBy(x => new { x.CameraId, x.Camera.CameraName, x.ValueTimestamp }, x => x)
                                        .Select(data => new HeatmapValue
                                        {
                                            ID = data.Key.CameraId.ToString(),
                                            Name = data.Key.CameraName,
                                            ValueDateTime = data.Key.ValueTimestamp,
                                            HeatMapPassBy = data.Sum(y => y.HeatMapPassBy),
                                            HeatMapStay = data.Sum(y => y.HeatMapStay),
                                            HeatMapAvgDwell = data.Average(y => y.HeatMapAvgDwell).ToDecimalPlace(),
                                            Value = hourlyValue.ContainsKey(data.Key) ? Utility.ConvertModelToString(hourlyValue[data.Key]) : null,
                                            MaxValue = hourlyValue.MaxZeroIfEmpty(y => y.Value.MaxZeroIfEmpty(z => z.value)),
                                            AverageMaxValue = Convert.ToInt32(hourlyValue.Average(y => y.Value.MaxZeroIfEmpty(z => z.value)))
                                        }).ToList();
                }
                else
                {
                    // For non-daily camera data, each stored row becomes one result. Its JSON
                    // Value is passed through unchanged and is parsed only to find the largest
                    // point value.
                    result = heatmapVal.Select(data => new HeatmapValue
                    {
                        ID = data.CameraId.ToString(),
                        Name = data.Camera.CameraName,
                        ValueDateTime = data.ValueDateTime,
                        HeatMapPassBy = data.HeatMapPassBy,
                        HeatMapStay = data.HeatMapStay,
                        HeatMapAvgDwell = data.HeatMapAvgDwell,
                        Value = data.Value,
                        MaxValue = Utility.ReadJson<List<RawHeatmapDataViewModel>>(data.Value, null).ToList().MaxZeroIfEmpty(x => x.value)
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// The ID strings are parsed into longs. Only the Camera and Branch levels are served, and
        /// any other level returns an empty list.
        /// </summary>
        private List<LiveCountingVM> GetLiveCountingData(DataRetrieverTypeVM dataToObtain)
        {
            var response = new List<LiveCountingVM>();
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Camera:
                    response = liveCountingDataService.GetCameraCountingDataLiveUTCTime(dataToObtain.IDs.ParseTo<List<long>>(), dataToObtain.StartDateTime, dataToObtain.EndDateTime);
                    break; 
                case DataRetrievalLevel.Branch:
                    response = liveCountingDataService.GetBranchCountingDataLiveUTCTime(dataToObtain.IDs.ParseTo<List<long>>(), dataToObtain.StartDateTime, dataToObtain.EndDateTime);
                    break;

            }
            return response;
        }

        /// <summary>
        /// Matching is done by testing whether the request's string IDs contain each row's numeric
        /// ID rendered with ToString. The time range is inclusive at both ends. A level without a
        /// case returns an empty list.
        /// </summary>
        private object GetHourlyData(DataRetrieverTypeVM dataToObtain)
        {
            object response = new List<object>();
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Camera:
                    {
                        response = ffCameraHourlyValueService.GetMany(w =>
                        dataToObtain.IDs.Contains(w.CameraId.ToString())
                        && w.ValueDateTime >= dataToObtain.StartDateTime
                        && w.ValueDateTime <= dataToObtain.EndDateTime);
                        break;
                    }
                case DataRetrievalLevel.Branch:
                    {
                        response = ffBranchSummaryHourlyReportService.GetMany(w =>
                        dataToObtain.IDs.Contains(w.BranchId.ToString())
                        && w.ValueDateTime >= dataToObtain.StartDateTime
                        && w.ValueDateTime <= dataToObtain.EndDateTime);
                        break;
                    }
                case DataRetrievalLevel.Area:
                    {
                        response = AreaHourlyService.GetMany(w =>
                        dataToObtain.IDs.Contains(w.AreaId.ToString())
                        && w.ValueDateTime >= dataToObtain.StartDateTime
                        && w.ValueDateTime <= dataToObtain.EndDateTime);
                        break;
                    }
            }
            return response;
        }

        /// <summary>
        /// The start and end times are converted to timestamps because the camera and branch daily
        /// rows store Date in that form.
        /// </summary>
        private object GetDailyData(DataRetrieverTypeVM dataToObtain)
        {
            var StartDateLong = Utility.ConvertToTimestamp(dataToObtain.StartDateTime);
            var EndDateLong = Utility.ConvertToTimestamp(dataToObtain.EndDateTime);
            object response = new List<object>();
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Camera:
                    {
                        response = ffReportSummaryDailyService.GetMany(w =>
                        dataToObtain.IDs.Contains(w.CameraId.ToString())
                        && w.Date >= StartDateLong
                         && w.Date <= EndDateLong);
                        break;
                    }
                case DataRetrievalLevel.Branch:
                    {
                        response = ffBranchSummaryDailyReportService.GetMany(w =>
                        dataToObtain.IDs.Contains(w.BranchId.ToString())
                        && w.Date >= StartDateLong
                        && w.Date <= EndDateLong);
                        break;
                    }
                case DataRetrievalLevel.Area:
                    {
                        // Unlike the camera and branch cases, Area rows are compared directly
                        // against the DateTime bounds rather than the converted timestamps.
                        response = AreaDailyService.GetMany(w =>
                        dataToObtain.IDs.Contains(w.AreaId.ToString())
                        && w.Date >= dataToObtain.StartDateTime
                        && w.Date <= dataToObtain.EndDateTime);
                        break;
                    }
            }
            return response;
        }

        /// <summary>
        /// Dispatches on the interval to the live, hourly or daily fetcher. Each fetcher then
        /// selects its service by level.
        /// </summary>
        private List<Dictionary<string, object>> GetCountingData(DataRetrieverTypeVM dataToObtain)
        {
            object response = null;
            switch (dataToObtain.DataInterval)
            {
                case DataRetrievalInterval.Live:
                    response = GetLiveCountingData(dataToObtain);
                    break;
                case DataRetrievalInterval.Hourly:
                    response = GetHourlyData(dataToObtain);
                    break;
                case DataRetrievalInterval.Daily:
                    response = GetDailyData(dataToObtain);
                    break;
                case DataRetrievalInterval.Weekly:

                    break;
                case DataRetrievalInterval.Monthly:

                    break;
            }


            // The fetchers return different row types, and ParseTo reshapes whichever one came
            // back into a list of dictionaries so that callers see a single shape.
            return response.ParseTo<List<Dictionary<string, object>>>();
        }

    }
}
