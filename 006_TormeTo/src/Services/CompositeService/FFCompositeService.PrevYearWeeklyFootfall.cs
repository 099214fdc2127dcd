/*
 * Builds footfall views for a branch from the camera and Wi-Fi value services.
 * GetBranchStoreFrontConversionData merges per-quarter-hour people counts into Wi-Fi conversion
 * rows. GetComparePrevYearFootfall sums daily counting summaries into week buckets for the current
 * period and for the year before it. It then pads both to a full set of weeks and sorts them so
 * they can be compared week by week. Both methods branch on MyHelper.CompanyName, which changes
 * the period start and the week numbering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Models;
using TormeTo.ViewModel;
using Telerik.Reporting.Cache;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using System.Data.Entity;
using System.Globalization;
using System.Threading;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Wi-Fi rows are the base list; each counting row either overwrites ValueIn on the Wi-Fi
        /// row with the same timestamp or becomes a new row.
        /// </summary>
        public List<StoreFrontConversionData3> GetBranchStoreFrontConversionData(long cameraId, DateTime startDate, DateTime endDate)
        {
            var dataWifis = this.ffCameraWifiValueService.GetStoreFrontConversionData(cameraId, startDate, endDate);
            var dataCountings = this.ffCameraCountingValueService.GetCountingQuarterAllHour(cameraId, startDate, endDate).ToList();
            if (dataCountings != null)
            {
                for (int i = 0; i < dataCountings.Count; i++)
                {
                    // Matching compares the row's DateTime with the counting time after
                    // ConvertToTimestamp, so both sides must use the same timestamp form.
                    var data = dataWifis.Find(f => f.DateTime == dataCountings[i].ValueDateTime.ConvertToTimestamp());
                    if (data != null)
                    {
                        data.ValueIn = dataCountings[i].ValueIn;
                    }
                    else
                    {
                        // A slot without Wi-Fi data gets OutsideTraffic 0 and a quarter-hour label
                        // range, for example a 10:00 count gives "… 10:00" to "… 10:15".
                        var newData = new StoreFrontConversionData3()
                        {
                            DateTime = dataCountings[i].ValueDateTime.ConvertToTimestamp(),
                            DateTimeStartString = dataCountings[i].ValueDateTime.ToString("dd/MM/yyyy HH:mm"),
                            DateTimeEndString = dataCountings[i].ValueDateTime.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                            OutsideTraffic = 0,
                            ValueIn = dataCountings[i].ValueIn,
                            ValueOut = dataCountings[i].ValueOut,
                        };
                        // Inserting at index i rather than appending places the new row at the
                        // counting row's position, so the result follows the counting order
                        // wherever the two lists line up.
                        dataWifis.Insert(i, newData);
                    }
                }
            }
            return dataWifis;
        }

        public List<FFCameraCountingValueWeekViewModel>[] GetComparePrevYearFootfall(long branchId)
        {
            // Week numbers use the current thread's calendar, but the week rule and first day are
            // fixed, so the culture affects only the calendar type.
            var culture = Thread.CurrentThread.CurrentCulture;
            var myCal = culture.Calendar;
            var myCWR = CalendarWeekRule.FirstFourDayWeek;
            var myFirstDOW = DayOfWeek.Monday;

            // Index 0 holds the current period and index 1 the previous one; callers read the pair
            // by position.
            List<FFCameraCountingValueWeekViewModel>[] values = new List<FFCameraCountingValueWeekViewModel>[2];
            values[0] = new List<FFCameraCountingValueWeekViewModel>();
            values[1] = new List<FFCameraCountingValueWeekViewModel>();

            var cameras = this.ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var cameraIds = new List<Int64>();
            foreach (var camera in cameras)
            {
                cameraIds.Add(camera.ID);
            }

            DateTime lastDateOfYear;
            TimeSpan diff;
            DateTime startDate;
            DateTime endDate;

            // For this company the period starts on 14 June of the current year. With today at 20
            // June, diff is 6 days plus the time of day, so startDate becomes 14 June; on 10 June
            // it becomes 14 June of the previous year.
            if(MyHelper.CompanyName == "Valraro")
            {
                lastDateOfYear = new DateTime(DateTime.Now.Year, 6, 14);
                if (lastDateOfYear > DateTime.Now.Date)
                    lastDateOfYear = lastDateOfYear.AddYears(-1);
                diff = DateTime.Now - lastDateOfYear;

                startDate = DateTime.Now.Date.AddDays(-diff.TotalDays);
                endDate = DateTime.Now.Date.AddDays(-1);
            }
            else
            {
                // Goes back to 1 January of this year: on 5 January DayOfYear is 5, so AddDays(-4)
                // gives 1 January. The end is always yesterday, so today is left out.
                startDate = DateTime.Now.Date.AddDays((-DateTime.Now.DayOfYear + 1));
                endDate = DateTime.Now.Date.AddDays(-1);
            }
          

            // Each call returns rows per camera and date. The statements below fold them into one
            // row per Date, summing ValueIn, ValueOut and OutsideTraffic. BranchId and CompanyId
            // are taken from the first row of each group.
            var valueIns = ffReportSummaryDailyService.GetCountingLite(cameraIds, startDate, endDate);
            // The comparison range is the whole year ending the day before startDate, not the same
            // days a year earlier. With startDate 1 January it spans 1 January to 31 December of
            // the previous year.
            var valueOutPrevs = ffReportSummaryDailyService.GetCountingLite(cameraIds, startDate.AddYears(-1), startDate.AddDays(-1));
            //กรองโดย Date
            valueIns = valueIns.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();
            //กรองโดย Date
            valueOutPrevs = valueOutPrevs.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)

            }).ToList();

            //ปัจจุบัน
            foreach (var item in valueIns)
            {
                var date = item.Date.ConvertToDateTime();
                int week = 0;
                if(MyHelper.CompanyName == "Valraro")
                {
                    // For the special-cased company, week numbers come from Utility.CustomWeek
                    // with 6, not from the calendar rule below.
                    week = Utility.CustomWeek(date,6);
                    
                }
                else
                {
                    // Uses ISO-style weeks: the week starts on Monday and week 1 is the first week
                    // with at least four days in the year. Early-January days before it count as week 1.
                    week = myCal.GetWeekOfYear(date, myCWR, myFirstDOW);
                    if (date.Month == 1 && week > 50)
                        week = 1;
                }
               

                // Days are summed into their week's bucket; the first day seen in a week creates
                // the bucket.
                var model = values[0].Find(f => f.Week == week);
                if (model == null)
                {
                    var newModel = new FFCameraCountingValueWeekViewModel();
                    newModel.Week = week;
                    newModel.ValueIn = item.ValueIn;
                    newModel.ValueOut = item.ValueOut;
                    values[0].Add(newModel);
                }
                else
                {
                    model.ValueIn += item.ValueIn;
                    model.ValueOut += item.ValueOut;

                }
            }

            //ปีที่แล้ว
            foreach (var item in valueOutPrevs)
            {
                var date = item.Date.ConvertToDateTime();
                int week = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                    week = Utility.CustomWeek(date, 6);

                }
                else
                {
                    // Uses the same week logic as the current period, so index 1's weeks line up
                    // with index 0's.
                    week = myCal.GetWeekOfYear(date, myCWR, myFirstDOW);
                    if (date.Month == 1 && week > 50)
                        week = 1;
                }

                var model = values[1].Find(f => f.Week == week);
                if (model == null)
                {
                    var newModel = new FFCameraCountingValueWeekViewModel();
                    newModel.Week = week;
                    newModel.ValueIn = item.ValueIn;
                    newModel.ValueOut = item.ValueOut;
                    values[1].Add(newModel);
                }
                else
                {
                    model.ValueIn += item.ValueIn;
                    model.ValueOut += item.ValueOut;

                }
            }

            // Adds zero-valued weeks from 1 up to the week number of 31 December of the current
            // year, so both lists cover every week even with no data. The bound is recomputed on
            // each pass, and weeks above it are kept but not padded.
            for (int i = 1; i <= myCal.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), myCWR, myFirstDOW); i++)
            {
                if (values[0].Find(f => f.Week == i) == null)
                    values[0].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            for (int i = 1; i <= myCal.GetWeekOfYear(new DateTime(DateTime.Now.Year, 12, 31), myCWR, myFirstDOW); i++)
            {
                if (values[1].Find(f => f.Week == i) == null)
                    values[1].Add(new FFCameraCountingValueWeekViewModel() { ValueIn = 0, ValueOut = 0, Week = i });
            }

            // Padding appends missing weeks at the end, so sorting by Week is needed to restore
            // calendar order.
            values[0] = values[0].OrderBy(o => o.Week).ToList();
            values[1] = values[1].OrderBy(o => o.Week).ToList();

            return values;
        }
    }
}
