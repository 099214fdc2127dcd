/*
 * Serves metric data as JSON by passing each request object to the injected data manager service
 * and reshaping the result for grid, table, graph or floor plan views. GridFunction, TableFunction
 * and GraphFunction take one request per metric, while FloorplanFunction takes a single request.
 * When the export flag is set, the table, graph and floor plan actions instead turn the rows into
 * a data table model and write it as a JSON file under a per-company folder. They then return that
 * file's URL together with the raw data.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Routing;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Get Graph related information from the database, e.g: Conversion, Visitor etc
    /// </summary>
    public class DataRetrieverController : Controller
    {
        private readonly IDataManagerService dataManagerService;

        public DataRetrieverController(IDataManagerService dataManagerService)
        {
            this.dataManagerService = dataManagerService;
        }

        /// <summary>
        /// Replaces every character that Path.GetInvalidFileNameChars lists with an underscore, so
        /// "Sales/Q1" becomes "Sales_Q1". Null or empty input is returned unchanged.
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            var invalidChars = Path.GetInvalidFileNameChars();
            return new string(name.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());
        }
        /// <summary>
        /// Get Metric Graph Data
        /// </summary>
        public JsonResult GridFunction(List<DataRetrieverTypeVM> dataRetrieverTypeVMs)
        {
            // Makes one GetData call per request, and the results keep the request order.
            var dataList = dataRetrieverTypeVMs.Select(x => dataManagerService.GetData(x)).ToList();
            return dataList.ToJsonResult();
        }

        /// <summary>
        /// Get Metric Table Data
        /// </summary>
        [HttpPost]
        public JsonResult TableFunction(List<DataRetrieverTypeVM> dataRetrieverTypeVMs, Boolean IsExportExcelFlag = false)
        {
            // First throws on an empty request list, so every later step can assume at least one
            // metric.
            var startDate = dataRetrieverTypeVMs.First().StartDateTime;
            var endDate = dataRetrieverTypeVMs.First().EndDateTime;

            // The key is the metric code and name pair, compared by value, so two requests with
            // the same code and name make ToDictionary throw.
            var data = dataRetrieverTypeVMs.ToDictionary(x => new { x.MetricCode, x.MetricName }, x => dataManagerService.GetDataObject(x));

            // The date axis comes only from the first metric's rows, as distinct timestamps sorted
            // ascending; dates present only in other metrics are not added.
            var commonDateList = data.Values.FirstOrDefault().Select(x => x.ValueDateTime).Distinct().OrderBy(x => x);

            // Rows are grouped per metric code, then by ID as a string, and each row becomes a
            // list of values. For example, object 7 with two distribution rows yields "7": [[lt1,
            // in1, mt1], [lt2, in2, mt2]]. Metrics that share a code but differ in name collide
            // here as duplicate keys.
            var combinedDataObject = data.ToDictionary(x => x.Key.MetricCode, x => x.Value.GroupBy(y => y.ID).ToDictionary(y => y.Key.ToString(), y => y.Select(z =>
            {
                // ValueType holds a class name, so a row counts as a distribution only when that
                // name equals DataRetrievalDistributionVM.
                if (z.ValueType == typeof(DataRetrievalDistributionVM).Name)
                {
                    var obj = z.Value.ParseTo<DataRetrievalDistributionVM>();

                    return new List<object>
                    {
                        obj.LessThan,
                        obj.Within,
                        obj.MoreThan
                    };
                }
                else
                    return new List<object>
                {
                    z.Value
                };
            }).ToList()));

            // Row one starts with Name and Date cells spanning both rows. Each metric adds a cell
            // to row one, and a distribution metric also adds three sub-headers to row two.
            var TableHeaderList = new List<List<string>>()
            {
                new List<string>()
                {
                    "<th rowspan='2'>Name</th>",
                    "<th rowspan='2'>Date</th>",
                },
                new List<string>()
            };

            data.ForEach((key, value) =>
            {
                // Only a metric's first row decides its header type and thresholds. With
                // Threshold1 10 and Threshold2 20, the headers are "< 10", "10 - 20" and "> 20"
                // under a three-column heading. A metric with no rows takes the single-cell
                // branch.
                if (value.Any() && value.First().ValueType == typeof(DataRetrievalDistributionVM).Name)
                {
                    var firstObj = value.First().Value.ParseTo<DataRetrievalDistributionVM>();

                    TableHeaderList[0].Add("<th colspan='3'>" + HttpUtility.HtmlEncode(key.MetricName) + "</th>");
                    TableHeaderList[1].Add("<th> &lt; " + firstObj.Threshold1.ToString() + "</th>");
                    TableHeaderList[1].Add("<th> " + firstObj.Threshold1.ToString() + " - " + firstObj.Threshold2.ToString() + "</th>");
                    TableHeaderList[1].Add("<th> &gt; " + firstObj.Threshold2.ToString() + "</th>");

                }
                else
                {
                    TableHeaderList[0].Add("<th rowspan='2'>" + HttpUtility.HtmlEncode(key.MetricName) + "</th>");
                }
            });

            Dictionary<string, object> returnVariable = new Dictionary<string, object>();
            returnVariable.Add("TableHeaderList", TableHeaderList);
            returnVariable.Add("MetricList", dataRetrieverTypeVMs.Select(x => x.MetricCode).ToList());
            // The "HH" format gives 24-hour timestamps, such as 14:05:00.
            returnVariable.Add("DateTimeList", commonDateList.Select(x => x.ToString("yyyy-MM-dd HH:mm:ss")).ToList());
            // Distinct works on the ID and Name pair, so each object is listed once however many
            // metrics or dates it appears in.
            returnVariable.Add("ObjectList", data.SelectMany(x => x.Value.Select(y => new
            {
                y.ID,
                y.Name,
            })).Distinct().ToList());
            returnVariable.Add("DataObject", combinedDataObject);

            if (IsExportExcelFlag)
            {
                var result = new APIRequestResponse();

                string url = "";
                // When there are no metrics the file is not written and URL stays empty.
                if (data.Count() != 0)
                {

                    // The export columns are Name and ValueDateTime, then one column per metric
                    // code in request order. These match the dictionary keys built below.
                    var filter = (new List<ExportViewModel>
                        {
                            ExportViewModel.Create("Name"),
                            ExportViewModel.Create("ValueDateTime"),
                        });
                    var filterMetirc = dataRetrieverTypeVMs.Select(x => ExportViewModel.Create(x.MetricCode));
                    filter.AddRange(filterMetirc);


                    // Rows from all metrics are merged into one row per object name and timestamp.
                    // For example, ("A", 09:00, M1=5) and ("A", 09:00, M2=8) become {Name: A,
                    // ValueDateTime: 09:00, M1: 5, M2: 8}. Grouping is by Name, not ID, so
                    // distinct objects that share a name merge.
                    var combinedData = data.SelectMany(x => x.Value.Select(y => new
                    {
                        y.ID,
                        y.Name,
                        y.ValueDateTime,
                        y.Value,
                        MetricObject = x.Key,
                    })).GroupBy(x => new { x.Name, x.ValueDateTime })
                    .Select(x =>
                     {
                         var returnDict = new Dictionary<string, object>()
                         {
                             {"Name", x.Key.Name},
                             {"ValueDateTime", x.Key.ValueDateTime},
                         };
                         foreach (var metric in x.GroupBy(y => y.MetricObject))
                         {
                             // Each metric contributes its first value in the group. Distribution
                             // values stay unexpanded here, unlike in the table view.
                             returnDict.Add(metric.Key.MetricCode, x.FirstOrDefault(z => z.MetricObject == metric.Key).Value);
                         }
                         return returnDict;
                     });

                    var dataSource = new Utility.DataTableGenerator<object>();
                    var jsonObj = new DataTableViewModel(dataSource.GenerateDataTableWithFilter(combinedData.ToList<object>(), filter.ToList(), ""), dataRetrieverTypeVMs.First().WidgetName, 0, 0, true);

                    string jsonResult = Newtonsoft.Json.JsonConvert.SerializeObject(jsonObj);

                    // The folder is the application root plus ExportJson\CustomReport\ and the
                    // company name.
                    string folderName = Utility.Root() + "ExportJson\\CustomReport\\" + MyHelper.CompanyName + "\\";
                    // The file name is the sanitised widget name plus UTC shifted by eight hours.
                    // Because "hh" is the 12-hour hour with no AM/PM marker, 14:05:09 is written
                    // as 02-05-09.
                    url = Utility.WriteToFile(ToFileNamePart(dataRetrieverTypeVMs.First().WidgetName) + "-" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd-hh-mm-ss"), jsonResult, "json", folderName);
                }
                result.URL = url;
                // The raw rows are also returned, keyed by metric code.
                result.Data = data.ToDictionary(x => x.Key.MetricCode, x => x.Value.Select(y => y));

                return result.ToJsonResult();
            }
            else
                return returnVariable.ToJsonResult();
        }

        /// <summary>
        /// Get Metric Graph Data
        /// </summary>
        [HttpPost]
        public JsonResult GraphFunction(List<DataRetrieverTypeVM> dataRetrieverTypeVMs, Boolean IsExportExcelFlag = false)
        {
            // Makes one GetDataObject call per request, so list positions match the request order.
            var dataList = dataRetrieverTypeVMs.Select(x => dataManagerService.GetDataObject(x)).ToList();

            if (IsExportExcelFlag)
            {
                var result = new APIRequestResponse();

                string url = "";
                // The export runs only when at least one metric returned rows.
                if (dataList.Any(x => x.Any()))
                {
                    // The export columns are the property names of the first row across all
                    // metrics, after converting that row to a dictionary.
                    var firstObj = dataList.SelectMany(x => x).First().ParseTo<Dictionary<String, Object>>();
                    var filter = firstObj.Select(z => new ExportViewModel(z.Key, z.Key)).ToList();
                    var widgetName = dataRetrieverTypeVMs.First().WidgetName;
                    List<object> CombineList = new List<object>();
                    // All metrics' rows are appended, in request order, into one list for the data
                    // table.
                    dataList.ForEach(x => CombineList.AddRange(x));

                    var dataSource = new Utility.DataTableGenerator<object>();
                    var jsonObj = new DataTableViewModel(dataSource.GenerateDataTableWithFilter(CombineList.ToList(), filter, ""), widgetName, 0, 0, true);

                    string jsonResult = Newtonsoft.Json.JsonConvert.SerializeObject(jsonObj);

                    string folderName = Utility.Root() + "ExportJson\\CustomReport\\" + MyHelper.CompanyName + "\\";
                    url = Utility.WriteToFile(ToFileNamePart(widgetName) + "-" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd-hh-mm-ss"), jsonResult, "json", folderName);
                }
                result.URL = url;
                result.Data = dataList;

                return result.ToJsonResult();
            }
            else
            {
                // For each metric, rows are grouped by Name into {Key, Value} pairs, keeping
                // first-appearance order. For example, (A,1), (B,2), (A,3) gives [{A, [1, 3]}, {B,
                // [2]}].
                var returnVariable = dataList.Select(data => data.GroupBy(x => x.Name, x => x).Select(x => new { x.Key, Value = x.Select(y => y.Value) }).ToList()).ToList();

                return returnVariable.ToJsonResult();
            }
        }

        /// <summary>
        /// Unlike the other actions, this takes a single request. The service result's Data is
        /// parsed into a list of dictionaries, one per row.
        /// </summary>
        public JsonResult FloorplanFunction(DataRetrieverTypeVM dataRetrieverTypeVMs, Boolean IsExportExcelFlag = false)
        {
            var data = dataManagerService.GetData(dataRetrieverTypeVMs).Data.ParseTo<List<Dictionary<String, Object>>>();

            if (IsExportExcelFlag)
            {
                var result = new APIRequestResponse();

                string url = "";
                if (data.Count() != 0)
                {
                    // The export columns come from the keys of the first row.
                    var firstObj = data.ToList().First().ParseTo<Dictionary<String, Object>>();
                    var filter = firstObj.Select(z => new ExportViewModel(z.Key, z.Key)).ToList();

                    var dataSource = new Utility.DataTableGenerator<object>();
                    var jsonObj = new DataTableViewModel(dataSource.GenerateDataTableWithFilter(data.ToList<object>(), filter.ToList(), ""), dataRetrieverTypeVMs.WidgetName, 0, 0, true);

                    string jsonResult = Newtonsoft.Json.JsonConvert.SerializeObject(jsonObj);

                    string folderName = Utility.Root() + "ExportJson\\CustomReport\\" + MyHelper.CompanyName + "\\";
                    url = Utility.WriteToFile(ToFileNamePart(dataRetrieverTypeVMs.WidgetName) + "-" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd-hh-mm-ss"), jsonResult, "json", folderName);
                }
                result.URL = url;
                result.Data = data;

                return result.ToJsonResult();
            }
            else
                return data.ToJsonResult();
        }
    }
}
