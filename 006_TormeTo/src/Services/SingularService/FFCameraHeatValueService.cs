/*
 * Reads and writes camera heat-value records through one repository and a unit of work, and turns
 * heatmap query rows into view models for charts. Single and list writes commit straight away; the
 * two Bulk-suffixed single-item methods leave the commit to a later SaveFFCameraHeatValue call.
 * The read methods fetch rows for a set of cameras and a time window, round the dwell and service
 * times, and may filter rows to per-weekday operating hours. Rows can then be summed per date or
 * time slot, or reduced to maxima per hour or per date. Two helpers parse raw heatmap JSON strings
 * to find the largest point value.
 */
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFCameraHeatValueService : IFFCameraHeatValueService
    {
        /// <summary>
        /// Every read and write in this class goes through this repository.
        /// </summary>
        private readonly IFFCameraHeatValueRepository ffCameraHeatValueRepository;
        /// <summary>
        /// Commit point shared by every write method here, through SaveFFCameraHeatValue.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public FFCameraHeatValueService(IFFCameraHeatValueRepository ffCameraHeatValueRepository, IFFCameraRepository ffCameraRepository,
            IUnitOfWork unitOfWork, IFFBranchSpecialOperatingHourRepository ffBranchSpecialOperatingHourRepository,
            IFFBranchOperatingHourRepository ffBranchOperatingHourRepository, ICompanyRepository companyRepository,
            ICompanySettingRepository companySettingRepository, IUserRepository userRepository, IFFUserAccessRepository userAccessRepository,
            IFFBranchRepository ffbranchRepository, IFFEPosTransactionDataRepository ffEposTransactionDataRepository)
        {
            this.ffCameraHeatValueRepository = ffCameraHeatValueRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Bulk-updates the whole list and then commits, so a single call both sends and saves the
        /// changes.
        /// </summary>
        public void UpdateCameraHeatValueList(List<FFCameraHeatValue> model)
        {
            ffCameraHeatValueRepository.BulkUpdate(model);
            SaveFFCameraHeatValue();
        }

        public void CreateCameraHeatValueList(List<FFCameraHeatValue> model)
        {
            ffCameraHeatValueRepository.BulkInsert(model);
            SaveFFCameraHeatValue();
        }

        /// <summary>
        /// Adds one record and commits it at once, so calling this in a loop commits once per item.
        /// </summary>
        public void CreateCameraHeatValue(FFCameraHeatValue model)
        {
            ffCameraHeatValueRepository.Add(model);
            SaveFFCameraHeatValue();
        }
        public void UpdateCameraHeatValue(FFCameraHeatValue model)
        {
            ffCameraHeatValueRepository.Update(model);
            SaveFFCameraHeatValue();
        }

        /// <summary>
        /// Unlike CreateCameraHeatValue, this does not commit. Call SaveFFCameraHeatValue once
        /// after the batch, or the add is not committed by this class.
        /// </summary>
        public void CreateCameraHeatValueBulk(FFCameraHeatValue model)
        {
            ffCameraHeatValueRepository.Add(model);
        }

        /// <summary>
        /// Does not commit either. Pair it with SaveFFCameraHeatValue, as with
        /// CreateCameraHeatValueBulk.
        /// </summary>
        public void UpdateCameraHeatValueBulk(FFCameraHeatValue model)
        {
            ffCameraHeatValueRepository.Update(model);
        }

        /// <summary>
        /// Hands the predicate straight to the repository with no extra filtering or ordering.
        /// </summary>
        public IEnumerable<FFCameraHeatValue> GetMany(Expression<Func<FFCameraHeatValue, bool>> where)
        {
            var result = ffCameraHeatValueRepository.GetMany(where);
            return result;
        }

        /// <summary>
        /// The only commit in the class. Each non-Bulk write method ends by calling it.
        /// </summary>
        public void SaveFFCameraHeatValue()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Maps every repository row in the camera set and window to an hourly view model. Service
        /// and staff times are rounded to whole seconds, and each minute field is the seconds value
        /// divided by 60 and rounded to two decimals. The time string uses 24-hour "HH:mm:ss", so a
        /// 14:00 slot shows "14:00:00".
        /// </summary>
        public List<SummaryHourlyVM> GetBranchHeatmapHourlyData(List<long> camIDs, DateTime start, DateTime end)
        {
            List<SummaryHourlyVM> res = ffCameraHeatValueRepository.GetHeatmapCountingLite(camIDs, start, end)
                .Select(s => new SummaryHourlyVM()
                {
                    CameraId = s.CameraId,
                    HeatMapStay = s.HeatMapStay,
                    HeatMapPassBy = s.HeatMapPassBy,
                    HeatMapAvgDwell = s.HeatMapAvgDwell,
                    HeatMapAvgDwellMin = Math.Round(s.HeatMapAvgDwell / 60, 2),
                    ROIHeatMapStay = s.ROIHeatMapStay,
                    ROIHeatMapPassBy = s.ROIHeatMapPassBy,
                    ROIHeatMapAvgDwell = s.ROIHeatMapAvgDwell,
                    ROIHeatMapAvgDwellMin = Math.Round(s.ROIHeatMapAvgDwell / 60, 2),
                    ValueDateTime = s.ValueDateTime,
                    ValueDateTimeString = s.ValueDateTime.ToString("HH:mm:ss"),
                    Day = s.Day,
                    CustomerServiceHeatMapAvgDwell = Math.Round(s.CustomerServiceHeatMapAvgDwell,0),
                    ROICustomerServiceHeatMapAvgDwell = Math.Round(s.ROICustomerServiceHeatMapAvgDwell,0),
                    StaffServeTime = Math.Round(s.StaffServeTime,0),
                    StaffRespondTime = Math.Round(s.StaffRespondTime,0),
                    CustomerServiceHeatMapAvgDwellMin = Math.Round(s.CustomerServiceHeatMapAvgDwell / 60, 2),
                    ROICustomerServiceHeatMapAvgDwellMin = Math.Round(s.ROICustomerServiceHeatMapAvgDwell / 60, 2),
                    StaffServeTimeMin = Math.Round(s.StaffServeTime / 60, 2),
                    StaffRespondTimeMin = Math.Round(s.StaffRespondTime / 60, 2),
                })
                .ToList();

            return res;
        }

        /// <summary>
        /// Returns the repository's list as is. The rounding and minute fields that the branch
        /// hourly method computes are not added here.
        /// </summary>
        public List<SummaryHourlyVM> GetCounterHeatmapHourlyData(long counterID, DateTime start, DateTime end)
        {
            List<SummaryHourlyVM> res = ffCameraHeatValueRepository.GetCounterHeatmapCountingLite(counterID, start, end);
            return res;
        }

        /// <summary>
        /// The repository is queried up to one day before end. Unlike the hourly method, the
        /// service and staff times are rounded but no minute fields are set for them, and no zone
        /// ID is used. optHour must not be null, because the foreach below reads it directly.
        /// </summary>
        public List<SummaryHourlyVM> GetBranchHeatmapDailyData(List<long> camIDs, DateTime start, DateTime end, List<FFBranchOperatingHourViewModel> optHour)
        {
            var heatResult = ffCameraHeatValueRepository.GetHeatmapCountingLite(camIDs, start, end.AddDays(-1))
                .Select(s => new SummaryHourlyVM()
                {
                    CameraId = s.CameraId,
                    HeatMapStay = s.HeatMapStay,
                    HeatMapPassBy = s.HeatMapPassBy,
                    HeatMapAvgDwell = s.HeatMapAvgDwell,
                    HeatMapAvgDwellMin = Math.Round(s.HeatMapAvgDwell / 60, 2),
                    ROIHeatMapStay = s.ROIHeatMapStay,
                    ROIHeatMapPassBy = s.ROIHeatMapPassBy,
                    ROIHeatMapAvgDwell = s.ROIHeatMapAvgDwell,
                    ROIHeatMapAvgDwellMin = Math.Round(s.ROIHeatMapAvgDwell / 60, 2),
                    ValueDateTime = s.ValueDateTime,
                    ValueDateTimeString = s.ValueDateTime.ToString("HH:mm:ss"),
                    CustomerServiceHeatMapAvgDwell = Math.Round(s.CustomerServiceHeatMapAvgDwell,0),
                    ROICustomerServiceHeatMapAvgDwell = Math.Round(s.ROICustomerServiceHeatMapAvgDwell,0),
                    StaffRespondTime = Math.Round(s.StaffRespondTime,0),
                    StaffServeTime = Math.Round(s.StaffServeTime,0),
                    Day = s.Day
                })
                .OrderBy(o => o.CameraId)
                .ThenBy(o => o.ValueDateTime)
                .ToList();

            // Builds the output in the order of the optHour entries. Rows whose Day has no entry
            // are dropped, and two entries for the same Day add matching rows twice.
            List<SummaryHourlyVM> eachResult = new List<SummaryHourlyVM>();
            foreach (var thisDay in optHour)
            {
                // Both ends are inclusive. With a closing time of 22:00, a row stamped 22:00 is
                // kept. Within each entry, rows are sorted by camera and then by time.
                IEnumerable<SummaryHourlyVM> that = heatResult.Where(w => w.Day == thisDay.Day && w.ValueDateTime.TimeOfDay >= thisDay.StartTime.TimeOfDay && w.ValueDateTime.TimeOfDay <= thisDay.EndTime.TimeOfDay)
                    .OrderBy(o => o.CameraId)
                    .ThenBy(o => o.ValueDateTime);
                eachResult.AddRange(that);
            }
            List<SummaryHourlyVM> result = eachResult;

            return result;
        }

        /// <summary>
        /// Gets only the day, camera, stay count and time for each row. Whether optHour is given
        /// decides whether stays are summed per calendar date or per exact time slot.
        /// </summary>
        public List<SummaryHourlyVM> GetHeatmapStay(List<long> cameraID, DateTime startTime, DateTime endTime, List<FFBranchOperatingHour> optHour = null)
        {
            List<SummaryHourlyVM> dailyStay = new List<SummaryHourlyVM>();
            List<SummaryHourlyVM> heatmapData = ffCameraHeatValueRepository.GetHeatmapCountingLite(cameraID, startTime, endTime)
                .Select(s => new SummaryHourlyVM()
                {
                    Day = s.Day,
                    CameraId = s.CameraId,
                    HeatMapStay = s.HeatMapStay,
                    ValueDateTime = s.ValueDateTime
                })
                .ToList();

            if (optHour != null)
            {
                List<SummaryHourlyVM> heatResult = new List<SummaryHourlyVM>();
                foreach (var thisDay in optHour)
                {
                    // Here the end time is exclusive, unlike in GetBranchHeatmapDailyData. With a
                    // 22:00 closing time, a 22:00 row is left out.
                    IEnumerable<SummaryHourlyVM> that = heatmapData.Where(w => w.Day == thisDay.Day && w.ValueDateTime.TimeOfDay >= thisDay.StartTime.TimeOfDay && w.ValueDateTime.TimeOfDay < thisDay.EndTime.TimeOfDay)
                        .OrderBy(o => o.CameraId)
                        .ThenBy(o => o.ValueDateTime);
                    heatResult.AddRange(that);
                }
                // Sums stays across all cameras per calendar date. Date and ValueDateTime come
                // from the group's first row in the filtered order.
                dailyStay = heatResult.GroupBy(g => g.ValueDateTime.Date).Select(s => new SummaryHourlyVM()
                {
                    Date = s.First().ValueDateTime.ConvertToTimestamp(),
                    ValueDateTime = s.First().ValueDateTime,
                    HeatMapStay = s.Sum(h => h.HeatMapStay)
                })
                .ToList();
            }
            else
            {
                // Without operating hours, rows are grouped by exact timestamp, so cameras with
                // the same slot are added together. For example, stays of 2, 3 and 5 at one time
                // give a single entry of 10.
                dailyStay = heatmapData.GroupBy(g => g.ValueDateTime).Select(s => new SummaryHourlyVM()
                {
                    Date = s.First().ValueDateTime.ConvertToTimestamp(),
                    ValueDateTime = s.First().ValueDateTime,
                    HeatMapStay = s.Sum(h => h.HeatMapStay)
                })
                .ToList();
            }

            return dailyStay;
        }

        /// <summary>
        /// Each non-empty string is read as a JSON array of points, and the largest value across
        /// all strings is kept. Null or empty strings are skipped, and an empty list gives 0.
        /// Because res starts at 0, negative values never win. Strings holding values 3 and 7, then
        /// nothing, then 5, give 7.
        /// </summary>
        public int GetMaxValueFromRawHeatDataList(List<string> heatDataList)
        {
            int res = 0;
            foreach (var h in heatDataList)
            {
                if (!string.IsNullOrEmpty(h))
                {
                    List<RawHeatmapDataViewModel> thisResult = JsonConvert.DeserializeObject<List<RawHeatmapDataViewModel>>(h);
                    thisResult = thisResult.OrderByDescending(o => o.value).ToList();
                    res = (thisResult.Count > 0 && thisResult.First().value > res) ? thisResult.First().value : res;
                }
            }
            return res;
        }

        /// <summary>
        /// Parses one JSON array and returns its largest value, or 0 when the string is null or
        /// empty or the array has no points. Unlike the list version, this can return a negative
        /// value if every point is negative.
        /// </summary>
        public int GetMaxValueFromRawHeatData(string heatData)
        {
            int res = 0;
            if (!string.IsNullOrEmpty(heatData))
            {
                List<RawHeatmapDataViewModel> result = JsonConvert.DeserializeObject<List<RawHeatmapDataViewModel>>(heatData);
                result = result.OrderByDescending(o => o.value).ToList();
                res = (result.Count > 0) ? result.First().value : 0;
            }
            return res;
        }

        /// <summary>
        /// Groups by hour of day only, so the same hour on different dates merges. 09:00 entries
        /// with maxima 4 and 9 give one entry of 9, which carries the first entry's date and time.
        /// Groups keep the order in which each hour first appears.
        /// </summary>
        public List<HourlyMaxHeatmapValue> GetBranchMaxHourlyHeatValue(List<HourlyMaxHeatmapValue> branchHourlyDataList)
        {
            List<HourlyMaxHeatmapValue> hourlyMaxResult = new List<HourlyMaxHeatmapValue>();
            hourlyMaxResult = branchHourlyDataList.GroupBy(g => g.ThisHourDateTime.Hour).Select(s => new HourlyMaxHeatmapValue()
            {
                ThisHourDateTime = s.FirstOrDefault().ThisHourDateTime,
                ThisHourDateTimeString = s.FirstOrDefault().ThisHourDateTime.ToString("HH:mm:ss"),
                MaxValue = s.Max(v => v.MaxValue)
            })
                .ToList();
            return hourlyMaxResult;
        }

        public List<WeeklyMaxHeatmapValue> GetBranchMaxWeeklyHeatValue(List<WeeklyMaxHeatmapValue> branchWeeklyDataList)
        {
            List<WeeklyMaxHeatmapValue> weeklyMaxResult = new List<WeeklyMaxHeatmapValue>();
            // Groups by calendar date and keeps the highest MaxValue of each date. The string
            // still uses "HH:mm:ss", so it shows the time of day of the group's first entry, not
            // its date.
            weeklyMaxResult = branchWeeklyDataList.GroupBy(g => g.ThisHourDateTime.Date).Select(s => new WeeklyMaxHeatmapValue()
            {
                ThisHourDateTime = s.FirstOrDefault().ThisHourDateTime,
                ThisHourDateTimeString = s.FirstOrDefault().ThisHourDateTime.ToString("HH:mm:ss"),
                MaxValue = s.Max(v => v.MaxValue)
            })
                .ToList();
            return weeklyMaxResult;
        }
    }
}
