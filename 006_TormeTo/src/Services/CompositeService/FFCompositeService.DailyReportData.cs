/*
 * Builds per-day visitor counting lists for a set of cameras over the range from start up to but
 * not including end, as part of the FFCompositeService class. AnalyticReportDataByDay reads hourly
 * camera values through the injected services and sums them per date. The two export methods
 * instead read per-camera daily summary rows from ffReportSummaryDailyRepository, using timestamps
 * made by Utility.ConvertToTimestamp. Each method then walks the range one day at a time and adds
 * a zero-valued row for any date it does not find, so callers get a row per day even where nothing
 * was recorded. Results pass through the static AutoMapper.Mapper, which needs maps for these
 * types configured beforehand.
 */
using System.Collections.Generic;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Linq;
using System.Net.Mail;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Helper;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns one row per calendar date with the summed in, out and outside-traffic counts of
        /// all given cameras, with missing dates filled by zero rows and the list sorted by date.
        /// </summary>
        public List<FFCameraCountingValueDayViewModel> AnalyticReportDataByDay(List<long> ids, DateTime start, DateTime end)
        {

            List<FFBranchOperatingHourViewModel> listBranchOpHour = new List<FFBranchOperatingHourViewModel>();
            // For each camera id, looks up the camera and appends its branch's operating-hour
            // entries to one shared list.
            foreach (var camId in ids)
            {
                var cam = ffCameraService.GetCameraById(camId);
                listBranchOpHour.AddRange(ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(cam.BranchId));
            }
            List<FFCameraHourlyValue> _listFlagCameraReport = new List<FFCameraHourlyValue>();
            // Fetches every hourly reading of the given cameras whose time lies in the half-open
            // range from start to end; both grouped lists below are built from this set.
            var dataAll = ffCameraHourlyValueService.GetCounting(c => ids.Contains(c.CameraId) && c.ValueDateTime >= start &&
            c.ValueDateTime < end);
            foreach (var op in listBranchOpHour)
            {
                // A branch entry whose start or end hour is 0 is treated as open all day.
                // Otherwise readings are kept by hour only, ignoring minutes, so 9:00 to 17:30
                // lets hours 9 through 17 inclusive pass.
                if (op.StartTime.Hour != 0 && op.EndTime.Hour != 0)
                {
                    // Readings must also match the entry's Day value, and entries flagged as a day
                    // off add nothing.
                    _listFlagCameraReport.AddRange(
                  dataAll.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= op.StartTime.Hour && v.ValueDateTime.Hour <= op.EndTime.Hour && op.isDayOff == false));
                }
                else
                {
                    _listFlagCameraReport.AddRange(
                    dataAll.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= 0 && v.ValueDateTime.Hour <= 23 && op.isDayOff == false));
                }
            }

            // Sums the hour-filtered readings per calendar date; the key is the date at midnight,
            // and Day is taken from the first reading of the group.
            var list1 = _listFlagCameraReport.GroupBy(w => w.ValueDateTime.Date).Select(s => new FFCameraHourlyValue
            {
                ValueIn = s.Sum(w => w.ValueIn),
                ValueOut = s.Sum(w => w.ValueOut),
                OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                ValueDateTime = s.First().ValueDateTime.Date,
                Day = s.First().Day
            }).ToList();

            // Adds a zero row for each day of the range that has no grouped row. The match is
            // exact DateTime equality against midnight keys, so existing rows are found only when
            // start itself is at midnight. Day uses DayOfWeek, where Sunday is 0.
            for (DateTime date = start; date < end; date = date.AddDays(1))
            {
                var findItem = list1.Find(w => w.ValueDateTime == date);
                if (findItem == null)
                {
                    var item = new FFCameraHourlyValue
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        ValueDateTime = date,
                        OutsideTraffic = 0,
                        Day = (int)date.DayOfWeek
                    };
                    list1.Add(item);
                }
            }

            // Does the same per-date summing over all readings, without the operating-hour filter;
            // this is the list the method returns.
            var list2 = dataAll.GroupBy(w => w.ValueDateTime.Date).Select(s => new FFCameraHourlyValue
            {
                ValueIn = s.Sum(w => w.ValueIn),
                ValueOut = s.Sum(w => w.ValueOut),
                OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                ValueDateTime = s.First().ValueDateTime.Date,
                Day = s.First().Day
            }).ToList();

            for (DateTime date = start; date < end; date = date.AddDays(1))
            {
                var findItem = list2.Find(w => w.ValueDateTime == date);
                if (findItem == null)
                {
                    var item = new FFCameraHourlyValue
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        ValueDateTime = date,
                        OutsideTraffic = 0,
                        Day = (int)date.DayOfWeek
                    };
                    list2.Add(item);
                }
            }

            // Gap rows were appended at the end, so sorting puts each list back in date order.
            list1 = list1.OrderBy(o => o.ValueDateTime).ToList();
            list2 = list2.OrderBy(o => o.ValueDateTime).ToList();


            // Maps the unfiltered daily totals to the view model type through the static
            // AutoMapper configuration.
            var result = AutoMapper.Mapper.Map<List<FFCameraCountingValueDayViewModel>>(list2);

            return result;
        }
        /// <summary>
        /// Returns daily summary rows combined per branch and date, including scaled new and
        /// returning visitor estimates, with zero rows for dates that have no data at all.
        /// </summary>
        public List<SummaryDailyVM> AnalyticReportDataByDayinExport(List<long> ids, DateTime start, DateTime end)
        {

            var startTimeStamp = Utility.ConvertToTimestamp(start);
            // The end timestamp is taken one day past end, while the gap-filling loop below still
            // stops before end.
            var endTimeStamp = Utility.ConvertToTimestamp(end.AddDays(1));

            var datalistBy3 = ffReportSummaryDailyRepository.GetCountingLite(ids, startTimeStamp, endTimeStamp);
            var datalistBy4 = datalistBy3.Select(s => new SummaryDailyVM
            {
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                Date = s.Date,
                ValueDateTime = Utility.ConvertToDateTime(s.Date),
                TurnInRate = s.TurnInRate,
                AverageVisitDuration = s.AverageVisitDuration,
                NewCustomer = s.NewCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                MonthlyCustomer = s.MonthlyCustomer,
                CameraName = s.CameraName,
                CameraId = s.CameraId,
                BranchId = s.BranchId,
                BranchName = s.BranchName,

            }).ToList();
            // Sums every count per branch and date, including TurnInRate and AverageVisitDuration.
            // RealNewCustomer and RealReturningCustomer split ValueIn by the share of new versus
            // weekly plus monthly customers, rounded to whole numbers with Math.Round's default
            // to-even rule. For example, ValueIn 200, New 30, Weekly 10 and Monthly 10 give
            // 200*30/50 = 120 and 200*20/50 = 80. When the three customer counts sum to 0, both
            // are 0 instead of dividing by zero.
            var list1 = datalistBy4.GroupBy(g => new { g.BranchId, g.ValueDateTime }).Select(s => new SummaryDailyVM
            {
                ValueIn = s.Sum(w => w.ValueIn),
                ValueOut = s.Sum(w => w.ValueOut),
                Date = s.First().Date,
                OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                TurnInRate = s.Sum(w => w.TurnInRate),
                ValueDateTime = s.First().ValueDateTime.Date,
                AverageVisitDuration = s.Sum(w => w.AverageVisitDuration),
                NewCustomer = s.Sum(w => w.NewCustomer),
                ReturningCustomer = s.Sum(w => w.WeeklyCustomer) + s.Sum(w => w.MonthlyCustomer),
                CameraName = s.First().CameraName,
                CameraId = s.First().CameraId,
                BranchId = s.First().BranchId,
                BranchName = s.First().BranchName,
                WeeklyCustomer = s.Sum(w => w.WeeklyCustomer),
                MonthlyCustomer = s.Sum(w => w.MonthlyCustomer),
                RealNewCustomer = s.Sum(a => a.NewCustomer) + s.Sum(b => b.WeeklyCustomer) + s.Sum(c => c.MonthlyCustomer) == 0 ? 0 : Math.Round((double)s.Sum(w => w.ValueIn)  * s.Sum(v => v.NewCustomer )/ ( s.Sum(x => x.WeeklyCustomer) + s.Sum(y => y.MonthlyCustomer) + s.Sum(z => z.NewCustomer)),0)  ,
                RealReturningCustomer = s.Sum(a => a.NewCustomer) + s.Sum(b => b.WeeklyCustomer) + s.Sum(c => c.MonthlyCustomer) == 0 ? 0 : Math.Round((double)s.Sum(w => w.ValueIn) * (s.Sum(x => x.WeeklyCustomer) + s.Sum(y => y.MonthlyCustomer)) / (s.Sum(x => x.WeeklyCustomer) + s.Sum(y => y.MonthlyCustomer) + s.Sum(z => z.NewCustomer)),0) 
            }).ToList();



            // A date counts as present if any branch has a row on it. A placeholder with BranchId
            // 0 and empty names is added only when no branch reported that day, and its Date is
            // left at its default.
            for (DateTime date = start; date < end; date = date.AddDays(1))
            {
                var findItem = list1.Find(w => w.ValueDateTime == date);

                if (findItem == null)
                {
                    var item = new SummaryDailyVM
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        ValueDateTime = date,
                        OutsideTraffic = 0,
                        TurnInRate = 0,
                        AverageVisitDuration = 0,
                        NewCustomer = 0,
                        ReturningCustomer = 0,
                        CameraName = "",
                        CameraId = 0,
                        BranchId = 0,
                        BranchName = "",
                    };
                    list1.Add(item);
                }
            }
            // Sorts by date only; since OrderBy is stable, rows of different branches on the same
            // day keep their grouping order.
            list1 = list1.OrderBy(o => o.ValueDateTime).ToList();

            // Mapping SummaryDailyVM onto itself yields a new list of view models from the static
            // mapper.
            var result = AutoMapper.Mapper.Map<List<SummaryDailyVM>>(list1);
            return result;
        }

        /// <summary>
        /// Returns the daily summary rows per camera without merging, with ReturningCustomer as
        /// weekly plus monthly, zero rows for missing dates, and the list ordered by camera name.
        /// </summary>
        public List<SummaryDailyVM> AutoSchedulerforFTPWeeklyReport(List<long> ids, DateTime start, DateTime end)
        {
            var startTimeStamp = Utility.ConvertToTimestamp(start);
            // As in the export method, the query reaches one day past end.
            var endTimeStamp = Utility.ConvertToTimestamp(end.AddDays(1));



            var datalistBy3 = ffReportSummaryDailyRepository.GetCountingLite(ids, startTimeStamp, endTimeStamp);
            var datalistBy4 = datalistBy3.Select(s => new SummaryDailyVM
            {
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                Date = s.Date,
                ValueDateTime = Utility.ConvertToDateTime(s.Date),
                TurnInRate = s.TurnInRate,
                AverageVisitDuration = s.AverageVisitDuration,
                ReturningCustomer = s.WeeklyCustomer + s.MonthlyCustomer,
                NewCustomer = s.NewCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                MonthlyCustomer = s.MonthlyCustomer,
                CameraName = s.CameraName,
                CameraId = s.CameraId,
                BranchId = s.BranchId,

            }).ToList();


            // list1 is the same list object as datalistBy4, so placeholder rows are added to it
            // directly.
            var list1 = datalistBy4;


            for (DateTime date = start; date < end; date = date.AddDays(1))
            {


                // A row from any camera on this date counts as present. BranchName is never set in
                // this method, in either mapped or placeholder rows.
                var findItem = list1.Find(w => w.ValueDateTime == date);

                if (findItem == null)
                {
                    var item = new SummaryDailyVM
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        ValueDateTime = date,
                        OutsideTraffic = 0,
                        TurnInRate = 0,
                        AverageVisitDuration = 0,
                        NewCustomer = 0,
                        ReturningCustomer = 0,
                        CameraName = "",
                        CameraId = 0,
                        BranchId = 0,
                    };
                    list1.Add(item);
                }
                // The list is re-sorted by CameraName after each day, so the final order is by
                // camera name, with empty-named placeholders first. If start is not before end,
                // the loop never runs and the rows stay in repository order.
                list1 = list1.OrderBy(o => o.CameraName).ToList();
            }
            // Copies the rows into a new list through the static mapper.
            return AutoMapper.Mapper.Map<List<SummaryDailyVM>>(list1);

        } // AutoSchedulerforFTPWeeklyReport
    }
}
