/*
 * Serves footfall reporting and counter-management calls, handing storage work to injected
 * per-entity services. The footfall methods fetch daily counting rows for a set of camera IDs,
 * group them by date and sum the in and out counts. One method builds current-year and
 * previous-year series side by side; another builds a per-date summary for a whole company, with a
 * turn-in rate. Most write methods wrap their service calls in a ReadCommitted TransactionScope
 * that commits only when Complete is reached, and they report failure through a return code or not
 * at all. Counter onboarding checks a serial's state first and then attaches the camera to an
 * existing branch or a newly created one.
 */
using AutoMapper;
using Itenso.TimePeriod;
using log4net;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns two parallel daily series for every camera of the branch: index 0 covers
        /// startDate..endDate and index 1 covers the same span one year earlier.
        /// </summary>
        public List<FFCameraCountingValueDayViewModel>[] GetComparePrevYearDailyFootfall(long branchId, String startDate, String endDate)
        {
            // Both dates must be day/month/year with no zero padding required, so "5/3/2024" is 5
            // March 2024. Any other layout makes ParseExact throw a FormatException before
            // anything is queried.
            var start = DateTime.ParseExact(startDate, "d/M/yyyy", CultureInfo.InvariantCulture);
            var end = DateTime.ParseExact(endDate, "d/M/yyyy", CultureInfo.InvariantCulture);
            var cams = GetAllCamerasByBranchId(branchId);
            var cameraIdLst = new List<long>();
            var cameraIdForSales = new List<long>();

            // Every camera in the branch is included, so each daily total sums over all of the
            // branch's cameras.
            foreach (var d in cams)
            {
                cameraIdForSales.Add(d.ID);
            }

            var returnList = new List<FFCameraCountingValueDayViewModel>[2];
            returnList[0] = new List<FFCameraCountingValueDayViewModel>();
            returnList[1] = new List<FFCameraCountingValueDayViewModel>();

            // Rows from all cameras that share a Date value collapse into one row per day. Date is
            // a timestamp, turned into a display string via Utility.ConvertToDateTime, and ValueIn
            // and ValueOut are summed across the cameras.
            var stepData = ffReportSummaryDailyService.GetCounting(cameraIdForSales, start, end).GroupBy(g => g.Date
            ).Select(s => new FFCameraCountingValueDayViewModel
            {
                Date = Utility.ConvertToDateTime(s.First().Date).ToShortDateString(),
                DateTime = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut)
            }).ToList();

            // AddYears keeps the calendar day where it can and clamps 29 February to 28 February.
            // For example, 29/2/2024 becomes 28/2/2023.
            var prevYearStart = start.AddYears(-1);

            var prevYearEnd = end.AddYears(-1);

            var stepData2 = ffReportSummaryDailyService.GetCounting(cameraIdForSales, prevYearStart, prevYearEnd).GroupBy(g => g.Date
            ).Select(s => new FFCameraCountingValueDayViewModel
            {
                Date = Utility.ConvertToDateTime(s.First().Date).ToShortDateString(),
                DateTime = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut)
            }).ToList();


            // The date cursor for the current-year series starts at the requested start, not at
            // the first grouped row's own date.
            DateTime start1 = start;

            if (stepData.Count == 0)
            {

            }
            else
            {
                // Grouped rows are labelled with consecutive days by position, in the order the
                // groups come back. For example, start 1/3/2024 with three groups gives 1/3, 2/3
                // and 3/3 carrying their counts in turn. Rows beyond end still advance the cursor
                // but are not added.
                foreach (var data in stepData)
                {
                    if (start1 <= end)
                    {
                        returnList[0].Add(new FFCameraCountingValueDayViewModel
                        {
                            Date = start1.Date.ToShortDateString(),
                            DateTime = Utility.ConvertToTimestamp(start1.Date),
                            ValueIn = data.ValueIn,
                            ValueOut = data.ValueOut
                        });
                    }
                    start1 = start1.AddDays(1);
                }
            }


            DateTime start2 = prevYearStart;

            // When the previous year has no data, one zero-count row is produced per current-year
            // group. This keeps index 1 the same length as index 0, within the previous-year
            // range.
            if (stepData2.Count == 0)
            {
                foreach (var data in stepData)
                {
                    if (start2 <= prevYearEnd)
                    {
                        returnList[1].Add(new FFCameraCountingValueDayViewModel
                        {
                            Date = start2.Date.ToShortDateString(),
                            DateTime = Utility.ConvertToTimestamp(start2.Date),
                            ValueIn = 0,
                            ValueOut = 0
                        });
                    }
                    start2 = start2.AddDays(1);
                }
            }
            else
            {
                // Same positional labelling as the current year, starting from prevYearStart and
                // stopping at prevYearEnd.
                foreach (var data in stepData2)
                {
                    if (start2 <= prevYearEnd)
                    {
                        returnList[1].Add(new FFCameraCountingValueDayViewModel
                        {
                            Date = start2.Date.ToShortDateString(),
                            DateTime = Utility.ConvertToTimestamp(start2.Date),
                            ValueIn = data.ValueIn,
                            ValueOut = data.ValueOut
                        });
                    }
                    start2 = start2.AddDays(1);
                }
            }



            // Both series are re-sorted by their Day value before returning, and each side is
            // sorted on its own.
            returnList[0] = returnList[0].OrderBy(o => o.Day).ToList();
            returnList[1] = returnList[1].OrderBy(o => o.Day).ToList();
            return returnList;
        }






        /// <summary>
        /// Produces one entry per distinct branch code in the company, with every other field of
        /// StoreFrontConversionData3 left at its default. The date arguments do not affect the
        /// result.
        /// </summary>
        public List<StoreFrontConversionData3> GetBranchCodeByCompanyCode(string companyCode, DateTime startDate, DateTime endDate)
        {
            //end date add 1day
            endDate = endDate.AddDays(1);

            var company = companyService.GetCompany(companyCode);
            long companyID = company.ID;

            var allBranches = ffBranchService.GetAllBranchCode(companyID);

            //distinct by branchcode
            var returnValue = allBranches.GroupBy(g => g.BranchCode)
            .Select(s => new StoreFrontConversionData3
            {
                branchCode = s.FirstOrDefault().BranchCode

            }).ToList();

            return returnValue;
        }




        /// <summary>
        /// Sums counting data per date across every camera whose CompanyCode matches, giving one
        /// summary row per day for the whole company.
        /// </summary>
        public List<OverallComparisonViewModel> GetCompanyOverviewSummary(string companyCode, DateTime startDate, DateTime endDate)
        {
            var camlist = ffCameraService.GetCameras(c => c.CompanyCode == companyCode).Select(cam => cam.ID).ToList();
            var data = ffReportSummaryDailyService.GetCounting(camlist, startDate, endDate);

			// The Unix epoch in UTC: Date values are seconds from this point, converted to the
			// server's local time for display.
			var convertDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// BranchId and BranchName come from the first row of each date group. When the company
			// has several branches, a row shows only one of them while its totals cover all.
			var returnValue = data.GroupBy(g => new { g.Date }).Select(s => new OverallComparisonViewModel
            {
                Date = convertDate.AddSeconds(s.First().Date).ToLocalTime(),
                BranchId = s.First().BranchId,
                BranchName = s.First().CameraName,
                ValueIn = s.Sum(v => v.ValueIn),
				OutsideTraffic = s.Sum(v => v.OutsideTraffic),
				TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? Math.Round((double)s.Sum(v => v.ValueIn) / s.Sum(v => v.OutsideTraffic) * 100, 2) : 0,
				AverageVisitor = s.Sum(v => v.FifteenMinWifiCount),
                ReturningCustomerLastWeek = s.Sum(v => v.WeeklyCustomer)
            }).ToList();

            return returnValue;
        }

        #region PI Uploading

        /// <summary>
        /// Registers a new firmware file record. It returns -2 when a record with the same MD5
        /// already exists, -1 when creation throws, and 0 on success.
        /// </summary>
        public int UploadUpdatePi(FFCameraVersionViewModel model)
        {
            // The duplicate check runs before the transaction scope opens, so the MD5 comparison
            // is what stops the same file being registered twice.
            FFCameraVersion version = ffCameraVersionService.GetCameraVersion(w => w.MD5 == model.MD5);
            if(version != null)
                return -2;
    
            using (var trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    FFCameraVersion fileInfo = new FFCameraVersion();
                    fileInfo.Active = model.Active;
                    fileInfo.Description = model.Description;
                    fileInfo.Downgrade = model.Downgrade;
                    fileInfo.FileName = model.FileName;
                    fileInfo.FileLocation = model.FileLocation;
                    fileInfo.MD5 = model.MD5;
                    fileInfo.Version = model.Version;
                    // The release date is stamped with the server's local time at upload; the
                    // model supplies no release date.
                    fileInfo.ReleaseDate = DateTime.Now;
                    fileInfo.Password = model.Password;
                    fileInfo.CameraType = model.CameraType;
                    fileInfo.BuiltNumber = model.BuiltNumber;
                    fileInfo.BaseVersion = model.BaseVersion;
                    fileInfo.isBetaRelease = model.isBetaRelease;

                    ffCameraVersionService.CreateCameraVersion(fileInfo);
                    // Without Complete the scope rolls back on disposal, so the version row is
                    // only kept when CreateCameraVersion returned normally.
                    trans.Complete();
                }
                catch (Exception)
                {
                    trans.Dispose();
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Fetches the newest version record for the given camera type and maps it to the view
        /// model through AutoMapper's static Mapper. A mapping between the two types must be
        /// configured for this to work.
        /// </summary>
        public FFCameraVersionViewModel GetLatestVersionPi(string counterCameraType)
        {
            var data = ffCameraVersionService.GetLatest(counterCameraType);
            FFCameraVersionViewModel viewModel = Mapper.Map<FFCameraVersionViewModel>(data);
            return viewModel;
        }

        #endregion

        /// <summary>
        /// Stores a check-log entry stamped with the current server time. The caller's log object
        /// is changed in place, and any failure is swallowed, so the caller cannot tell whether it
        /// was saved.
        /// </summary>
        public void CreateCameraCheckLog(TormeTo.Models.FFCameraCheckLog log)
        {
            using (var trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    log.TimeLogged = DateTime.Now;
                    ffCameraCheckLogService.CreateCameraCheckLog(log);
                    trans.Complete();
                }
                catch (Exception)
                {
                    trans.Dispose();
                    return;
                }
            }
        }

        /// <summary>
        /// Passes the take limit through to the schedule service, defaulting to 5 records for the
        /// camera.
        /// </summary>
        public List<FFVideoSchedule> GetVideoScheduleRecordingById(long cameraId, int take = 5)
        {
            return ffVideoScheduleService.GetVideoScheduleRecording(cameraId, take).ToList();
        }

        public TormeTo.Models.FFVideoSchedule GetVideoScheduleById(long id)
        {
            return ffVideoScheduleService.GetVideoSchedule(w => w.ID == id);
        }

        #region Camera Setting

        /// <summary>
        /// Writes counting parameters onto the stored camera setting for model.Camera.ID, inside a
        /// transaction. Exceptions roll the scope back and are swallowed, so the caller gets no
        /// signal.
        /// </summary>
        public void UpdateSetting(FFCameraSimulatorSetting model)
        {
            using (var trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    FFCameraSetting cameraParam = ffCameraSettingService.GetCameraSetting(w => w.CameraId == model.Camera.ID);

                    if (cameraParam == null)
                        ffCameraSimulatorSettingService.CreateCameraSimulatorSetting(model);
                    else
                    {
                        cameraParam.BottomLine1Y = model.BottomLine1Y;
                        cameraParam.IgnoreLeft = model.IgnoreLeft;
                        cameraParam.IgnoreRight = model.IgnoreRight;
                        cameraParam.ConvexHull = model.ConvexHull;
                        cameraParam.InvertIn = model.InvertIn;
                        cameraParam.LineIn = model.LineIn;
                        cameraParam.LineOut = model.LineOut;
                        cameraParam.MinSize = model.MinSize;
                        // Null or empty string fields are stored as "", so the setting never holds
                        // null for Morph, SecondMorph, InLine or OutLine.
                        cameraParam.Morph = string.IsNullOrEmpty(model.Morph) ? "" : model.Morph;
                        cameraParam.Radius = model.Radius;
                        cameraParam.RoiH = model.RoiH;
                        cameraParam.RoiW = model.RoiW;
                        cameraParam.RoiX = model.RoiX;
                        cameraParam.RoiY = model.RoiY;
                        cameraParam.SecondMorph = string.IsNullOrEmpty(model.SecondMorph) ? "" : model.SecondMorph;
                        cameraParam.Sensitivity = model.Sensitivity;
                        cameraParam.ShoulderWidth = model.ShoulderWidth;
                        cameraParam.TopLine1Y = model.TopLine1Y;
                        cameraParam.Watershed = model.Watershed;
                        cameraParam.WhiteOptions = model.WhiteOptions;

                        cameraParam.InLine = string.IsNullOrEmpty(model.InLine) ? "" : model.InLine;
                        cameraParam.OutLine = string.IsNullOrEmpty(model.OutLine) ? "" : model.OutLine;

                        ffCameraSettingService.UpdateCameraSetting(cameraParam);
                    }
                    trans.Complete();
                }
                catch (Exception)
                {
                    trans.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates or updates the simulator setting for model.Camera.ID. It copies the same fields
        /// as UpdateSetting except WhiteOptions, and swallows errors the same way.
        /// </summary>
        public void UpdateSimulatorSetting(FFCameraSimulatorSetting model)
        {
            using (var trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    FFCameraSimulatorSetting cameraParam = ffCameraSimulatorSettingService.GetCameraSimulatorSetting(w => w.CameraId == model.Camera.ID);

                    if (cameraParam == null)
                        ffCameraSimulatorSettingService.CreateCameraSimulatorSetting(model);
                    else
                    {
                        cameraParam.BottomLine1Y = model.BottomLine1Y;
                        cameraParam.IgnoreLeft = model.IgnoreLeft;
                        cameraParam.IgnoreRight = model.IgnoreRight;
                        cameraParam.ConvexHull = model.ConvexHull;
                        cameraParam.InvertIn = model.InvertIn;
                        cameraParam.LineIn = model.LineIn;
                        cameraParam.LineOut = model.LineOut;
                        cameraParam.MinSize = model.MinSize;
                        cameraParam.Morph = string.IsNullOrEmpty(model.Morph) ? "" : model.Morph;
                        cameraParam.Radius = model.Radius;
                        cameraParam.RoiH = model.RoiH;
                        cameraParam.RoiW = model.RoiW;
                        cameraParam.RoiX = model.RoiX;
                        cameraParam.RoiY = model.RoiY;
                        cameraParam.SecondMorph = string.IsNullOrEmpty(model.SecondMorph) ? "" : model.SecondMorph;
                        cameraParam.Sensitivity = model.Sensitivity;
                        cameraParam.ShoulderWidth = model.ShoulderWidth;
                        cameraParam.TopLine1Y = model.TopLine1Y;
                        cameraParam.Watershed = model.Watershed;
                        cameraParam.InLine = string.IsNullOrEmpty(model.InLine) ? "" : model.InLine;
                        cameraParam.OutLine = string.IsNullOrEmpty(model.OutLine) ? "" : model.OutLine;

                        ffCameraSimulatorSettingService.UpdateCameraSimulatorSetting(cameraParam);
                    }
                    trans.Complete();
                }
                catch (Exception)
                {
                    trans.Dispose();
                }
            }
        }

        #endregion
        #region New Counter
        /// <summary>
        /// Classifies a serial, matched against either CompanySerial or Serial, before onboarding:
        /// not found, already bound to a branch, owned by another reseller, or OK.
        /// </summary>
        public Enums.Status CheckCameraExistence(string serial)
        {
            var counter = ffCameraService.GetCamera(c => c.CompanySerial == serial || c.Serial == serial);
            if (counter != null)
            {
                // A nonzero BranchId means the counter is already attached to a branch, and that
                // outcome takes priority over reseller ownership.
                if (counter.BranchId != 0)
                {
                    return Enums.Status.COUNTER_CONFIGURED_PREVIOUSLY;
                }
                else
                {
                    // The ownership check applies only to callers in the "reseller" role, and only
                    // when the counter records a reseller. A counter with a null
                    // ResellerCompanyCode is open to any reseller.
                    if (MyHelper.Role == "reseller")
                    {
                        if (counter.ResellerCompanyCode != null)
                        {
                            if (counter.ResellerCompanyCode != MyHelper.CompanyCode)
                            {
                                return Enums.Status.COUNTER_BELONG_TO_ANOTHER_RESELLER;
                            }
                        }
                    }
                    return Enums.Status.OK;
                }

            }
            else
                return Enums.Status.COUNTER_NOT_FOUND;
        }

        public FFCamera GetCameraByCompanySerial(string companySerial)
        {
            var counter = ffCameraService.GetCamera(c => c.CompanySerial == companySerial);
            return counter;
        }

        /// <summary>
        /// Attaches the camera for counter.SerialNumber to a branch of the caller's company. It
        /// uses the branch given by BranchId when it exists; otherwise it creates one from
        /// BranchCode and BranchName. It returns OK also after a caught exception.
        /// </summary>
        public Enums.Status AddNewCounter(CounterVM counter)
        {
            using (var trans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    var camera = ffCameraService.GetCamera(w => w.CompanySerial == counter.SerialNumber || w.Serial == counter.SerialNumber);
                    var company = companyService.GetCompany(MyHelper.CompanyCode);
                    FFBranch branch = null;
                    if (counter.BranchId > 0)
                    {
                        branch = ffBranchService.GetBranch(counter.BranchId);
                    }

                    // Reached both when no BranchId was given and when the given ID matched
                    // nothing. Either way the code falls back to creating a branch by code.
                    if (branch == null)
                    {
                        var f = ffBranchService.GetBranch(w => w.BranchCode == counter.BranchCode && w.CompanyId == company.ID);

                        if (f != null )
                        {
                            // A branch code already used in this company blocks creation.
                            // Returning inside the scope without Complete writes nothing.
                            return Enums.Status.BRANCH_EXISTS;
                        }
                 
                        else
                        {
                            branch = new FFBranch();
                            branch.BranchName = counter.BranchName;
                            branch.BranchCode = counter.BranchCode; 
                            branch.Company = company;
                            branch.UpdatedBy = userService.GetUser(MyHelper.UserName);
                            branch.UpdatedDateTime = DateTime.Now;
                            ffBranchService.CreateBranch(branch);
                        }
                    }
                    // branch.ID is read right after CreateBranch for a new branch, so this relies
                    // on the create call having assigned the key.
                    camera.BranchId = branch.ID;
                    camera.BranchCode = branch.BranchCode;
                    camera.BranchName = branch.BranchName;
                    camera.CameraName = counter.CameraName;
                    camera.CompanyCode = branch.Company.CompanyCode;
                    ffCameraService.UpdateCamera(camera);
                    trans.Complete();
                }
                catch (Exception)
                {
                    trans.Dispose();
                }
            }
            return Enums.Status.OK;
        }
        #endregion
        #region Planning Tool
        /// <summary>
        /// Deletes the given schedules after first deleting the report-video rows that reference
        /// them by FFVideoScheduleId, so no report video is left pointing at a removed schedule.
        /// There is no transaction here, and any exception is swallowed.
        /// </summary>
        public void DeleteVideoScheduleList(List<FFVideoSchedule> ScheduleList)
        {
            try
            {
                var FFVideoScheduleIdList = ScheduleList.Select(s => s.ID).ToList();
                var DeleteItemInVerificationStudyReportVideoList = ffVerificationStudyReportVideoService.GetVerificationStudyReportVideos(w => FFVideoScheduleIdList.Contains(w.FFVideoScheduleId)).ToList();
                // The report-video delete call is skipped when nothing references the schedules.
                if (DeleteItemInVerificationStudyReportVideoList.Count > 0)
                {
                    ffVerificationStudyReportVideoService.DeleteVerificationStudyReportVideos(DeleteItemInVerificationStudyReportVideoList);
                }
                ffVideoScheduleService.DeleteVideoScheduleBulk(ScheduleList);
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }



}
