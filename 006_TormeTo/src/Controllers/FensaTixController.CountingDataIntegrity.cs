/*
 * Builds a JSON report on the integrity of people-counting data for the current company's branches
 * over a date range. The action takes the newest verification of each camera and marks a camera
 * eligible for daily data only if that verification happened on or before the range start. For
 * each branch with an eligible camera, it sums daily in, out and outside traffic per day, scores
 * each day and flags the branch when any day's in/out gap is over 20 percent. It then builds a
 * per-camera daily series for eligible cameras and returns both series with the camera and branch
 * lists.
 */
namespace TormeTo.Controllers
{
    using Helper;
    using log4net;
    using MongoDB.Bson.Serialization;
    using Newtonsoft.Json;
    using TormeTo.Services.SingularService;
    using Services.SingularService;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Mvc;
    using ViewModel;
    using FFCamera = Models.FFCamera;
    using FFCameraHourlyValue = Models.FFCameraHourlyValue;
    using FFVerificationStudyReport = Models.FFVerificationStudyReport;

    public partial class FensaTixController : Controller
    {
        #region Counting Data Integrity

        /// <summary>
        /// The GET action needs no arguments beyond the two date strings; an empty region ID is the
        /// default and the body never reads it.
        /// </summary>
        [HttpGet]
        public JsonResult GetCountingDataIntegrity(
            string sDate,
            string eDate,
            string selectedRegionID = "")
        {

            DateTime startTime;
            string startDate = sDate;
            string endDate = eDate;
            startTime = new DateTime();
            DateTime endTime;
            endTime = new DateTime();
            try
            {
                // Adding one day to the end makes endTime exclusive, so the day loops below still
                // include the requested end date.
                startTime = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                endTime = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                // The month-first formats run only when a day-first parse throws, for example when
                // the second field is above 12. An input where both fields are 12 or less is
                // always read day-first. If this parse also fails, the exception leaves the
                // action.
                startTime = DateTime.ParseExact(startDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                endTime = DateTime.ParseExact(endDate, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            // Only cameras with a non-zero branch and a serial count. Ordering by branch name sets
            // the order of the branch list built below.
            var companyCounterList = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode && w.BranchId != 0 && w.Serial != null).OrderBy(o => o.BranchName).ToList();
            var cameraIDList = companyCounterList.Select(s => s.ID).ToList();

            var verifyReportList = ffVerificationStudyReportService.GetVerificationReportListByCameraIDList(cameraIDList);
         
            // Each report becomes one row. Sorting by camera and then by newest verification
            // before grouping keeps only the latest verification per camera. GetDailyData is true
            // when that verification is at or before startTime, meaning the camera was verified
            // before the whole range.
            var counterVerifiedDateList = verifyReportList.Select(s => new CounterVerifiedDate
            {
                BranchID = companyCounterList.Find(f => f.ID == s.FFCameraId).BranchId,
                CameraName = companyCounterList.Find(f => f.ID == s.FFCameraId).CameraName,
                BranchName = companyCounterList.Find(f => f.ID == s.FFCameraId).BranchName,
                CameraID = s.FFCameraId,
                VerifiedDateTime = Utility.ConvertToDateTime(s.Timestamp),
                GetDailyData = (Utility.ConvertToDateTime(s.Timestamp) <= startTime) ? true : false
            })
            .OrderBy(o => o.CameraID)
            .ThenByDescending(o => o.VerifiedDateTime)
            .GroupBy(g => g.CameraID)
            .Select(s => s.First()).ToList();

            // One entry per branch that has a verified camera. Both flags start false and are set
            // inside the branch loop.
            var verificationBranchs = counterVerifiedDateList.GroupBy(g=>g.BranchID).Select(s=> new FFBranchViewModel { 
               BranchName = s.First().BranchName,
               ID = s.First().BranchID,
               GetDailyData = false,
               ShowInOutDiscrepancy =false
               
            }).ToList();
            
            var verifiedCamerasDailyDataIn = new List<SummaryDailyVM>();
            var verifiedCamerasHourlyDataIn = new List<SummaryHourlyVM>();
            var droppedCampersDailyValue = new List<SummaryDailyVM>();
            var wholeCamerasDailyDataIn = new List<SummaryDailyVM>();
            // Data is loaded from seven days before the start. That way the first day of the range
            // can find its previous day when ChangesPattern is computed.
            var verifiedIntervalStarting = startTime.AddDays(-7);
            verifiedCamerasDailyDataIn = ffReportSummaryDailyService.GetVerifiedCounterData(counterVerifiedDateList, verifiedIntervalStarting, endTime).ToList();
            verifiedCamerasHourlyDataIn = ffCameraHourlyValueService.GetVerifiedCounterData(counterVerifiedDateList,verifiedIntervalStarting,endTime).ToList();

            //Diagnose wrong counting


            foreach (var branch in verificationBranchs)
            {
                // This query is deferred, so each Contains call below runs it again over
                // counterVerifiedDateList.
                var counterIDInBranch = counterVerifiedDateList
                    .Where(w => w.BranchID == branch.ID)
                    .Select(s => s.CameraID);

                var getData = false;
                // This gives the same rows as filtering the verified counters by this branch
                // directly.
                var counterInBranch = counterVerifiedDateList.Where(w => counterIDInBranch.Contains(w.CameraID)).ToList();

                foreach (var counter in counterInBranch)
                {
                    // A branch gets daily data if at least one of its cameras was verified before
                    // the range.
                    if (counter.GetDailyData == true)
                    {
                        getData = true;
                        break;
                    }
                }
                verificationBranchs.Find(f => f.ID == branch.ID).GetDailyData = getData;

                var showInOutDiscrepancy = false;
                var showChangesPattern = false;
                if (getData == true)
                {
                    // Values are summed per date across every verified camera in the branch,
                    // including cameras whose own GetDailyData is false.
                    var dailyValueInBranch = verifiedCamerasDailyDataIn
                        .Where(w=> counterIDInBranch.Contains(w.CameraId))
                        .GroupBy(g=> new { Date = Utility.ConvertToDateTime(g.Date) }) .Select(s => new SummaryDailyVM { 
                            Date = s.FirstOrDefault().Date,
                            CameraName = s.FirstOrDefault().CameraName,
                            BranchId= branch.ID,
                            BranchName= counterVerifiedDateList.Find(f=>f.BranchID==branch.ID).BranchName,
                            ValueIn = s.Sum(v => v.ValueIn),
                            ValueOut = s.Sum(v => v.ValueOut),
                            OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                        }).ToList();

                    // Each day from startTime up to the exclusive endTime gives exactly one row
                    // for the branch. Days without data get a zero placeholder.
                    for (DateTime thisDay = startTime; thisDay < endTime; thisDay = thisDay.AddDays(1))
                    {
                       
                        // Dates are matched by comparing timestamps, so a stored date must equal
                        // ConvertToTimestamp of midnight for that day to be found.
                        var thisDayInBranchList = dailyValueInBranch
                            .Where(w => w.Date == Utility.ConvertToTimestamp(thisDay))
                            .GroupBy(g => g.Date)
                            .Select(s => new SummaryDailyVM
                            {
                                Date = s.FirstOrDefault().Date,
                                CameraName = s.FirstOrDefault().CameraName,
                                BranchName = s.FirstOrDefault().BranchName,
                                ValueIn = s.Sum(v => v.ValueIn),
                                ValueOut = s.Sum(v => v.ValueOut),
                                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                            }).ToList();

                        var tDayHasData = 0;
                        if (thisDayInBranchList.Count != 0)
                        {
                            // Calculate in/out values
                            var thisDayVal = thisDayInBranchList.First();
                            // The discrepancy is the percentage by which out differs from in,
                            // rounded to 2 places. For example, in 200 and out 230 give
                            // (230-200)*100/200 = 15. If either side is zero it is 0, which also
                            // avoids dividing by zero.
                            thisDayVal.InOutDiscrepancy = (thisDayVal.ValueIn == 0 && thisDayVal.ValueOut == 0) ?
                                0 : (thisDayVal.ValueOut == 0 || thisDayVal.ValueIn == 0) ?
                                    0 : Math.Round((((Convert.ToDouble(thisDayVal.ValueOut) - Convert.ToDouble(thisDayVal.ValueIn)) * 100) / Convert.ToDouble(thisDayVal.ValueIn)), 2);

                            // The day code is 0 when every value is zero, or when only outside
                            // traffic is non-zero. It is 2 when in and out are both positive with
                            // no outside traffic. Every other mix gives 1.
                            tDayHasData = (thisDayVal.OutsideTraffic == 0 && thisDayVal.ValueIn == 0 && thisDayVal.ValueOut == 0) ?
                                    0 :
                                    (thisDayVal.OutsideTraffic == 0 &&
                                        thisDayVal.ValueIn > 0 && thisDayVal.ValueOut > 0) ?
                                        2 :
                                        (thisDayVal.OutsideTraffic > 0 && thisDayVal.ValueIn == 0 && thisDayVal.ValueOut == 0) ? 0 : 1;
                            var prevDay = dailyValueInBranch.Find(f => f.Date == Utility.ConvertToTimestamp(thisDay.AddDays(-1)));
                              // ChangesPattern is the percentage change of in-count from the
                              // previous day. For example, 100 the day before and 80 today give
                              // -20. It is 0 when there is no previous-day row or that row's
                              // in-count is 0.
                              thisDayVal.ChangesPattern = (prevDay != null && prevDay.ValueIn != 0) ?
                                Math.Round((((Convert.ToDouble(thisDayVal.ValueIn) - Convert.ToDouble(prevDay.ValueIn)) * 100) / Convert.ToDouble(prevDay.ValueIn)), 2):0;
                        }
                        else
                        {
                           
                            // A placeholder keeps the daily series continuous, so the client gets
                            // a row for every day in the range.
                            var newThisDayVal = new SummaryDailyVM();
                            newThisDayVal.Date = Utility.ConvertToTimestamp(thisDay);
                            newThisDayVal.ValueIn = 0;
                            newThisDayVal.ValueOut = 0;
                            newThisDayVal.OutsideTraffic = 0;
                            tDayHasData = 0;
                            newThisDayVal.InOutDiscrepancy = 0;
                            newThisDayVal.ChangesPattern = 0;
                            thisDayInBranchList.Add(newThisDayVal);
                            
                        }
                        // Once one day passes the threshold the flag stays true, and the check is
                        // skipped for the remaining days.
                        if (!showInOutDiscrepancy)
                        {
                            var thisDiffValue = thisDayInBranchList.First().InOutDiscrepancy;
                            if(thisDiffValue < 0)
                            {
                                thisDiffValue *= -1;
                            }
                            // The absolute gap must be strictly over 20. A discrepancy of -25
                            // becomes 25 and sets the flag; exactly 20 does not.
                            showInOutDiscrepancy = (thisDiffValue > 20) ? true : false;
                        }
                        
                        // These fields are set after the branch-level calculation so that found
                        // rows and placeholders both carry the day code, branch and display date.
                        thisDayInBranchList.First().ThisDayHasData = tDayHasData;
                        thisDayInBranchList.First().BranchId = branch.ID;
                        thisDayInBranchList.First().ValueDateTime = thisDay;
                        thisDayInBranchList.First().ValueDateTimeString = thisDay.ToString("MMM dd yyyy");
                        
                        // One row per branch per day is added to the branch-level series.
                        droppedCampersDailyValue.AddRange(thisDayInBranchList);
                    }
                    verificationBranchs.Find(f => f.ID == branch.ID).ShowInOutDiscrepancy = showInOutDiscrepancy;
                }
            }
            // get whole valuse
            foreach( var counter in counterVerifiedDateList)
            {
                // Per-camera series are built only for cameras verified before the range start.
                if (counter.GetDailyData == true)
                {
                    var thisDayInBranch = new SummaryDailyVM();
                    for (DateTime thisDay = startTime; thisDay < endTime; thisDay = thisDay.AddDays(1))
                    {

                        // List.Find returns the stored object itself. The discrepancy and change
                        // values below are therefore written into verifiedCamerasDailyDataIn, and
                        // that same object is added to the output. If a camera has two rows for
                        // one day, only the first is used.
                        thisDayInBranch = verifiedCamerasDailyDataIn
                            .Find(w => w.CameraId == counter.CameraID && w.Date == Utility.ConvertToTimestamp(thisDay));
                        if (thisDayInBranch != null)
                        {
                            // Calculate change percentage indayear
                            thisDayInBranch.InOutDiscrepancy = (thisDayInBranch.ValueIn == 0 && thisDayInBranch.ValueOut == 0) ?
                                0 : (thisDayInBranch.ValueOut == 0 || thisDayInBranch.ValueIn == 0) ?
                                    0 : Math.Round((((Convert.ToDouble(thisDayInBranch.ValueOut) - Convert.ToDouble(thisDayInBranch.ValueIn)) * 100) / Convert.ToDouble(thisDayInBranch.ValueIn)), 2);

                            var prevDay = verifiedCamerasDailyDataIn.Find(f => f.CameraId == counter.CameraID && f.Date == Utility.ConvertToTimestamp(thisDay.AddDays(-1)));
                            thisDayInBranch.ChangesPattern = (prevDay != null && prevDay.ValueIn != 0)?
                                Math.Round((((Convert.ToDouble(thisDayInBranch.ValueIn) - Convert.ToDouble(prevDay.ValueIn)) * 100) / Convert.ToDouble(prevDay.ValueIn)), 2):0;
                        }
                        else {
                            // The zero placeholder for a missing day carries the camera ID, so the
                            // client can still tie it to its camera.
                            thisDayInBranch = new SummaryDailyVM();
                            thisDayInBranch.Date = Utility.ConvertToTimestamp(thisDay);
                            thisDayInBranch.CameraId = counter.CameraID;
                            thisDayInBranch.ValueIn = 0;
                            thisDayInBranch.ValueOut = 0;
                            thisDayInBranch.InOutDiscrepancy = 0;
                            thisDayInBranch.ChangesPattern = 0;
                        }

                        thisDayInBranch.ValueDateTime = thisDay;
                        thisDayInBranch.ValueDateTimeString = thisDay.ToString("MMM dd yyyy");
                        wholeCamerasDailyDataIn.Add(thisDayInBranch);

                    }
                }
            }
            // AllowGet is needed because MVC refuses to return a JsonResult to a GET request by
            // default.
            var result = new JsonResult
            {
                Data = new
                {
                    verificationCounter = counterVerifiedDateList,
                    verifiedCameraDailyDataIn = wholeCamerasDailyDataIn,
                    droppedCamerasDailyValue = droppedCampersDailyValue,
                    verificationBranchs = verificationBranchs
                },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return result;
        }

        #endregion
    }
}
