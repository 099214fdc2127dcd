/*
 * Builds hourly and weekly people-counting report data for a set of cameras, and answers small
 * company, branch and camera lookups. The hourly export sums each camera's rows per timestamp and
 * pads missing hours with zero rows. The two weekly methods first collect the branches' operating
 * hours and keep only counted hours inside them. They then sum those hours by a week number whose
 * rule depends on MyHelper.CompanyCode. Several lookups fall back to the current company code, or
 * return an empty string for id 0, instead of querying.
 */
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns one row per hour per camera across start up to but not including end. Each
        /// camera's block is appended in turn, so the result is not sorted across cameras.
        /// </summary>
        public List<FFCameraCountingValueHourViewModel> ExportCSVandExcelforDailyReport(List<long> ids, DateTime start, DateTime end)
        {
            List<Models.FFCameraHourlyValue> list = new List<Models.FFCameraHourlyValue>();
            foreach (var id in ids)
            {
                var ffCameraHourlyValue = ffCameraHourlyValueService.GetCounting(c => c.CameraId == id && c.ValueDateTime >= start && c.ValueDateTime < end);
                // Rows with the same timestamp are merged by summing ValueIn, ValueOut and
                // OutsideTraffic. Day and CameraId are taken from the first row of each group.
                var workingHours = ffCameraHourlyValue.GroupBy(w => w.ValueDateTime).Select(s => new FFCameraHourlyValue
                {
                    ValueIn = s.Sum(w => w.ValueIn),
                    ValueOut = s.Sum(w => w.ValueOut),
                    OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                    ValueDateTime = s.First().ValueDateTime,
                    Day = s.First().Day,
                    CameraId = s.First().CameraId
                }).ToList();
                // Pads gaps: with start 00:00, end 03:00 and data only at 01:00, zero rows for
                // 00:00 and 02:00 are added after the real rows, so the hours are not in time
                // order. A timestamp only matches when it equals start plus a whole number of
                // hours.
                for (DateTime i = start; i < end; i = i.AddHours(1))
                {
                    var result = workingHours.Find(w => w.ValueDateTime == i);
                    if (result == null)
                    {
                        // Filler rows carry CameraId 0 and Day as DayOfWeek cast to int, where
                        // Sunday is 0. The export lookups below return an empty string for camera
                        // id 0 without querying.
                        var tmpresult = new Models.FFCameraHourlyValue
                        {
                            ValueIn = 0,
                            ValueOut = 0,
                            ValueDateTime = i,
                            OutsideTraffic = 0,
                            Day = (int)i.DayOfWeek,
                            CameraId = 0
                        };
                        workingHours.Add(tmpresult);
                    }
                }
                list.AddRange(workingHours);
            }
            var model = Mapper.Map<List<FFCameraCountingValueHourViewModel>>(list);
            return model;
        }

        /// <summary>
        /// Sums counts per week for all given cameras, counting only hours inside their branches'
        /// operating hours, and returns the weeks ordered by week number.
        /// </summary>
        public List<FFCameraCountingValueWeekViewModel> AnalyticReportDataByWeek(List<long> ids, DateTime start, DateTime end)
        {
            List<FFBranchOperatingHourViewModel> ffOp = new List<FFBranchOperatingHourViewModel>();
            foreach (var id in ids)
            {
                var camera = ffCameraService.GetCameraById(id);
                ffOp.AddRange((ffOp = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(camera.BranchId)));
            }
            var workingHours = new List<Models.FFCameraHourlyValue>();
            // One query loads every camera's rows in the range. Filtering by operating hours then
            // happens in memory.
            var ffCameraHourlyValue = ffCameraHourlyValueService.GetCounting(c => ids.Contains(c.CameraId) && c.ValueDateTime >= start && c.ValueDateTime < end);
            foreach (FFBranchOperatingHourViewModel op in ffOp)
            {
                // An operating-hour row whose start or end hour is 0 counts the whole day, hours 0
                // to 23. Otherwise both bounds are inclusive, so 9 to 18 keeps hours 9 through 18.
                // A row marked as a day off adds nothing for its weekday.
                if (op.StartTime.Hour != 0 && op.EndTime.Hour != 0)
                {
                    workingHours.AddRange(ffCameraHourlyValue.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= op.StartTime.Hour && v.ValueDateTime.Hour <= op.EndTime.Hour && !op.isDayOff));
                }
                else
                {
                    workingHours.AddRange(ffCameraHourlyValue.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= 0 && v.ValueDateTime.Hour <= 23 && !op.isDayOff));
                }

            }
            var test = new List<FFCameraCountingValueWeekViewModel>();
            if (MyHelper.CompanyCode == "Valraro")
            {
                // Weeks come from Utility.CustomWeek with 6 as its second argument for this
                // company only; every other company uses Utility.GetWeekOfYear. Grouping reads
                // the distinct rows of workingHours, so only hours inside operating hours count.
                test = workingHours.Distinct().GroupBy(w => Utility.CustomWeek(w.ValueDateTime, 6)).Select(s => new FFCameraCountingValueWeekViewModel
                {
                    ValueIn = s.Sum(w => w.ValueIn),
                    ValueOut = s.Sum(w => w.ValueOut),
                    OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                    ValueDateTime = s.First().ValueDateTime.Date,
                    Week = Utility.CustomWeek(s.First().ValueDateTime, 6)
                }).ToList();
                test = (test.OrderBy(o => o.Week)).ToList();
                return test;
            }
            else
            {
                // Other companies group by Utility.GetWeekOfYear. Each week's ValueDateTime is the
                // date of the first row in its group, which follows the order of workingHours. It
                // is therefore not necessarily the earliest day of that week.
                test = workingHours.Distinct().GroupBy(w => Utility.GetWeekOfYear(w.ValueDateTime)).Select(s => new FFCameraCountingValueWeekViewModel
                {
                    ValueIn = s.Sum(w => w.ValueIn),
                    ValueOut = s.Sum(w => w.ValueOut),
                    OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                    ValueDateTime = s.First().ValueDateTime.Date,
                    Week = Utility.GetWeekOfYear(s.First().ValueDateTime)
                }).ToList();
                test = (test.OrderBy(o => o.Week)).ToList();
                return test;
            }

        }

        /// <summary>
        /// Applies the same filtering and weekly sums as AnalyticReportDataByWeek. The weeks come
        /// back in the order their first row appears in workingHours rather than sorted by week
        /// number.
        /// </summary>
        public List<FFCameraCountingValueWeekViewModel> AnalyticReportDataByWeek1(List<long> ids, DateTime start, DateTime end)
        {
            List<FFBranchOperatingHourViewModel> ffOp = new List<FFBranchOperatingHourViewModel>();
            foreach (var id in ids)
            {
                var camera = ffCameraService.GetCameraById(id);
                ffOp.AddRange((ffOp = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(camera.BranchId)));
            }
            var workingHours = new List<Models.FFCameraHourlyValue>();
            var ffCameraHourlyValue = ffCameraHourlyValueService.GetCounting(c => ids.Contains(c.CameraId) && c.ValueDateTime >= start && c.ValueDateTime < end);
            foreach (FFBranchOperatingHourViewModel op in ffOp)
            {
                if (op.StartTime.Hour != 0 && op.EndTime.Hour != 0)
                {
                    workingHours.AddRange(ffCameraHourlyValue.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= op.StartTime.Hour && v.ValueDateTime.Hour <= op.EndTime.Hour && !op.isDayOff));
                }
                else
                {
                    workingHours.AddRange(ffCameraHourlyValue.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= 0 && v.ValueDateTime.Hour <= 23 && !op.isDayOff));
                }

            }
            if (MyHelper.CompanyCode == "Valraro")
            {
                var test = workingHours.Distinct().GroupBy(w => Utility.CustomWeek(w.ValueDateTime, 6)).Select(s => new FFCameraCountingValueWeekViewModel
                {
                    ValueIn = s.Sum(w => w.ValueIn),
                    ValueOut = s.Sum(w => w.ValueOut),
                    OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                    ValueDateTime = s.First().ValueDateTime.Date,
                    Week = Utility.CustomWeek(s.First().ValueDateTime, 6)
                }).ToList();
                return test;
            }
            else
            {
                var test = workingHours.Distinct().GroupBy(w => Utility.GetWeekOfYear(w.ValueDateTime)).Select(s => new FFCameraCountingValueWeekViewModel
                {
                    ValueIn = s.Sum(w => w.ValueIn),
                    ValueOut = s.Sum(w => w.ValueOut),
                    OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                    ValueDateTime = s.First().ValueDateTime.Date,
                    Week = Utility.GetWeekOfYear(s.First().ValueDateTime)
                }).ToList();
                return test;
            }
        }

        /// <summary>
        /// When no branch is found, returns the company for the current MyHelper.CompanyCode, read
        /// through a temporary FFBranch.
        /// </summary>
        public Company GetCompanyByBranch(long branchId)
        {
            var branch = ffBranchService.GetBranch(branchId);
            if (branch == null)
            {
                branch = new FFBranch();
                branch.Company = companyService.GetCompany(MyHelper.CompanyCode);
            }
            return branch.Company;
        }

        public string GetBranchCodeByBranchId(long branchId)
        {
            // Reads the branch through GetBranchByBranchId, a different service call from the
            // GetBranch used by GetCompanyByBranch.
            var branch = ffBranchService.GetBranchByBranchId(branchId);
            var branchCode = branch.BranchCode;
            return branchCode;
        }

        /// <summary>
        /// Falls back to the current MyHelper.CompanyCode when the camera is not found.
        /// </summary>
        public string GetCompanyByCamId(long cameraId)
        {
            var camera = ffCameraService.GetCameraById(cameraId);
            if (camera == null)
            {
                camera = new FFCamera();
                camera.CompanyCode = MyHelper.CompanyCode;
            }
            return camera.CompanyCode; ;
        }

        public string GetBranchCodebyCamId(long cameraId)
        {
            var camera = ffCameraService.GetCameraById(cameraId);
            return camera.BranchCode;
        }

        /// <summary>
        /// A camera id of 0 returns an empty string without a lookup. That id is the CameraId of
        /// the zero rows padded in ExportCSVandExcelforDailyReport.
        /// </summary>
        public string GetBranchCodebyCamIdinExport(long cameraId)
        {
            if (cameraId != 0)
            {
                var camera = ffCameraService.GetCameraById(cameraId);
                return camera.BranchCode;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Same rule as the branch code lookup: a camera id of 0 gives an empty name without a
        /// lookup.
        /// </summary>
        public string GetBranchNamebyCamIdinExport(long cameraId)
        {
            if (cameraId != 0)
            {
                var camera = ffCameraService.GetCameraById(cameraId);
                return camera.BranchName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// A branch id of 0 gives an empty string without a lookup. Any other id is read through
        /// GetBranchByBranchId.
        /// </summary>
        public string GetBranchNamebyBranchIdinExport(long branchId)
        {
            if (branchId != 0)
            {
                var branch = ffBranchService.GetBranchByBranchId(branchId);
                return branch.BranchName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the branch's operating-hour rows as loaded through its OperatingHours
        /// collection, copied into a new list.
        /// </summary>
        public List<FFBranchOperatingHour> GetWorkingDaysByBranchId(long id)
        {
            var isStartTimeNull = true;
            var branch = ffBranchService.GetBranch(w => w.ID == id);

            return branch.OperatingHours.ToList();
        }

        public Company GetCompanyByCompanyCode(string companyCode)
        {
            var company = companyService.GetCompany(companyCode);
            return company;
        }

        /// <summary>
        /// Delegates creation of the whole path to Utility.CreateMultipleDirectoryIfNotExists.
        /// </summary>
        public void CreateDirIfNotExist(string path)
        {
            Utility.CreateMultipleDirectoryIfNotExists(path);
        }
    }
}
