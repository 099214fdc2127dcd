/*
 * Serves footfall analytics as JSON for a branch or a camera. The two analytic actions parse a
 * dd/MM/yyyy date range and build a camera filter. They fetch counting rows through the
 * ffCompositeService field and turn them into chart categories plus a "Walk By" series and an "In"
 * series. They also write the same rows to a CSV file and an xlsx file under Utility.Root(), whose
 * shared name stem comes back as Link. The remaining actions each make one composite-service call
 * and return its result as GET-allowed JSON.
 */
using AegisImplicitMail;
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.Web.Administration;
using NReco.VideoInfo;
using OfficeOpenXml;
using QRCoder;
using RestSharp;
using log4net;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services;
using TormeTo.ViewModel;
using MongoDB.Bson;

using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using System.DirectoryServices;
using LinqKit;
using System.Timers;
using File = System.IO.File;
using Newtonsoft.Json;
using System.ServiceProcess;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Web.Administration;
using TormeTo.Services.CompositeService;

using MongoDB.Driver;


namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Feeds one day-view model along one path: parse the range, build the camera filter, fetch
        /// the rows, derive the chart, then write the CSV and Excel exports. The files are written
        /// before the JSON is returned, so an I/O failure makes the whole request fail.
        /// </summary>
        [System.Web.Mvc.HttpGet]
        public JsonResult AnalyticOutsideTrafficDataByDay(string startDate, string endDate, bool outsideTraffic = true, long branchId = 0, long cameraId = 0)
        {
            // ParseExact with the invariant culture accepts only the dd/MM/yyyy form and throws
            // FormatException for anything else, such as an ISO date.
            DateTime sDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Adding one day makes the end date inclusive. A request whose start and end are the
            // same day gives a span of exactly 86400 seconds, which the chart branch below treats
            // as a single day.
            DateTime eDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            // Hour, minute and second are padded and a new Guid is added, so each request gets a
            // file name of its own.
            var periodtime = System.DateTime.Now.ToString("HHmmss") + "_" + Guid.NewGuid().ToString("N");
            // The same stem is used for the .csv and the .xlsx file. The client gets it back in
            // Link with a leading slash and no extension, so it has to add the extension it wants.
            var link = "Fensatix\\csv\\" + sDate.ToString("yyyyMMdd") + "_" + eDate.ToString("yyyyMMdd") + "_" + periodtime + "_OutsideTraffic";
            var fullpath = Utility.Root() + link + ".csv";
            var fullpex = Utility.Root() + link + ".xlsx";

            // Countings starts empty but is replaced by the fetched rows further down. Until then,
            // ChartData's series list is filled in place.
            FFCountingDayViewModel FFCountingDayViewModel = new FFCountingDayViewModel();
            FFCountingDayViewModel.Countings = new List<FFCameraCountingValueDayViewModel>();
            FFCountingDayViewModel.ChartData = new ChartViewModel();
            FFCountingDayViewModel.Link = "/" + link;

            // The filter is the union of the branch's cameras and the single camera id. If the
            // camera belongs to the branch, its id appears twice. If both ids are zero, the list
            // passed on is empty.
            List<long> filterCameras = new List<long>();
            if (branchId > 0)
            {
                var cams = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var c in cams)
                {
                    filterCameras.Add(c.ID);
                }
            }
            if (cameraId > 0)
                filterCameras.Add(cameraId);

            var sortedData = ffCompositeService.AnalyticReportDataByDay(filterCameras, sDate, eDate);
            // A span of 86400 seconds or less counts as one day, so labels show only the time,
            // with every label drawn. A longer span labels each point with date, time and weekday,
            // and tickInterval 24 draws only every 24th label.
            if ((eDate - sDate).TotalSeconds <= 86400)
            {
                // Categories and both series group the same sequence by the same ValueDateTime
                // key. LINQ GroupBy keeps the order in which keys first appear, so the n-th label
                // lines up with the n-th summed value.
                FFCountingDayViewModel.ChartData.categories = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("HH:mm")).ToList();
                FFCountingDayViewModel.ChartData.tickInterval = 1;
            }
            else
            {
                FFCountingDayViewModel.ChartData.categories = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy HH:mm (ddd)")).ToList();
                FFCountingDayViewModel.ChartData.tickInterval = 24;
            }


            // Rows from every filtered camera with the same timestamp are summed into one point.
            // For example, two cameras reporting 5 and 7 at the same time give 12. yAxis 1 draws
            // walk-by traffic against the chart's second axis.
            var OutsideTraffic = new SeriesVM<int>() { data = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.Sum(o => (int)o.OutsideTraffic)).ToList(),
                name = "Walk By", type = ChartType.AREA, color = Colors.ORANGE, fillColor = "#FFEFC1", yAxis=1 };
            FFCountingDayViewModel.ChartData.series.Add(OutsideTraffic);

            var IN = new SeriesVM<int>() { data = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.Sum(o => (int)o.ValueIn)).ToList(),
                name = "In", type = ChartType.COLUMN, color = Colors.GREEN };
            FFCountingDayViewModel.ChartData.series.Add(IN); 

            // The returned JSON carries the raw rows as well as the aggregated chart, and the
            // exports below write those same rows.
            FFCountingDayViewModel.Countings = sortedData;

            //stream to write csv
            using (var sw = new StreamWriter(fullpath))
            {
                // The outsideTraffic flag reaches only the CSV class map. It changes the exported
                // columns, not the chart or the JSON data.
                var writer = new CsvWriter(sw);
                var classMap = new ExportHourOTCSV(outsideTraffic);
                writer.Configuration.RegisterClassMap(classMap);
                writer.WriteRecords(FFCountingDayViewModel.Countings);
            }


            //stream to write excel
            FileInfo excelFile = new FileInfo(fullpex);
            // Because the file name is new on each request, the sheet lookup normally finds
            // nothing and a fresh "Countings" sheet is added.
            using (ExcelPackage package = new ExcelPackage(excelFile))
            {
                var sheetName = "Countings";
                ExcelWorksheet worksheet = package.Workbook.Worksheets[sheetName];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add(sheetName);

                // Blanking A1:Z2000 first means an existing sheet keeps no old values inside that
                // block before the new rows are loaded.
                worksheet.Cells["A1:Z2000"].Value = "";
                // LoadFromCollection writes a header row of property names and then one row per
                // counting. Column positions therefore follow the property order of the row view
                // model.
                worksheet.Cells["A1"].LoadFromCollection(FFCountingDayViewModel.Countings, true);
                // The first twelve columns are hidden. Only column 2, the timestamp formatted as
                // date and time, and column 6 are then shown and auto-sized.
                for (int i = 0; i < 12; i++)
                {
                    worksheet.Column(i + 1).Hidden = true;
                }
                worksheet.Column(2).Hidden = false;
                worksheet.Column(2).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Column(2).AutoFit();

                worksheet.Column(6).Hidden = false;
                worksheet.Column(6).AutoFit();

                // This overwrites the header that LoadFromCollection generated for column 2.
                worksheet.Cells["B1"].Value = "Date";

                package.Save();
            }


            // AllowGet is required because ASP.NET MVC refuses to send a JsonResult in reply to a
            // GET request unless this is set.
            var result = new JsonResult()
            {
                Data = FFCountingDayViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return result;
        }
        /// <summary>
        /// Works like the daily action, but the data comes from AnalyticReportDataByWeek and uses
        /// the week view model. Its files are named from the dates, the time and the same suffix.
        /// </summary>
        [System.Web.Mvc.HttpGet]
        public JsonResult AnalyticOutsideTrafficDataByWeek(string startDate, string endDate, bool outsideTraffic, long branchId = 0, long cameraId = 0)
        {
            // Unlike the daily action, outsideTraffic has no default here, so the request has to
            // supply it.
            DateTime sDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime eDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            var periodtime = System.DateTime.Now.ToString("HHmmss") + "_" + Guid.NewGuid().ToString("N");
            var link = "Fensatix\\csv\\" + sDate.ToString("yyyyMMdd") + "_" + eDate.ToString("yyyyMMdd") + "_" + periodtime + "_OutsideTraffic";
            var fullpath = Utility.Root() + link + ".csv";
            var fullpex = Utility.Root() + link + ".xlsx";

            FFCountingWeekViewModel FFCountingWeekViewModel = new FFCountingWeekViewModel();
            FFCountingWeekViewModel.Countings = new List<FFCameraCountingValueWeekViewModel>();
            FFCountingWeekViewModel.ChartData = new ChartViewModel();
            FFCountingWeekViewModel.Link = "/" + link;

            List<long> filterCameras = new List<long>();
            if (branchId > 0)
            {
                var cams = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var c in cams)
                {
                    filterCameras.Add(c.ID);
                }
            }
            if (cameraId > 0)
                filterCameras.Add(cameraId);

            var sortedData = ffCompositeService.AnalyticReportDataByWeek(filterCameras, sDate, eDate);
            // The 86400-second test matches the daily action, so a single-day range still gets
            // time-only labels even though the rows come from the weekly query.
            if ((eDate - sDate).TotalSeconds <= 86400)
            {
                FFCountingWeekViewModel.ChartData.categories = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("HH:mm")).ToList();
                FFCountingWeekViewModel.ChartData.tickInterval = 1;
            }
            else
            {
                FFCountingWeekViewModel.ChartData.categories = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy HH:mm (ddd)")).ToList();
                FFCountingWeekViewModel.ChartData.tickInterval = 24;
            }


            var OutsideTraffic = new SeriesVM<int>() { data = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.Sum(o => (int)o.OutsideTraffic)).ToList(),
                name = "Walk By", type = ChartType.AREA, color = Colors.ORANGE, fillColor = "#FFEFC1", yAxis = 1 };
            FFCountingWeekViewModel.ChartData.series.Add(OutsideTraffic);

            var IN = new SeriesVM<int>() { data = sortedData.GroupBy(g => g.ValueDateTime).Select(s => s.Sum(o => (int)o.ValueIn)).ToList(),
                name = "In", type = ChartType.COLUMN, color = Colors.GREEN };
            FFCountingWeekViewModel.ChartData.series.Add(IN);

            // Same sequence as the daily action: the rows feed the JSON, the CSV through the
            // ExportHourOTCSV map, and the same Excel column layout.
            FFCountingWeekViewModel.Countings = sortedData;

            //stream to write csv
            using (var sw = new StreamWriter(fullpath))
            {
                var writer = new CsvWriter(sw);
                var classMap = new ExportHourOTCSV(outsideTraffic);
                writer.Configuration.RegisterClassMap(classMap);
                writer.WriteRecords(FFCountingWeekViewModel.Countings);
            }


            //stream to write excel
            FileInfo excelFile = new FileInfo(fullpex);
            using (ExcelPackage package = new ExcelPackage(excelFile))
            {
                var sheetName = "Countings";
                ExcelWorksheet worksheet = package.Workbook.Worksheets[sheetName];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add(sheetName);

                // The Excel layout assumes the week row model keeps the timestamp in column 2 and
                // the shown value in column 6, like the day model.
                worksheet.Cells["A1:Z2000"].Value = "";
                worksheet.Cells["A1"].LoadFromCollection(FFCountingWeekViewModel.Countings, true);
                for (int i = 0; i < 12; i++)
                {
                    worksheet.Column(i + 1).Hidden = true;
                }
                worksheet.Column(2).Hidden = false;
                worksheet.Column(2).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Column(2).AutoFit();

                worksheet.Column(6).Hidden = false;
                worksheet.Column(6).AutoFit();

                worksheet.Cells["B1"].Value = "Date";

                package.Save();
            }


            var result = new JsonResult()
            {
                Data = FFCountingWeekViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return result;
        }

        /// <summary>
        /// Get Weekly Footfall summary report data
        /// </summary>
        [System.Web.Mvc.HttpGet]
        public JsonResult CompanyWideGraphData(string startDate, string endDate)
        {
            // The empty list is replaced straight away by the service result. The dates go on as
            // the raw strings the client sent, with no parsing here.
            List<FFReportSummaryDaily> ffReportSummaryDaily = new List<FFReportSummaryDaily>();


            ffReportSummaryDaily = ffCompositeService.GetCompanyWideGraphData(startDate, endDate);

            return new JsonResult()
            {
                Data = ffReportSummaryDaily,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Returns, for one branch, the statistics model the service builds in
        /// GetDailyCountingLastLastWeek, without changing it.
        /// </summary>
        [System.Web.Mvc.HttpGet]
        public JsonResult StoreFrontConversionDailyDataNewGetLastLastWeek(long branchId)
        {

            FFStatisticViewModel ffStatisticViewModel = ffCompositeService.GetDailyCountingLastLastWeek(branchId);

            return new JsonResult()
            {
                Data = ffStatisticViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [System.Web.Mvc.HttpGet]
        public JsonResult StoreFrontConversionDailyDataNewMonthlyTrend(long branchId)
        {

            // The service returns an array of row lists, and its shape and order are sent to the
            // client unchanged.
            List<FFCameraCountingValueMonthViewModel>[] result = ffCompositeService.GetMonthlyCounting(branchId);

            return new JsonResult()
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [System.Web.Mvc.HttpGet]
        public JsonResult ReturningCustomerMonthlyTrend(long branchId ) 
        {

            // The monthly returning-customer data for the branch comes back as an array of lists,
            // passed through unchanged.
            List<ReturningCustomerData3>[] resultData = ffCompositeService.GetReturningCustomerMonthlyCounting(branchId );

            return new JsonResult() 
            { 
                Data = resultData ,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

        }

        [System.Web.Mvc.HttpGet]
        public JsonResult postDailyDataInTable(long branchId)
        {

            // Passes on the service's daily comparison statistics for the branch.
            FFStatisticViewModel ffStatisticViewModel = ffCompositeService.CompareGetDailyCounting(branchId);

            return new JsonResult()
            {
                Data = ffStatisticViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [System.Web.Mvc.HttpGet]
        public JsonResult postDailyDataInTableLastYear(long branchId)
        {

            // Same as the daily comparison, but built by the service's last-year variant.
            FFStatisticViewModel ffStatisticViewModel = ffCompositeService.CompareGetDailyCountingLastYear(branchId);

            return new JsonResult()
            {
                Data = ffStatisticViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [System.Web.Mvc.HttpGet]
        public JsonResult postDailyDataInTableMTD(long branchId, DateTime startDate, DateTime endDate)
        {

            // Here startDate and endDate are DateTime parameters filled by MVC model binding, not
            // dd/MM/yyyy strings parsed with ParseExact as in the analytic actions.
            List<FFCameraCountingValueWeekViewModel>[] ffStatisticViewModel = ffCompositeService.CompareGetDailyCountingMTD(branchId, startDate, endDate);

            return new JsonResult()
            {
                Data = ffStatisticViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [System.Web.Mvc.HttpGet]
        public JsonResult postDailyDataInTableYTD(long branchId, DateTime startDate, DateTime endDate)
        {

            // Year-to-date counterpart of the month-to-date action, with the same parameters and
            // array-of-lists result.
            List<FFCameraCountingValueWeekViewModel>[] ffStatisticViewModel = ffCompositeService.CompareGetDailyCountingYTD(branchId, startDate, endDate);

            return new JsonResult()
            {
                Data = ffStatisticViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        #region SERVER COMPANIES SITES COUNTERS FUNCTION

        /// <summary>
        /// AllowAnonymous lets the map partial view render without an authenticated user. It is
        /// returned with no model, so any data it shows has to come from separate calls.
        /// </summary>
        [System.Web.Mvc.HttpGet]
        [System.Web.Mvc.AllowAnonymous]
        public ActionResult CompanyWideFootfallMap()
        {
            return PartialView();
        }

        /// <summary>
        /// The ActionName attribute repeats the method name, so the route is the same as without
        /// it.
        /// </summary>
        [System.Web.Mvc.HttpGet]
        [System.Web.Mvc.ActionName("GetServerCompanySiteCounterList")]
        public System.Web.Mvc.JsonResult GetServerCompanySiteCounterList()
        {
            GetServerCompanySiteCounterListResponse getServerCompanySiteCounterListResponse = new GetServerCompanySiteCounterListResponse();

            // The list is scoped by the company code, user name and role from MyHelper. The two
            // false flags and the empty string are passed as fixed values.
            getServerCompanySiteCounterListResponse.ServerCompanySiteCounterList = ffCompositeService.GetServerCompanySiteCounterList(
                MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false, "");
            // IsSuccessful is set to true whenever the service call returns. An exception from the
            // call skips this line and propagates out of the action.
            getServerCompanySiteCounterListResponse.IsSuccessful = true;

            return getServerCompanySiteCounterListResponse.ToJsonResult();
        }


        #endregion
    }
}
