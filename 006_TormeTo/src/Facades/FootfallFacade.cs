using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Facades
{
    /// <summary>
    /// The footfall queries of the site-device pages (FensaTixController's footfallFacade and
    /// FFManager), each handed on to the application's services in the container.
    /// </summary>
    public class FootfallFacade
    {
        private static T Service<T>() where T : class => MvcApplication.container.GetInstance<T>();

        public FFBranchFloor GetBranchFloorByOrder(long order) => Service<IFFBranchFloorService>().GetFFBranchFloor(f => f.Order == order);

        /// <summary>The recording schedules on the days of the given calendar events.</summary>
        public IEnumerable<FFVideoSchedule> GetVideoScheduleListIn(List<long> eventIds) => SchedulesOn(new CalendarFacade().GetEvents(e => eventIds.Contains(e.ID)));

        /// <summary>The recording schedules on the days of the calendar events of that name.</summary>
        public List<FFVideoSchedule> GetVideoScheduleListByEvent(string eventName) => SchedulesOn(new CalendarFacade().GetEvents(e => e.EventName == eventName));

        private static List<FFVideoSchedule> SchedulesOn(List<FFCalendarEvent> events)
        {
            var days = events.Select(e => e.Date.Date).Distinct().ToList();
            if (days.Count == 0) return new List<FFVideoSchedule>();
            DateTime first = days.Min(), end = days.Max().AddDays(1);
            return Service<IFFVideoScheduleService>().GetVideoScheduleList(v => v.ScheduleDateTime >= first && v.ScheduleDateTime < end)
                .Where(v => days.Contains(v.ScheduleDateTime.Date)).ToList();
        }

        /// <summary>The first camera of the branch.</summary>
        public FFCamera GetCameraInfo(string branchCode) => Service<IFFCameraService>().GetCamera(c => c.BranchCode == branchCode);

        /// <summary>The health checks stamped with the branch's code, newest first; null when there are none.</summary>
        public List<FFCounterCameraHCViewModel> GetLastHC(string branchCode)
        {
            var checks = Service<IFFCcHealthChecksService>().GetHealthChecks(h => h.Code == branchCode).OrderByDescending(h => h.Timestamp)
                .Select(h => Mapper.Map<FFCounterCameraHCViewModel>(h)).ToList();
            return checks.Count > 0 ? checks : null;
        }

        public List<FFCamera> ListActiveCameras() => Service<IFFCameraService>().GetCameras(c => c.CameraStatus == 1).ToList();

        public List<FFCamera> ListCamerasByBranchId(long branchId) => Service<IFFCameraService>().GetAllCamerasByBranchId(branchId).ToList();

        /// <summary>The branch's active cameras allocated by the given day (yyyy-MM-dd).</summary>
        public List<FFCamera> GetCamerasByBranches(string branchId, string date)
        {
            long id = Convert.ToInt64(branchId);
            DateTime dayEnd = Convert.ToDateTime(date).AddDays(1);
            return Service<IFFCameraService>().GetCameras(c => c.BranchId == id && c.CameraStatus == 1 && c.AllocationDateTime < dayEnd).ToList();
        }

        public List<FFBranchFloor> GetBranchFloorsByCamera(List<FFCamera> cameras)
        {
            var branchIds = cameras.Select(c => c.BranchId).Distinct().ToList();
            return Service<IFFBranchFloorService>().GetMany(f => branchIds.Contains(f.BranchId));
        }

        public FFCamera GetCameraByManualZoneIDandSiteOrder(string manualZoneID, long siteFloorOrder) =>
            Service<IFFCameraService>().GetCamera(c => c.ManualZoneID == manualZoneID && c.SiteFloorOrder == siteFloorOrder);

        /// <summary>
        /// Each camera's traffic for each hour (0 to 23) of the day, camera after camera: the mean of
        /// in and out where both are counted, else the one that is.
        /// </summary>
        public List<CounterHourlyAverageViewModel> gethourlyAverageTrafficForBranchByDatePeriod(List<long> cameraIds, DateTime date)
        {
            var day = date.Date;
            var values = Service<IFFCameraHourlyValueService>().GetCameraHourlyValues(cameraIds, day, day.AddDays(1));
            var zones = Service<IFFCameraService>().GetCameras(c => cameraIds.Contains(c.ID)).ToDictionary(c => c.ID, c => c.ManualZoneID);
            return cameraIds.SelectMany(id => Enumerable.Range(0, 24).Select(h =>
            {
                var hour = values.Where(v => v.CameraId == id && v.ValueDateTime.Hour == h).ToList();
                int valueIn = hour.Sum(v => v.ValueIn), valueOut = hour.Sum(v => v.ValueOut);
                return new CounterHourlyAverageViewModel
                {
                    CameraID = id,
                    ManualZoneID = zones.ContainsKey(id) ? zones[id] : null,
                    ValueDateTime = day.AddHours(h),
                    AverageValue = valueIn != 0 && valueOut != 0 ? (valueIn + valueOut) / 2 : valueIn != 0 ? valueIn : valueOut
                };
            })).ToList();
        }

        public List<FFBranchSummaryDailyReport> dailyAverageTrafficForBranchSummaryByDatePeriod(long branchId, DateTime start, DateTime end)
        {
            long from = start.ConvertToTimestamp(), to = end.ConvertToTimestamp();
            return Service<IFFBranchSummaryDailyReportService>().GetMany(r => r.BranchId == branchId && r.Date >= from && r.Date <= to);
        }

        /// <summary>Today's in and out of every active camera.</summary>
        public List<SummaryDailyVM> GetCamerasDailyReport()
        {
            var cameras = ListActiveCameras();
            var today = DateTime.Today;
            var values = Service<IFFCameraHourlyValueService>().GetCameraHourlyValues(cameras.Select(c => c.ID).ToList(), today, today.AddDays(1));
            return cameras.Select(c => new SummaryDailyVM
            {
                Date = today.ConvertToTimestamp(),
                CameraId = c.ID,
                CameraName = c.CameraName,
                BranchId = c.BranchId,
                BranchCode = c.BranchCode,
                BranchName = c.BranchName,
                ValueIn = values.Where(v => v.CameraId == c.ID).Sum(v => v.ValueIn),
                ValueOut = values.Where(v => v.CameraId == c.ID).Sum(v => v.ValueOut)
            }).ToList();
        }

        /// <summary>The camera's hourly heat map rows between two timestamps, under its zone.</summary>
        public List<SummaryHourlyVM> GetHeatMapReportByCameraWithManualZoneIDGroup(long cameraId, string manualZoneID, long start, long end)
        {
            var rows = Service<IFFCameraHeatValueService>().GetCounterHeatmapHourlyData(cameraId, start.ConvertToDateTime(), end.ConvertToDateTime());
            rows.ForEach(r => r.ManualZoneID = manualZoneID);
            return rows;
        }
    }
}
