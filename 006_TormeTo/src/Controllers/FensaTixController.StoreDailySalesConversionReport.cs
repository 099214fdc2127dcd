/*
 * Serves a store daily sales conversion report in three stages. StoreDailySalesConversionReport
 * renders the page with a store list chosen by branch and role. GetStoreDailySalesConversionReport
 * returns the chart and table series for one branch and day as JSON. For PDF output,
 * GenerateStoreDailySalesConversionPDF runs an external renderer on that same page URL with
 * pdf=true and writes the result under a per-company folder named for yesterday's date.
 * SendStoreDailySalesConversionReportPDF then serves the file from the same path, so the two PDF
 * actions must build identical paths and be called in that order.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;


namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Camera source: with a branch id, PDF mode loads only that branch's cameras, while the
        /// page mode loads every company camera so the store picker stays complete. Without a
        /// branch id, superadmin sees all cameras, demo sees a fixed ID list, and everyone else
        /// sees their company's cameras.
        /// </summary>
        public ActionResult StoreDailySalesConversionReport(int branchId = -1, string date = "", bool pdf = false)
        {
            List<FFCamera> cams = null;
            if (branchId != -1)
            {
                if (pdf)
                    cams = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    cams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                
            }
            else if (MyHelper.Role == "superadmin")
                cams = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                // The demo role is limited to exactly these camera IDs, whatever company is
                // current.
                List<long> ids = new List<long>();
                ids.Add(609);
                ids.Add(662);
                ids.Add(663);
                ids.Add(664);
                cams = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
                cams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }

            List<object> StoresList = new List<object>();
            // Holds the branch name of the last store added, so cameras sharing a branch collapse
            // into one store entry.
            string prevBranchName = "";

            if (cams.Count != 0)
            {
                // Duplicates are caught only against the previous camera, so this depends on
                // cameras arriving grouped by branch. For example, branch names A, A, B give two
                // stores, but A, B, A give three.
                for (int i = 0; i < cams.Count; i++)
                {
                    string branchName = "";

                    branchName = cams[i].BranchName;

                    if (prevBranchName != branchName)
                    {
                        prevBranchName = cams[i].BranchName;
                        StoresList.Add(new StoreFrontConversionStoreViewModel
                        {
                            id = cams[i].BranchId.ToString(),
                            Name = prevBranchName,
                        });
                    }

                }

            }

            // The view reads the store list, the raw date string and the PDF flag from ViewBag,
            // and SelectedBranch keeps -1 when no branch was given.
            ViewBag.Stores = StoresList;
            ViewBag.sdate = date;
            ViewBag.pdf = pdf;
            if (pdf)
            {
                DateTime day;
                // The date must be exactly dd/MM/yyyy. An empty or malformed value falls back to
                // yesterday, so the PDF header names the day before generation.
                if (!DateTime.TryParseExact(date, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out day))
                    day = DateTime.Now.AddDays(-1);
                // "dddd" gives the full weekday name in the current culture.
                ViewBag.day = day.ToString("dddd");
            }
            ViewBag.SelectedBranch = branchId;

            return View();
        }

        [HttpGet]
        public ActionResult GetStoreDailySalesConversionReport(string BranchId, string selectedDate)
        {

            List<ChartViewModel> list = new List<ChartViewModel>();

            DateTime filter = new DateTime();
            try
            {
                // ParseExact throws on a null, empty or wrongly shaped string, and the catch below
                // turns any such failure into yesterday's date.
                filter = DateTime.ParseExact(selectedDate, "dd/MM/yyyy",
                                  System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Yesterday is rebuilt as a dd/MM/yyyy string and parsed again, so filter ends at
                // midnight with no time part, matching a successful parse.
                selectedDate = DateTime.Now.AddDays(-1).ToString("dd") + "/" + DateTime.Now.AddDays(-1).ToString("MM") + "/" + DateTime.Now.AddDays(-1).ToString("yyyy");
                filter = DateTime.ParseExact(selectedDate, "dd/MM/yyyy",
                 System.Globalization.CultureInfo.InvariantCulture);
            }


            //Get Data
            var datah = ffCompositeService.GetBranchHourlyReport(filter, null, "", Convert.ToInt64(BranchId), null, true, "", "").ToList().OrderBy(o => o.ValueDateTime).ToList();
            // Summary rows are sorted newest first because every total below takes FirstOrDefault,
            // which reads the most recent row. The hourly rows are sorted by time to keep the
            // chart points in order.
            var d = ffCompositeService.GetBranchSummaryReport(filter, null, "", Convert.ToInt64(BranchId), false, true, "", "").ToList().OrderByDescending(o => o.Date).ToList();

            // If either source has no transactions, the response is the bare number 0 rather than
            // a list, and the client has to check for that shape.
            if (datah.Sum(s => s.TransactionCount) == 0 || d.Sum(s => s.TransactionCount) == 0)
            {
                //Return empty data
                return new JsonResult
                {
                    Data =0,
                    MaxJsonLength = int.MaxValue,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            else
            {
                // The day-over-day differences come from the summary rows and feed the Diff fields
                // of the four headline series.
                BranchSummaryDailyReportViewModel diffTwoHigh = ffbranchSummaryDailyReportService.CalculateDiffOfTwoDates(d, false);
                // data keeps only the operating-hour rows. datase is the trend over all hourly
                // rows, while hourlyChartData is the trend over operating hours only.
                var data = ffbranchSummaryHourlyReportService.GetDataInOperatingHour(datah, false);
                var datase = ffbranchSummaryHourlyReportService.CalculateOverallTrend(datah, false, filter);
                var hourlyChartData = ffbranchSummaryHourlyReportService.CalculateOverallTrend(data, false, filter);

                //section 1
                SeriesVM<int> chartSeries = new SeriesVM<int>()
                {
                    name = "Today Outside Traffic",
                    data = data.Select(s => s.OutsideTraffic).ToList(),
                    OutsideTrafficTotal = d.Select(s => s.OutsideTraffic).FirstOrDefault(),
                    DifferencesInOT = 0,
                };
                // The zero from the initializer is always replaced here by the computed
                // outside-traffic difference.
                chartSeries.DifferencesInOT = diffTwoHigh.OutsideTrafficDiff;


                SeriesVM<double> chartSeriesTIR = new SeriesVM<double>()
                {
                    name = "Today Turn In Rate",
                    data = data.Select(s => s.TurnInRate).ToList(),
                    TurnInRateTotal = Math.Round(d.Select(s => s.TurnInRate).FirstOrDefault(), 2),
                    DifferencesInTIR = diffTwoHigh.TurnInRateDiff
                };


                //section 2
                SeriesVM<int> chartSeriesff = new SeriesVM<int>()
                {
                    name = "Today Visitor",
                    data = data.Select(s => s.ValueIn).ToList(),
                    visitorTotal = d.Select(s => s.ValueIn).FirstOrDefault(),
                    DifferencesInFF = diffTwoHigh.ValueInDiff
                };


                //section 3
                SeriesVM<double> chartSeriesSC = new SeriesVM<double>()
                {
                    name = "Today Sales Conversion",
                    data = data.Select(s => s.SalesConversion).ToList(),
                    SalesConversionTotal = Math.Round(d.Select(s => s.SalesConversion).FirstOrDefault(), 2),
                    DiffInSC = diffTwoHigh.SalesConversionDiff,
                };


                // This graph series uses the full-day trend, so its hour categories can extend
                // past operating hours.
                SeriesVM<double> chartSeriesSCGraph = new SeriesVM<double>()
                {
                    name = "Sales Conversion Section Graph",
                    SalesConversion = datase.Select(s => s.SalesConversion).ToList(),
                    ValueInInt = datase.Select(s => s.ValueIn).ToList()
                };

                // The table series carries five parallel lists, each indexed by the matching entry
                // in sc3's hour categories.
                SeriesVM<double> chartSeriesSCTable = new SeriesVM<double>()
                {
                    name = "Sales Conversion Table Content",
                    SalesConversion = hourlyChartData.Select(s => s.SalesConversion).ToList(),
                    TIR = hourlyChartData.Select(s => s.TurnInRate).ToList(),
                    ValueInInt = hourlyChartData.Select(s => s.ValueIn).ToList(),
                    TransactionCountInt = hourlyChartData.Select(s => s.TransactionCount).ToList(),
                    OutsideTrafficInt = hourlyChartData.Select(s => s.OutsideTraffic).ToList()
                };


                ChartViewModel ot = new ChartViewModel()
                {
                    series = new List<SeriesVM>() { chartSeries }
                };
                ChartViewModel tir = new ChartViewModel()
                {
                    series = new List<SeriesVM>() { chartSeriesTIR }
                };
                ChartViewModel ff = new ChartViewModel()
                {
                    series = new List<SeriesVM>() { chartSeriesff },
                };
                ChartViewModel sc = new ChartViewModel()
                {
                    series = new List<SeriesVM>() { chartSeriesSC },
                };
                ChartViewModel sc2 = new ChartViewModel()
                {
                    categories = datase.Select(s => s.Hour).ToList(),
                    series = new List<SeriesVM>() { chartSeriesSCGraph },
                };
                ChartViewModel sc3 = new ChartViewModel()
                {
                    categories = hourlyChartData.Select(s => s.Hour).ToList(),
                    series = new List<SeriesVM>() { chartSeriesSCTable },
                };

                // The client relies on this order: outside traffic, turn-in rate, visitors, sales
                // conversion, then the graph and the table.
                list.Add(ot);
                list.Add(tir);
                list.Add(ff);
                list.Add(sc);
                list.Add(sc2);
                list.Add(sc3);

                var json = Json(list, JsonRequestBehavior.AllowGet);
                // The length limit is lifted so the full hourly series is not rejected by the
                // serializer's default size cap.
                json.MaxJsonLength = int.MaxValue;
                return json;
            }

        }

        

        public ActionResult SendStoreDailySalesConversionReportPDF()
        {

            // The path must match the output path written by GenerateStoreDailySalesConversionPDF.
            // Both use yesterday's date taken at call time, so calls on either side of midnight
            // point to different files.
            string filepath = FensaTix + "Store Daily Sales Conversion Report\\" + MyHelper.CompanyName + "\\" + "Store Daily Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";


            // The download is offered under a shorter name than the stored file, and the
            // force-download content type makes browsers save the file rather than show it.
            return File(filepath, "application/force-download", "Store Daily Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        [HttpGet]
        public ActionResult GenerateStoreDailySalesConversionPDF(int branchId, bool pdf, string date = "")
        {
            // Any earlier file for the same day is deleted first, so a failed render cannot leave
            // an older report to be served.
            string godPath = FensaTix + "Store Daily Sales Conversion Report\\" + MyHelper.CompanyName + "\\" + "Store Daily Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            if (System.IO.File.Exists(godPath))
            {
                System.IO.File.Delete(godPath);
            }

            // The encrypted token carries the current user's company, name and role, so the
            // renderer can load the report page as that user.
            var token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, MyHelper.Role);
            string path = ContentFolder + "phantomjs\\";
            string arg = @"generate_pdf.js """ + TormeToURLPDF + "FensaTix/StoreDailySalesConversionReport?pdf=" + pdf.ToString() + "&branchid=" + branchId.ToString() + "&date=" + Uri.EscapeDataString(date ?? "") + @""" """ + FensaTix + "Store Daily Sales Conversion Report\\" +  MyHelper.CompanyName + "\\" + "Store Daily Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + @".pdf"" " + token + @" """ + TormeToURLPDF.Split('/')[2] + @"""";
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateStoreDailySalesConversionPDF", arg, "PhantomJSCheck");
            var start = new System.Diagnostics.ProcessStartInfo(path + "phantomjsgenerate");
            start.Arguments = arg;
            start.CreateNoWindow = true;
            start.UseShellExecute = false;
            start.WorkingDirectory = path;
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(start);
            // Rendering gets up to 120000 ms, two minutes, and is killed if it is still running,
            // so callers wait at most that long.
            process.WaitForExit(120000);
            if (!process.HasExited) process.Kill();

            // Only the file name is returned, whether or not the file was written, and the client
            // then downloads it through SendStoreDailySalesConversionReportPDF.
            return new JsonResult
            {
                Data = "Store Daily Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }
}
