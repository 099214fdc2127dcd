/*
 * Handles a people-counting tenant's requests: moving a counter and its zone marker on a floor
 * plan, rendering and serving an analytics PDF, listing dashboards, a per-store daily report, and
 * a per-sensor health list that can also be exported as CSV. Most actions limit their data to the
 * signed-in user's company through MyHelper.CompanyCode and read it through the controller's
 * service fields. The store report joins several sources by camera and branch ID: hourly raw
 * in/out counts, point-of-sale transaction totals, heartbeat age and video schedule accuracy. The
 * health list and its CSV export build the same rows, and the export writes them to disk before
 * serving them.
 */
using CsvHelper;
using Ionic.Zip;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Http.Results;
using System.Web.Mvc;
using RestSharp;
using System.Globalization;
using System.Data.SqlClient;
using Microsoft.Web.Administration;
using Quartz;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {


        /// <summary>
        /// Returns JSON 1 when the update succeeds or no camera matches the ID, and 0 when the
        /// caller may not edit the camera or any step throws.
        /// </summary>
        [HttpPost, ActionName("UpdateCounterRasterDetails")]
        public JsonResult UpdateCounterRasterDetails([System.Web.Http.FromBody] FFCamera rasterData)
        {
            FFCamera counter = new FFCamera();
            try
            {
                counter = ffCameraService.GetCamera(w => w.ID == rasterData.ID);
                // A superadmin may edit any camera; every other role may edit only cameras
                // returned for its own company code.
                if (counter != null && MyHelper.Role != "superadmin" && !ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).Any(c => c.ID == counter.ID))
                {
                    return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                // The camera and its zone are linked only through ManualZoneID, so the zone that
                // moves is whichever one that field matches.
                FFCameraZone zone = ffCameraZoneService.GetFFCameraZoneWhere(w => w.ManualZoneID == counter.ManualZoneID);
                if (counter != null)
                {
                    counter.FloorX = rasterData.FloorX;
                    counter.FloorY = rasterData.FloorY;
                    counter.RotateValue = rasterData.RotateValue;
                    counter.ZoomPercentage = rasterData.ZoomPercentage;
                    counter.CounterEditedX = rasterData.CounterEditedX;
                    counter.CounterEditedY = rasterData.CounterEditedY;
                    counter.EditingToolX = rasterData.EditingToolX;
                    counter.EditingToolY = rasterData.EditingToolY;
                    ffCameraService.UpdateCamera(counter);
                    // The zone marker sits 50 units right of and below the counter, so FloorX 200
                    // and FloorY 120 put the zone at 250, 170.
                    zone.X = counter.FloorX + 50;
                    zone.Y = counter.FloorY + 50;
                    ffCameraZoneService.UpdateFFCameraZone(zone);
                    return new JsonResult { Data = 1, JsonRequestBehavior = JsonRequestBehavior.AllowGet }; ;
                }

                // When no camera has the posted ID, nothing is saved, yet the caller still
                // receives 1.
                return new JsonResult { Data = 1, JsonRequestBehavior = JsonRequestBehavior.AllowGet }; ;

            }
            catch (Exception)
            {
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet }; ;
            }

        }

        /// <summary>
        /// Renders the page at URL to a PDF in the "Analytics Report" export folder and returns the
        /// produced path as JSON. The file name is the company name with spaces removed, a dash,
        /// and the time exactly one day before now.
        /// </summary>
        [AllowAnonymous, HttpGet]
        public ActionResult GenerateAnalyticsPDF(string URL = "")
        {
            string FileName = null;
            string PDFFileName = null;

            var date = DateTime.Now;
            // Only the day moves back; the hour, minute and second of the current time stay in the
            // file name.
            date = date.AddDays(-1);
            FileName = date.ToString("yyyy-MM-dd_HHmmss");
            PDFFileName = TormeTo.Helper.MyHelper.CompanyName.Replace(" ", "").ToString() + "-" + FileName + ".pdf";
            string DirectoryPath = Utility.GetDirectoryLocation("ExportPDF", "Analytics Report", "");
            string PDFPath = Utility.generatePDFSlimerjs(DirectoryPath, PDFFileName, URL, "", 0);

            // An empty or null path from the renderer means failure, and the caller then gets the
            // bare string "Failed" instead of an object.
            if (!string.IsNullOrEmpty(PDFPath))
            {
                var jsonData = new { Data = "", FileName = PDFPath, PicUrl = "", FilePath = "" };
                return new JsonResult { Data = jsonData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else
            {
                return new JsonResult { Data = "Failed", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Serves yesterday's report from the FensaTix root under Analytics
        /// Report\&lt;company&gt;\. The file must be named "Analytics
        /// Report-&lt;company&gt;-yyyy-MM-dd.pdf", which is not the pattern GenerateAnalyticsPDF
        /// writes.
        /// </summary>
        public ActionResult SendAnalyticsPDF()
        {
            string FilePath = FensaTix + @"Analytics Report\" + MyHelper.CompanyName + @"\Analytics Report-" + MyHelper.CompanyName + @"-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(FilePath, "application/force-download", "Analytics Report-" + MyHelper.CompanyName + @"-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /// <summary>
        /// Output is cached for one second and varies by every parameter and by the Cookie header,
        /// so users with different cookies don't share a cached list.
        /// </summary>
        [OutputCache(Duration = 1, VaryByParam = "*", VaryByHeader = "Cookie")]
        public ActionResult GetDashboardList()
        {
            // Resolves the signed-in user's ID from the user name and lists only dashboards owned
            // by that ID.
            var userId = userService.GetUser(MyHelper.UserName).ID;
            var model = ffDashboardService.GetMany(w => w.UserId == userId).ToList();
            return PartialView("_DashboardList", model);
        }

        /// <summary>
        /// Builds one row per store, keyed by BranchCode. The datetime argument must be in
        /// dd/MM/yyyy form, or ParseExact throws.
        /// </summary>
        public ActionResult SimpleReport(string datetime)
        {
            List<SimpleReport> result = new List<SimpleReport>();
            var cams = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode);
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            var branches = ffBranchService.GetBranches(b => b.CompanyId == company.ID).ToList();
            var targetDate = DateTime.ParseExact(datetime, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // This timestamp of the target date is what the transaction filter below compares each
            // day start against.
            var timestamp = Utility.ConvertToTimestamp(targetDate);
            var now = DateTime.Now.AddHours(-1);
            var cids = cams.Select(c => c.ID).ToList();
            // Sums the raw in and out values per camera from the target date's midnight up to the
            // next midnight.
            var countValues = (from g in ffCameraHourlyValueService.GetRaw(cids, targetDate, targetDate.AddDays(1)) group g by g.CameraId into s select new { CameraId = s.FirstOrDefault().CameraId, In = s.Sum(v => v.ValueIn), Out = s.Sum(v => v.ValueOut) }).ToList();
            // Only video schedules with Status 4 are kept; their AccuracyIn becomes the store's
            // accuracy.
            var vss = ffVideoScheduleService.GetVideoScheduleList(v => cids.Contains(v.FFCameraId) && v.Status == 4).ToList();
            var bids = cams.Select(c => c.BranchId).Distinct().ToList();
            // When Timestamp is in whole seconds, dividing and multiplying by 86400 truncates it
            // to the start of its day, so 90000 becomes 86400. A transaction counts only if that
            // day start equals the target timestamp.
            var transValues = (from g in ffEPosTransactionDataService.GetMany(s => bids.Contains(s.BranchId) && ((s.Timestamp / 86400) * 86400) == timestamp) group g by g.BranchId into s select new { BranchId = s.FirstOrDefault().BranchId, TransactionCount = s.Sum(v => v.TransactionCount) }).ToList();


            foreach (var cam in cams)
            {
                // The first camera of a store creates its row; each later camera with the same
                // BranchCode adds to that row.
                var store = result.Find(t => t.StoreID == cam.BranchCode);

                if (store == null)
                {
                    var countValue = countValues.Find(d => d.CameraId == cam.ID);
                    var branch = branches.Find(b => b.ID == cam.BranchId);
                    var transValue = transValues.Find(s => s.BranchId == branch.ID);
                    var vs = vss.Find(v => v.FFCameraId == cam.ID);
                    // A zero span is the default, so when the timezone or heartbeat conversion
                    // throws, the first sensor of a store is still counted as active.
                    TimeSpan lastdata = new TimeSpan();
                    try
                    {
                        var timezonestr = branches.Find(f => f.ID == cam.BranchId).Timezone;
                        var timezone = Utility.OlsonTimeZoneToTimeZoneInfo(timezonestr);
                        
                        var myzone = timezone.StandardName;
                        var myTime = TimeZoneInfo.ConvertTime(DateTime.UtcNow, timezone);
                        
                        // Heartbeat age is the current time in the branch's local zone minus the
                        // converted LastHeartBeat.
                        lastdata = myTime - Utility.ConvertToDateTime(cam.LastHeartBeat);

                    }
                    catch (Exception ex)
                    {}

                    SimpleReport sr = new SimpleReport();

                    sr.StoreID = cam.BranchCode;
                    sr.StoreName = cam.BranchName;
                    sr.TotalSensor = 1;
                    // A sensor is active when its last heartbeat is no more than one hour old.
                    sr.ActiveSensor = lastdata.TotalHours > 1 ? 0 : 1;
                    sr.TransDate = targetDate.ToShortDateString();
                    sr.CountIn = countValue != null ? countValue.In : 0;
                    sr.CountOut = countValue != null ? countValue.Out : 0;
                    sr.State = branch != null ? branch.City : "";
                    sr.TransCount = transValue != null ? transValue.TransactionCount : 0;
                    // Conversion is a percentage: 30 transactions and 120 entries give 30*100/150
                    // = 20. A store passes when the value is above 0.2.
                    sr.Conversion = sr.TransCount + sr.CountIn > 0 ? (sr.TransCount * 100.0 / (sr.TransCount + sr.CountIn)) : 0;
                    sr.Status = sr.Conversion > .2 ? "Pass" : "Failed";
                    // Accuracy comes only from the schedule of the store's first camera.
                    sr.Accuracy = vs != null ? vs.AccuracyIn : 0;
                    result.Add(sr);
                }
                else
                {
                    // Here the timezone lookup has no try block, so a failure ends the whole
                    // request.
                    var timezonestr = branches.Find(f => f.ID == cam.BranchId).Timezone;
                    var timezone = Utility.OlsonTimeZoneToTimeZoneInfo(timezonestr);
                    var myzone = timezone.StandardName;
                    var myTime = TimeZoneInfo.ConvertTime(DateTime.UtcNow, timezone);
                    var lastdata = myTime - Utility.ConvertToDateTime(cam.LastHeartBeat);

                    var countValue = countValues.Find(d => d.CameraId == cam.ID);
                    store.TotalSensor += 1;
                    // This uses the same one-hour limit as the first camera, written as the
                    // inclusive opposite of the "> 1" test.
                    store.ActiveSensor += lastdata.TotalHours <= 1 ? 1 : 0;
                    store.CountIn += countValue != null ? countValue.In : 0;
                    store.CountOut += countValue != null ? countValue.Out : 0;
                    // TransCount is set once per store, so only CountIn grows. With 30 more
                    // entries the example above becomes 30*100/180 ≈ 16.7.
                    store.Conversion = store.TransCount + store.CountIn > 0 ? (store.TransCount * 100.0 / (store.TransCount + store.CountIn)) : 0;
                    store.Status = store.Conversion > .2 ? "Pass" : "Failed";
                }
            }

            return View(result);
        }

        /// <summary>
        /// Lists one row per camera with today's in and out totals, where today is the server's
        /// local date.
        /// </summary>
        public ActionResult HealthCheckLite()
        {
            List<HealthCheckLite> result = new List<HealthCheckLite>();
            var cams = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode);

            var targetDate = DateTime.Now.Date;
            //get camera ID list 
            var cids = cams.Select(c => c.ID).ToList();
            //get transaction values from camera, default search by hourly value, change to raw
            var transValues = (from g in ffCameraHourlyValueService.GetRaw(cids, targetDate, targetDate.AddDays(1)) group g by g.CameraId into s select new { CameraId = s.FirstOrDefault().CameraId, In = s.Sum(v => v.ValueIn), Out = s.Sum(v => v.ValueOut) }).ToList();

            foreach (var cam in cams)
            {

                // A camera with no raw values in the range shows 0 in and 0 out.
                var tval = transValues.Find(d => d.CameraId == cam.ID);
                HealthCheckLite sr = new HealthCheckLite

                {
                    StoreCode = cam.BranchCode,
                    StoreName = cam.BranchName,
                    SensorName = cam.CameraName,
                    Date = targetDate,
                    IP = cam.IP,
                    In = tval != null ? tval.In : 0,
                    Out = tval != null ? tval.Out : 0
                };
                result.Add(sr);

            }

            return View(result);
        }

        //generate csv for HealthCheckLite System
        public ActionResult DownloadHealthCheckLite()
        {
            // Builds the same rows as HealthCheckLite and writes them to a CSV named <company
            // code>_yyyyMMdd.csv, so a repeat request on the same day overwrites the earlier file.
            List<HealthCheckLite> result = new List<HealthCheckLite>();
            var cams = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode);


            var targetDate = DateTime.Now.Date;
            //csv filename
            string csvName = (MyHelper.CompanyCode + "_" + targetDate.ToString("yyyyMMdd") +".csv");
            string csvDir = FensaTix + @"HealthCheckLiteCsv\" + csvName;

            //get camera ID list 
            var cids = cams.Select(c => c.ID).ToList();
            //get transaction values from camera, default search by hourly value, change to raw
            var transValues = (from g in ffCameraHourlyValueService.GetRaw(cids, targetDate, targetDate.AddDays(1)) group g by g.CameraId into s select new { CameraId = s.FirstOrDefault().CameraId, In = s.Sum(v => v.ValueIn), Out = s.Sum(v => v.ValueOut) }).ToList();

            foreach (var cam in cams)
            {

                var tval = transValues.Find(d => d.CameraId == cam.ID);
                HealthCheckLite sr = new HealthCheckLite

                {
                    StoreCode = cam.BranchCode,
                    StoreName = cam.BranchName,
                    SensorName = cam.CameraName,
                    Date = targetDate,
                    IP = cam.IP,
                    In = tval != null ? tval.In : 0,
                    Out = tval != null ? tval.Out : 0
                };
                result.Add(sr);

            }
            // The writer is disposed before File is called, so all rows are flushed to disk before
            // the file is served.
            using (var writer = new StreamWriter(csvDir))
            {
                // WriteRecords writes a header row built from the HealthCheckLite properties, then
                // one line per row.
                var csv = new CsvWriter(writer);
                csv.WriteRecords(result);
            }

            // The download name uses the company name and the short date form, not the stored file
            // name.
            return File("/Fensatix/HealthCheckLiteCSV/" +csvName, "application/force-download", (MyHelper.CompanyName + "_" + targetDate.ToShortDateString() + ".csv"));
        }

        public ActionResult SankeyDemo()
        {
            return View();
        }

        public ActionResult HeatPixelMap()
        {
            return View();
        }

        /// <summary>
        /// Saves the MenuId and indexlist query-string values to the session, then loads all
        /// verification statuses by passing an empty string.
        /// </summary>
        public ActionResult ServerCounterVerificationStatus(string MenuId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            var model = ffCompositeService.GetAllVerificationStatuses("");
            return View(model);
        }
    }
}
