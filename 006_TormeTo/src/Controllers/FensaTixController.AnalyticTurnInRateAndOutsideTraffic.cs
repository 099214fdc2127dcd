/*
 * Serves three GET endpoints that build chart data from people-counting cameras and also write
 * each result set to a CSV file and an Excel workbook under a per-request path. Each action parses
 * a dd/MM/yyyy range, widens the end by one day, gathers camera IDs from a branch and/or a single
 * camera, and asks ffCompositeService for per-day, per-week or per-hour rows. Rows are grouped by
 * ValueDateTime to build chart categories and series values with the same key and order, so index
 * i of every series matches category i. The same list is returned as Countings and written to both
 * files, whose base path is returned as Link.
 */
using TormeTo.Enums;
using OfficeOpenXml;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.UI;
using CsvHelper;
using System.IO;
using CsvHelper.Configuration;
using System.Data;
using System.Transactions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        #region Analytic
        /// <summary>
        /// Returns daily turn-in-rate chart data; turnInRate is only handed to the CSV class map,
        /// and branchId and cameraId are each ignored when zero or below.
        /// </summary>
        [HttpGet]
        public JsonResult AnalyticTurnInRateDataByDay(string startDate, string endDate, bool turnInRate = true, long branchId = 0, long cameraId = 0)
        {
            DateTime StartDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // Adding a day makes EndDate the midnight after the chosen end day, so a one-day range
            // spans exactly 24 hours and the whole end day is covered.
            DateTime EndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);

            // Prefixing the current time to a GUID without dashes keeps each request's output
            // files apart, even when two requests ask for the same range.
            string Guid = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            long From = Utility.ConvertToTimestamp(StartDate);
            long To = Utility.ConvertToTimestamp(EndDate);

            // Relative base path shared by the CSV and Excel files; Utility.Root() is prepended
            // for the disk writes, while Link gets it with a leading slash and no extension.
            string path = "Fensatix\\csv\\" + StartDate.ToString("yyyyMMdd") + "_" + EndDate.ToString("yyyyMMdd") + "_" + Guid + "_TurnInRate";
            string exportPath = Utility.Root() + path + ".csv";
            string excelPath = Utility.Root() + path + ".xlsx";

            FFCountingDayViewModel data = new FFCountingDayViewModel();
            data.Countings = new List<FFCameraCountingValueDayViewModel>();
            data.ChartData = new ChartViewModel();
            data.Link = "/" + path;

            List<long> cameraIDs = new List<long>();

            // A branch contributes all its cameras, and a positive cameraId is appended on top, so
            // both filters can apply together; if both are zero the service gets an empty list.
            if (branchId > 0)
            {
                List<FFCamera> cams = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var cam in cams)
                {
                    cameraIDs.Add(cam.ID);
                }
            }

            if (cameraId > 0) cameraIDs.Add(cameraId);

            List<FFCameraCountingValueDayViewModel> datas = ffCompositeService.AnalyticReportDataByDay(cameraIDs, StartDate, EndDate);

            // The same start and end day gives exactly 86400 seconds and takes this branch; two
            // days give 172800 and switch to weekday-labelled categories with a tick every 24
            // points.
            if ((EndDate - StartDate).TotalSeconds <= 24 * 3600)
            {
                // GroupBy keeps the order in which each timestamp first appears, which is also the
                // order the series below is built in.
                data.ChartData.categories = datas.GroupBy(s => s.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy")).ToList();
                data.ChartData.tickInterval = 1;
            }
            else
            {
                data.ChartData.categories = datas.GroupBy(s => s.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy (ddd)")).ToList();
                data.ChartData.tickInterval = 24;
            }

            // Per timestamp, summed ValueOut over summed ValueIn as a percentage: In 200 and Out
            // 50 give 25.0. A zero In sum yields 0 instead of dividing by zero.
            SeriesVM<double> turnInRateSeries = new SeriesVM<double>
            {
                data = datas.GroupBy(s => s.ValueDateTime).Select(s => s.Sum(o => o.ValueIn) != 0 ? ((double)s.Sum(o => o.ValueOut) / s.Sum(o => o.ValueIn) * 100) : 0).ToList(),
                name = "Turn In Rate",
                type = ChartType.LINE,
                color = "",
            };

            data.ChartData.series.Add(turnInRateSeries);
            data.Countings = datas;

            // The using block disposes the writer, flushing the CSV before the Excel step starts.
            using (var writer = new StreamWriter(exportPath))
            {
                var csv = new CsvWriter(writer);
                // The class map decides which columns and headers the CSV gets, using the
                // turnInRate flag.
                var csvMapper = new ExportHourTRCSV(turnInRate);
                csv.Configuration.RegisterClassMap(csvMapper);
                csv.WriteRecords(data.Countings);
            }

            var fileInfo = new FileInfo(excelPath);
            using (var package = new ExcelPackage(fileInfo))
            {
                // Reuses a Countings sheet if the workbook file already holds one, otherwise adds
                // it.
                var workSheet = package.Workbook.Worksheets["Countings"];
                if (workSheet == null) workSheet = package.Workbook.Worksheets.Add("Countings");

                // Blanks a fixed block before loading, so leftover cells of an existing sheet
                // inside A1:Z2000 do not mix with the new rows.
                workSheet.Cells["A1:Z2000"].Value = "";
                // Writes a header row from the view model's property names, then one row per
                // counting; column positions follow that property order.
                workSheet.Cells["A1"].LoadFromCollection(data.Countings, true);

                // Hides the first twelve columns, then shows only column 2 (the timestamp,
                // formatted as date and time and retitled Date) and column 7; columns past the
                // twelfth stay visible.
                for (int i = 0; i < 12; i++)
                {
                    workSheet.Column(i + 1).Hidden = true;
                }
                workSheet.Column(2).Hidden = false;
                workSheet.Column(2).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                workSheet.Column(2).AutoFit();
                workSheet.Column(7).Hidden = false;
                workSheet.Column(7).AutoFit();
                workSheet.Cells["B1"].Value = "Date";
                package.Save();
            }

            // AllowGet is needed for MVC to return JSON to a GET request.
            return new JsonResult
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Weekly variant of the daily action with the same steps, differing only in the service
        /// call and the week view models; it keeps the _TurnInRate file suffix and the same CSV
        /// map.
        /// </summary>
        [HttpGet]
        public JsonResult AnalyticTurnInRateDataByWeek(string startDate, string endDate, bool turnInRate = true, long branchId = 0, long cameraId = 0)
        {
            DateTime StartDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime EndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);

            string Guid = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            long From = Utility.ConvertToTimestamp(StartDate);
            long To = Utility.ConvertToTimestamp(EndDate);

            string path = "Fensatix\\csv\\" + StartDate.ToString("yyyyMMdd") + "_" + EndDate.ToString("yyyyMMdd") + "_" + Guid + "_TurnInRate";
            string exportPath = Utility.Root() + path + ".csv";
            string excelPath = Utility.Root() + path + ".xlsx";

            FFCountingWeekViewModel data = new FFCountingWeekViewModel();
            data.Countings = new List<FFCameraCountingValueWeekViewModel>();
            data.ChartData = new ChartViewModel();
            data.Link = "/" + path;

            List<long> cameraIDs = new List<long>();

            if (branchId > 0)
            {
                List<FFCamera> cams = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var cam in cams)
                {
                    cameraIDs.Add(cam.ID);
                }
            }

            if (cameraId > 0) cameraIDs.Add(cameraId);

            List<FFCameraCountingValueWeekViewModel> datas = ffCompositeService.AnalyticReportDataByWeek(cameraIDs, StartDate, EndDate);

            // This check looks only at the requested span, not at the weekly rows, so a single-day
            // request gets the short date labels.
            if ((EndDate - StartDate).TotalSeconds <= 24 * 3600)
            {
                data.ChartData.categories = datas.GroupBy(s => s.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy")).ToList();
                data.ChartData.tickInterval = 1;
            }
            else
            {
                data.ChartData.categories = datas.GroupBy(s => s.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy (ddd)")).ToList();
                data.ChartData.tickInterval = 24;
            }

            // Same ratio as the daily action, computed per week timestamp: In 0 gives 0, and In
            // 400 with Out 100 gives 25.0.
            SeriesVM<double> turnInRateSeries = new SeriesVM<double>
            {
                data = datas.GroupBy(s => s.ValueDateTime).Select(s => s.Sum(o => o.ValueIn) != 0 ? ((double)s.Sum(o => o.ValueOut) / s.Sum(o => o.ValueIn) * 100) : 0).ToList(),
                name = "Turn In Rate",
                type = ChartType.LINE,
                color = "",
            };

            data.ChartData.series.Add(turnInRateSeries);
            data.Countings = datas;

            using (var writer = new StreamWriter(exportPath))
            {
                var csv = new CsvWriter(writer);
                var csvMapper = new ExportHourTRCSV(turnInRate);
                csv.Configuration.RegisterClassMap(csvMapper);
                csv.WriteRecords(data.Countings);
            }

            var fileInfo = new FileInfo(excelPath);
            using (var package = new ExcelPackage(fileInfo))
            {
                var workSheet = package.Workbook.Worksheets["Countings"];
                if (workSheet == null) workSheet = package.Workbook.Worksheets.Add("Countings");

                workSheet.Cells["A1:Z2000"].Value = "";
                workSheet.Cells["A1"].LoadFromCollection(data.Countings, true);

                // Same twelve-column hiding as the daily action, so the visible columns are
                // whichever properties land at positions 2 and 7 of the week view model.
                for (int i = 0; i < 12; i++)
                {
                    workSheet.Column(i + 1).Hidden = true;
                }
                workSheet.Column(2).Hidden = false;
                workSheet.Column(2).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                workSheet.Column(2).AutoFit();
                workSheet.Column(7).Hidden = false;
                workSheet.Column(7).AutoFit();
                workSheet.Cells["B1"].Value = "Date";
                package.Save();
            }

            return new JsonResult
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Returns hourly walk-by and visitor-in chart data; besides a branch ID and a camera ID,
        /// it accepts branchId -1 to cover every branch of the current company.
        /// </summary>
        [HttpGet]
        public JsonResult AnalyticOutsideTrafficDataByHour(string startDate, string endDate, bool outsideTraffic = true, long branchId = 0, long cameraId = 0)
        {
            DateTime StartDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime EndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);

            string Guid = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");

            string path = "Fensatix\\csv\\" + StartDate.ToString("yyyyMMdd") + "_" + EndDate.ToString("yyyyMMdd") + "_" + Guid + "_OutsideTraffic";
            string exportPath = Utility.Root() + path + ".csv";
            string excelPath = Utility.Root() + path + ".xlsx";

            FFCountingHourViewModel data = new FFCountingHourViewModel();
            data.Countings = new List<FFCameraCountingValueHourViewModel>();
            data.ChartData = new ChartViewModel();
            data.Link = "/" + path;

            List<long> cameraIDs = new List<long>();

            if (branchId > 0)
            {
                List<FFCamera> cams = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var cam in cams)
                {
                    cameraIDs.Add(cam.ID);
                }
            }

            // -1 gathers the cameras of all branches returned for MyHelper.CompanyCode with the
            // push flag passed as false, then adds their IDs; a positive cameraId can still be
            // appended afterwards.
            if (branchId == -1)
            {
                List<FFCamera> cams = new List<FFCamera>();

                bool isPushEnabled = false;
                var branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, isPushEnabled);
                foreach (var branch in branches)
                {
                    var camsPerBranch = ffCompositeService.GetAllCamerasByBranchId(branch.ID);
                    foreach (var cam in camsPerBranch)
                    {
                        cams.Add(cam);
                    }
                }

                foreach (var cam in cams)
                {
                    cameraIDs.Add(cam.ID);
                }
            }

            if (cameraId > 0) cameraIDs.Add(cameraId);

            List<FFCameraCountingValueHourViewModel> datas = ffCompositeService.AnalyticReportDataByHour(cameraIDs, StartDate, EndDate);

            // For a single day the labels are clock times only; longer spans add the date and
            // weekday, so hours from different days stay distinct.
            if ((EndDate - StartDate).TotalSeconds <= 24 * 3600)
            {
                data.ChartData.categories = datas.GroupBy(g => g.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("HH:mm")).ToList();
                data.ChartData.tickInterval = 1;
            }
            else
            {
                data.ChartData.categories = datas.GroupBy(g => g.ValueDateTime).Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy HH:mm (ddd)")).ToList();
                data.ChartData.tickInterval = 24;
            }

            // Walk-by totals per hour, drawn as an area on y-axis 1 so their scale is kept apart
            // from the In columns.
            SeriesVM<int> outsideTrafficSeries = new SeriesVM<int>
            {
                data = datas.GroupBy(s => s.ValueDateTime).Select(s => s.Sum(o => o.OutsideTraffic)).ToList(),
                name = "Walk By",
                type = ChartType.AREA,
                color = Colors.ORANGE,
                fillColor = "#FFEFC1",
                yAxis = 1,
            };

            data.ChartData.series.Add(outsideTrafficSeries);

            // Summed ValueIn per hour, grouped by the same key as the categories, so each column
            // lines up with its label and its walk-by point.
            SeriesVM<int> visitorsSeries = new SeriesVM<int>
            {
                data = datas.GroupBy(s => s.ValueDateTime).Select(s => s.Sum(o => o.ValueIn)).ToList(),
                name = "In",
                type = ChartType.COLUMN,
                color = Colors.GREEN,
            };

            data.ChartData.series.Add(visitorsSeries);
            data.Countings = datas;

            using (var writer = new StreamWriter(exportPath))
            {
                var csv = new CsvWriter(writer);
                // The outsideTraffic flag is only passed to this map, which shapes the CSV
                // columns.
                var csvMapper = new ExportHourOTCSV(outsideTraffic);
                csv.Configuration.RegisterClassMap(csvMapper);
                csv.WriteRecords(data.Countings);
            }

            var fileInfo = new FileInfo(excelPath);
            using (var package = new ExcelPackage(fileInfo))
            {
                var workSheet = package.Workbook.Worksheets["Countings"];
                if (workSheet == null) workSheet = package.Workbook.Worksheets.Add("Countings");

                workSheet.Cells["A1:Z2000"].Value = "";
                workSheet.Cells["A1"].LoadFromCollection(data.Countings, true);

                // Hides eighteen columns here, for the hourly view model, and again shows only
                // columns 2 and 7.
                for (int i = 0; i < 18; i++)
                {
                    workSheet.Column(i + 1).Hidden = true;
                }
                workSheet.Column(2).Hidden = false;
                workSheet.Column(2).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                workSheet.Column(2).AutoFit();
                workSheet.Column(7).Hidden = false;
                workSheet.Column(7).AutoFit();
                workSheet.Cells["B1"].Value = "Date";
                package.Save();
            }

            // Sends the chart, the raw countings and the file base path back as JSON to the GET
            // caller.
            return new JsonResult
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        #endregion
    }
}
