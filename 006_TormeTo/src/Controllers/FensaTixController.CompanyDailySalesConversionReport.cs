/*
 * Serves a company-wide daily sales conversion report in three parts: a page action that renders
 * the view with the store list and regional tags, a JSON endpoint that builds chart and ranking
 * data for one region and day, and an action that runs an external renderer to save the page as a
 * PDF. The PDF action calls the page action through its URL with pdf=true and the caller's company
 * code, so both must agree on those query parameter names. Report data comes from the composite
 * service's daily and hourly branch summaries. The daily and hourly report services then turn them
 * into totals, differences, operating-hour series and a store ranking. Dates travel as dd/MM/yyyy
 * strings and fall back to yesterday when they cannot be parsed.
 */
using log4net;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.MongoService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        #region ffCompositeService
        #endregion

        #region ffCameraService
        #endregion

        #region ffbranchSummaryDailyReportService
        #endregion

        #region ffbranchSummaryHourlyReportService
        #endregion


        /// <summary>
        /// Picks the camera scope by role: superadmin sees every camera, demo sees a fixed list of
        /// camera IDs, and any other role sees only its own company's cameras.
        /// </summary>
        public ActionResult CompanyWideDailySalesConversionReport(string date = "", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            List<FFCamera> AllCameras;
            if (MyHelper.Role == "superadmin")
                AllCameras = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                List<long> ids = new List<long>();
                ids.Add(2);
                ids.Add(11);
                ids.Add(12);
                ids.Add(16);
                ids.Add(18);
                ids.Add(23);
                ids.Add(26);
                ids.Add(27);
                ids.Add(30);

                AllCameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
              
                AllCameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            // Stores gets one entry per run of consecutive cameras with the same BranchName,
            // because each camera is compared only with the one before it. For example, branches
            // A, A, B, A give A, B, A, so this relies on the cameras arriving grouped by branch.
            List<object> Stores = new List<object>();
            List<string> OrderedStores = new List<string>();
            string previousStore = "";
            for (int i = 0; i < AllCameras.Count; i++)
            {
                string storeName = "";
                int storeId = 0;
              
                    storeName = AllCameras[i].BranchName;
              
                // The first camera adds a store unless its BranchName is an empty string, since
                // previousStore starts empty.
                if (previousStore != storeName)
                {
                    previousStore = AllCameras[i].BranchName;
                    Stores.Add(new StoreFrontConversionStoreViewModel() { id = AllCameras[i].BranchId.ToString(), Name = previousStore });
                }
            
            }
       
            ViewBag.Stores = Stores;
            DateTime valueDate = DateTime.Now;        
            ViewBag.date = date;
            // In PDF mode the view shows a weekday name. An empty or unparsable date falls back to
            // yesterday, and TryParseExact with a null provider reads the string using the current
            // culture.
            if (pdf)
            {
                DateTime day;
                if (!DateTime.TryParseExact(date, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out day))
                    day = DateTime.Now.AddDays(-1);
                ViewBag.day = day.ToString("dddd");
            }
            ViewBag.pdf = pdf;
            // The region ID is kept percent-encoded rather than raw.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            // Both branches end up querying the same code, because the first runs only when
            // pdfCompanyCode equals the user's own company code.
            if (pdf && pdfCompanyCode == MyHelper.CompanyCode)
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }

            return View();
        }

        /// <summary>
        /// Returns 0 when the chosen day has no data. Otherwise it returns three charts in a fixed
        /// order: headline series, the hourly sales conversion graph, then the store ranking table.
        /// </summary>
        [HttpGet]
        public ActionResult GetCompanyWideDailySalesConversionReport(string region, string selectedDate)
        {
            List<ChartViewModel> charts = new List<ChartViewModel> { };
            DateTime date;
            try
            {
                // Any parse failure, including a null selectedDate, rebuilds yesterday as a
                // dd/MM/yyyy string and parses that, so date is always a midnight value.
                date = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                selectedDate = DateTime.Now.AddDays(-1).ToString("dd") + "/" + DateTime.Now.AddDays(-1).ToString("MM") + "/" + DateTime.Now.AddDays(-1).ToString("yyyy");
                date = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            List<BranchSummaryDailyReportViewModel> dailyReports = ffCompositeService.GetBranchSummaryReport(date, null, region, 0, false, true, "", "").ToList();
            
            // date carries no time part, so the newest ValueDateTime must also be exactly midnight
            // of that day for the charts to be built.
            if (dailyReports.Count == 0 || dailyReports.Max(m => m.ValueDateTime) != date) //Add date compare to remove the mismatched issue when there is no data in that date
                 return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

            // The hourly rows are sorted by time before the services receive them, so every hourly
            // series follows the order of the hours.
            List<BranchSummaryHourlyReportViewModel> hourlyReports = ffCompositeService.GetBranchHourlyReport(date, null, region, 0, null, true, "", "").OrderBy(o => o.ValueDateTime).ToList();
            // diffValue supplies the day-over-day differences and matricValue the day totals.
            // operatingHourlyData feeds the four headline series, and operatingHour feeds the
            // graph series and its hour categories, keeping them aligned index by index.
            BranchSummaryDailyReportViewModel diffValue = ffbranchSummaryDailyReportService.CalculateDiffOfTwoDates(dailyReports, true);
            BranchSummaryDailyReportViewModel matricValue = ffbranchSummaryDailyReportService.CalculateMatricData(dailyReports, false);
            List<BranchSummaryHourlyReportViewModel> operatingHourlyData = ffbranchSummaryHourlyReportService.GetDataInOperatingHour(hourlyReports, true);
            List<BranchSummaryHourlyReportViewModel> operatingHour = ffbranchSummaryHourlyReportService.CalculateOverallTrend(hourlyReports, false, date);

            SeriesVM<int> OTChart = new SeriesVM<int>
            {
                name = "Today Company OT",
                OutsideTrafficTotal = matricValue.OutsideTraffic,
                DifferencesInOT = 0,
                data = operatingHourlyData.Select(s => s.OutsideTraffic).ToList()
            };

            // Setting the difference here has the same effect as setting it in the initializer,
            // where it is first set to 0.
            OTChart.DifferencesInOT = diffValue.OutsideTrafficDiff;

            SeriesVM<Double> TIRChart = new SeriesVM<Double>
            {
                name = "Today Company TIR",
                TurnInRateTotal = matricValue.TurnInRate,
                DifferencesInTIR = diffValue.TurnInRateDiff,
                data = operatingHourlyData.Select(s => s.TurnInRate).ToList()
            };


            SeriesVM<int> visitorChart = new SeriesVM<int>
            {
                name = "Today Company Visitor",
                visitorTotal = matricValue.ValueIn,
                DifferencesInFF = 0,
                data = operatingHourlyData.Select(s => s.ValueIn).ToList()
            };

            visitorChart.DifferencesInFF = diffValue.ValueInDiff;

            SeriesVM<Double> SCChart = new SeriesVM<Double>
            {
                name = "Today Company SC",
                SalesConversionTotal = matricValue.SalesConversion,
                DiffInSC = diffValue.SalesConversionDiff,
                data = operatingHourlyData.Select(s => s.SalesConversion).ToList()
            };

            // The graph pairs each hour's visitor count with its sales conversion. Both lists come
            // from operatingHour, so element i of each list refers to the same hour.
            SeriesVM<int> SC = new SeriesVM<int>
            {
                name = "SC section Graph",
                ValueInInt = operatingHour.Select(s => s.ValueIn).ToList(),
                SalesConversion = new List<Double>()
            };
            SC.SalesConversion = operatingHour.Select(s => s.SalesConversion).ToList();
            // Every table column below is projected from this one Ranking list, so index i in each
            // list describes the same store.
            List<BranchSummaryDailyReportViewModel> Ranking = ffbranchSummaryDailyReportService.GetStoresRanking(dailyReports, date, null, false, true);
            SeriesVM<Double> Content = new SeriesVM<Double>
            {
                name = "Sales Conversion Table Content",
                ValueInInt = new List<int>(),
                TransactionCountInt = new List<int>(),
                OutsideTrafficInt = new List<int>(),
                Rank = new List<int>(),
                branchCode = new List<string>(),
                branchName = new List<string>(),
                TIR = Ranking.Select(s => s.TurnInRate).ToList(),
                SalesConversion = Ranking.Select(s => s.SalesConversion).ToList()
            };

            Content.ValueInInt = Ranking.Select(s => s.ValueIn).ToList();
            Content.OutsideTrafficInt = Ranking.Select(s => s.OutsideTraffic).ToList();
            Content.TransactionCountInt = Ranking.Select(s => s.TransactionCount).ToList();
            Content.Rank = Ranking.Select(s => s.Rank).ToList();
            Content.branchName = Ranking.Select(s => s.BranchName).ToList();
            Content.branchCode = Ranking.Select(s => s.BranchCode).ToList();


            // The series order inside OT is fixed: outside traffic, turn-in rate, visitors, then
            // sales conversion.
            ChartViewModel OT = new ChartViewModel { series = { OTChart, TIRChart, visitorChart, SCChart } };
            ChartViewModel SC_Graph = new ChartViewModel { categories = operatingHour.Select(s => s.Hour).ToList(), series = { SC } };
            ChartViewModel SC_Content = new ChartViewModel { series = { Content } };

            charts.Add(OT);
            charts.Add(SC_Graph);
            charts.Add(SC_Content);

            // MaxJsonLength is raised to Int32.MaxValue so a large ranking table is not rejected
            // by the serializer's default size limit.
            return new JsonResult { Data = charts, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = Int32.MaxValue };
        }

        /// <summary>
        /// Renders the report page to a PDF in a per-company folder and returns the file name.
        /// </summary>
        [HttpGet]
        public ActionResult GenerateCompanyDailySalesConversionReportPDF(string start, Boolean pdf, string selectedRegionID = "")
        {
            // The file name always uses yesterday's date, whatever start holds. Any earlier file
            // with that name is deleted before rendering.
            string FilePath = FensaTix + "Company Daily Sales Conversion Report\\" + MyHelper.CompanyName + "\\Company Daily Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            if (System.IO.File.Exists(FilePath))
                System.IO.File.Delete(FilePath);

            // The token is built from the user's company code, user name, company name and the
            // role string "admin". It is passed on the command line to the renderer script.
            var decryptedParameter = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

            string workingDirectory = ContentFolder + "phantomjs\\";//the base folder where our script file lives.

            string argument = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/CompanyWideDailySalesConversionReport?date=" + Uri.EscapeDataString(start ?? "") + "&pdf=" + pdf + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID)
                + "\" \"" + FensaTix + "Company Daily Sales Conversion Report\\" + MyHelper.CompanyName + "\\Company Daily Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + decryptedParameter + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateCompanyDailySalesConversionReportPDF", argument, "PhantomJSCheck");

            // Runs the phantomjsgenerate executable from the script folder with no shell and no
            // window. It waits up to 120000 ms, two minutes, and kills the process if it is still
            // running.
            var start2 = new ProcessStartInfo(workingDirectory + "phantomjsgenerate");
            start2.Arguments = argument;
            start2.CreateNoWindow = true;
            start2.UseShellExecute = false;
            start2.WorkingDirectory = workingDirectory;
            var proc = Process.Start(start2);
            proc.WaitForExit(120000);
            if (!proc.HasExited) proc.Kill();

            // The returned name matches the file name in the output path built above, without the
            // folder.
            return new JsonResult { Data = "Company Daily Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
