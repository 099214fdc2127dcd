/*
 * Two GET actions of the FensaTix controller. The first sets PatchStatus to "C" on a camera's
 * hourly records where it is still null, either for all of that camera's records or for a date
 * range, after checking that non-superadmin callers own the camera. The second builds the
 * company-wide footfall report. It chooses cameras and branch map data by role, then compares each
 * branch's daily summary for the chosen date with the same weekday a week earlier. It puts totals
 * and averages in ViewBag and the per-branch rows in Session["data"].
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        [HttpGet]
        public JsonResult FFCameraResetProcess(long CamId, string startdate = "", string enddate = "")
        {
            // Stays 1 unless the ownership check fails, so a request with only one of the two
            // dates also returns 1 even though nothing is updated.
            int message = 1;

            // Superadmin may patch any camera; other roles must have CamId among their company's
            // cameras, which are loaded and searched in memory.
            if (MyHelper.Role != "superadmin" && !ffCameraService.GetAllCameras(MyHelper.CompanyCode).Any(c => c.ID == CamId))
            {
                return Json(new { message = 0 }, JsonRequestBehavior.AllowGet);
            }

            // Both dates empty means every record of the camera; with only one date given, neither
            // branch runs.
            if (startdate == "" && enddate == "") //input all camera data that don't have PatchStatus
            {
                var ffCameraHourlyValue = ffCameraHourlyValueService.GetMany(w => w.CameraId == CamId).ToList();
                // Only rows whose PatchStatus is null are changed, so existing statuses are kept.
                // The rows are changed in place and written by the single save call after the
                // loop.
                foreach (FFCameraHourlyValue cameraHourlyValue in ffCameraHourlyValue)
                {
                    //input all camera data that don't have PatchStatus
                    if (cameraHourlyValue.PatchStatus == null) { cameraHourlyValue.PatchStatus = "C"; }
                }

                //update all value
                ffCameraHourlyValueService.SaveFFCameraHourlyValue();
            }
            else if (startdate != "" && enddate != "")
            {
                #region convert startdate and enddate to DateTime

                // Both dates must be in dd/MM/yyyy form, or ParseExact throws FormatException,
                // which is not caught here.
                DateTime startdate_DT = DateTime.ParseExact(startdate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime enddate_DT = DateTime.ParseExact(enddate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                long startStamp = Utility.ConvertToTimestamp(startdate_DT);
                // The end stamp is midnight after the end date, so the whole end day is included;
                // with equal start and end dates the range covers exactly one day.
                long endStamp = Utility.ConvertToTimestamp(enddate_DT.AddDays(1));

                #endregion

                // The range is half-open (>= start, < end), matching the exclusive end stamp.
                var ffCameraHourlyValue = ffCameraHourlyValueService.GetMany(w => w.CameraId == CamId && w.Timestamp >= startStamp && w.Timestamp < endStamp).ToList();
                foreach (FFCameraHourlyValue cameraHourlyValue in ffCameraHourlyValue)
                {
                    //input all camera data that don't have PatchStatus
                    if (cameraHourlyValue.PatchStatus == null) { cameraHourlyValue.PatchStatus = "C"; }
                }

                //update all value
                ffCameraHourlyValueService.SaveFFCameraHourlyValue();
            }
            

            var jsonResult = Json(new { message = message }, JsonRequestBehavior.AllowGet);
            return jsonResult;
        }

        //
        // GET: /CompanyWideFootfallReport
        [HttpGet]
        public ActionResult CompanyWideFootfallReport(string date, string selectedRegionID = "")
        {
            // Filled through the out parameter of GetBranchLocationInfo in the branches that call
            // it.
            string countryAbbr = "";

            if (!string.IsNullOrEmpty(date))
            {
                // Both branches pass the day after the report date, or after today when no date is
                // given.
                CacheRecentView("Company Daily Report", -1, Convert.ToDateTime(date).AddDays(1));
            }
            else
            {
                CacheRecentView("Company Daily Report", -1, DateTime.Now.Date.AddDays(1));
            }


            IEnumerable<FFCamera> ffCameras = null;
            //Location Data
            Models.Company companyData = new Models.Company();
            List<BranchMapDataViewModel> BranchLocationDetails = new List<BranchMapDataViewModel>();

            ViewBag.countryAbbr = "gb";
            if (MyHelper.Role == "superadmin")
            {
                ffCameras = ffCameraService.GetAllCameras();
                //Branch Location Data
                BranchLocationDetails = ffCompositeService.GetBranchLocationInfo(out countryAbbr, companyData);
                ViewBag.CountryAbbr = "gb";
            }
            else if (MyHelper.Role == "demo")
            {
                // The demo role sees a fixed set of camera IDs and branch IDs instead of company
                // data.
                List<long> selectedCameras = new List<long>() { 303, 410, 397, 398, 395, 407 };
                ffCameras = ffCameraService.GetCameras(c => selectedCameras.Contains(c.ID)).ToList();

                List<long> selectedBranches = new List<long>() { 29, 37, 32, 31 };
                BranchLocationDetails = ffCompositeService.GetBranchLocationInfo(selectedBranches, out countryAbbr);
                ViewBag.CountryAbbr = countryAbbr;
            }
            else
            {
                // For other roles, branch map data is only loaded when selectedRegionID names a
                // site tag whose branch belongs to the same company as the user's first camera.
                // Otherwise BranchLocationDetails stays empty.
                ffCameras = ffCameraService.GetAllCameras(MyHelper.CompanyCode);


                //Location Data
                var siteTag = siteTagService.GetSiteTag(w => w.tagName == selectedRegionID);
                var ownCamera = ffCameras.FirstOrDefault();
                if (siteTag != null && ownCamera != null)
                {
                    long siteTagBranchID = siteTag.branchID;
                    long tmpCompanyID = ffBranchService.GetBranch(w => w.ID == siteTagBranchID).CompanyId;
                    if (tmpCompanyID == ffBranchService.GetBranch(w => w.ID == ownCamera.BranchId).CompanyId)
                    {
                        companyData = companyService.GetCompanyWhere(w => w.ID == tmpCompanyID);
                        BranchLocationDetails = ffCompositeService.GetBranchLocationInfo(out countryAbbr, companyData);
                        ViewBag.CountryAbbr = countryAbbr;
                    }
                }
            }

            ViewBag.BranchLocationDetails = BranchLocationDetails;
            DateTime chosenDate = DateTime.Now;

            // With no date, the report uses the most recent Sunday, because DayOfWeek counts
            // Sunday as 0. For example, on a Wednesday it subtracts 3 days; on a Sunday it uses
            // today.
            if (string.IsNullOrEmpty(date))
            {
                DateTime now = DateTime.Now.Date;
                chosenDate = now.AddDays(-(int)DateTime.Now.DayOfWeek);
            }
            else
            {
                chosenDate = Convert.ToDateTime(date);
            }

            ViewBag.chosenDate = chosenDate.ToShortDateString();
            //Last Week
            DateTime lastDate = chosenDate.AddDays(0);
            // Same weekday one week earlier, used as the comparison day.
            DateTime lastDateNegativeSeven = chosenDate.AddDays(-7);

            List<long> cameras = new List<long>();
            List<FFCameraCountingValueDifferenceWeekViewModel> data = new List<FFCameraCountingValueDifferenceWeekViewModel>();
            // Cameras with CompanyCode "New" are skipped. One row is created per branch name, so
            // several cameras in a branch share a row.
            foreach (var ff in ffCameras)
            {

                //cameras id
                if (ff.CompanyCode == "New")
                {
                    continue;
                }
                cameras.Add(ff.ID);
                if (data.Find(f => f.Branch == ff.BranchName) == null)
                    data.Add(new FFCameraCountingValueDifferenceWeekViewModel { Branch = ff.BranchName, BranchId = ff.BranchId });
                //end of cameras id

            }

            // Daily summaries for the chosen day and for the comparison day, for the same camera
            // list.
            List<FFReportSummaryDaily> tmpDataResult = ffReportSummaryDailyService.GetBranchCounting(cameras, lastDate.Date);
            List<FFReportSummaryDaily> tmpNoOfCustomerLastWeek = ffReportSummaryDailyService.GetBranchCounting(cameras, lastDateNegativeSeven.Date);

            foreach (var data_tmpDataResult in tmpDataResult)
            {
                int DifferenceCount = 0;
                float Difference = 0;
                double DifferenceOfTurnInRate = 0;

                // Rows are matched by BranchId; when last week has no row, all three differences
                // stay 0.
                var tmpdata_LastWeek = tmpNoOfCustomerLastWeek.Find(f => f.BranchId == data_tmpDataResult.BranchId);
                // Difference is an integer percentage change: 130 now against 120 gives 10*100/120
                // = 8. DifferenceOfTurnInRate is a ratio, not a difference: 30 now against 25
                // gives 120.
                if (tmpdata_LastWeek != null)
                {
                    //DifferenceCount    
                    DifferenceCount = (data_tmpDataResult.ValueIn - tmpdata_LastWeek.ValueIn);
                    //Difference
                    Difference = tmpdata_LastWeek.ValueIn > 0 ? (DifferenceCount * 100) / tmpdata_LastWeek.ValueIn : 0;
                    //DifferenceTurnInRate
                    DifferenceOfTurnInRate = tmpdata_LastWeek.TurnInRate > 0 ? (data_tmpDataResult.TurnInRate * 100) / tmpdata_LastWeek.TurnInRate : 0;
                }

                // The target row is found through the branch name of the summary's camera, so each
                // summary's CameraId is expected to be one of ffCameras.
                var data_FFCameraCountingValueDifferenceWeekViewModel = data.Find(f => f.Branch == ffCameras.First(c => c.ID == data_tmpDataResult.CameraId).BranchName);
                var data_branchLocationList = BranchLocationDetails.Find(f => f.BranchName == ffCameras.First(c => c.ID == data_tmpDataResult.CameraId).BranchName);

                data_FFCameraCountingValueDifferenceWeekViewModel.Date = Utility.ConvertToDateTime(data_tmpDataResult.Date).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                data_FFCameraCountingValueDifferenceWeekViewModel.ValueIn = data_tmpDataResult.ValueIn;
                data_FFCameraCountingValueDifferenceWeekViewModel.ValueOut = data_tmpDataResult.ValueOut;
                data_FFCameraCountingValueDifferenceWeekViewModel.BranchId = data_tmpDataResult.BranchId;

                // The map entry is only updated when a branch location has the same name.
                if (data_branchLocationList != null)
                {
                    data_branchLocationList.ValueIn = data_tmpDataResult.ValueIn;
                    data_branchLocationList.ValueOut = data_tmpDataResult.ValueOut;
                    data_branchLocationList.BranchId = data_tmpDataResult.BranchId;
                }

                data_FFCameraCountingValueDifferenceWeekViewModel.DifferenceCount = DifferenceCount;
                data_FFCameraCountingValueDifferenceWeekViewModel.Difference = Difference;
                data_FFCameraCountingValueDifferenceWeekViewModel.TurnInRate = (float)data_tmpDataResult.TurnInRate;
                data_FFCameraCountingValueDifferenceWeekViewModel.DifferenceTurnInRate = (float)DifferenceOfTurnInRate;
                data_FFCameraCountingValueDifferenceWeekViewModel.DwellTime = 0;
                // Percentage of returning customers, computed as (monthly + weekly) * 100 / total.
                // For example, 60 new, 25 monthly and 15 weekly gives 40; a total of 0 gives 0.
                data_FFCameraCountingValueDifferenceWeekViewModel.ReturningCustomer = (data_tmpDataResult.NewCustomer + data_tmpDataResult.MonthlyCustomer + data_tmpDataResult.WeeklyCustomer) > 0 ? ((data_tmpDataResult.MonthlyCustomer + data_tmpDataResult.WeeklyCustomer) * 100) / (data_tmpDataResult.NewCustomer + data_tmpDataResult.MonthlyCustomer + data_tmpDataResult.WeeklyCustomer) : 0;
            }


            // AverageFootFall is a sum. ValueIn - DifferenceCount recovers last week's ValueIn, or
            // this week's when there was no match. The last-week turn-in rate reverses the ratio:
            // TurnInRate*100/DifferenceTurnInRate gives the earlier rate back. Branches without a
            // summary add zeros to the averages.
            if (data.Count > 0)
            {
                ViewBag.AverageFootFall = data.Sum(a => a.ValueIn);
                ViewBag.AverageLastWeekFootfall = data.Sum(a => a.ValueIn - a.DifferenceCount);
                ViewBag.AverageTurnInRate = data.Average(a => a.TurnInRate);
                ViewBag.AverageLastWeekTurnInRate = data.Average(a => a.DifferenceTurnInRate > 0 ? ((a.TurnInRate * 100) / (a.DifferenceTurnInRate)) : 0);
            }
            else
            {
                ViewBag.AverageFootFall = 0;
                ViewBag.AverageLastWeekFootfall = 0;
                ViewBag.AverageTurnInRate = 0;
                ViewBag.AverageLastWeekTurnInRate = 0;
            }


            // The per-branch rows reach later requests only through the session; the view itself
            // gets its figures from ViewBag.
            Session["data"] = data;

            return View();
        }
    }
}
