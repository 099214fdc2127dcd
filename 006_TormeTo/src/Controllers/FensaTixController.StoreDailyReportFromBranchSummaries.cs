/*
 * Serves JSON endpoints for store reporting and floor plans. GetStoreDailyReport2 parses a date,
 * checks branch access, pulls the daily summary, hourly data and operating hours for that branch,
 * and packs them into a fixed-order list of chart view models. UploadFile and
 * UploadSiteFloorPlanFile save an uploaded image under a random name and return its relative
 * location, which callers then pass as the image or layout URL to InsertFeatureRequest or
 * InsertFloorPlanDetails. GetSiteFloor reads back the floors of a branch, one per order value.
 * Every handler reports failure as a JSON status with the exception text instead of throwing,
 * except the report endpoint.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Globalization;
using System.IO;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The attribute lets requests in without sign-in, so the role and branch test further down
        /// is the access check this method applies.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public JsonResult GetStoreDailyReport2(string selectedDate, string selectedRegionID = "", long branchId = 0, string Pass = "")
        {
            // Date parse failures are appended to a per-branch text log kept in this folder, which
            // is created on first use.
            if (!Directory.Exists(FensaTix+ "CheckServerError2"))
                Directory.CreateDirectory(FensaTix + "CheckServerError2");

            if (!System.IO.File.Exists(FensaTix + "CheckServerError2\\" + branchId + ".txt"))
                System.IO.File.Create(FensaTix + "CheckServerError2\\" + branchId + "-" + DateTime.Now.Millisecond + ".txt").Close();

            // The name includes the current millisecond (0 to 999), so repeated requests for one
            // branch usually log to different files; StreamWriter in append mode creates the file
            // if it is missing.
            string filePath = FensaTix + "CheckServerError2\\" + branchId + "-" + DateTime.Now.Millisecond + ".txt";

            var com = companyService.GetCompany(MyHelper.CompanyCode);
            // Superadmins bypass both checks; anyone else needs a known company and access to the
            // branch, or gets a 403.
            if (MyHelper.Role != "superadmin" && (com == null || !CanAccessBranch(branchId)))
                throw new HttpException(403, "Branch not accessible.");
            List<ChartViewModel> chartVM = new List<ChartViewModel>();

            // Get the site IDs of the selected region
            RegionalSiteViewModel siteIDList = new RegionalSiteViewModel();
            var siteIDs = new List<long>();
            bool flag = false;
            // An empty region ID skips the region lookup, leaving the site list empty.
            if (selectedRegionID != "")
            {
                flag = true;
                siteIDList = ffCompositeService.GetRegionalTagSiteIDList(com.ID, selectedRegionID);
                siteIDs = siteIDList.SiteIDList;
            }

            DateTime startd = new DateTime();
            try
            {
                // The date must be exactly day/month/four-digit year, e.g. "05/03/2021" becomes 5
                // March 2021 at midnight.
                startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            catch(Exception ex)
            {
                // The log records the branch, the unparsed default DateTime still held in startd,
                // the raw input and the exception message.
                using (StreamWriter file = new StreamWriter(filePath, true))
                {
                    file.WriteLine("1. Branch ID : " + branchId);

                    file.WriteLine("2. Date Exception");
                    file.WriteLine("3." + startd);
                    file.WriteLine("4." + selectedDate);
                    file.WriteLine("5." + ex.Message);
                    file.WriteLine();
                }

                // On a bad date the report falls back to yesterday, built as a dd/MM/yyyy string
                // and parsed back so it also lands at midnight.
                selectedDate = DateTime.Now.AddDays(-1).ToString("dd") + "/" + DateTime.Now.AddDays(-1).ToString("MM")
                    + "/" + DateTime.Now.AddDays(-1).ToString("yyyy");

                startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }

            // Get Daily Report
            var Report = ffCompositeService.GetBranchSummaryReport(startd, null, "", branchId, false, false, "", "");

            // Get Branch Operating Hour
            var branchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId).Where(w => w.Day == (int)(startd.DayOfWeek)).FirstOrDefault();
            // DayOfWeek casts to 0 for Sunday through 6 for Saturday, the same day number used to
            // pick the operating hour record above; this list becomes the hourly chart categories.
            var operatingHoursList = ffCompositeService.GetBranchOperatingHoursList(branchId, (int)(startd.DayOfWeek));

            // No chart is built when there are no summary rows, when the latest row's
            // ValueDateTime is not exactly the requested midnight, or when the branch is closed
            // that weekday.
            if (Report.Count == 0 || Report.Max(m => m.ValueDateTime) != startd || branchOperatingHour.isDayOff)
            {
                // A requested date of yesterday or later returns 1 and any earlier date returns 0,
                // letting the caller tell apart data not yet in from a date that has none.
                if (startd >= DateTime.Now.AddDays(-1).Date)
                {
                    return new JsonResult { Data = 1, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                else
                    return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else
            {
                // Get Hourly Report
                var hourlyReport = ffCompositeService.GetBranchHourlyReport(startd, null, "", branchId, null, true, "", "");

                // Get hourly data by operating hour
                var CalculatedReport = ffbranchSummaryDailyReportService.CalculateMatricData(Report, false, null);
                // Every hourly series below is projected from this one list, so all five hourly
                // series have one entry per element, in the same order as each other.
                var hourlyData = ffbranchSummaryHourlyReportService.GetDataWithinOperatingHour(hourlyReport, false, false, branchId);

                // Each series gets its own empty data list so AddRange and Add below can fill it;
                // hourly series take many values, daily series exactly one.
                var ValueInSeries = new SeriesVM<int>();
                ValueInSeries.data = new List<int>();

                var OutTrafficSeries = new SeriesVM<int>();
                OutTrafficSeries.data = new List<int>();

                var TurnInSeries = new SeriesVM<double>();
                TurnInSeries.data = new List<double>();

                var TurnInDiff = new SeriesVM<double>();
                TurnInDiff.data = new List<double>();

                var TransSeries = new SeriesVM<int>();
                TransSeries.data = new List<int>(); TransSeries.hasSalesData = 0;

                var SalesConvSeries = new SeriesVM<double>();
                SalesConvSeries.data = new List<double>();

                var ReturningRateSeries = new SeriesVM<double>();
                ReturningRateSeries.data = new List<double>();

                var ReturningRateDiffSeries = new SeriesVM<double>();
                ReturningRateDiffSeries.data = new List<double>();

                var VisitDurationSeries = new SeriesVM<double>();
                VisitDurationSeries.data = new List<double>();

                var VisitDurationDiffSeries = new SeriesVM<double>();
                VisitDurationDiffSeries.data = new List<double>();

                var ValueInDailyDiffSeries = new SeriesVM<double>();
                ValueInDailyDiffSeries.data = new List<double>();

                var ValueInDailySeries = new SeriesVM<double>();
                ValueInDailySeries.data = new List<double>();

                var TurnInDailyDiffSeries = new SeriesVM<double>();
                TurnInDailyDiffSeries.data = new List<double>();

                ValueInSeries.data.AddRange(hourlyData.Select(s => s.ValueIn));
                OutTrafficSeries.data.AddRange(hourlyData.Select(s => s.OutsideTraffic));
                TurnInSeries.data.AddRange(hourlyData.Select(s => s.TurnInRate));
                TransSeries.data.AddRange(hourlyData.Select(s => s.TransactionCount));
                SalesConvSeries.data.AddRange(hourlyData.Select(s => s.SalesConversion));
                // The flag is 1 if any hour has a nonzero transaction count and 0 otherwise, e.g.
                // hours with 0, 0, 3 transactions give 1.
                TransSeries.hasSalesData = hourlyData.Sum(s => s.TransactionCount) == 0 ? 0 : 1;

                // Each daily chart series holds a single value taken from the calculated summary:
                // a metric or its difference.
                ValueInDailyDiffSeries.data.Add(CalculatedReport.ValueInDiff);
                ValueInDailySeries.data.Add(CalculatedReport.ValueIn);
                TurnInDiff.data.Add(CalculatedReport.TurnInRateDiff);
                TurnInDailyDiffSeries.data.Add(CalculatedReport.TurnInRate);
                VisitDurationDiffSeries.data.Add(CalculatedReport.VisitDurationDiff);
                VisitDurationSeries.data.Add(CalculatedReport.VisitDuration);
                ReturningRateDiffSeries.data.Add(CalculatedReport.ReturningRateDiff);
                ReturningRateSeries.data.Add(CalculatedReport.ReturningRate);

                // The main chart pairs the operating-hour categories with the five hourly series
                // in a fixed position order.
                ChartViewModel viewModel = new ChartViewModel()
                {
                    categories = operatingHoursList,

                    series = new List<SeriesVM>() {
                        ValueInSeries
                        , OutTrafficSeries
                        , TurnInSeries
                        , TransSeries
                        , SalesConvSeries },
                };

                // A null first slot puts the metric at position 1 and its difference at position
                // 2, the same layout as the other daily charts.
                ChartViewModel returningRateChart = new ChartViewModel()
                {
                    series = new List<SeriesVM>() {
                        null
                        , ReturningRateSeries
                        , ReturningRateDiffSeries},
                };

                ChartViewModel visitDurationChart = new ChartViewModel()
                {
                    series = new List<SeriesVM>() {
                        null
                        , VisitDurationSeries
                        , VisitDurationDiffSeries
                    },
                };

                ChartViewModel footfallChart = new ChartViewModel()
                {
                    series = new List<SeriesVM>() {
                        null
                        , ValueInDailySeries
                        , ValueInDailyDiffSeries
                    },
                };

                // Position 1 holds the daily turn-in rate value and position 2 its difference,
                // matching the other daily charts regardless of the series variable names.
                ChartViewModel turnInRateChart = new ChartViewModel()
                {
                    series = new List<SeriesVM>() {
                        null
                        , TurnInDailyDiffSeries
                        , TurnInDiff
                    },
                };

                // Reuses the footfall and turn-in series objects already placed in the main chart
                // rather than copies.
                ChartViewModel hourlyFootfallTurnInChart = new ChartViewModel()
                {
                    series = new List<SeriesVM>() {
                        ValueInSeries
                        , TurnInSeries
                    },
                };

                // Carries only the opening hours as text, formatted with the current culture's
                // short time pattern, e.g. "09:00 - 18:00" under a 24-hour culture.
                ChartViewModel operatingHoursChart = new ChartViewModel()
                {
                    background = branchOperatingHour.StartTime.ToShortTimeString() + " - " + branchOperatingHour.EndTime.ToShortTimeString(),
                };

                // The order of these adds fixes each chart's index in the returned list: 0 hourly
                // combined, 1 visit duration, 2 returning rate, 3 footfall, 4 turn-in rate, 5
                // hourly footfall and turn-in, 6 operating hours.
                chartVM.Add(viewModel);
                chartVM.Add(visitDurationChart);
                chartVM.Add(returningRateChart);
                chartVM.Add(footfallChart);
                chartVM.Add(turnInRateChart);
                chartVM.Add(hourlyFootfallTurnInChart);
                chartVM.Add(operatingHoursChart);

                return new JsonResult { Data = chartVM, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Any exception while creating the folder or saving is caught and returned as an
        /// UploadFailed JSON result with the exception text.
        /// </summary>
        [HttpPost]
        public JsonResult UploadFile(HttpPostedFileBase qqfile)
        {
            try
            {
                // A yyyyMMddHHmmss stamp gives each upload second its own folder under the company
                // code.
                string dateTimeNow = DateTime.Now.ToString("yyyyMMddHHmmss");
                string targetUploadFolderPath = Utility.Root() + "ProductLineManagement\\" + MyHelper.CompanyCode + "\\" + dateTimeNow + "\\";
                // Same folder as on disk, but as a web-relative path with forward slashes for the
                // caller to reuse.
                string returnUploadFolderPath = "/ProductLineManagement/" + MyHelper.CompanyCode + "/" + dateTimeNow + "/";
                DirectoryInfo di = Directory.CreateDirectory(targetUploadFolderPath);
                // The name is the first 8 hex characters of a new GUID, and the extension is
                // always .png whatever was uploaded.
                string filename = Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 8) + ".png";

                targetUploadFolderPath += filename;

                qqfile.SaveAs(targetUploadFolderPath);

                return Json(new {
                    fileLocation = returnUploadFolderPath + filename,
                    errorMsg = "",
                    Status = Status.OK,
                    isSuccessful = true
                }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new {
                    errorMsg = e.ToString(),
                    Status = Status.UploadFailed,
                    isSuccessful = false
                }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Builds a new feature request record for the current company and stores it; storage
        /// failures come back as InsertFeatureRequestFailed.
        /// </summary>
        [HttpPost]
        public JsonResult InsertFeatureRequest(ProductLineManagementVM featureObject)
        {
            // Get Company
            var com = companyService.GetCompany(MyHelper.CompanyCode);

            ProductLineManagement model = new ProductLineManagement();
            model.companyID = com.ID;
            model.featureRequestSubject = featureObject.featureRequestSubject;
            model.featureRequestMessage = featureObject.featureRequestMessage;
            // The creation date is stored as text in "dd MMM yyyy" form, not as a DateTime.
            model.createdDate = DateTime.Now.ToString("dd MMM yyyy");
            // A "-" image value means no image was attached, so the image field is left unset.
            if (featureObject.featureRequestImage != "-")
                model.featureRequestImage = featureObject.featureRequestImage;
            // Every new request starts as pending.
            model.requestStatus = "pending";

            try
            {
                productLineManagementService.CreateProductLineManagement(model);

                return Json(new
                {
                    errorMsg = "",
                    Status = Status.OK,
                }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new
                {
                    errorMsg = e.ToString(),
                    Status = Status.InsertFeatureRequestFailed,
                }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Saves a floor plan image either on the configured remote file server or, failing that
        /// configuration, under the local FloorPlan folder.
        /// </summary>
        [HttpPost]
        public JsonResult UploadSiteFloorPlanFile(HttpPostedFileBase qqfile)
        {
            try
            {
                // Set only on the local-save path, since that path has no server result to check.
                bool flag = false;
                FileTransferAPIViewModel serverResult = new FileTransferAPIViewModel();

                string dateTimeNow = DateTime.Now.ToString("yyyyMMddHHmmss");
                string targetUploadFolderPath = "FloorPlan\\" + MyHelper.CompanyCode + "\\";
                string returnUploadFolderPath = MyHelper.CompanyCode + "/";
                string filename = Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 8) + ".png";

                // Get file server address
                var Server = systemSettingService.GetFileServerResponse();
                // The remote server is used only when the settings lookup succeeded, the server is
                // enabled and it has a non-empty URL.
                if (Server.isSuccessful && Server.fileServerAddress.IsEnabled && !string.IsNullOrEmpty(Server.fileServerAddress.URL))
                {
                    // A non-empty port is appended as URL:port/, otherwise the base is URL/; both
                    // calls upload to FloorPlan\company under the same random name.
                    serverResult = Server.fileServerAddress.FileServerPort != "" ?
                        Utility.CreateUploadFileRequestForHTTPPostedFile(
                        qqfile, 
                        Server.fileServerAddress.URL + ":" + Server.fileServerAddress.FileServerPort + "/", 
                        targetUploadFolderPath, 
                        filename) 
                        : 
                        Utility.CreateUploadFileRequestForHTTPPostedFile(
                        qqfile,
                        Server.fileServerAddress.URL + "/",
                        targetUploadFolderPath,
                        filename);
                }
                else
                {
                    // Local fallback: FloorPlan\company under Utility.Root(), created if missing,
                    // then the file is written there.
                    targetUploadFolderPath = Utility.Root() + targetUploadFolderPath;
                    DirectoryInfo di = Directory.CreateDirectory(targetUploadFolderPath);
                    targetUploadFolderPath += filename;
                    qqfile.SaveAs(targetUploadFolderPath);
                    flag = true;
                }

                // Success means either the local save finished or the remote upload reported
                // success.
                if (flag || serverResult.IsSuccessful)
                {
                    return Json(new
                    {
                        fileLocation = returnUploadFolderPath + filename,
                        errorMsg = "",
                        Status = Status.OK,
                        isSuccessful = true
                    }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    // The would-be location is still returned on failure, though the file was not
                    // confirmed as stored.
                    return Json(new
                    {
                        fileLocation = returnUploadFolderPath + filename,
                        errorMsg = "Unsuccessful Upload Floor Plan. ",
                        Status = Status.UploadFailed,
                        isSuccessful = false
                    }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception e)
            {
                return Json(new
                {
                    errorMsg = e.ToString(),
                    Status = Status.UploadFailed,
                    isSuccessful = false
                }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Copies the posted floor fields into a new record, choosing its order, and returns the
        /// new ID together with that order.
        /// </summary>
        [HttpPost]
        public JsonResult InsertFloorPlanDetails(FFBranchFloor floorPlanObject)
        {
            // Get Company
            var com = companyService.GetCompany(MyHelper.CompanyCode);

            FFBranchFloor model = new FFBranchFloor();

            model.Name = floorPlanObject.Name;
            model.LayoutURL = floorPlanObject.LayoutURL;
            model.Ratio = floorPlanObject.Ratio;
            // An order of -1 asks for the floor to be placed after the branch's highest existing
            // order.
            if (floorPlanObject.Order == -1)
            {
                var siteFloors = ffBranchFloorService.GetMany(w => w.BranchId == floorPlanObject.BranchId).OrderByDescending(o => o.Order).ToList();
                // The floors are sorted by order descending, so the first distinct value is the
                // maximum; e.g. orders 1, 3, 2 give 3 and the new floor gets 4, while a branch
                // with no floors gets 1.
                int tempOrder = siteFloors.Count == 0 ? 0 : siteFloors.Select(s => s.Order).Distinct().First();
                model.Order = tempOrder+1;
            }
            else
            {
                // An explicit order is kept as given, even if another floor already uses it.
                model.Order = floorPlanObject.Order;
            }
            model.BranchId = floorPlanObject.BranchId;
            model.SiteFloorPlanName = floorPlanObject.SiteFloorPlanName;

            try
            {
                // The assigned order is returned with the ID so the caller learns the order picked
                // for -1.
                var Id = ffBranchFloorService.CreateFFBranchFloor(model);

                return Json(new
                {
                    errorMsg = "",
                    Status = Status.OK,
                    floorId = Id,
                    order = model.Order
                }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new
                {
                    errorMsg = e.ToString(),
                    Status = Status.InsertFeatureRequestFailed,
                }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Lists the floors of a branch by order only, without layout or ratio.
        /// </summary>
        [HttpGet]
        public JsonResult GetSiteFloor(long branchID)
        {
            List<FFBranchFloor> siteFloorPlan = new List<FFBranchFloor>();

            // Only order and name are kept, duplicates of an order collapse to the first one read,
            // and the result runs from highest order down; e.g. two floors with order 2 yield a
            // single entry for 2.
            siteFloorPlan = ffBranchFloorService.GetMany(w => w.BranchId == branchID).
                Select(s => new FFBranchFloor { Order = s.Order, Name = s.Name} ).GroupBy(g => g.Order).Select(s => s.First()).OrderByDescending(o => o.Order).ToList();

            return Json(new
            {
                data = siteFloorPlan,
                errorMsg = "",
                Status = Status.OK,
            }, JsonRequestBehavior.AllowGet);
        }
    }
}
