/*
 * Computes footfall-heatmap and peak-spot metrics for one data request by switching on its metric
 * code, and returns them in a ReturnDataVM. Most cases fetch heatmap rows with GetHeatMapData and
 * either sum one field or turn each row into a data object with GetDataObject. The ratio cases
 * fetch two metric series through the GetDataObject overload that takes a metric code, and divide
 * them per ID, time and name. The threshold cases return fixed constants, and the distribution
 * cases bucket camera event counts against those constants. An exception raised inside the switch
 * becomes a message on the output instead of propagating.
 */
using TormeTo.Services.MongoService;
using TormeTo.Enums;
using TormeTo.ViewModel;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
using Telerik.Reporting;
using TormeTo.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.Models;
using MongoDB.Bson;
using TormeTo.ViewModel.DataManagerVM;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {

        /// <summary>
        /// Builds a ReturnDataVM for the metric code in dataToObtain. Depending on the case, it
        /// fills Data and sometimes Name, Threshold1, Threshold2 or DefaultVal.
        /// </summary>
        private ReturnDataVM FootfallHeatmap(DataRetrieverTypeVM dataToObtain)
        {
            // Paired low and high limits: the peak-spot pair serves the PE04 codes and the
            // normal-spot pair serves the FH05 codes. The T1 and T2 codes return them as they are,
            // and the average and distribution cases attach them as Threshold1 and Threshold2.
            int peakSpotLowPeformingThreshold = 60;
            int peakSpotHighPeformingThreshold = 180;
            int normSpotLowPeformingThreshold = 15;
            int normSpotHighPeformingThreshold = 30;
            ReturnDataVM output = new ReturnDataVM();

            try
            {
                // Codes with no case fall through to default and return an output with nothing
                // set.
                switch (dataToObtain.MetricCodeEnum)
                {
                    // The quick-view codes match here but set nothing, so the caller gets an empty
                    // output for them.
                    case MetricCode.QM01_T1:
                    case MetricCode.QM01_T2:
                    case MetricCode.QM01L:
                    case MetricCode.QM01:
                    case MetricCode.QM01DIS:
                        #region Quick View
                        break;
                    #endregion Quick View
                    case MetricCode.FH01T:
                    case MetricCode.PE01T:
                        #region FH01T & PE01T
                        // Totals HeatMapStay over every returned row into a single number; with no
                        // rows the sum is 0.
                        output.Data = GetHeatMapData(dataToObtain).Sum(x => x.HeatMapStay);
                        break;
                    #endregion FH01T & PE01T
                    case MetricCode.FH01A:
                    case MetricCode.PE01A:
                        #region Dwell
                        // Passes each row's dictionary, the request's IDName and the property name
                        // HeatMapStay to GetDataObject. The Select is not materialized here, so
                        // GetDataObject runs only when the caller enumerates Data.
                        output.Data = GetHeatMapData(dataToObtain).Select(x => GetDataObject(x.ToDictionary(), dataToObtain.IDName, "HeatMapStay"));
                        break;
                    #endregion Dwell
                    case MetricCode.FH02A:
                        #region FH02A                        
                        // Appends the FA01A series to the FH01A series so that the grouping below
                        // can pair the HeatMapStay entry and the ValueIn entry that share an ID,
                        // time and name.
                        var footfallPeople = GetDataObject(MetricCode.FH01A, dataToObtain);
                        footfallPeople.AddRange(GetDataObject(MetricCode.FA01A, dataToObtain));
                        // When a group lacks either entry, that side reads as 0 through the
                        // null-coalescing fallback. If a group holds duplicates, FirstOrDefault
                        // uses only the first.
                        output.Data = footfallPeople.GroupBy(x => new { x.ID, x.ValueDateTime, x.Name })
                                                    .Select(x =>
                                                    {
                                                        var heatMapStay = Convert.ToInt64(x.FirstOrDefault(y => y.PropertyName == "HeatMapStay")?.Value ?? 0);
                                                        var valueIn = Convert.ToInt64(x.FirstOrDefault(y => y.PropertyName == "ValueIn")?.Value ?? 0);

                                                        // Multiplying by 100f forces float division. For
                                                        // example, a stay of 30 with a ValueIn of 120 gives
                                                        // 30 * 100 / 120 = 25. A ValueIn of 0 yields 0
                                                        // instead of dividing.
                                                        var Value = valueIn == 0 ? 0 : (heatMapStay * 100f) / valueIn;

                                                        return new DataRetrieverDataObject()
                                                        {
                                                            ID = x.Key.ID,
                                                            Name = x.Key.Name,
                                                            ValueDateTime = x.Key.ValueDateTime,
                                                            PropertyName = "FH02",
                                                            Value = Value
                                                        };
                                                    });
                        #endregion FH02A
                        break;
                    case MetricCode.PE02A:
                        #region PE02A
                        // Stores each row's stay share of stay plus pass-by as a percentage
                        // rounded to two decimals. For example, a stay of 3 and a pass-by of 1
                        // give 3 / 4 * 100 = 75. A row whose total is 0 gets 0.
                        output.Data = GetHeatMapData(dataToObtain)
                                                    .Select(x => GetDataObject(x.ToDictionary(), dataToObtain.IDName, "PE02A", "ValueDateTime",
                                                    (x.HeatMapStay + x.HeatMapPassBy) == 0 ? 0 : Math.Round((double)x.HeatMapStay / (x.HeatMapStay + x.HeatMapPassBy) * 100, 2)));
                        break;
                    #endregion PE02A
                    case MetricCode.PE02H:
                        #region PE02H 
                        var pe02HValue = GetHeatMapData(dataToObtain);
                        // Sorts by the same percentage as PE02A, highest first, and materializes
                        // the list so that FirstOrDefault below names the top row.
                        pe02HValue = pe02HValue
                            .OrderByDescending(x => (x.HeatMapStay + x.HeatMapPassBy) == 0 ? 0 : Math.Round((double)x.HeatMapStay / (x.HeatMapStay + x.HeatMapPassBy) * 100, 2))
                            .ToList();

                        // Data is the highest percentage among the rows, computed with the same
                        // formula that drives the sort above.
                        output.Data = pe02HValue.MaxZeroIfEmpty(x => (x.HeatMapStay + x.HeatMapPassBy) == 0 ? 0 : Math.Round((double)x.HeatMapStay / (x.HeatMapStay + x.HeatMapPassBy) * 100, 2));
                        // Name comes from the highest-ranked row and is null when there are no
                        // rows.
                        output.Name = pe02HValue.FirstOrDefault()?.Name;
                        break;
                    #endregion PE02H
                    case MetricCode.FH03T:
                    case MetricCode.PE03T:
                        #region FH03T & PE03T
                        // Same as the stay total above but over HeatMapPassBy, so an empty result
                        // also sums to 0.
                        output.Data = GetHeatMapData(dataToObtain).Sum(x => x.HeatMapPassBy);
                        break;
                    #endregion FH03T & PE03T
                    case MetricCode.FH03A:
                    case MetricCode.PE03A:
                        #region Passby
                        // Unlike the dwell case, this projection is materialized at once with
                        // ToList.
                        output.Data = GetHeatMapData(dataToObtain).Select(x => GetDataObject(x.ToDictionary(), dataToObtain.IDName, "HeatMapPassBy")).ToList();
                        #endregion Passby
                        break;
                    case MetricCode.FH04A:
                        #region FH04A
                        // Pairs the FH03A pass-by series with the FA01A series, which carries
                        // ValueIn, so both values can be looked up per ID, time and name.
                        var footfallPassBy = GetDataObject(MetricCode.FH03A, dataToObtain);
                        var footfallPeopleData = GetDataObject(MetricCode.FA01A, dataToObtain);
                        footfallPassBy.AddRange(footfallPeopleData);
                        output.Data = footfallPassBy.GroupBy(x => new { x.ID, x.ValueDateTime, x.Name })
                                                    .Select(x =>
                                                    {
                                                        var HeatMapPassBy = Convert.ToInt64(x.FirstOrDefault(y => y.PropertyName == "HeatMapPassBy")?.Value ?? 0);
                                                        var valueIn = Convert.ToInt64(x.FirstOrDefault(y => y.PropertyName == "ValueIn")?.Value ?? 0);

                                                        // For example, a pass-by of 45 with a ValueIn of 90
                                                        // gives 45 * 100 / 90 = 50. A missing or zero
                                                        // ValueIn gives 0.
                                                        var Value = valueIn == 0 ? 0 : (HeatMapPassBy * 100f) / valueIn;

                                                        return new DataRetrieverDataObject()
                                                        {
                                                            ID = x.Key.ID,
                                                            Name = x.Key.Name,
                                                            ValueDateTime = x.Key.ValueDateTime,
                                                            PropertyName = "FH04",
                                                            Value = Value
                                                        };
                                                    });
                        #endregion FH04A
                        break;
                    case MetricCode.FH05_T1:
                        #region FH05_T1
                        // The four threshold codes return only the matching constant declared at
                        // the top of the method.
                        output.Data = normSpotLowPeformingThreshold;
                        #endregion FH05_T1
                        break;
                    case MetricCode.FH05_T2:
                        #region FH05_T2
                        output.Data = normSpotHighPeformingThreshold;
                        #endregion FH05_T2
                        break;
                    case MetricCode.PE04_T1:
                        #region PE04_T1
                        output.Data = peakSpotLowPeformingThreshold;
                        #endregion PE04_T1
                        break;
                    case MetricCode.PE04_T2:
                        #region PE04_T2
                        output.Data = peakSpotHighPeformingThreshold;
                        #endregion PE04_T2
                        break;
                    case MetricCode.FH05AVGA:
                    case MetricCode.PE04AVGA:
                        #region FH05AVGA & PE04AVGA
                        // PE04AVGA takes the peak-spot pair; FH05AVGA falls to the else branch and
                        // takes the normal-spot pair.
                        if (dataToObtain.MetricCodeEnum == MetricCode.PE04AVGA)
                        {
                            output.Threshold1 = peakSpotLowPeformingThreshold;
                            output.Threshold2 = peakSpotHighPeformingThreshold;
                        }
                        else
                        {
                            output.Threshold1 = normSpotLowPeformingThreshold;
                            output.Threshold2 = normSpotHighPeformingThreshold;
                        }

                        // Each row is projected on HeatMapAvgDwell. The projection is deferred,
                        // like the dwell case above.
                        output.Data = GetHeatMapData(dataToObtain).Select(x => GetDataObject(x.ToDictionary(), dataToObtain.IDName, "HeatMapAvgDwell"));
                        #endregion FH05AVGA & PE04AVGA
                        break;
                    case MetricCode.PE04TOLA:
                        #region PE04TOLA
                        output.Threshold1 = peakSpotLowPeformingThreshold;
                        output.Threshold2 = peakSpotHighPeformingThreshold;
                        // Reads the processed camera log for HeatDwell events. TypeID serves as
                        // the ID, TotalObjectCount as the value and EventStartLocalTime as the
                        // time, and the peak-spot thresholds are attached.
                        output.Data =
                        GetCameraEventProcessedLog(dataToObtain, null, CameraRawMetricType.HeatDwell).Select(x => GetDataObject(x.ToDictionary(),
                                                                                                                                "TypeID", "TotalObjectCount", "EventStartLocalTime"));
                        #endregion PE04TOLA
                        break;
                    case MetricCode.PE04DIS:
                    case MetricCode.FH05DIS:
                        #region FH05DIS & PE04DIS
                        // The thresholds must be set before the grouping below. Its lambda reads
                        // output.Threshold1 and output.Threshold2, and ToList runs it immediately.
                        if (dataToObtain.MetricCodeEnum == MetricCode.PE04DIS)
                        {
                            output.Threshold1 = peakSpotLowPeformingThreshold;
                            output.Threshold2 = peakSpotHighPeformingThreshold;
                        }
                        else
                        {
                            output.Threshold1 = normSpotLowPeformingThreshold;
                            output.Threshold2 = normSpotHighPeformingThreshold;
                        }

                        var assigned = GetCameraEventProcessedLog(dataToObtain, null, CameraRawMetricType.HeatDwell);
                        // Groups log entries by event time and type. The TotalObjectCount values
                        // of each group are bucketed against the thresholds by CreatePercentage.
                        // The first entry of the group supplies the ID, value and time, and the
                        // bucketing result is passed along with them.
                        output.Data = assigned.GroupBy(x => new { x.EventStartLocalTime, x.TypeID, x.TypeName })
                                                .Select(x =>
                                                {
                                                    var data = x.Select(y => y.TotalObjectCount);
                                                    DataRetrievalDistributionVM percentage = DataRetrievalDistributionVM.CreatePercentage(data, output.Threshold1, output.Threshold2);

                                                    return GetDataObject(x.First().ToDictionary(),
                                                                        "TypeID", "TotalObjectCount", "EventStartLocalTime", percentage);

                                                })
                                                .ToList();

                        // DefaultVal uses the same thresholds as Threshold1 and Threshold2 above.
                        output.DefaultVal = new DataRetrievalDistributionVM(output.Threshold1, output.Threshold2);
                        #endregion FH05DIS & PE04DIS
                        break;
                    case MetricCode.FH06T:
                        #region FH06T
                        // Merges every heatmap row that shares an ID and name into one
                        // HeatmapValue.
                        output.Data = GetHeatMapData(dataToObtain).GroupBy(x => new { x.ID, x.Name }, x => x)
                                                                .Select(data =>
                                                                {
                                                                    // Each row's Value holds a JSON list of
                                                                    // RawHeatmapDataViewModel points. The lists of all
                                                                    // rows in the group are flattened into one sequence.
                                                                    var mainData = data.SelectMany(y => Utility.ReadJson<List<RawHeatmapDataViewModel>>(y.Value));
                                                                    // Points at the same x and y collapse into one:
                                                                    // values are summed while scale and scaled keep the
                                                                    // larger figure. For example, two points at (3, 4)
                                                                    // with values 2 and 5 become one point with value 7.
                                                                    var transformToMultiple = mainData.GroupBy(x => new { x.x, x.y }, x => x)
                                                                                                        .Select(x => new RawHeatmapDataViewModel()
                                                                                                        {
                                                                                                            x = x.Key.x,
                                                                                                            y = x.Key.y,
                                                                                                            scale = x.MaxZeroIfEmpty(v => v.scale),
                                                                                                            scaled = x.MaxZeroIfEmpty(v => v.scaled),
                                                                                                            value = x.Sum(y => y.value),
                                                                                                        }).ToList();

                                                                    // ValueDateTime is taken from the first row in the
                                                                    // group. Pass-by and stay are summed, average dwell
                                                                    // is averaged and then passed through
                                                                    // ToDecimalPlace, and the merged points are
                                                                    // serialized back into Value. MaxValue is the
                                                                    // largest merged point value.
                                                                    return new HeatmapValue
                                                                    {
                                                                        ID = data.Key.ID,
                                                                        Name = data.Key.Name,
                                                                        ValueDateTime = data.First().ValueDateTime,
                                                                        HeatMapPassBy = data.Sum(y => y.HeatMapPassBy),
                                                                        HeatMapStay = data.Sum(y => y.HeatMapStay),
                                                                        HeatMapAvgDwell = data.Average(y => y.HeatMapAvgDwell).ToDecimalPlace(),
                                                                        Value = Utility.ConvertModelToString(transformToMultiple, false),
                                                                        MaxValue = transformToMultiple.MaxZeroIfEmpty(y => y.value)
                                                                    };
                                                                })
                                                                .ToList();
                        #endregion FH06T
                        break;
                    // Unhandled metric codes leave every field of output at its initial state.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                // Fields set before the exception, such as thresholds, stay on the output. The
                // message is added beside them.
                output.Message = Utility.ProcessExceptionDetails(ex);
            }


            // The same output object is returned whether or not an exception occurred.
            return output;
        }
    }
}
