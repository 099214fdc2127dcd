/*
 * Builds weekly visitor counts, in and out, for the current period and for the year before it, in
 * two modes: all cameras of a branch, or one camera. Both methods run the same pipeline. They work
 * out the period start, fetch daily rows for the period and for the year before it, and merge rows
 * that share a date. They then give each day a week number, sum the days into per-week entries,
 * add zero entries for weeks with no data, and sort by week. When the company name matches the
 * special value, both the period start and the week numbering switch to a mid-June basis.
 */
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {

        /// <summary>
        /// Returns a two-element array: index 0 holds the weeks from the period start up to
        /// yesterday, and index 1 holds the weeks of the year before that start. Neither list is
        /// filtered by the startDate or endDate arguments; the range comes only from the current
        /// clock and the company name.
        /// </summary>
        public List<FFCameraCountingValueWeekViewModel>[] GetAnalyticDataByWeek(long branchId, String startDate, String endDate)
        {
            // The two lists are created before any data is read, so callers get two non-null lists
            // even when the branch has no cameras or no counts.
            List<FFCameraCountingValueWeekViewModel>[] returnModel = new List<FFCameraCountingValueWeekViewModel>[2];
            returnModel[0] = new List<FFCameraCountingValueWeekViewModel>();
            returnModel[1] = new List<FFCameraCountingValueWeekViewModel>();
            // Every camera of the branch is collected so that its daily rows can be fetched with
            // one call and merged per day further down.
            List<FFCamera> listFFCamera = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();


            // Izvlacenje Id liste ff Kamera
            List<long> ffCameraIdList = new List<long>();
            // If the branch has no cameras, this ID list stays empty and the fetch is still made
            // with it.
            foreach (FFCamera c in listFFCamera)
            {
                ffCameraIdList.Add(c.ID);
            }

            DateTime start;
            // The company name picks the period start. For the special name, the time elapsed
            // since the most recent 14 June is subtracted from today's midnight. Otherwise the
            // period runs from 1 January.
            if (Helper.MyHelper.CompanyName == "Valraro")
            {
                DateTime tsStart = new DateTime(DateTime.Now.Year, 6, 14);
                // If 14 June of this year is still ahead, the basis moves back one year, so the
                // elapsed span is never negative.
                if (tsStart > DateTime.Now) tsStart = tsStart.AddYears(-1);
                TimeSpan t = (DateTime.Now - tsStart);
                // Non-Valraro companies start on 1 January instead. For Valraro, the start is
                // derived from the time elapsed since the most recent 14 June, so the week
                // numbers must come from CustomWeek with the same mid-June basis.
                start = DateTime.Now.Date.AddDays(-t.TotalDays);
            }
            else
            {
                // Subtracting DayOfYear − 1 days gives 1 January. For example, on day 45 the code
                // goes back 44 days.
                start = DateTime.Now.Date.AddDays(-DateTime.Now.DayOfYear + 1);
            }

            // The period ends at yesterday's midnight, so today's partial counts are left out.
            DateTime end = DateTime.Now.Date.AddDays(-1);

            // Prikaz podataka za trenutnu godinu
            List<SummaryDailyVM> listSummaryDaily = ffReportSummaryDailyService.GetCountingLite(ffCameraIdList, start, end);
            // The comparison range runs from one year before start up to the day before start. It
            // covers the full year that ends where the current period begins, so the two ranges
            // never overlap.
            List<SummaryDailyVM> listSummaryDalyLastYear = ffReportSummaryDailyService.GetCountingLite(ffCameraIdList, start.AddYears(-1), start.AddDays(-1));


            // Sabiranje posmatranih vrednosti po danu
            listSummaryDaily = listSummaryDaily.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM() { BranchId = s.First().BranchId, CameraId = s.First().CameraId, CompanyId = s.First().CompanyId, Date = s.First().Date, ValueIn = s.Sum(v => v.ValueIn), ValueOut = s.Sum(v => v.ValueOut), OutsideTraffic = s.Sum(v => v.OutsideTraffic) }).ToList();
            // Rows are merged per date, with in, out and outside traffic summed across cameras.
            // The IDs on each merged row come from the first row of its group and no longer
            // identify a single camera.
            listSummaryDalyLastYear = listSummaryDalyLastYear.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM() { BranchId = s.First().BranchId, CameraId = s.First().CameraId, CompanyId = s.First().CompanyId, Date = s.First().Date, ValueIn = s.Sum(v => v.ValueIn), ValueOut = s.Sum(v => v.ValueOut), OutsideTraffic = s.Sum(v => v.OutsideTraffic) }).ToList();

            foreach (SummaryDailyVM rd in listSummaryDaily)
            {
                // The stored date is turned back into a DateTime so that a week number can be
                // computed for it.
                DateTime tempDay = Helper.Utility.ConvertToDateTime(rd.Date);
                int week = 0;
                if (Helper.MyHelper.CompanyName == "Valraro")
                {
                    // This must stay in step with the Valraro start above. Otherwise days would
                    // fall into weeks that do not line up with the fiscal year.
                    week = Helper.Utility.CustomWeek(tempDay, 6);
                }
                else
                {
                    week = Helper.Utility.GetWeekOfYear(tempDay);
                    // A January day numbered 52 or higher still belongs to the previous year's
                    // last week, and it is folded into week 1. Without this, early January counts
                    // would land at the end of the series.
                    if (week >= 52 && tempDay.Month == 1) week = 1;
                }

                // A linear Find keyed on week number acts as the dictionary. The first day seen
                // for a week creates the entry, and later days in the same week add to it.
                var dictionaryElement = returnModel[0].Find(f => f.Week == week);
                if (dictionaryElement == null)
                {
                    FFCameraCountingValueWeekViewModel temp = new FFCameraCountingValueWeekViewModel();
                    temp.Week = week;
                    temp.ValueIn = rd.ValueIn;
                    temp.ValueOut = rd.ValueOut;
                    returnModel[0].Add(temp);
                }
                else
                {
                    dictionaryElement.ValueIn += rd.ValueIn;
                    dictionaryElement.ValueOut += rd.ValueOut;
                }
            }
            
            // This is the same bucketing as the loop above, applied to the previous-year rows and
            // writing into index 1. Both lists therefore use the same week numbers, which lets
            // them be compared week by week.
            foreach (SummaryDailyVM rd in listSummaryDalyLastYear)
            {
                DateTime tempDay = Helper.Utility.ConvertToDateTime(rd.Date);
                int week = 0;
                if (Helper.MyHelper.CompanyName == "Valraro")
                {
                    week = Helper.Utility.CustomWeek(tempDay, 6);
                }
                else
                {
                    week = Helper.Utility.GetWeekOfYear(tempDay);
                    if (week >= 52 && tempDay.Month == 1) week = 1;
                }
                var dictionaryElement = returnModel[1].Find(f => f.Week == week);
                if (dictionaryElement == null)
                {
                    FFCameraCountingValueWeekViewModel temp = new FFCameraCountingValueWeekViewModel();
                    temp.Week = week;
                    temp.ValueIn = rd.ValueIn;
                    temp.ValueOut = rd.ValueOut;
                    returnModel[1].Add(temp);
                }
                else
                {
                    dictionaryElement.ValueIn += rd.ValueIn;
                    dictionaryElement.ValueOut += rd.ValueOut;
                }
            }


            // Dodavanje praznih elemenata u mapu ukoliko nema elementa za pojedinačan dan
            if (returnModel[0].Find(f => f.Week == 1) == null)
                returnModel[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 1 });
            // Weeks 1 and 2 are added before the loop so they are present however the loop bound
            // works out.
            if (returnModel[0].Find(f => f.Week == 2) == null)
                returnModel[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 2 });

            // The bound is the week number the helper gives 31 December of the current year, and
            // it is used for both lists. Any week from 1 up to that number with no data gets a
            // zero entry, so the chart series has no gaps.
            for (int i = 1; i <= Helper.Utility.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31)); i++)
            {
                if (returnModel[0].Find(f => f.Week == i) == null)
                    returnModel[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            if (returnModel[1].Find(f => f.Week == 1) == null)
                returnModel[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 1 });
            if (returnModel[1].Find(f => f.Week == 2) == null)
                returnModel[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 2 });

            for (int i = 1; i <= Helper.Utility.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31)); i++)
            {
                if (returnModel[1].Find(f => f.Week == i) == null)
                    returnModel[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            // Sorting by week is needed because the zero entries are appended after the real ones,
            // out of order.
            returnModel[0] = returnModel[0].OrderBy(o => o.Week).ToList();
            returnModel[1] = returnModel[1].OrderBy(o => o.Week).ToList();

            // Index 0 is the current period and index 1 is the previous year, and both are sorted
            // ascending by week.
            return returnModel;
        }

        /// <summary>
        /// This is the single-camera version of the branch method above, filtered by camera ID. It
        /// has one difference: outside the special company, week numbers come from the thread's
        /// culture calendar, not from the helper.
        /// </summary>
        public List<FFCameraCountingValueWeekViewModel>[] GetAnalyticDataByWeekByCam(long cameraId, string startDate, string endDate)
        {
            // The calendar comes from the current thread's culture, so week numbers can differ
            // between cultures that use different calendars.
            Calendar cul = Thread.CurrentThread.CurrentCulture.Calendar;
            // FirstFourDayWeek with Monday as the first day makes week 1 the first Monday-based
            // week holding at least four days of the new year. January days before that week are
            // numbered 52 or 53 of the previous year.
            CalendarWeekRule cwr = CalendarWeekRule.FirstFourDayWeek;
            DayOfWeek firstDayOfWeek = DayOfWeek.Monday;



            List<FFCameraCountingValueWeekViewModel>[] returnModel = new List<FFCameraCountingValueWeekViewModel>[2];
            returnModel[0] = new List<FFCameraCountingValueWeekViewModel>();
            returnModel[1] = new List<FFCameraCountingValueWeekViewModel>();
            // The filter is on ID, so this list holds at most one camera in normal use. An unknown
            // ID gives an empty list, and both returned lists then contain only zero entries.
            List<FFCamera> listFFCamera = ffCameraService.GetCameras(c => c.ID == cameraId).ToList();


            // Izvlacenje Id liste ff Kamera
            List<long> ffCameraIdList = new List<long>();
            foreach (FFCamera c in listFFCamera)
            {
                ffCameraIdList.Add(c.ID);
            }

            DateTime start;
            if (Helper.MyHelper.CompanyName == "Valraro")
            {
                DateTime tsStart = new DateTime(DateTime.Now.Year, 6, 14);
                if (tsStart > DateTime.Now) tsStart = tsStart.AddYears(-1);
                TimeSpan t = (DateTime.Now - tsStart);
                // This is the same start as in the branch method. If the two copies drift apart,
                // the per-camera and per-branch weeks will stop matching.
                start = DateTime.Now.Date.AddDays(-t.TotalDays);
            }
            else
            {
                start = DateTime.Now.Date.AddDays(-DateTime.Now.DayOfYear + 1);
            }

            DateTime end = DateTime.Now.Date.AddDays(-1);

            // Prikaz podataka za trenutnu godinu
            List<SummaryDailyVM> listSummaryDaily = ffReportSummaryDailyService.GetCountingLite(ffCameraIdList, start, end);
            List<SummaryDailyVM> listSummaryDalyLastYear = ffReportSummaryDailyService.GetCountingLite(ffCameraIdList, start.AddYears(-1), start.AddDays(-1));


            // Sabiranje posmatranih vrednosti po danu
            listSummaryDaily = listSummaryDaily.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM() { BranchId = s.First().BranchId, CameraId = s.First().CameraId, CompanyId = s.First().CompanyId, Date = s.First().Date, ValueIn = s.Sum(v => v.ValueIn), ValueOut = s.Sum(v => v.ValueOut), OutsideTraffic = s.Sum(v => v.OutsideTraffic) }).ToList();
            listSummaryDalyLastYear = listSummaryDalyLastYear.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM() { BranchId = s.First().BranchId, CameraId = s.First().CameraId, CompanyId = s.First().CompanyId, Date = s.First().Date, ValueIn = s.Sum(v => v.ValueIn), ValueOut = s.Sum(v => v.ValueOut), OutsideTraffic = s.Sum(v => v.OutsideTraffic) }).ToList();

            foreach (SummaryDailyVM rd in listSummaryDaily)
            {
                DateTime tempDay = Helper.Utility.ConvertToDateTime(rd.Date);
                int week = 0;
                if (Helper.MyHelper.CompanyName == "Valraro")
                {
                    week = Helper.Utility.CustomWeek(tempDay, 6);
                }
                else
                {
                    // The week number uses the Monday-start, four-day rule set above. A Friday 1
                    // January, for example, falls in the previous year's week 53.
                    week = cul.GetWeekOfYear(tempDay, cwr, firstDayOfWeek);
                    // Because of that, a January day numbered 52 or 53 is forced into week 1. In
                    // the Friday example, 1 to 3 January are added to week 1's totals.
                    if (week >= 52 && tempDay.Month == 1) week = 1;
                }


                var dictionaryElement = returnModel[0].Find(f => f.Week == week);
                if (dictionaryElement == null)
                {
                    FFCameraCountingValueWeekViewModel temp = new FFCameraCountingValueWeekViewModel();
                    temp.Week = week;
                    temp.ValueIn = rd.ValueIn;
                    temp.ValueOut = rd.ValueOut;
                    returnModel[0].Add(temp);
                }
                else
                {
                    dictionaryElement.ValueIn += rd.ValueIn;
                    dictionaryElement.ValueOut += rd.ValueOut;
                }
            }

            foreach (SummaryDailyVM rd in listSummaryDalyLastYear)
            {
                DateTime tempDay = Helper.Utility.ConvertToDateTime(rd.Date);
                int week = 0;
                if (Helper.MyHelper.CompanyName == "Valraro")
                {
                    week = Helper.Utility.CustomWeek(tempDay, 6);
                }
                else
                {
                    week = cul.GetWeekOfYear(tempDay, cwr, firstDayOfWeek);
                    if (week >= 52 && tempDay.Month == 1) week = 1;
                }

                var dictionaryElement = returnModel[1].Find(f => f.Week == week);
                if (dictionaryElement == null)
                {
                    FFCameraCountingValueWeekViewModel temp = new FFCameraCountingValueWeekViewModel();
                    temp.Week = week;
                    temp.ValueIn = rd.ValueIn;
                    temp.ValueOut = rd.ValueOut;
                    returnModel[1].Add(temp);
                }
                else
                {
                    dictionaryElement.ValueIn += rd.ValueIn;
                    dictionaryElement.ValueOut += rd.ValueOut;
                }
            }


            // Dodavanje praznih elemenata u mapu ukoliko nema elementa za pojedinačan dan
            if (returnModel[0].Find(f => f.Week == 1) == null)
                returnModel[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 1 });
            if (returnModel[0].Find(f => f.Week == 2) == null)
                returnModel[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 2 });

            // The padding bound uses the same calendar and rule, applied to 31 December of the
            // current year. The same bound also sets the padding for the previous-year list below.
            for (int i = 1; i <= cul.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), cwr, firstDayOfWeek); i++)
            {
                if (returnModel[0].Find(f => f.Week == i) == null)
                    returnModel[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            if (returnModel[1].Find(f => f.Week == 1) == null)
                returnModel[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 1 });
            if (returnModel[1].Find(f => f.Week == 2) == null)
                returnModel[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = 2 });

            for (int i = 1; i <= cul.GetWeekOfYear((new DateTime(DateTime.Now.Year, 12, 31)), cwr, firstDayOfWeek); i++)
            {
                if (returnModel[1].Find(f => f.Week == i) == null)
                    returnModel[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            // Both lists are sorted by week after padding. Callers can then pair index 0 and index
            // 1 entries week by week.
            returnModel[0] = returnModel[0].OrderBy(o => o.Week).ToList();
            returnModel[1] = returnModel[1].OrderBy(o => o.Week).ToList();

            return returnModel;
        }
    }
}
