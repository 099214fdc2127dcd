/*
 * Builds two footfall comparisons, each returned as a two-element array of lists.
 * GetComparePrevYearFootfallByCam reads daily summaries for one camera, sums them per date and
 * then per week number, and pads and sorts both series to the same run of weeks.
 * GetLast7DaysReportData reads hourly values for every camera of a branch over a date range and
 * the same range one year earlier, and pads each series to start on a Monday. In the weekly method
 * index 0 holds the current period and index 1 the prior year; in the hourly method index 0 holds
 * last year and index 1 the current range.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Globalization;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public List<FFCameraCountingValueWeekViewModel>[] GetComparePrevYearFootfallByCam(long cameraId)
        {
            // The week number depends on the current thread culture's calendar, combined with a
            // fixed rule of the first four-day week starting on Monday.
            Calendar cal = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;
            CalendarWeekRule emyCWR = CalendarWeekRule.FirstFourDayWeek;
            DayOfWeek emyFirstDOW = DayOfWeek.Monday;

            List<FFCameraCountingValueWeekViewModel>[] reportList = new List<FFCameraCountingValueWeekViewModel>[2];
            reportList[0] = new List<FFCameraCountingValueWeekViewModel>();
            reportList[1] = new List<FFCameraCountingValueWeekViewModel>();
            // Cameras are filtered by exact ID, so ids holds only rows matching cameraId and is
            // empty when none match.
            var cameras = ffCameraService.GetCameras(c => c.ID == cameraId).ToList();
            List<long> ids = new List<long>();
            foreach (var item in cameras)
            {
                ids.Add(item.ID);
            }
            DateTime firstDayOfWeek;
            DateTime lastDayOfWeek;
            if (MyHelper.CompanyName == "Valraro")
            {
                // When MyHelper.CompanyName matches this special case, the period starts from the
                // most recent 14 June instead of 1 January.
                var financeWeekDate = new DateTime(DateTime.Now.Year, 6, 14);
                if (DateTime.Now < financeWeekDate)
                    financeWeekDate = financeWeekDate.AddYears(-1);
                var financeDaysDiff = DateTime.Now - financeWeekDate;

                // Subtracting the elapsed span from today lands on the most recent 14 June, for
                // example the previous June when the method runs in March.
                firstDayOfWeek = DateTime.Now.Date.AddDays(-financeDaysDiff.TotalDays);
                lastDayOfWeek = DateTime.Now.Date.AddDays(-1);
            }
            else
            {
                // For example, DayOfYear 40 means AddDays(-39), which gives 1 January of the
                // current year; the period ends yesterday, so today is never counted.
                firstDayOfWeek = DateTime.Now.Date.AddDays(-DateTime.Now.DayOfYear + 1);
                lastDayOfWeek = DateTime.Now.Date.AddDays(-1);
            }
            var lite = ffReportSummaryDailyService.GetCountingLite(ids, firstDayOfWeek, lastDayOfWeek);
            // The prior-year series covers the full year before the period start, from
            // firstDayOfWeek minus one year up to the day before firstDayOfWeek. It does not cover
            // only the matching elapsed part of that year.
            var lastYearLite = ffReportSummaryDailyService.GetCountingLite(ids, firstDayOfWeek.AddYears(-1), firstDayOfWeek.AddDays(-1));

            // Rows from all cameras on the same date collapse into one, with In, Out and
            // OutsideTraffic summed. The camera, branch and company IDs are taken from the first
            // row of each group.
            lite = lite.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM()
            {
                CameraId = s.First().CameraId,
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).ToList();

            lastYearLite = lastYearLite.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM()
            {
                CameraId = s.First().CameraId,
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).ToList();

            foreach (var item in lite)
            {
                var date = Utility.ConvertToDateTime(item.Date);
                int week = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                    // This company numbers weeks with Utility.CustomWeek instead of the calendar
                    // rule. Its weeks are not remapped for January.
                    week = Utility.CustomWeek(date, 6);
                }
                else
                {
                    week = cal.GetWeekOfYear(date, emyCWR, emyFirstDOW);
                    // Under FirstFourDayWeek, the first days of January can get week 52 or 53 of
                    // the previous year. Such days are forced into week 1 so they do not mix with
                    // December totals.
                    if (date.Month == 1 && week > 50)
                        week = 1;
                }
                // Days that map to the same week number add into one entry, so each week appears
                // at most once per series.
                var existWeek = reportList[0].Find(f => f.Week == week);
                if (existWeek == null)
                {
                    FFCameraCountingValueWeekViewModel model = new FFCameraCountingValueWeekViewModel();
                    model.Week = week;
                    model.ValueIn = item.ValueIn;
                    model.ValueOut = item.ValueOut;
                    reportList[0].Add(model);
                }
                else
                {
                    existWeek.ValueIn += item.ValueIn;
                    existWeek.ValueOut += item.ValueOut;
                }
            }

            foreach (var item in lastYearLite)
            {
                var date = Utility.ConvertToDateTime(item.Date);
                int week = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                    // This applies the same week numbering as the current-period loop, so entries
                    // for the same week line up across both series.
                    week = Utility.CustomWeek(date, 6);
                }
                else
                {
                    week = cal.GetWeekOfYear(date, emyCWR, emyFirstDOW);
                    if (date.Month == 1 && week > 50)
                        week = 1;
                }
                var existWeek = reportList[1].Find(f => f.Week == week);
                if (existWeek == null)
                {
                    FFCameraCountingValueWeekViewModel model = new FFCameraCountingValueWeekViewModel();
                    model.Week = week;
                    model.ValueIn = item.ValueIn;
                    model.ValueOut = item.ValueOut;
                    reportList[1].Add(model);
                }
                else
                {
                    existWeek.ValueIn += item.ValueIn;
                    existWeek.ValueOut += item.ValueOut;
                }
            }
            // Any week from 1 up to the week number of 31 December of the current year that has no
            // data gets a zero entry. The bound is re-evaluated on each pass and is the same for
            // both series.
            for (int i = 1; i <= cal.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), emyCWR, emyFirstDOW); i++)
            {
                var existWeek = reportList[0].Find(f => f.Week == i);
                if (existWeek != null)
                    continue;
                reportList[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            for (int i = 1; i <= cal.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), emyCWR, emyFirstDOW); i++)
            {
                var existWeek = reportList[1].Find(f => f.Week == i);
                if (existWeek != null)
                    continue;
                reportList[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            // Sorting by week after padding makes position i in both lists refer to the same week,
            // because both lists span the same week range.
            reportList[0] = reportList[0].OrderBy(o => o.Week).ToList();
            reportList[1] = reportList[1].OrderBy(o => o.Week).ToList();
            return reportList;
        }

        public List<FFCameraCountingValueDayViewModel>[] GetLast7DaysReportData(long branchId, DateTime startDate, DateTime endDate)
        {
            // The caller's endDate is inclusive; adding a day lets the queries below use a strict
            // less-than test and still include every hour of the last day.
            endDate = endDate.AddDays(1);

            var cameras = GetAllCamerasByBranchId(branchId);

            var ids = new List<long>();
            foreach (var item in cameras)
            {
                ids.Add(item.ID);
            }

            DateTime lastYearStartDate = startDate.AddYears(-1);
            DateTime lastYearEndDate = endDate.AddYears(-1);

            // Each query's hourly rows for all branch cameras are kept one per row without summing
            // across cameras, and are ordered by timestamp.
            var reportList = ffCameraHourlyValueService.GetCameraHourlyValues(c => ids.Contains(c.CameraId) && c.ValueDateTime >= lastYearStartDate && c.ValueDateTime < lastYearEndDate)
                .Select(s => new FFWifiFootfallCounting() { ValueDateTime = s.ValueDateTime, ValueIn = s.ValueIn, ValueOut = s.ValueOut }).OrderBy(o => o.ValueDateTime).ToList();

            var currentReportList = ffCameraHourlyValueService.GetCameraHourlyValues(c => ids.Contains(c.CameraId) && c.ValueDateTime >= startDate && c.ValueDateTime < endDate)
               .Select(s => new FFWifiFootfallCounting() { ValueDateTime = s.ValueDateTime, ValueIn = s.ValueIn, ValueOut = s.ValueOut }).OrderBy(o => o.ValueDateTime).ToList();

            List<FFCameraCountingValueDayViewModel>[] reportViewList = new List<FFCameraCountingValueDayViewModel>[2];
            reportViewList[0] = new List<FFCameraCountingValueDayViewModel>();
            reportViewList[1] = new List<FFCameraCountingValueDayViewModel>();
            // Blank slots are inserted so the series starts on a Monday, at 24 per day skipped.
            // For example, a first row on Wednesday (value 3) adds 24 × 2 = 48 blanks. Sunday has
            // value 0, so a series starting on Sunday gets no padding.
            if (reportList.Count > 0 && reportList.First().ValueDateTime.DayOfWeek > DayOfWeek.Monday)
            {
                for (int i = 0; i < 24 * ((int)reportList.First().ValueDateTime.DayOfWeek - 1); i++)
                {
                    reportViewList[0].Add(new FFCameraCountingValueDayViewModel() { ValueIn = 0, ValueOut = 0, Date = "" });
                }
            }

            if (currentReportList.Count > 0 && currentReportList.First().ValueDateTime.DayOfWeek > DayOfWeek.Monday)
            {
                for (int i = 0; i < 24 * ((int)currentReportList.First().ValueDateTime.DayOfWeek - 1); i++)
                {
                    reportViewList[1].Add(new FFCameraCountingValueDayViewModel() { ValueIn = 0, ValueOut = 0, Date = "" });
                }
            }

            foreach (FFWifiFootfallCounting lastCounting in reportList)
            {
                // The timestamp is turned into a fixed-width yyyy-MM-dd HH:mm:ss string, which the
                // sort below relies on.
                FFCameraCountingValueDayViewModel model = new FFCameraCountingValueDayViewModel()
                {
                    ValueIn = lastCounting.ValueIn,
                    ValueOut = lastCounting.ValueOut,
                    Date = lastCounting.ValueDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                };
                reportViewList[0].Add(model);
            }

            foreach (FFWifiFootfallCounting currentCounting in currentReportList)
            {
                FFCameraCountingValueDayViewModel model = new FFCameraCountingValueDayViewModel()
                {
                    ValueIn = currentCounting.ValueIn,
                    ValueOut = currentCounting.ValueOut,
                    Date = currentCounting.ValueDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                };
                reportViewList[1].Add(model);
            }

            // The format sorts as text in time order, and the empty Date of padding entries sorts
            // before any timestamp. This keeps the blank slots at the front of each list.
            reportViewList[0] = reportViewList[0].OrderBy(o => o.Date).ToList();
            reportViewList[1] = reportViewList[1].OrderBy(o => o.Date).ToList();
            return reportViewList;
        }
    }
}
