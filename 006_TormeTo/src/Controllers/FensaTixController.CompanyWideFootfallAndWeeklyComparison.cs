/*
 * Two JSON endpoints and one view action serve footfall reporting. TemplateAjaxGet wraps a single
 * awaited composite-service call in a success/message envelope. CompanyWideFootfallReport1 works
 * in four steps: it picks cameras and map branches by role, makes one row per branch, fills each
 * row from that day's branch counts and the counts from seven days earlier, then averages the rows
 * into ViewBag. WeeklyComparisonReport builds a window of about four weeks that ends on a Sunday,
 * and queries camera counts and cross-shopping data over it.
 */
namespace TormeTo.Controllers
{
    using TormeTo.Helper;
    using TormeTo.Models;
    using TormeTo.Services.CompositeService;
    using TormeTo.Services.SingularService;
    using TormeTo.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;

    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns a JSON envelope with the success flag, any error text and both query parameters
        /// echoed back, so a caller can match the reply to its request.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> TemplateAjaxGet(string parameter1, string parameter2)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";


            try
            {
                // The service's flag and message are copied into the envelope. An exception is
                // caught below and its details are appended to ErrorMessage, so success stays
                // false.
                AsyncServiceResponse callAsyncServiceMethod = await this.ffCompositeService.TemplateAsyncServiceMethod();

                IsSuccessful = callAsyncServiceMethod.IsSuccessful;
                if (IsSuccessful)
                {
                }
                else
                {
                    ErrorMessage = callAsyncServiceMethod.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);
            }
            finally
            {
            }

            var response = new { success = IsSuccessful, message = ErrorMessage, Parameter1 = parameter1, Parameter2 = parameter2, };
            // AllowGet is required because this action answers GET requests with JSON.
            return new JsonResult { Data = response, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Builds the per-branch comparison for one day against the same weekday a week before,
        /// plus branch map data and averages for the view.
        /// </summary>
        [HttpGet]
        public ActionResult CompanyWideFootfallReport1(string choosenDate, string selectedRegionID = "")
        {
            IEnumerable<FFCamera> ffCameras = null;
            string title;
            Company whichCompany = new Company();
            List<BranchMapDataViewModel> branchLoationsList = new List<BranchMapDataViewModel>();

            ViewBag.countryAbbr = "gb";

            // The role decides which cameras are counted and which branches get map entries. Only
            // the last branch depends on selectedRegionID.
            if (MyHelper.Role == "superadmin")
            {
                ffCameras = ffCameraService.GetAllCameras();

                branchLoationsList = ffCompositeService.GetBranchLocationInfo(out title, whichCompany);

                ViewBag.CountryAbbr = "gb";

            }
            else if (MyHelper.Role == "demo")
            {
                // The demo role is limited to a fixed set of camera IDs and a fixed set of branch
                // IDs.
                List<long> cids = new List<long>();
                cids.Add(303);
                cids.Add(410);
                cids.Add(397);
                cids.Add(398);
                cids.Add(395);
                cids.Add(407);
                ffCameras = ffCameraService.GetCameras(c => cids.Contains(c.ID)).ToList();
                List<long> bids = new List<long>();
                bids.Add(29);
                bids.Add(37);
                bids.Add(32);
                bids.Add(31);
                branchLoationsList = ffCompositeService.GetBranchLocationInfo(bids, out title);
                ViewBag.CountryAbbr = title;
            }
            else
            {
                ffCameras = ffCameraService.GetAllCameras(MyHelper.CompanyCode);

                //lets find which company we are trying to view for
                var siteTag = siteTagService.GetSiteTag(w => w.tagName == selectedRegionID);
                // The title defaults to "gb". Company and map data are loaded only when the tag
                // exists and its branch holds one of this company's cameras; otherwise the map
                // list stays empty.
                title = "gb";
                if (siteTag != null && ffCameras.Any(c => c.BranchId == siteTag.branchID))
                {
                    var siteTagBranchID = siteTag.branchID;
                    var tmpCompanyID = ffBranchService.GetBranch(w => w.ID == siteTagBranchID).CompanyId;
                    whichCompany = companyService.GetCompanyWhere(w => w.ID == tmpCompanyID);

                    branchLoationsList = ffCompositeService.GetBranchLocationInfo(out title, whichCompany);
                }

                ViewBag.CountryAbbr = title;
            }

            ViewBag.BranchLocationDetails = branchLoationsList;

            DateTime fromDate = DateTime.Now;
            // A missing date means yesterday. Convert.ToDateTime parses other values with the
            // server's current culture.
            if (choosenDate == null)
            {
                fromDate = DateTime.Now.AddDays(-1);
            }
            else
            {
                fromDate = Convert.ToDateTime(choosenDate);
            }

            List<long> camera_IDs = new List<long>();
            List<FFCameraCountingValueDifferenceWeekViewModel> ffCameracountinglist_ValueDifference = new List<FFCameraCountingValueDifferenceWeekViewModel>();

            foreach (FFCamera ff in ffCameras)
            {
                // Cameras whose company code is "New" are left out of the IDs and the rows.
                if (ff.CompanyCode == "New")
                {
                    continue;
                }

                camera_IDs.Add(ff.ID);

                //Group add by cameras that belong to the same branch
                if (ffCameracountinglist_ValueDifference.Find(f => f.Branch == ff.BranchName) == null)
                {
                    // Only one row is created per distinct branch name, even when a branch has
                    // several cameras.
                    ffCameracountinglist_ValueDifference.Add(new FFCameraCountingValueDifferenceWeekViewModel { Branch = ff.BranchName });

                }


            }


            DateTime today = fromDate;
            // "Last week" is exactly seven days back, so both days fall on the same weekday.
            DateTime LastWeek = fromDate.AddDays(-7);

            List<FFReportSummaryDaily> ffCameraCrowdDensityList_Today = ffReportSummaryDailyService.GetBranchCounting(camera_IDs, today.Date);
            List<FFReportSummaryDaily> ffCameraCrowdDensityList_LastWeek = ffReportSummaryDailyService.GetBranchCounting(camera_IDs, LastWeek.Date);



            // Rows with no record for today keep their default zeros, and these zeros still count
            // in the averages below.
            foreach (FFReportSummaryDaily data in ffCameraCrowdDensityList_Today)
            {
                int valueInDifference = 0;
                float diffValue = 0;
                double turnInRateratio_FFCrowdDensity = 0;


                // Without a matching branch in last week's data, all three comparison values stay
                // 0.
                FFReportSummaryDaily data_LastWeek = ffCameraCrowdDensityList_LastWeek.Find(f => f.BranchId == data.BranchId);
                if (data_LastWeek != null)
                {
                    valueInDifference = (data.ValueIn - data_LastWeek.ValueIn);
                    // This is integer arithmetic before it is stored as a float. With 130 today
                    // and 120 last week, 10*100/120 gives 8.
                    diffValue = data_LastWeek.ValueIn > 0 ? (valueInDifference * 100) / data_LastWeek.ValueIn : 0;
                    // This is a ratio, not a difference. A rate of 30 against last week's 20 gives
                    // 150.
                    turnInRateratio_FFCrowdDensity = data_LastWeek.TurnInRate > 0 ? (data.TurnInRate * 100) / data_LastWeek.TurnInRate : 0;

                }



                // The record is matched to its row through the branch name of the camera that
                // produced it. First finds that camera because the records were requested for
                // these camera IDs.
                FFCameraCountingValueDifferenceWeekViewModel fflistValue = ffCameracountinglist_ValueDifference.Find(f => f.Branch == ffCameras.First(c => c.ID == data.CameraId).BranchName);

                // The map entry may be missing, for example when the map list is empty, so it is
                // updated only when found.
                BranchMapDataViewModel branchlocationFFCamera = branchLoationsList.Find(f => f.BranchName == ffCameras.First(c => c.ID == data.CameraId).BranchName);

                fflistValue.Date = Utility.ConvertToDateTime(data.Date).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                fflistValue.ValueIn = data.ValueIn;
                fflistValue.ValueOut = data.ValueOut;
                //This will be used for map data
                if (branchlocationFFCamera != null)
                {
                    branchlocationFFCamera.ValueIn = data.ValueIn;
                    branchlocationFFCamera.ValueOut = data.ValueOut;
                }
                fflistValue.DifferenceCount = valueInDifference;
                fflistValue.Difference = diffValue;
                fflistValue.TurnInRate = (float)data.TurnInRate;
                fflistValue.DifferenceTurnInRate = (float)turnInRateratio_FFCrowdDensity;
                fflistValue.DwellTime = (float)0;
                // This is the share of weekly plus monthly customers among all three groups. New
                // 60, monthly 25 and weekly 15 give 40*100/100 = 40.
                fflistValue.ReturningCustomer = (data.NewCustomer + data.MonthlyCustomer + data.WeeklyCustomer) > 0 ? ((data.MonthlyCustomer + data.WeeklyCustomer) * 100 / (data.NewCustomer + data.MonthlyCustomer + data.WeeklyCustomer)) : 0;

            }



            if (ffCameracountinglist_ValueDifference.Count > 0)
            {
                ViewBag.AverageFootFall = ffCameracountinglist_ValueDifference.Average(a => a.ValueIn);
                // Subtracting the difference gives back last week's count, so rows without
                // last-week data count today's value.
                ViewBag.AverageLastWeekFootfall = ffCameracountinglist_ValueDifference.Average(a => a.ValueIn - a.DifferenceCount);
                ViewBag.AverageTurnInRate = ffCameracountinglist_ValueDifference.Average(a => a.TurnInRate);
                // This reverses the ratio to get last week's rate back: 30*100/150 = 20. Rows with
                // a zero ratio add 0.
                ViewBag.AverageLastWeekTurnInRate = ffCameracountinglist_ValueDifference.Average(a => a.DifferenceTurnInRate > 0 ? ((a.TurnInRate * 100) / (a.DifferenceTurnInRate)) : 0);
            }
            else
            {
                ViewBag.AverageFootFall = 0;
                ViewBag.AverageLastWeekFootfall = 0;
                ViewBag.AverageTurnInRate = 0;
                ViewBag.AverageLastWeekTurnInRate = 0;
            }
            // Rows are passed to the view in the order branches first appeared among the cameras.
            return View(ffCameracountinglist_ValueDifference);
        }


        /// <summary>
        /// Returns camera counts and cross-shopping data for the chosen branches over a window that
        /// ends on the Sunday after the chosen date's week.
        /// </summary>
        [HttpPost]
        [Authorize]
        public JsonResult WeeklyComparisonReport(long[] branchID, string selectedDate)
        {
            // The date must match d/M/yyyy, or ParseExact throws a FormatException.
            DateTime passDate = DateTime.ParseExact(selectedDate, "d/M/yyyy", CultureInfo.InvariantCulture);
            // DayOfWeek counts from Sunday as 0, so this steps back to the Sunday that starts the
            // week. A Wednesday goes back three days.
            DateTime startDate = passDate.AddDays(-(int)passDate.DayOfWeek);
            DateTime endDate = startDate.AddDays(7);
            // The window starts 27 days before endDate. Since endDate is a Sunday, the start is a
            // Monday.
            DateTime last4Week = endDate.AddDays(-27);


            List<long> ffCamIDList = new List<long>();



            // Cameras are selected through their branch ID, so the count query covers every camera
            // in the chosen branches.
            List<FFCamera> selectedCameras = ffCameraService.GetCameras(c => branchID.Contains((long)c.BranchId)).ToList();
            foreach (FFCamera camera in selectedCameras)
            {
                ffCamIDList.Add(camera.ID);
            }


            // The site service takes a list of branch IDs, so the array is copied into one.
            List<long> selectedBranchIDForSite = new List<long>();
            foreach (long id in branchID)
            {
                selectedBranchIDForSite.Add(id);
            }


            // Both services get the same start and end, so the two summaries cover the same
            // period.
            List<OverallComparisonViewModelCombine> result_FF = ffCompositeService.GetDailyCounting2(ffCamIDList, last4Week, endDate);
            List<OverallComparisonViewModelCombine> result_Site = ffCrossShopperService.GetCrossShoppingData2(selectedBranchIDForSite, last4Week, endDate);

            var jsonResult = new JsonResult
            {
                Data = new { ffCountingSummary = result_FF, siteCountingSummary = result_Site },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }
    }
}
