/*
 * Narrows hourly camera and zone readings to a branch's opening hours for the chosen weekday. It
 * rescales zone outside traffic so that the zones' figures add up to the branch's counted entries,
 * and it builds view models for loan counters, area configurations and areas. Opening hours come
 * from ffBranchOperatingHourService, and both hourly filters return an empty list when the weekday
 * has no row. Branch totals come from the branch summary report services, while zone values come
 * from ffZoneHourlyService or zoneDailyService. Loan counter rows merge a remote reseller lookup
 * with local counter health checks.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Web.Configuration;
using Telerik.Reporting.Cache;
using Telerik.Reporting.Cache.File;
using TormeTo.ViewModel;
using TormeTo.Services;
using TormeTo.Enums;
using Newtonsoft.Json;
using System.Data.Entity.Validation;
using MongoDB.Driver;
using TormeTo.Services.SingularService;
using MongoDB.Bson;
using LinqKit;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// With storeId -1 the window spans every non-deleted branch of the company: the earliest
        /// start hour (start minutes dropped) up to the latest end time. For example, branches open
        /// 9:30–18:00 and 10:00–20:15 give StartTime = date + 9h and EndTime = date + 1215 minutes,
        /// which is 20:15.
        /// </summary>
        public List<FFCameraHourlyValue> FilterCameraHourlyOperatingHours(List<FFCameraHourlyValue> cameraHourlyRaw, DateTime selectedDate, long storeId = -1, string companyCode = "")
        {
            // An empty companyCode falls back to MyHelper.CompanyCode. Any other value, including
            // one for another company, is used as given.
            companyCode = companyCode == "" ? MyHelper.CompanyCode : companyCode;
            FFBranchOperatingHour branchOperatingHour = storeId == -1
                ? ffBranchOperatingHourService.GetBranchOperatingHour(w =>
                      w.Branch.Company.CompanyCode == companyCode && w.Day == (int)selectedDate.DayOfWeek && w.Branch.IsDeleted == false)
                    .GroupBy(g => g.Day)
                    .Select(s => new FFBranchOperatingHour()
                    {
                        StartTime = selectedDate.AddHours(s.Min(g => g.StartTime.Hour)),
                        EndTime = selectedDate.AddMinutes(s.Max(g => g.EndTime.Hour * 60 + g.EndTime.Minute))
                    }).FirstOrDefault()
                : ffBranchOperatingHourService.GetBranchOperatingHour(w => w.BranchId == storeId && w.Day == (int)selectedDate.DayOfWeek).FirstOrDefault();
            // With no opening-hour row for that weekday the caller gets an empty list, not the
            // unfiltered input.
            if (branchOperatingHour == null) return new List<FFCameraHourlyValue>();
            // A reading is kept from the start hour on, up to but not including the end time. With
            // an end of 20:15, a 20:00 reading passes because its hour equals 20 and its minute 0
            // < 15; a 20:15 reading is dropped.
            var tempRs = cameraHourlyRaw.Where(w =>
                    w.ValueDateTime.Hour >= branchOperatingHour.StartTime.Hour
                    && (w.ValueDateTime.Hour < branchOperatingHour.EndTime.Hour || (w.ValueDateTime.Hour == branchOperatingHour.EndTime.Hour && w.ValueDateTime.Minute < branchOperatingHour.EndTime.Minute)))
                .ToList();
            return tempRs;
        }
        /// <summary>
        /// Each serial gets the fixed "15F010" prefix before the reseller lookup. Any exception
        /// inside the try is swallowed, so a failed call yields an empty dictionary. The dictionary
        /// is built outside the try and keyed by CompanySerial, so a serial returned twice makes
        /// ToDictionary throw.
        /// </summary>
        public Dictionary<string, LoanCounterViewModel> GetLoanCounterAllocationDetails(List<string> LoanCounterCompanySerialList)
        {
            List<LoanCounterViewModel> items = new List<LoanCounterViewModel>();
            try
            {                
                List<ByCounter> counterSerialList = new List<ByCounter>();
                LoanCounterCompanySerialList.ForEach((string serial) =>
                {
                    ByCounter counter = new ByCounter { CompanySerial = "15F010" + serial };
                    counterSerialList.Add(counter);
                });

                // companyList is null, so only the counter list is sent in the request.
                GetResellerListRequest resellersList = new GetResellerListRequest
                {
                    counterList = counterSerialList,
                    companyList = null
                };

                string resellerUrl = Utility.GetProjectURL(2);
                var Response = new List<ResellerDetailsViewModel>();
                using (WebClient wc5 = new WebClient())
                {
                    // The request is POSTed as the string from Serialize(false) to
                    // /Reseller/GetResellerList under the base URL from GetProjectURL. The reply
                    // is read as a list of reseller details.
                    var result = wc5.UploadString(resellerUrl + "/Reseller/GetResellerList", resellersList.Serialize(false));
                    Response = result.Deserialize<List<ResellerDetailsViewModel>>();
                }

                List<string> companySerialList = Response.Select(s => s.CompanySerial).ToList();
                // Health checks are fetched once for every returned serial and then matched in
                // memory. This avoids one query per counter.
                var chcList = counterHealthCheckService.GetCounterHealthChecks(w => companySerialList.Contains(w.CompanySerial)).ToList();
                items = Response.Select(s =>
                {
                    // A counter with no health-check record is still listed, with empty company
                    // and branch names and a default DateTime. A null reseller name becomes an
                    // empty string.
                    var chcItem = chcList.Find(f => f.CompanySerial == s.CompanySerial);
                    return new LoanCounterViewModel
                    {
                        CompanyName = chcItem.IsNull() ? "" : chcItem.CompanyName,
                        CounterFirstAllocationDateTime = chcItem.IsNull() ? default(DateTime) : chcItem.CounterFirstAllocationDateTime,
                        BranchName = chcItem.IsNull() ? "" : chcItem.BranchName,
                        CompanySerial = s.CompanySerial,
                        ResellerName = s.ResellerName != null ? s.ResellerName : "",

                    };
                }).ToList();
            }
            catch (Exception)
            {
            }
            var countersResponseDict = items.ToDictionary(x => x.CompanySerial, x => x);
            return countersResponseDict;
        }
        /// <summary>
        /// Zones whose BranchFloorId equals this floor go through UpdateZoneToNullFloor and are
        /// committed first. Only then is the floor deleted by id, so those zones are detached
        /// before the floor goes.
        /// </summary>
        public void DeleteBranchFloorPlan(FFBranchFloor branchFloor)
        {
            zoneService.UpdateZoneToNullFloor(w => w.BranchFloorId == branchFloor.ID);
            zoneService.Commit();
            branchFloorService.DeleteFFBranchFloorById(branchFloor.ID);
        }
        /// <summary>
        /// Produces one row per branch hour inside opening hours for every zone that has a floor.
        /// Each zone's outside traffic is scaled by the branch's ValueIn divided by the sum of all
        /// zones' outside traffic in that hour. For example, zones at 30 and 10 with a branch
        /// ValueIn of 80 become 60 and 20.
        /// </summary>
        public List<FFZoneHourly> FilterZoneHourlyOperatingHours(long branchId, DateTime today)
        {
            var result = new List<FFZoneHourly>();
            // tmr bounds the queries to the 24 hours that start at today, with the upper bound
            // excluded.
            var tmr = today.AddDays(1);
            var zones = zoneService.GetMany(w => w.BranchId == branchId && w.BranchFloorId != null);
            var zoneHourlyRaws = ffZoneHourlyService.GetMany(
                w => w.Zone.BranchId == branchId && w.Zone.BranchFloorId != null && w.ValueDateTime >= today && w.ValueDateTime < tmr);

            // Day is compared with (int)DayOfWeek, where Sunday is 0.
            var branchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHour(w => w.BranchId == branchId && w.Day == (int)today.DayOfWeek).FirstOrDefault();
            if (branchOperatingHour == null) return result;

            // This filter drops the whole end hour: with an end of 20:15, the 20:00 row is
            // excluded. FilterCameraHourlyOperatingHours compares end minutes and would keep that
            // row.
            var branchHourlyRaws = _branchSummaryHourlyReportService.GetMany(
                w => w.BranchId == branchId && w.ValueDateTime >= today && w.ValueDateTime < tmr)
                .Where(w => w.ValueDateTime.Hour >= branchOperatingHour.StartTime.Hour && w.ValueDateTime.Hour < branchOperatingHour.EndTime.Hour)
                .ToList();
            zoneHourlyRaws = zoneHourlyRaws.Where(w => w.ValueDateTime.Hour >= branchOperatingHour.StartTime.Hour && w.ValueDateTime.Hour < branchOperatingHour.EndTime.Hour)
                .OrderBy(o => o.ValueDateTime).ToList();
            // Output follows the branch rows. An hour with zone data but no branch summary row
            // yields nothing, and a zone without data for a branch hour gets 0.
            foreach (var branchHour in branchHourlyRaws)
            {
                foreach (var zone in zones)
                {
                    var zoneHourlyRaw = zoneHourlyRaws.Where(w => w.ValueDateTime == branchHour.ValueDateTime && w.ZoneID == zone.ID).FirstOrDefault();
                    result.Add(new FFZoneHourly
                    {
                        ZoneID = zone.ID,
                        ValueDateTime = branchHour.ValueDateTime,
                        OutsideTraffic = zoneHourlyRaw == null ? 0
                            : branchHour.ValueIn == 0 || zoneHourlyRaw.OutsideTraffic == 0 ? zoneHourlyRaw.OutsideTraffic
                            : (zoneHourlyRaw.OutsideTraffic * branchHour.ValueIn)
                                / zoneHourlyRaws.Where(w => w.ValueDateTime == branchHour.ValueDateTime).Sum(s => s.OutsideTraffic)
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Scales each zone's daily outside traffic by the branch's ValueIn for that day over the
        /// total of all zones that day. For example, a zone at 40 out of 100 with a branch ValueIn
        /// of 250 becomes 100.
        /// </summary>
        public List<FFZoneDailyViewModel> GetZoneDailyData(long branchId, DateTime today)
        {
            var zoneDailyData = zoneDailyService.GetMany(w => w.ValueDateTime == today && w.Zone.BranchId == branchId && w.Zone.BranchFloorId != null).ToList();
            // Only groups keyed exactly at today count toward the branch total. If none match, the
            // sum is 0 and every non-zero zone value scales to 0.
            var branchDailyData = _branchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(branchId, today).GroupBy(g => g.ValueDateTime).ToList();
            List<FFZoneDailyViewModel> result = zoneDailyData.Select(s => new FFZoneDailyViewModel
            {
                ValueDateTime = s.ValueDateTime,
                ZoneId = s.ZoneID,
                OutsideTraffic = s.OutsideTraffic == 0 ? s.OutsideTraffic : s.OutsideTraffic
                    * branchDailyData.Where(w => w.Key == today).Sum(x => x.Sum(o => o.ValueIn))
                        / zoneDailyData.Sum(x => x.OutsideTraffic)
            }).ToList();
            return result;
        }
       
        /// <summary>
        /// Walks day by day from from (included) to to (excluded), scaling each day's zone rows
        /// against that day's branch ValueIn and that day's zone total. Rows whose ValueDateTime is
        /// not exactly from plus a whole number of days are never matched and are left out.
        /// </summary>
        public List<FFZoneDailyViewModel> GetZoneDailyData(long branchId, DateTime from, DateTime to)
        {
            var zoneDailyData = zoneDailyService.GetMany(w => w.ValueDateTime >= from && w.ValueDateTime < to && w.Zone.BranchId == branchId && w.Zone.BranchFloorId != null).ToList();
            var branchDailyData = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchId, from, to).GroupBy(g => g.ValueDateTime).ToList();
            List<FFZoneDailyViewModel> result = new List<FFZoneDailyViewModel>();
            for (var date = from; date < to; date = date.AddDays(1))
            {
                result.AddRange(zoneDailyData.Where(w => w.ValueDateTime == date)
                    .Select(s => new FFZoneDailyViewModel
                    {
                        ValueDateTime = s.ValueDateTime,
                        ZoneId = s.ZoneID,
                        OutsideTraffic = s.OutsideTraffic == 0 ? s.OutsideTraffic : s.OutsideTraffic
                    * branchDailyData.Where(w => w.Key == date).Sum(x => x.Sum(o => o.ValueIn))
                        / zoneDailyData.Where(w => w.ValueDateTime == date).Sum(xx => xx.OutsideTraffic)
                    }).ToList());
            }
            return result;
        }

        /// <summary>
        /// Selects non-deleted area configurations whose area belongs to the branch, inside a task
        /// started with Task.Factory.StartNew. Area, branch, camera line and camera names are
        /// flattened into one view model per configuration.
        /// </summary>
        public async Task<IEnumerable<AreaConfigurationSettingViewModel>> GetAreaConfigurationSetting(long branchId)
        {
            var task = Task.Factory.StartNew(() =>
            {
                var configs = areaConfigService.GetMany(o => o.IsDeleted == false && o.Area.BranchId == branchId)
                    .Select(s => new AreaConfigurationSettingViewModel
                    {
                        ID = s.ID,
                        AreaId = s.AreaId,
                        AreaName = s.Area.Name,
                        BranchId = s.Area.BranchId,
                        BranchName = s.Area.Branch.BranchName,
                        BranchCode = s.Area.Branch.BranchCode,
                        CameraLineId = s.CameraLineId,
                        LineNumber = s.CameraLineSetting.LineNumber,
                        LineName = s.CameraLineSetting.Name,
                        CameraId = s.CameraLineSetting.CameraId,
                        CameraName = s.CameraLineSetting.Camera.CameraName,
                        IsInLine = s.IsInLine
                    });
                return configs;
            });
            return await task;
        }

        /// <summary>
        /// Lists the branch's non-deleted areas, each tagged as DataRetrievalLevel.Area. Capacity
        /// and both live thresholds come from a visitor-capacity row of type Area with a matching
        /// TypeID.
        /// </summary>
        public async Task<IEnumerable<FFAreasViewModel>> GetAreasByBranch(long branchId)
        {
            var task = Task.Factory.StartNew(() =>
            {
                var areas = areaService.GetMany(o => o.IsDeleted == false && o.BranchId == branchId);
                var areaIds = areas.Select(x => x.Id);

                var vcs = visitorCapacityService.GetMany(x => x.Type == DataRetrievalLevel.Area && areaIds.Contains(x.TypeID));

                var items = areas.Select(s =>
                {
                    // When several capacity rows match an area, the first one is used. With none,
                    // capacity and both thresholds are 0.
                    var vc = vcs.FirstOrDefault(x => x.TypeID == s.Id);
                    return new FFAreasViewModel
                    {
                        ID = s.Id,
                        Name = s.Name,
                        ParentAreaId = s.ParentAreaId,
                        BranchId = s.BranchId,                        
                        TypeOfArea = DataRetrievalLevel.Area,
                        Capacity = vc != null ? vc.Capacity : 0,
                        LiveThreshold1 = vc != null ? vc.LiveThreshold1 : 0,
                        LiveThreshold2 = vc != null ? vc.LiveThreshold2 : 0
                    };
                });
                return items;
            });
            return await task;
        }
    }
}
