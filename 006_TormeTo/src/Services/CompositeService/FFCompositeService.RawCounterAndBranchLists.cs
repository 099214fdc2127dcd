/*
 * Builds list view models for counters (FFCamera records) and for the branches, companies,
 * settings, verification reports, video schedules and hourly values tied to them, by calling the
 * injected singular services and the camera repository. The three raw-counter list methods repeat
 * one field-by-field projection. It resolves a company ID by company code, puts a fixed serial in
 * place of an empty CompanySerial, and derives heartbeat date, text and age from LastHeartBeat
 * measured against the current UTC clock. The branch-list methods pick which branches to return
 * from the caller's role in MyHelper, or else from the user's stored branch access.
 */
using Microsoft.Ajax.Utilities;
using Microsoft.SqlServer.Server;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.UI;
using CompanyViewModel = TormeTo.ViewModel.CompanyViewModel;
using MyHelper = TormeTo.Helper.MyHelper;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Projects counters the caller already holds; nothing is fetched. CompanyID runs Find
        /// twice per counter and is 0 when no company shares the counter's CompanyCode.
        /// SiteCountersCount scans CounterList once per counter, so the work grows with the square
        /// of the list size, and it counts only counters in this list. For example, three counters
        /// with BranchId 5 each get a count of 3, even if more exist for that branch elsewhere.
        /// </summary>
        public List<FFCameraViewModel> ConvertToFFCameraViewModel(List<Models.FFCamera> CounterList, List<Company> CompanyList)
        {
            // LongSerial repeats Serial, and LongCompanySerial repeats the CompanySerial rule.
            // Null or "" both fall back to the same fixed serial string. LastOnlineDay and
            // LastOnlineMinutes are the same span in two units: a heartbeat 90 minutes before
            // DateTime.UtcNow gives 90 minutes and 0.0625 days. Verification_StartDateTime is
            // taken from AllocationDateTime, not from a verification field.
            var Result = CounterList.Select(s => new FFCameraViewModel()
            {
                ID = s.ID,
                BranchId = s.BranchId,
                BranchCode = s.BranchCode,
                BranchName = s.BranchName,
                IP = s.IP,
                Port = s.Port,
                ExternalIP = s.ExternalIP,
                ExternalPort = s.ExternalPort,

                CameraName = s.CameraName,
                CameraFirmwareVersion = s.CameraFirmwareVersion,
                CameraStatus = s.CameraStatus,
                HTTPS = s.HTTPS,
                CameraModel = s.CameraModel,
                DSTValue = s.DSTValue,
                DateUpdated = s.DateUpdated,
                CompanyID = CompanyList.Find(f => f.CompanyCode == s.CompanyCode) != null ? CompanyList.Find(f => f.CompanyCode == s.CompanyCode).ID : 0,
                CompanyCode = s.CompanyCode,

                CounterCameraType = s.CounterCameraType,

                systemCountJson = s.systemCountJson,
                isCountInAllowUp = s.isCountInAllowUp,

                Serial = s.Serial,
                LongSerial = s.Serial,
                UpdatedDateTime = s.UpdatedDateTime,
                UserId = s.UserId,
                CompanySerial = (s.CompanySerial == null || s.CompanySerial == "") ? "15F010000000" : s.CompanySerial,
                LongCompanySerial = (s.CompanySerial == null || s.CompanySerial == "") ? "15F010000000" : s.CompanySerial,
                UserRemarks = s.UserRemarks,
                Comment = s.Comment,
                Server = s.Server,
                ZoneId = s.ZoneId,

                HealthCheckStatus = Convert.ToInt32(s.HealthCheckStatus),
                LastHeartBeat = s.LastHeartBeat,
                LastHeartBeatDateTime = Helper.Utility.ConvertToDateTime(s.LastHeartBeat),
                LastHeartBeatDateTimeString = Helper.Utility.ConvertToDateTime(s.LastHeartBeat).ToString("yyyy-MM-dd HH:mm"),
                LastOnlineDay = (DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalDays,
                LastOnlineMinutes = (DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalMinutes,

                ResellerCompanyCode = s.ResellerCompanyCode,
                IssueCategory = s.IssueCategory,

                SiteCountersCount = CounterList.Where(w => w.BranchId == s.BranchId).ToList().Count,

                AllocationDateTime = s.AllocationDateTime,
                CounterFirstAllocationDateTime = s.CounterFirstAllocationDateTime,
                CounterWarrantyExpiryDateTime = s.CounterWarrantyExpiryDateTime,

                Verification_StartDateTime = s.AllocationDateTime,
                VerifiedBranchCode = s.VerifiedBranchCode,

                SMAPEThreshold = s.SMAPEThreshold,
                RMSEThreshold = s.RMSEThreshold,
                WindowSize = s.WindowSize,

                IsSwingDoor = s.IsSwingDoor,
                IsDisabled = s.IsDisabled


            }).ToList();

            // Holds one view model per input counter, in input order; an empty CounterList gives
            // an empty list.
            return Result;
        }


        /// <summary>
        /// Loads counters and companies together from the repository, then applies the same
        /// projection as ConvertToFFCameraViewModel to that whole dataset. SiteCountersCount is
        /// therefore counted across every counter the repository returned.
        /// </summary>
        public List<FFCameraViewModel> GetRawCounterList(string server = "")
        {
            List<FFCameraViewModel> Result = new List<FFCameraViewModel>();



            // The returned set carries both CounterList and CompanyList. The projection below
            // reads from both, so company IDs can only be found for companies included in this
            // same set.
            var tmpCounterAndCompanyList = ffCameraRepository.GetCounterHealthCheckAggregationRequiredDataSet();


            // CompanyID falls back to 0 when no company in the loaded set matches the counter's
            // CompanyCode. Each heartbeat-derived field converts LastHeartBeat again on its own.
            Result = tmpCounterAndCompanyList.CounterList.Select(s => new FFCameraViewModel()
            {
                ID = s.ID,
                BranchId = s.BranchId,
                BranchCode = s.BranchCode,
                BranchName = s.BranchName,
                IP = s.IP,
                Port = s.Port,
                ExternalIP = s.ExternalIP,
                ExternalPort = s.ExternalPort,

                CameraName = s.CameraName,
                CameraFirmwareVersion = s.CameraFirmwareVersion,
                CameraStatus = s.CameraStatus,
                HTTPS = s.HTTPS,
                CameraModel = s.CameraModel,
                DSTValue = s.DSTValue,
                DateUpdated = s.DateUpdated,
                CompanyID = tmpCounterAndCompanyList.CompanyList.Find(f => f.CompanyCode == s.CompanyCode) != null ? tmpCounterAndCompanyList.CompanyList.Find(f => f.CompanyCode == s.CompanyCode).ID : 0,
                CompanyCode = s.CompanyCode,

                CounterCameraType = s.CounterCameraType,

                systemCountJson = s.systemCountJson,
                isCountInAllowUp = s.isCountInAllowUp,

                Serial = s.Serial,
                LongSerial = s.Serial,
                UpdatedDateTime = s.UpdatedDateTime,
                UserId = s.UserId,
                CompanySerial = (s.CompanySerial == null || s.CompanySerial == "") ? "15F010000000" : s.CompanySerial,
                LongCompanySerial = (s.CompanySerial == null || s.CompanySerial == "") ? "15F010000000" : s.CompanySerial,
                UserRemarks = s.UserRemarks,
                Comment = s.Comment,
                Server = s.Server,
                ZoneId = s.ZoneId,

                HealthCheckStatus = Convert.ToInt32(s.HealthCheckStatus),
                LastHeartBeat = s.LastHeartBeat,
                LastHeartBeatDateTime = Helper.Utility.ConvertToDateTime(s.LastHeartBeat),
                LastHeartBeatDateTimeString = Helper.Utility.ConvertToDateTime(s.LastHeartBeat).ToString("yyyy-MM-dd HH:mm"),
                LastOnlineDay = (DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalDays,
                LastOnlineMinutes = (DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalMinutes,

                ResellerCompanyCode = s.ResellerCompanyCode,
                IssueCategory = s.IssueCategory,

                SiteCountersCount = tmpCounterAndCompanyList.CounterList.Where(w => w.BranchId == s.BranchId).ToList().Count,

                AllocationDateTime = s.AllocationDateTime,
                CounterFirstAllocationDateTime = s.CounterFirstAllocationDateTime,
                CounterWarrantyExpiryDateTime = s.CounterWarrantyExpiryDateTime,

                Verification_StartDateTime = s.AllocationDateTime,
                VerifiedBranchCode = s.VerifiedBranchCode,

                SMAPEThreshold = s.SMAPEThreshold,
                RMSEThreshold = s.RMSEThreshold,
                WindowSize = s.WindowSize,

                IsSwingDoor = s.IsSwingDoor,
                IsDisabled = s.IsDisabled


            }).ToList();

            return Result;
        }


        /// <summary>
        /// Returns only the given company's counters that have a BranchId other than 0, so counters
        /// with no branch are left out. This projection sets fewer fields than the other two.
        /// CompanyID, SiteCountersCount, allocation and warranty times, verification fields,
        /// thresholds, WindowSize, IsSwingDoor and IsDisabled stay at their defaults.
        /// </summary>
        public List<FFCameraViewModel> GetCompanyRawCounterList(string CompanyCode)
        {

            // The filter goes to ffCameraService.GetCameras as a predicate. Matching is on exact
            // CompanyCode equality.
            var Result = ffCameraService.GetCameras(w => w.CompanyCode == CompanyCode && w.BranchId != 0).Select(s => new FFCameraViewModel()
            {
                ID = s.ID,
                BranchId = s.BranchId,
                BranchCode = s.BranchCode,
                BranchName = s.BranchName,
                IP = s.IP,
                Port = s.Port,
                ExternalIP = s.ExternalIP,
                ExternalPort = s.ExternalPort,

                CameraName = s.CameraName,
                CameraFirmwareVersion = s.CameraFirmwareVersion,
                CameraStatus = s.CameraStatus,
                HTTPS = s.HTTPS,
                CameraModel = s.CameraModel,
                DSTValue = s.DSTValue,
                DateUpdated = s.DateUpdated,
                CompanyCode = s.CompanyCode,
                CounterCameraType = s.CounterCameraType,

                systemCountJson = s.systemCountJson,
                isCountInAllowUp = s.isCountInAllowUp,

                Serial = s.Serial,
                LongSerial = s.Serial,
                UpdatedDateTime = s.UpdatedDateTime,
                UserId = s.UserId,
                CompanySerial = (s.CompanySerial == null || s.CompanySerial == "") ? "15F010000000" : s.CompanySerial,
                LongCompanySerial = (s.CompanySerial == null || s.CompanySerial == "") ? "15F010000000" : s.CompanySerial,
                UserRemarks = s.UserRemarks,
                Comment = s.Comment,
                Server = s.Server,
                ZoneId = s.ZoneId,

                HealthCheckStatus = Convert.ToInt32(s.HealthCheckStatus),
                LastHeartBeat = s.LastHeartBeat,
                LastHeartBeatDateTime = Helper.Utility.ConvertToDateTime(s.LastHeartBeat),
                LastHeartBeatDateTimeString = Helper.Utility.ConvertToDateTime(s.LastHeartBeat).ToString("yyyy-MM-dd HH:mm"),
                LastOnlineDay = (DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalDays,
                LastOnlineMinutes = (DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalMinutes,
                ResellerCompanyCode = s.ResellerCompanyCode,
                IssueCategory = s.IssueCategory

            }).ToList();

            return Result;
        }


        /// <summary>
        /// Returns one entry per camera ID that has reports. The descending Timestamp sort comes
        /// before GroupBy so that each camera group's first element is its newest report. For
        /// example, reports at timestamps 100 and 200 for one camera give a single entry with
        /// Timestamp 200. Groups are never empty, so FirstOrDefault always yields a report here.
        /// VerifiedBy copies CreatedBy from that same report.
        /// </summary>
        public List<FFVerificationStudyReportVM> GetCounterVerificationReportList(List<long> countersIDList)
        {
            var Result = ffVideoStudyReportService.GetVerificationReportListByCameraIDList(countersIDList)
                                                .OrderByDescending(o => o.Timestamp).GroupBy(g => g.FFCameraId)
                                                .Select(s => new FFVerificationStudyReportVM
                                                {
                                                    FFCameraId = s.FirstOrDefault().FFCameraId,
                                                    CompanyCode = s.FirstOrDefault().CompanyCode,
                                                    ID = s.FirstOrDefault().ID,
                                                    Timestamp = s.FirstOrDefault().Timestamp,
                                                    ReportDateTime = Helper.Utility.ConvertToDateTime(s.FirstOrDefault().Timestamp),
                                                    CreatedBy = s.FirstOrDefault().CreatedBy,
                                                    NoOfLog = s.FirstOrDefault().NoOfLog,
                                                    OverallAccuracyIn = s.FirstOrDefault().OverallAccuracyIn,
                                                    OverallAccuracyOut = s.FirstOrDefault().OverallAccuracyOut,
                                                    OverallSampleSizeIn = s.FirstOrDefault().OverallSampleSizeIn,
                                                    OverallSampleSizeOut = s.FirstOrDefault().OverallSampleSizeOut,
                                                    VerifiedBy = s.FirstOrDefault().CreatedBy
                                                })
                                                .ToList();

            return Result;
        }


        /// <summary>
        /// Looks up schedules by counter serial rather than by ID, passing every counter's Serial
        /// in list order.
        /// </summary>
        public List<FFVideoScheduleViewModelSB> GetCountersVideoSchedule(List<FFCamera> counterList)
        {
            var Result = ffVideoScheduleService.GetSchedulesInProgress(counterList.Select(s => s.Serial).ToList()).ToList();
            return Result;
        }


        /// <summary>
        /// Hourly values for a one-day window: end is start plus exactly 24 hours. The start's time
        /// of day carries over to the end.
        /// </summary>
        public List<FFCameraHourlyValue> GetCountersHourlyData(List<long> countersIDList, DateTime start)
        {
            DateTime end = start.AddDays(1);
            // Both bounds go to the hourly value service as given; whether they are inclusive is
            // decided there.
            var Result = ffCameraHourlyValueService.GetCameraHourlyValues(countersIDList, start, end).ToList();
            return Result;
        }


        /// <summary>
        /// Overload keyed by counter records rather than IDs. It returns summary rows over a window
        /// six days long, from start to start plus six days, not the one day used above.
        /// </summary>
        public List<SummaryHourlyVM> GetCountersHourlyData(List<FFCamera> counterList, DateTime start)
        {

            DateTime end = start.AddDays(6);
            var Result = ffCameraHourlyValueService.GetCameraHourlyValues(counterList, start, end).ToList();
            return Result;
        }

        /// <summary>
        /// Passes the company codes straight to the company service and materialises the result as
        /// a list.
        /// </summary>
        public List<CompanyViewModel> GetCounterCompanyList(List<string> CounterCompanyCodeList)
        {

            var Result = companyService.GetCompaniesByCompanyCodeList(CounterCompanyCodeList).ToList();

            return Result;
        }

        /// <summary>
        /// Loads the branches with the given IDs and copies their location, timezone, store, offset
        /// and threshold fields into view models. Fields not listed here stay at their defaults.
        /// </summary>
        public List<FFBranchViewModel> GetCounterBranchList(List<long> CounterBranchIDList)
        {
            var tmpCounterBranchList = ffBranchService.GetBranches(CounterBranchIDList).ToList();

            var Result = tmpCounterBranchList.Select(s => new FFBranchViewModel()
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
                RMSEThreshold = s.RMSEThreshold,
                SMAPEThreshold = s.SMAPEThreshold,
                WindowSize = s.WindowSize

            }).ToList();

            return Result;
        }

        /// <summary>
        /// Returns counter settings for the given counter IDs as a list, unchanged.
        /// </summary>
        public List<FFCameraSetting> GetCounterSettingList(List<long> CounterIDList)
        {
            var tmpCounterSettingList = ffCameraSettingService.GetCounterSettings(CounterIDList).ToList();

            return tmpCounterSettingList;
        }

        /// <summary>
        /// Every branch from the service, sorted by BranchName.
        /// </summary>
        public List<FFBranch> GetAllBranches()
        {
            return ffBranchService.GetAllBranches().OrderBy(w => w.BranchName).ToList();
        }

        /// <summary>
        /// Same source as GetAllBranches(), sorted by ID instead of name.
        /// </summary>
        public List<FFBranch> GetAllBranchesOrderByID()
        {
            return ffBranchService.GetAllBranches().OrderBy(w => w.ID).ToList();
        }

        /// <summary>
        /// The caller's expression goes to the branch service as the filter, with no added
        /// ordering.
        /// </summary>
        public List<FFBranch> GetAllBranches(Expression<Func<FFBranch, bool>> where)
        {
            return ffBranchService.GetBranches(where).ToList();
        }

        /// <summary>
        /// Resolves branches for a company code. A code equal to "demo" in any letter case returns
        /// a fixed list of branch IDs, unsorted, without looking up the company. Any other code
        /// first looks up the company. With isAPI true the role check is skipped and the company's
        /// branches are returned. Otherwise "admin" gets the company's branches. "superadmin" gets
        /// every branch where IsDeleted is not true, across all companies. Any other role gets the
        /// company's branches filtered by the current user's branch access. Role strings are
        /// compared case-sensitively.
        /// </summary>
        public List<FFBranch> GetAllBranches(string companyCode, bool isAPI = false)
        {
            if (companyCode.ToLower() == "demo")
            {
                return ffBranchService.GetBranches(new List<long> { 227, 228, 229 });
            }
            else
            {
                var company = companyService.GetCompany(companyCode);

                if (isAPI == true)
                {
                    // Passing null access returns the company's branches with no per-user
                    // restriction, sorted by name.
                    return ffBranchService.GetAllBranches(company.ID, null).OrderBy(w => w.BranchName).ToList();
                }
                else
                {
                    if (MyHelper.Role == "admin")
                    {
                        return ffBranchService.GetAllBranches(company.ID, null).OrderBy(w => w.BranchName).ToList();
                    }
                    else if (MyHelper.Role == "superadmin")
                    {
                        // Not limited to the looked-up company: the only filter is on IsDeleted,
                        // and no sort is applied.
                        return ffBranchService.GetBranches(w => w.IsDeleted != true).ToList();
                    }
                    else
                    {
                        var txt = userService.GetUser(MyHelper.UserName);
                        // The user's FFBranchAccess is mapped with AutoMapper into the access
                        // model that GetAllBranches uses to narrow the company's branches.
                        UserAccessVM accessVM = AutoMapper.Mapper.Map<UserAccessVM>(txt.FFBranchAccess);

                        return ffBranchService.GetAllBranches(company.ID, accessVM).OrderBy(w => w.BranchName).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Takes the Company object itself, so no lookup by code happens here. isAPI is checked
        /// before any role. "superadmin" gets the unfiltered GetAllBranches() result sorted by
        /// name. "admin" and "reseller" both get the company's branches. A role of exactly "demo"
        /// gets the fixed branch ID list. Any other role is narrowed by the current user's stored
        /// branch access.
        /// </summary>
        public List<FFBranch> GetAllBranches2(Company company, bool isAPI = false)
        {

            if (isAPI == true)
            {
                return ffBranchService.GetAllBranches(company.ID, null).OrderBy(w => w.BranchName).ToList();
            }
            else
            {
                if (MyHelper.Role == "superadmin")
                {
                    return ffBranchService.GetAllBranches().OrderBy(w => w.BranchName).ToList();
                }
                else if (MyHelper.Role == "admin")
                {
                    return ffBranchService.GetAllBranches(company.ID, null).OrderBy(w => w.BranchName).ToList();
                }
                else if (MyHelper.Role == "reseller")
                {
                    return ffBranchService.GetAllBranches(company.ID, null).OrderBy(w => w.BranchName).ToList();
                }
                else if (MyHelper.Role == "demo")
                {
                    // This demo case is chosen by role, whereas in GetAllBranches(string, bool) it
                    // is chosen by company code. Both return the same fixed ID list unsorted.
                    return ffBranchService.GetBranches(new List<long> { 227, 228, 229 });
                }
                else
                {
                    var txt = userService.GetUser(MyHelper.UserName);
                    // Same access mapping as in GetAllBranches(string, bool). The current user is
                    // found by MyHelper.UserName.
                    UserAccessVM accessVM = AutoMapper.Mapper.Map<UserAccessVM>(txt.FFBranchAccess);

                    return ffBranchService.GetAllBranches(company.ID, accessVM).OrderBy(w => w.BranchName).ToList();
                }
            }
        }

    }
}
