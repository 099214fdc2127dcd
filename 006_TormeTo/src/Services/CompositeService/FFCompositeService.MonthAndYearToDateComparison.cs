/*
 * Builds two week-by-week series of people-counting totals for one branch: one for the current
 * period and one for the same span a year earlier, so they can be compared side by side. Both
 * public methods follow the same path. They collect the branch's camera ids, pick a date window,
 * and fetch daily summaries for it and for the window shifted back one year. They then merge rows
 * per date and sum them into week buckets. Each series is padded with zero weeks up to the last
 * week of the current year and sorted by week number. The two methods differ only in the default
 * window start: the first of the current month or the first of January.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Helper;


namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns a two-element array: index 0 holds the current month-to-date weeks and index 1
        /// the matching weeks from a year earlier. Outside the company-name branch below, the
        /// startDate argument is not read and the window starts on the first of the current month.
        /// </summary>
        public List<FFCameraCountingValueWeekViewModel>[] CompareGetDailyCountingMTD(long branchId, DateTime startDate, DateTime endDate)
        {
            // One day is added so that the end date itself falls inside the fetched range; an
            // endDate of 10 March becomes 11 March.
            endDate = endDate.AddDays(1);
            // Week numbers come from the current thread culture's calendar. Weeks start on Monday,
            // and week 1 is the first week with at least four days in the new year.
            var calendar = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;
            var rule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
            var firstDayOfWeek = DayOfWeek.Monday;
            List<FFCameraCountingValueWeekViewModel>[] data = new List<FFCameraCountingValueWeekViewModel>[2];
            data[0] = new List<FFCameraCountingValueWeekViewModel>();
            data[1] = new List<FFCameraCountingValueWeekViewModel>();

            // Every camera of the branch contributes to the totals; only their ids are passed on
            // to the counting query.
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var cameraIds = new List<long>();

            foreach (var camera in cameras)
            {
                cameraIds.Add(camera.ID);
            }
            int month;
            DateTime startDateTemp;
            DateTime endDateTemp;

            DateTime lastYearStart;
            DateTime lastYearEnd;
            var year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            // Under this company name, the window is derived from the requested start but ends
            // yesterday. Trace: with now at 15 March 2024 14:00 and startDate at 1 March 00:00,
            // the range is 14.58 days. startDateTemp becomes 15 March 00:00 minus that, which is
            // 29 February 10:00, and endDateTemp is 14 March.
            if (MyHelper.CompanyName == "Valraro")
            {
                var daysRange = (DateTime.Now - startDate);
                startDateTemp = DateTime.Now.Date.AddDays(-daysRange.TotalDays);
                endDateTemp = DateTime.Now.Date.AddDays(-1);
            }
            else
            {
                // Other companies get month-to-date: from the first of the current month up to the
                // adjusted endDate, which comes from the caller and is not clamped to this month.
                startDateTemp = new DateTime(year, month, 1);
                endDateTemp = endDate;
            }
            // The comparison window covers the same dates one year earlier; AddYears maps 29
            // February to 28 February.
            lastYearStart = startDateTemp.AddYears(-1);
            lastYearEnd = endDateTemp.AddYears(-1);

            // inCounting holds the current window and outCounting the prior-year window. The names
            // do not mean entry and exit traffic, since both lists carry ValueIn and ValueOut.
            List<FFReportSummaryDaily> inCounting = ffReportSummaryDailyService.GetCounting(cameraIds, startDateTemp, endDateTemp);
            List<FFReportSummaryDaily> outCounting = ffReportSummaryDailyService.GetCounting(cameraIds, lastYearStart, lastYearEnd);

            // Rows sharing a date, such as rows from different cameras, are merged into one daily
            // total. Branch and company ids are taken from the first row of each group, and the
            // sums add ValueIn, ValueOut and OutsideTraffic separately.
            inCounting = inCounting.GroupBy(g => new { g.Date }).Select(s => new FFReportSummaryDaily
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();
            outCounting = outCounting.GroupBy(g => new { g.Date }).Select(s => new FFReportSummaryDaily
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();
            // Each daily total is added into the bucket for its week, so data[0] ends with one
            // entry per week that had data. The Date kept on a bucket is the first day seen for
            // that week, in the order the grouped list returns them.
            foreach (var item in inCounting)
            {
                var date = Utility.ConvertToDateTime(item.Date);
                int week = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                    // For this company name, the week comes from Utility.CustomWeek with the
                    // argument 6 instead of from the culture calendar.
                    week = Utility.CustomWeek(date, 6);
                }
                else
                {
                    week = calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
                }

                // Find scans the list linearly and returns null when no bucket exists yet for this
                // week, which starts a new one.
                var check = data[0].Find(f => f.Week == week);
                if (check == null)
                {
                    data[0].Add(new FFCameraCountingValueWeekViewModel
                    {
                        Week = week,
                        Date = Convert.ToString(date),
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut
                    });
                }
                else
                {
                    check.ValueIn += item.ValueIn;
                    check.ValueOut += item.ValueOut;
                }
            }

            // Same bucketing for the prior-year rows into data[1], except that these buckets get
            // no Date.
            foreach (var item in outCounting)
            {
                var date = Utility.ConvertToDateTime(item.Date);
                int week = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                    week = Utility.CustomWeek(date, 6);
                }
                else
                {
                    week = calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
                }

                var check = data[1].Find(f => f.Week == week);
                if (check == null)
                {
                    data[1].Add(new FFCameraCountingValueWeekViewModel
                    {
                        Week = week,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut
                    });
                }
                else
                {
                    check.ValueIn += item.ValueIn;
                    check.ValueOut += item.ValueOut;
                }
            }

            // Adds a zero entry for every week from 1 to the week of 31 December of the current
            // year that has no data, so both series cover the same week numbers. The upper bound
            // is recomputed on each iteration and uses the current year even for the prior-year
            // list.
            for (int i = 1; i <= calendar.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), rule, firstDayOfWeek); i++)
            {
                var check = data[0].Find(f => f.Week == i);
                if (check == null)
                {
                    data[0].Add(new FFCameraCountingValueWeekViewModel
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        Week = i
                    });
                }
            }
            for (int i = 1; i <= calendar.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), rule, firstDayOfWeek); i++)
            {
                var check = data[1].Find(f => f.Week == i);
                if (check == null)
                {
                    data[1].Add(new FFCameraCountingValueWeekViewModel
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        Week = i
                    });
                }
            }
            // Buckets were appended in data order and the padding after them, so sorting by Week
            // is needed to give an ascending sequence that matches index for index between the two
            // lists.
            data[0] = data[0].OrderBy(o => o.Week).ToList();
            data[1] = data[1].OrderBy(o => o.Week).ToList();
            return data;
        }
        /// <summary>
        /// Year-to-date counterpart of the method above with an identical flow. It returns the
        /// current weeks at index 0 and the prior-year weeks at index 1.
        /// </summary>
        public List<FFCameraCountingValueWeekViewModel>[] CompareGetDailyCountingYTD(long branchId, DateTime startDate, DateTime endDate)
        {
            endDate = endDate.AddDays(1);
            var calendar = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;
            var rule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
            var firstDayOfWeek = DayOfWeek.Monday;
            List<FFCameraCountingValueWeekViewModel>[] data = new List<FFCameraCountingValueWeekViewModel>[2];
            data[0] = new List<FFCameraCountingValueWeekViewModel>();
            data[1] = new List<FFCameraCountingValueWeekViewModel>();

            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var cameraIds = new List<long>();

            foreach (var camera in cameras)
            {
                cameraIds.Add(camera.ID);
            }
            int month;
            DateTime startDateTemp;
            DateTime endDateTemp;

            DateTime lastYearStart;
            DateTime lastYearEnd;
            var year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            // This company-name branch produces the same window as in the month-to-date method, so
            // the result does not depend on whether month or year was requested.
            if (MyHelper.CompanyName == "Valraro")
            {
                var daysRange = (DateTime.Now - startDate);
                startDateTemp = DateTime.Now.Date.AddDays(-daysRange.TotalDays);
                endDateTemp = DateTime.Now.Date.AddDays(-1);
            }
            else
            {
                // Other companies get year-to-date: from 1 January of the current year to the
                // adjusted endDate. The prior-year window then starts on 1 January of the previous
                // year.
                startDateTemp = new DateTime(year, 1, 1);
                endDateTemp = endDate;
            }
            lastYearStart = startDateTemp.AddYears(-1);
            lastYearEnd = endDateTemp.AddYears(-1);

            // As above, the second list is the prior-year window and not outbound traffic.
            List<FFReportSummaryDaily> inCounting = ffReportSummaryDailyService.GetCounting(cameraIds, startDateTemp, endDateTemp);
            List<FFReportSummaryDaily> outCounting = ffReportSummaryDailyService.GetCounting(cameraIds, lastYearStart, lastYearEnd);

            inCounting = inCounting.GroupBy(g => new { g.Date }).Select(s => new FFReportSummaryDaily
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();
            outCounting = outCounting.GroupBy(g => new { g.Date }).Select(s => new FFReportSummaryDaily
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();
            foreach (var item in inCounting)
            {
                var date = Utility.ConvertToDateTime(item.Date);
                int week = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                    week = Utility.CustomWeek(date, 6);
                }
                else
                {
                    week = calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
                }

                var check = data[0].Find(f => f.Week == week);
                if (check == null)
                {
                    data[0].Add(new FFCameraCountingValueWeekViewModel
                    {
                        Week = week,
                        Date = Convert.ToString(date),
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut
                    });
                }
                else
                {
                    check.ValueIn += item.ValueIn;
                    check.ValueOut += item.ValueOut;
                }
            }

            foreach (var item in outCounting)
            {
                var date = Utility.ConvertToDateTime(item.Date);
                int week = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                    week = Utility.CustomWeek(date, 6);
                }
                else
                {
                    week = calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
                }

                var check = data[1].Find(f => f.Week == week);
                if (check == null)
                {
                    data[1].Add(new FFCameraCountingValueWeekViewModel
                    {
                        Week = week,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut
                    });
                }
                else
                {
                    check.ValueIn += item.ValueIn;
                    check.ValueOut += item.ValueOut;
                }
            }

            // Pads both series with zero weeks up to the current year's last week, as in the
            // month-to-date method.
            for (int i = 1; i <= calendar.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), rule, firstDayOfWeek); i++)
            {
                var check = data[0].Find(f => f.Week == i);
                if (check == null)
                {
                    data[0].Add(new FFCameraCountingValueWeekViewModel
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        Week = i
                    });
                }
            }
            for (int i = 1; i <= calendar.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), rule, firstDayOfWeek); i++)
            {
                var check = data[1].Find(f => f.Week == i);
                if (check == null)
                {
                    data[1].Add(new FFCameraCountingValueWeekViewModel
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        Week = i
                    });
                }
            }
            // Sorting puts the padded zero weeks into place among the data weeks.
            data[0] = data[0].OrderBy(o => o.Week).ToList();
            data[1] = data[1].OrderBy(o => o.Week).ToList();
            return data;
        }
    }
}
