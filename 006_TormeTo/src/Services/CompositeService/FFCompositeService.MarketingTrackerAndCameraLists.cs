/*
 * Builds marketing campaign result rows and handles camera, branch and operating-hour data for the
 * composite service. The campaign method sets a window around each campaign equal to its length on
 * both sides. It then reads results as the change from the days before the campaign to the days
 * after it. The camera methods add or update cameras inside one transaction and pick which cameras
 * a caller sees based on `MyHelper.Role`. The branch and operating-hour converters turn entities
 * into view models and fill in defaults for branches that have no stored hours.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Threading.Tasks;
using System.Web;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Services;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Runs on a task started by `Task.Factory.StartNew` and returns one view model per report,
        /// in the order of `allReport`. `startDate` is not used in the body. `endDate` sets whether
        /// a campaign is still waiting for its post-campaign window, and the display dates control
        /// the chart position fields.
        /// </summary>
        public async Task<List<MarketingTrackerDataViewModel>> ProcessMarketingTrackerCampaignOverviewDataAsync(List<MarketingTrackerReport> allReport, 
            List<BranchSummaryDailyReportViewModel> dailyRawData, List<BranchSummaryDailyReportViewModel> weeklyTrendData, DateTime startDate, DateTime endDate, 
            DateTime startDateDisplay, DateTime endDateDisplay, System.DayOfWeek firstDayOfWeek)
        {
            return await Task.Factory.StartNew(() =>
            {
                // Filled by both branches of the loop below, so every campaign adds exactly one
                // entry.
                List<MarketingTrackerDataViewModel> ListDataViewModel = new List<MarketingTrackerDataViewModel>();
                foreach (MarketingTrackerReport MTR in allReport)
                {
                    //datetime campaign
                    //![1]........[2]============[3]............![4]=====>
                    double DatesInterval = (MTR.endDate - MTR.startDate).TotalDays;
                    // The window is stretched by the campaign's own length on both sides. For
                    // example, a campaign from Mar 10 to Mar 20 spans 10 days, so the window runs
                    // from Feb 28 to Mar 30.
                    DateTime tempStartDate = MTR.startDate.AddDays(0 - DatesInterval);
                    DateTime tempEndDate = MTR.endDate.AddDays(DatesInterval);

                    //get baseline and campaign data
                    List<BranchSummaryDailyReportViewModel> baselineAndCampaignData = dailyRawData.Where(w => (w.ValueDateTime >= tempStartDate && w.ValueDateTime <= tempEndDate)).ToList();

                    // Stays -1 when the campaign start is outside the display range, so the chart
                    // can skip placing it.
                    int dayInWeek = -1;
                    // The display range includes its start but not its end, so a campaign starting
                    // exactly on `endDateDisplay` is not placed.
                    if (startDateDisplay <= MTR.startDate && endDateDisplay > MTR.startDate)
                    {
                        //xy-axis chart position
                        //this is the day in seq from start for position on x axis
                        DateTime latestWeekFirstDay = weeklyTrendData.Where(w => w.ValueDateTime <= MTR.startDate).ToList().Max(m => m.ValueDateTime);
                        // Days from the latest week start on or before the campaign start. For
                        // example, a week starting Mon Mar 6 and a campaign starting Thu Mar 9
                        // give 3.
                        dayInWeek = (int)((MTR.startDate) - latestWeekFirstDay).TotalDays;
                    }

                    // If the report range ends on or before the end of the post-campaign window,
                    // the window is not yet fully covered. The entry is then marked not ready, and
                    // the uplift fields stay 0.
                    if (DateTime.Compare(endDate, tempEndDate) <= 0)
                    {
                        // `isOngoing` is true while `endDate` has not passed the campaign end.
                        // Sales conversion is averaged over campaign days only once the campaign
                        // has ended, and `DefaultIfEmpty(0)` gives 0 when there are no rows.
                        ListDataViewModel.Add(new MarketingTrackerDataViewModel
                        {
                            ID = MTR.ID,
                            encodedID = Utility.EncodeTo64(MTR.ID.ToString()),
                            companyID = MTR.companyID,
                            budget = MTR.Budget,
                            isResultReady = false,
                            isOngoing = DateTime.Compare(endDate, MTR.endDate) > 0 ? false : true,
                            salesConversion = DateTime.Compare(endDate, MTR.endDate) > 0 ? baselineAndCampaignData.Where(w => (w.ValueDateTime >= MTR.startDate && w.ValueDateTime <= MTR.endDate)).Select(s => s.SalesConversion).DefaultIfEmpty(0).Average() : 0,
                            salesBy = 0,
                            footfallBy = 0,
                            creationDate = MTR.creationDate,
                            startDate = MTR.startDate,
                            endDate = MTR.endDate,
                            Name = MTR.Name,
                            dayInWeek = dayInWeek,
                            weekNumberString = startDateDisplay <= MTR.startDate && endDateDisplay > MTR.startDate ? weeklyTrendData.Where(w => w.ValueDateTime == Utility.GetFirstDayOfWeekDate(MTR.startDate, firstDayOfWeek)).FirstOrDefault().Week : "0"
                        });
                    }
                    else
                    {
                        //separate campaign and baseline data
                        List<BranchSummaryDailyReportViewModel> campaignData = baselineAndCampaignData.Where(w => (w.ValueDateTime >= MTR.startDate && w.ValueDateTime <= MTR.endDate)).ToList();
                        // Baseline is the stretch from the window start up to the day before the
                        // campaign starts. It and the post-campaign set are read from
                        // `dailyRawData` directly rather than from the pre-filtered list.
                        List<BranchSummaryDailyReportViewModel> baselineData = dailyRawData.Where(w => (w.ValueDateTime >= tempStartDate && w.ValueDateTime < MTR.startDate)).ToList();
                        // Post-campaign days lie strictly after the campaign end and within the
                        // window end, matching the length of the baseline.
                        List<BranchSummaryDailyReportViewModel> postCampaignData = dailyRawData.Where(w => (w.ValueDateTime > MTR.endDate && w.ValueDateTime <= tempEndDate)).ToList();

                        // Uplift is the relative change from baseline to post-campaign. For
                        // example, baseline sales of 1000 and post-campaign sales of 1200 give a
                        // `salesBy` of 0.2. A zero baseline sum gives 0 instead of dividing. The
                        // double cast on footfall keeps the ratio fractional.
                        ListDataViewModel.Add(new MarketingTrackerDataViewModel
                        {
                            ID = MTR.ID,
                            encodedID = Utility.EncodeTo64(MTR.ID.ToString()),
                            companyID = MTR.companyID,
                            budget = MTR.Budget,
                            isResultReady = true,
                            isOngoing = false,
                            salesConversion = campaignData.Select(s => s.SalesConversion).DefaultIfEmpty(0).Average(),
                            salesBy = baselineData.Sum(s => s.SalesAmount) != 0 ? (postCampaignData.Sum(s => s.SalesAmount) - baselineData.Sum(s => s.SalesAmount)) / baselineData.Sum(s => s.SalesAmount) : 0,
                            footfallBy = baselineData.Sum(s => s.ValueIn) != 0 ? (double)(postCampaignData.Sum(s => s.ValueIn) - baselineData.Sum(s => s.ValueIn)) / baselineData.Sum(s => s.ValueIn) : 0,
                            creationDate = MTR.creationDate,
                            startDate = MTR.startDate,
                            endDate = MTR.endDate,
                            Name = MTR.Name,
                            dayInWeek = dayInWeek,
                            weekNumberString = startDateDisplay <= MTR.startDate && endDateDisplay > MTR.startDate ? weeklyTrendData.Where(w => w.ValueDateTime == Utility.GetFirstDayOfWeekDate(MTR.startDate, firstDayOfWeek)).FirstOrDefault().Week : "0"
                        });
                    }
                }

                // Returned as the task's result, so callers awaiting the method receive the whole
                // list at once.
                return ListDataViewModel;
            });            
        }

        /// <summary>
        /// Upserts cameras keyed on `BranchId`: a branch with no camera gets the incoming object
        /// created as is, and an existing camera has its fields overwritten.
        /// </summary>
        public void UpdateCamera(List<FFCamera> cameras)
        {
            // All creates and updates share one ReadCommitted transaction, so either every camera
            // in the list is saved or none is.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
            }))
            {
                try
                {
                    // Each camera is looked up separately by branch. Two input items with the same
                    // `BranchId` are handled one after another within the same transaction.
                    foreach (var c in cameras)
                    {
                        var entity = ffCameraService.GetCamera(w => w.BranchId == c.BranchId);

                        if (entity == null)
                        {
                            ffCameraService.CreateCamera(c);
                        }
                        else
                        {
                            entity.BranchCode = c.BranchCode;
                            entity.BranchName = c.BranchName;
                            entity.IP = c.IP;
                            entity.Port = c.Port;
                            entity.ExternalIP = c.ExternalIP;
                            entity.ExternalPort = c.ExternalPort;
                            entity.Username = c.Username;
                            entity.Password = c.Password;
                            entity.CameraFirmwareVersion = c.CameraFirmwareVersion;
                            // Updated cameras always get status 1 regardless of the incoming
                            // value. Company and other fields not listed here keep their stored
                            // values.
                            entity.CameraStatus = 1;
                            entity.DateUpdated = c.DateUpdated;

                            ffCameraService.UpdateCamera(entity);
                        }
                    }
                    // `Complete` is reached only after every camera is processed. An exception
                    // skips it, so disposing the scope rolls the work back.
                    scope.Complete();
                }
                catch (Exception e)
                {
                    scope.Dispose();
                    // Rethrows after rollback so the caller sees the original failure.
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns every camera with no role filtering, as a materialized list.
        /// </summary>
        public List<FFCamera> GetAllCameras()
        {
            return ffCameraService.GetAllCameras().ToList();
        }

        /// <summary>
        /// Picks the camera filter by role. Superadmin sees all cameras, admin and demo see their
        /// company's cameras, and reseller sees cameras whose reseller company code matches the
        /// user's company. Any other role sees only branches granted to the user. The three include
        /// flags are passed through unchanged.
        /// </summary>
        public List<FFCameraViewModel> GetAllCameras2(bool includeCounter = true,
            bool includeWifiCounter = false, bool includeHeatmapCounter = false)
        {
            if (MyHelper.Role == "superadmin")
            {
                return ffCameraService.GetAllCameras(null, includeCounter, includeWifiCounter, 
                    includeHeatmapCounter);
            }
            else
            {
                if (MyHelper.Role == "admin" || MyHelper.Role == "demo")
                {
                    // The lambda reads `MyHelper.CompanyCode` when the filter is evaluated, not
                    // when the lambda is built.
                    return ffCameraService.GetAllCameras(w => w.CompanyCode == MyHelper.CompanyCode, includeCounter, includeWifiCounter, 
                        includeHeatmapCounter);
                }
                else if (MyHelper.Role == "reseller")
                {
                    return ffCameraService.GetAllCameras(w => w.ResellerCompanyCode == MyHelper.CompanyCode, includeCounter, includeWifiCounter,
                        includeHeatmapCounter);
                }
                else
                {
                    // Roles not named above fall here. The granted branch ids are collected first
                    // and then matched with `Contains` in the filter.
                    var user = userService.GetUser(MyHelper.UserName);
                    List<long> branchList = ffUserAccessService.GetAllUserGrantedList(user.ID).Select(s => s.BranchId).ToList();
                    return ffCameraService.GetAllCameras(w => branchList.Contains(w.BranchId), includeCounter, includeWifiCounter,
                        includeHeatmapCounter);
                }
                

            }
        }

        /// <summary>
        /// Only the admin role skips per-user access. Every other role, superadmin included, has
        /// the user's `FFBranchAccess` mapped through AutoMapper into the access object that
        /// restricts the query.
        /// </summary>
        public List<FFCamera> GetAllCameras(string companyCode)
        {
            if (MyHelper.Role == "admin")
            {
                var camList = ffCameraService.GetAllCameras(companyCode, null);
                return camList.ToList();
            }
            else
            {
                //filter by custom access in other case
                var user = userService.GetUser(MyHelper.UserName);
                var UserAccesssVM = Mapper.Map<UserAccessVM>(user.FFBranchAccess);
                var camList = ffCameraService.GetAllCameras(companyCode, UserAccesssVM);
                return camList.ToList();
            }
        }

        /// <summary>
        /// Passes `branchCode` and `count` straight to the camera service and materializes the
        /// result.
        /// </summary>
        public List<FFCamera> GetAllCameras(string branchCode, int count)
        {
            var list = ffCameraService.GetAllCameras(branchCode, count);
            return list.ToList();
        }

        /// <summary>
        /// Maps each camera with AutoMapper and adds city and country from its branch. This makes
        /// one branch lookup per camera, so the number of lookups grows with the number of cameras.
        /// </summary>
        public List<FFCameraViewModel> GetAllCamerasWithBranch()
        {
            IEnumerable<FFCamera> camList = ffCameraService.GetAllCameras() ;
            List<FFCameraViewModel> CamViewModelList = new List<FFCameraViewModel>();
            foreach (var cam in camList)
             {
                var Branch = ffBranchService.GetBranch(w => w.ID == cam.BranchId);
                var tempCamViewModel = Mapper.Map<FFCameraViewModel>(cam);
                // When no branch is found, `City` and `Country` keep whatever the mapping
                // produced. When a branch exists, null or empty values become empty strings.
                if (Branch != null)
                {
                    tempCamViewModel.City = !string.IsNullOrEmpty(Branch.City) ? Branch.City : "";
                    tempCamViewModel.Country = !string.IsNullOrEmpty(Branch.Country) ? Branch.Country : "";
                }
                CamViewModelList.Add(tempCamViewModel);
            }

            return CamViewModelList;
        }

        /// <summary>
        /// Same as the overload above, but limited to one company and with no per-user access
        /// object.
        /// </summary>
        public List<FFCameraViewModel> GetAllCamerasWithBranch(string companyCode)
        {
            IEnumerable<FFCamera> camList = ffCameraService.GetAllCameras(companyCode, null);
            List<FFCameraViewModel> CamViewModelList = new List<FFCameraViewModel>();
            foreach (var cam in camList)
            {
                var Branch = ffBranchService.GetBranch(w => w.ID == cam.BranchId);
                var tempCamViewModel = Mapper.Map<FFCameraViewModel>(cam);
                if (Branch != null)
                {
                    tempCamViewModel.City = !string.IsNullOrEmpty(Branch.City) ? Branch.City : "";
                    tempCamViewModel.Country = !string.IsNullOrEmpty(Branch.Country) ? Branch.Country : "";
                }
                CamViewModelList.Add(tempCamViewModel);
            }

            return CamViewModelList;
        }

        /// <summary>
        /// Resolves the company by code first and then requires the branch to belong to that
        /// company, so an id from another company does not match.
        /// </summary>
        public FFBranch GetBranch(long id, string companyCode)
        {
            Company company = companyService.GetCompany(companyCode);
            return ffBranchService.GetBranch(w => w.ID == id && w.CompanyId == company.ID);
        }

        public List<FFBranchViewModel> ConvertToFFBranchViewModel(List<FFBranch> BranchList)
        {
            // A field-by-field copy of each branch. Fields added to `FFBranchViewModel` later must
            // be added here to be filled.
            var listFFBranchViewModel = BranchList.Select(s => new FFBranchViewModel
            {
                ID = s.ID,
                BranchCode = s.BranchCode,
                BranchName = s.BranchName,
                Region = s.Region,
                RegionAbbr = s.RegionAbbr,
                City = s.City,
                CityAbbr = s.CityAbbr,
                Country = s.Country,
                Timezone = s.Timezone,
                StoreType = s.StoreType,
                CompanyId = s.CompanyId,
                UpdatedDateTime = s.UpdatedDateTime,
                UserId = s.UserId,
                Latitude = s.Latitude,
                Longitude = s.Longitude,
                FloorSize = s.FloorSize,
                Offset = s.Offset,
                BranchInstallationDatetime = s.BranchInstallationDatetime,
                RMSEThreshold = s.RMSEThreshold,
                SMAPEThreshold = s.SMAPEThreshold,
                WindowSize = s.WindowSize
            }).ToList();
            return listFFBranchViewModel;
        }

        /// <summary>
        /// Turns stored operating hours into view models for the requested branches. Branches with
        /// no stored rows get seven full-day defaults, for days 0 through 6. `hasSetOptHour`
        /// separates stored hours from filled-in ones.
        /// </summary>
        public List<FFBranchOperatingHourViewModel> ConvertToFFBranchOperatingHourViewModel(List<long> branchIDList, List<FFBranchOperatingHour> OperatingHourList)
        {
            // Rows for branches not in `branchIDList` are dropped. Every stored row starts out
            // marked as set.
            var listHourViewModel = OperatingHourList.Where(w => branchIDList.Contains(w.BranchId)).Select(s => new FFBranchOperatingHourViewModel
            {
                ID = s.ID,
                StartTime = s.StartTime,
                EndTime = s.EndTime,
                Day = s.Day,
                BranchId = s.BranchId,
                StringStartTime = s.StartTime.ToString("HH:mm"),
                StringEndTime = s.EndTime.ToString("HH:mm"),
                hasSetOptHour = true,
                isDayOff = s.isDayOff
            }).ToList();
            foreach (var id in branchIDList)
            {
                if (listHourViewModel.Where(w => w.BranchId == id).ToList().Count == 0)
                {
                    // Default hours run from 00:00 to 23:59 on a fixed placeholder date. Only the
                    // time part is meaningful.
                    for (int day = 0; day < 7; day++)
                    {
                        var tempData = new FFBranchOperatingHourViewModel();
                        tempData.BranchId = id;
                        tempData.StartTime = new DateTime(2001, 1, 1, 0, 0, 0);
                        tempData.EndTime = new DateTime(2001, 1, 1, 23, 59, 0);
                        tempData.isDayOff = false;
                        tempData.hasSetOptHour = false;
                        tempData.Day = day;

                        listHourViewModel.Add(tempData);
                    }
                }
            }
            // A stored row with both start and end at midnight is treated as unset. Its end moves
            // to 23:59 on the same date, and it is flagged as not set, so a stored 00:00–00:00
            // becomes 00:00–23:59.
            for (int i = 0; i < listHourViewModel.Count; i++)
            {
                if (listHourViewModel[i].StartTime.TimeOfDay.ToString() == "00:00:00" && listHourViewModel[i].EndTime.TimeOfDay.ToString() == "00:00:00")
                {
                    var tempTime = new DateTime(listHourViewModel[i].EndTime.Year, listHourViewModel[i].EndTime.Month, listHourViewModel[i].EndTime.Day, 23, 59, 0);

                    listHourViewModel[i].EndTime = tempTime;
                    listHourViewModel[i].hasSetOptHour = false;
                }
            }

            // The projection copies only these fields, so the HH:mm strings built earlier are not
            // in the result. `OrderBy` is stable, so rows for one branch keep their earlier order.
            var finalResult = listHourViewModel.Select(s => new FFBranchOperatingHourViewModel
            {
                BranchId = s.BranchId,
                Day = s.Day,
                isDayOff = s.isDayOff,
                StartTime = s.StartTime,
                EndTime = s.EndTime,
                ID = s.ID,
                hasSetOptHour = s.hasSetOptHour
            }).OrderBy(o => o.BranchId).ToList();

            return finalResult;
        }
    }
}
