/*
 * Builds the JSON behind a store's daily report, which compares a selected day with the same
 * weekday one week earlier. The date text is parsed, and if parsing fails the error goes to a log
 * file and the day before today is used instead. Hourly and daily summaries come from the injected
 * services and become named chart series. Hourly series hold 24 points and are then trimmed to the
 * branch's operating hours; the hour labels use the same open-hour test, so labels and points stay
 * aligned. Daily figures are paired with an unsigned percentage change, and six charts are
 * returned in a fixed order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using System.IO;
using System;
using System.Collections.Generic;
using System.Data;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Single GET action with three inputs: a branch id, an optional region id that narrows the
        /// hourly query to that region's site ids, and a date text in day/month/four-digit-year
        /// form. It returns a JSON array of six charts.
        /// </summary>
        [HttpGet]
        public JsonResult GetStoreDailyReport(string selectedDate, string selectedRegionID = "", long branchId = 0)
        {
            // The error-log folder is created before any log path inside it is built, so the
            // append writer in the date handler always has an existing directory to write into.
            if (!Directory.Exists(FensaTix + "CheckServerError")) Directory.CreateDirectory(FensaTix + "CheckServerError");

            //logpath
            string logPath = FensaTix + branchId.ToString() + ".txt";
            // File.Create returns an open stream, and Close releases it at once so later writers
            // can open the same file.
            if (!System.IO.File.Exists(logPath)) System.IO.File.Create(FensaTix + "CheckServerError\\" + branchId.ToString() + "-" + DateTime.Now.Millisecond.ToString() + ".txt").Close();

            //create txt writing path
            String path = FensaTix + "CheckServerError\\" + branchId.ToString() + "-" + DateTime.Now.Millisecond.ToString() + ".txt";

            Company company = companyService.GetCompany(Helper.MyHelper.CompanyCode);
            List<ChartViewModel> data = new List<ChartViewModel>();
            RegionalSiteViewModel regionptsvm = new RegionalSiteViewModel();
            List<long> siteIdList = new List<long>();
            // Stays false unless a region id is supplied. The hourly queries get this flag
            // together with the site id list.
            bool isRegional = false;

            //get siteid list by regionid
            if (selectedRegionID != "")
            {
                // Region mode: the composite service resolves the region id for this company into
                // the site ids that the hourly queries are restricted to.
                isRegional = true;
                regionptsvm = this.ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIdList = regionptsvm.SiteIDList;
            }

            // Holds DateTime's default value until parsing succeeds, which is why the error log
            // can print that default.
            DateTime startd = new DateTime();
            try
            {
                // An exact parse with the invariant culture accepts only two-digit day, two-digit
                // month and four-digit year separated by slashes. Any other shape throws and is
                // handled below.
                startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                // Appends one block per failed parse: the branch id, a marker line, the
                // still-default date, the raw input and the exception message, followed by a blank
                // line.
                using (StreamWriter writer = new StreamWriter(path, true))
                {
                    writer.WriteLine("1. Branch ID : " + branchId.ToString());
                    writer.WriteLine("2. Date Exception");
                    writer.WriteLine("3." + startd.ToString());
                    writer.WriteLine("4." + selectedDate);
                    writer.WriteLine("5." + ex.Message);
                    writer.WriteLine();
                }

                // Fallback date: the day before today is rebuilt as text in the same
                // day/month/year layout and parsed again, so startd becomes midnight at the start
                // of yesterday.
                selectedDate = DateTime.Now.AddDays(-1).ToString("dd") + "/" + DateTime.Now.AddDays(-1).ToString("MM") + "/" + DateTime.Now.AddDays(-1).ToString("yyyy");
                startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            // This-day hourly rows are requested for the half-open span from startd to the next
            // midnight. The next call covers the same weekday one week earlier, from startd minus
            // 7 days to startd minus 6 days.
            List<SummaryHourlyVM> thisweekhourly = this.ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd, startd.AddDays(1), company, isRegional, siteIdList);
            List<SummaryHourlyVM> lastweekhourly = this.ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd.AddDays(-7), startd.AddDays(-6), company, isRegional, siteIdList);
            // Both hourly lists pass through the same grouping call, so each result is read
            // through its ThisYear list in the hour loops below.
            HourlyDataViewModel thisweeksummaryhourly = this.ffCameraHourlyValueService.GroupThisWeekHourlyData(thisweekhourly);
            HourlyDataViewModel lastweeksummaryhourly = this.ffCameraHourlyValueService.GroupThisWeekHourlyData(lastweekhourly);

            // Daily rows for the single day and for the day a week before. GroupOneDayData merges
            // them, putting the selected day in ThisYear and the earlier day in LastYear, keyed by
            // a day-and-short-month text.
            List<SummaryDailyVM> thisweekdaily = this.ffReportSummaryDailyService.GetStoreSummaryDaily(branchId, startd, startd);
            List<SummaryDailyVM> lastweekdaily = this.ffReportSummaryDailyService.GetStoreSummaryDaily(branchId, startd.AddDays(-7), startd.AddDays(-7));
            DailyDataViewModel summarydaily = this.ffReportSummaryDailyService.GroupOneDayData(thisweekdaily, lastweekdaily, startd);

            SeriesVM<double> lastweekhourlyvisitorcount = new SeriesVM<double>()
            {
                name = "Last Week Hourly Visitor Count",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> thisweekhourlyvisitorcount = new SeriesVM<double>()
            {
                name = "This Week Hourly Visitor Count",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> thisweekoutsidetraffic = new SeriesVM<double>()
            {
                name = "This Week Hourly Outside Traffic",
                type = TormeTo.Enums.ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> lastweekoutsidetraffic = new SeriesVM<double>()
            {
                name = "Last Week Hourly Outside Traffic",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> thisweekhourlyturninrate = new SeriesVM<double>()
            {
                name = "This Week Hourly Turn In Rate",
                type = TormeTo.Enums.ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> lastweekhourlyturninrate = new SeriesVM<double>()
            {
                name = "Last Week Hourly Turn In Rate",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            // Has no chart type. It receives the percentage change of the daily turn-in rate and
            // is the third series of the turn-in rate chart.
            SeriesVM<double> thisweekhourlyturninratepc = new SeriesVM<double>()
            {
                name = "Changes of Turn In Rate in Percentage In Two Weeks",
                data = new List<double>()
            };
            // hasSalesData starts at 0 and is set again once the hourly transaction counts are
            // known.
            SeriesVM<int> thisweekhourlytransactioncount = new SeriesVM<int>()
            {
                name = "This Week Hourly Transaction Count",
                type = ChartType.LINE,
                data = new List<int>(),
                hasSalesData = 0
            };
            SeriesVM<int> lastweekhourlytransactioncount = new SeriesVM<int>()
            {
                name = "Last Week Hourly Transaction Count",
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            SeriesVM<double> thisweekhourlysalesconversion = new SeriesVM<double>()
            {
                name = "This Week Hourly Sales Conversion",
                type = TormeTo.Enums.ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> lastweekhourlysalesconversion = new SeriesVM<double>()
            {
                name = "Last Week Hourly Sales Conversion",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> thisweekdailyreturningrate = new SeriesVM<double>()
            {
                name = "This Week Daily Returning Rate",
                type = TormeTo.Enums.ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> lastweekdailyreturningrate = new SeriesVM<double>()
            {
                name = "Last Week Daily Returning Rate",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> thisweekdailyreturningratepc = new SeriesVM<double>()
            {
                name = "Change of Returning Rate in Percentage In Two Weeks",
                data = new List<double>()
            };
            SeriesVM<double> thisweekdailyavgduration = new SeriesVM<double>()
            {
                name = "This Week Daily Visit Duration",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> lastweekdailyavgduration = new SeriesVM<double>()
            {
                name = "Last Week Daily Visit Duration",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            // Despite its name text, this series receives the footfall percentage change and is
            // the third series of the footfall chart.
            SeriesVM<double> thisweekdailyavgduarationpc = new SeriesVM<double>()
            {
                name = "Change of Visit Duration in Percentage In Two Weeks",
                data = new List<double>()
            };
            SeriesVM<double> thisweekdailyfootfall = new SeriesVM<double>()
            {
                name = "This Week Daily Footfall",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> lastweekdailyfootfall = new SeriesVM<double>()
            {
                name = "Last Week Daily Footfall",
                type = TormeTo.Enums.ChartType.COLUMN,
                data = new List<double>()
            };
            // This is the series that carries the visit-duration percentage change, as the third
            // series of the visit-duration chart.
            SeriesVM<double> thisweekdailyavgdurationpc = new SeriesVM<double>()
            {
                name = "Change of Visit Duration in Percentage In Two Weeks",
                data = new List<double>()
            };
            //daily bar chart turn in rate
            SeriesVM<double> thisweekdailyturninrate = new SeriesVM<double>()
            {
                name = "This Week Daily Turn In Rate",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> lastweekdailyturninrate = new SeriesVM<double>()
            {
                name = "Last Week Daily Turn In Rate",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            //final bar chart
            SeriesVM<double> thisweekhourlyturninratehighchart = new SeriesVM<double>()
            {
                name = "This Week Hourly Footfall Highchart",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            // Filled by the per-camera loop further down, which puts the turn-in rate in this
            // series and the footfall counts in the one above.
            SeriesVM<double> thisweekhourlyfootfallhighchart = new SeriesVM<double>()
            {
                name = "This Week Hourly Turn in Rate Highchart",
                type = ChartType.COLUMN,
                data = new List<double>()
            };

            //get operating hour
            List<FFBranchOperatingHourViewModel> branchOpeartingHour = ffBranchOperatingHourService.GetStoreOperatingHour(branchId);
            // With no stored hours, seven placeholder days (0 to 6) get midnight as both start and
            // end and are not marked off. Equal start and end hours later make every day count as
            // open around the clock.
            if (branchOpeartingHour.Count() == 0)
            {
                for (int a = 0; a < 7; a++)
                {
                    var ffBranchOpeatingHour = new FFBranchOperatingHourViewModel();
                    // Only the hour and minute of these values are read, so the calendar date in
                    // them is irrelevant.
                    ffBranchOpeatingHour.StartTime = new DateTime(2005, 1, 1, 0, 0, 0);
                    ffBranchOpeatingHour.EndTime = new DateTime(2005, 1, 1, 0, 0, 0);
                    // Day numbers follow DayOfWeek, with Sunday as 0, because the lookup below
                    // compares against the cast of startd.DayOfWeek.
                    ffBranchOpeatingHour.Day = a;
                    ffBranchOpeatingHour.BranchId = branchId;
                    ffBranchOpeatingHour.isDayOff = false;
                    branchOpeartingHour.Add(ffBranchOpeatingHour);
                }
            }
            // Stored hours must include an entry for this weekday. If they do not, this value is
            // null and the next statement dereferences it.
            FFBranchOperatingHourViewModel todaysOperatingHour = branchOpeartingHour.Where(w => w.Day == (int)startd.DayOfWeek).FirstOrDefault();
            List<string> hourList = new List<string>();
            // True when the start and end hours are equal or the day is marked off. Both cases
            // keep all 24 hours. For example, 9:30 to 21:00 on a working day gives false, so only
            // hours 9 through 21 are kept.
            bool Is24HourOpen = (todaysOperatingHour.StartTime.Hour != todaysOperatingHour.EndTime.Hour && !todaysOperatingHour.isDayOff) ? false : true;
            // Camera count for the branch. The per-camera loop divides outside traffic by it when
            // it is not zero.
            int siteCount = ffCameraService.GetAllCamerasByBranchId(branchId).Count();
            // An hour is open when it lies between the start and end hours, inclusive; a window whose
            // start hour is after its end hour runs past midnight.
            Func<int, bool> isOpenHour = h => todaysOperatingHour.StartTime.Hour <= todaysOperatingHour.EndTime.Hour
                ? (h >= todaysOperatingHour.StartTime.Hour && h <= todaysOperatingHour.EndTime.Hour)
                : (h >= todaysOperatingHour.StartTime.Hour || h <= todaysOperatingHour.EndTime.Hour);
            //Add Category time
            for (DateTime time = startd; time < startd.AddDays(1); time = time.AddHours(1))
            {
                // Around-the-clock days get 24 labels, "0:00" through "23:00". H is the 24-hour
                // clock without a leading zero.
                if (Is24HourOpen) hourList.Add(time.ToString("H:00"));
                else
                {
                    // Open hours get labels from the same test that later removes closed hours
                    // from the series, so the label count always matches the point count.
                    if (isOpenHour(time.Hour))
                    {
                        // A non-zero start minute is applied to every open hour. A 9:30 to 21:00
                        // day gives 13 labels: "9:30", "10:30" and so on up to "21:30".
                        if (todaysOperatingHour.StartTime.Minute != 0) hourList.Add(time.ToString("H:")+todaysOperatingHour.StartTime.Minute.ToString());
                        else hourList.Add(time.ToString("H:00"));
                    }
                }
            }

            //This Week
            for (DateTime i = startd; i < startd.AddDays(1); i = i.AddHours(1))
            {
                // The match is exact DateTime equality with the hour being visited. An hour with
                // no row counts as zero for every measure.
                var Visitor = thisweeksummaryhourly.ThisYear.Find(v => v.Date == i);
                var valueIn = Visitor == null ? 0 : Visitor.ValueIn;
                var outsideTraffic = Visitor == null ? 0 : Visitor.OutsideTraffic;
                var turnInRate = 0.0;
                // The turn-in rate is visitors as a share of visitors plus outside traffic,
                // rounded to two places, and only when both are non-zero. For example, 30 in and
                // 70 outside gives 30.0.
                if (outsideTraffic != 0 && valueIn != 0) turnInRate = Math.Round(((valueIn) * 100.0 / (valueIn + outsideTraffic)), 2);
                var transactionCount = Visitor == null ? 0 : Visitor.TransactionCount;
                // Sales conversion is transactions per 100 visitors, capped at 100 and 0 when
                // there are no visitors. For example, 12 transactions over 40 visitors gives 30.0,
                // and 50 over 40 would be 125 and is capped to 100.
                var salesConversion = Visitor == null ? 0.0 : Visitor.ValueIn == 0 ? 0.0 : (Math.Round(Visitor.TransactionCount * 100.0 / Visitor.ValueIn, 2) > 100.0 ? 100.0 : Math.Round(Visitor.TransactionCount * 100.0 / Visitor.ValueIn, 2));
                // Each hourly series gets exactly 24 values in hour order, so index equals hour of
                // day. The closed-hour masking below depends on this.
                thisweekhourlyvisitorcount.data.Add(valueIn);
                thisweekoutsidetraffic.data.Add(outsideTraffic);
                thisweekhourlyturninrate.data.Add(turnInRate);
                thisweekhourlytransactioncount.data.Add(transactionCount);
                thisweekhourlysalesconversion.data.Add(salesConversion);
            }
            //Last Week
            for (DateTime i = startd.AddDays(-7); i < startd.AddDays(-6); i = i.AddHours(1))
            {
                // Same per-hour calculation as the loop above, applied to the earlier week's
                // grouped rows, which are also read through ThisYear.
                var Visitor = lastweeksummaryhourly.ThisYear.Find(v => v.Date == i);
                var valueIn = Visitor == null ? 0 : Visitor.ValueIn;
                var outsideTraffic = Visitor == null ? 0 : Visitor.OutsideTraffic;
                var turnInRate = 0.0;
                if (outsideTraffic != 0 && valueIn != 0) turnInRate = Math.Round(((valueIn) * 100.0 / (outsideTraffic + valueIn)), 2);
                var transactionCount = Visitor == null ? 0 : Visitor.TransactionCount;
                var salesConversion = Visitor == null ? 0.0 : Visitor.ValueIn == 0 ? 0.0 : (Math.Round(Visitor.TransactionCount * 100.0 / Visitor.ValueIn, 2) > 100.0 ? 100.0 : Math.Round(Visitor.TransactionCount * 100.0 / Visitor.ValueIn, 2));

                lastweekhourlyvisitorcount.data.Add(valueIn);
                lastweekoutsidetraffic.data.Add(outsideTraffic);
                lastweekhourlyturninrate.data.Add(turnInRate);
                lastweekhourlytransactioncount.data.Add(transactionCount);
                lastweekhourlysalesconversion.data.Add(salesConversion);
            }
            //remove the hours outside the operating hour
            if (!Is24HourOpen)
            {
                // Closed hours are first set to -1 by index and then removed in one pass per
                // series. This only works while every series still holds 24 items, and it also
                // drops any genuine value equal to -1.
                for (int a = 0; a < 24; a++)
                {
                    if (!isOpenHour(a))
                    {
                        thisweekhourlyvisitorcount.data[a] = -1;
                        thisweekoutsidetraffic.data[a] = -1;
                        thisweekhourlyturninrate.data[a] = -1;
                        thisweekhourlytransactioncount.data[a] = -1;
                        thisweekhourlysalesconversion.data[a] = -1;
                        lastweekhourlyvisitorcount.data[a] = -1;
                        lastweekoutsidetraffic.data[a] = -1;
                        lastweekhourlyturninrate.data[a] = -1;
                        lastweekhourlytransactioncount.data[a] = -1;
                        lastweekhourlysalesconversion.data[a] = -1;
                    }
                }
                // After removal, a 9:00 to 21:00 day leaves 13 points per series, matching the 13
                // labels.
                thisweekhourlyvisitorcount.data.RemoveAll(r => r == -1);
                thisweekoutsidetraffic.data.RemoveAll(r => r == -1);
                thisweekhourlyturninrate.data.RemoveAll(r => r == -1);
                thisweekhourlytransactioncount.data.RemoveAll(r => r == -1);
                thisweekhourlysalesconversion.data.RemoveAll(r => r == -1);
                lastweekhourlyvisitorcount.data.RemoveAll(r => r == -1);
                lastweekoutsidetraffic.data.RemoveAll(r => r == -1);
                lastweekhourlyturninrate.data.RemoveAll(r => r == -1);
                lastweekhourlytransactioncount.data.RemoveAll(r => r == -1);
                lastweekhourlysalesconversion.data.RemoveAll(r => r == -1);
            }
            // The average is taken over the hours still shown, so the flag becomes 1 only when
            // those hours have a positive mean transaction count.
            if (thisweekhourlytransactioncount.data.Average() > 0) thisweekhourlytransactioncount.hasSalesData = 1;
            else thisweekhourlytransactioncount.hasSalesData = 0;

            //This week (Daily Turn In Rate, Footfall, Visit Duration, Returning Rate)
            if (!todaysOperatingHour.isDayOff)
            {
                // The day is looked up by its day-and-short-month text, which must match the
                // format GroupOneDayData writes. A missing day gives zeros.
                var daily = summarydaily.ThisYear.Find(v => v.Date == startd.ToString("dd MMM"));
                var totalavgduration = daily == null ? 0.0 : daily.AverageVisitDuration;
                var footfall = daily == null ? 0 : daily.ValueIn;
                var turninrate = daily == null ? 0.0 : daily.TurnInRate;
                var weekly = daily == null ? 0 : daily.WeeklyCustomer;
                var monthly = daily == null ? 0 : daily.MonthlyCustomer;
                var newcustomer = daily == null ? 0 : daily.NewCustomer;
                thisweekdailyturninrate.data.Add(turninrate);
                thisweekdailyfootfall.data.Add(footfall);
                // The average duration is divided by 60 and rounded to two places, and only when
                // the day has footfall. For example, 450 becomes 7.5.
                if (footfall != 0)
                    thisweekdailyavgduration.data.Add(Math.Round(totalavgduration / 60.0, 2));
                else
                    thisweekdailyavgduration.data.Add(0.0);
                // Returning rate is (weekly + monthly) over (weekly + monthly + new) as a
                // percentage, computed in double to avoid integer division. For example, 20, 10
                // and 70 give 30.0. The guard avoids 0/0 when all three are zero.
                if (weekly > 0 || monthly > 0 || newcustomer > 0)
                    thisweekdailyreturningrate.data.Add(Math.Round(Convert.ToDouble(weekly + monthly) / Convert.ToDouble(weekly + monthly + newcustomer) * 100, 2));
                else
                    thisweekdailyreturningrate.data.Add(0.0);
            }
            else
            {
                // On a day off, each of the four daily series still gets one value, so the [0]
                // reads below always find an element.
                thisweekdailyturninrate.data.Add(0.0);
                thisweekdailyfootfall.data.Add(0.0);
                thisweekdailyavgduration.data.Add(0.0);
                thisweekdailyreturningrate.data.Add(0.0);
            }
            //Last week (Daily Turn In Rate, Footfall, Visit Duration, Returning Rate)
            if (!todaysOperatingHour.isDayOff)
            {
                // Last week's day falls on the same weekday, so the day-off flag of the selected
                // date governs both weeks.
                var daily = summarydaily.LastYear.Find(v => v.Date == startd.AddDays(-7).ToString("dd MMM"));
                var totalavgduration = daily == null ? 0.0 : daily.AverageVisitDuration;
                var footfall = daily == null ? 0 : daily.ValueIn;
                var turninrate = daily == null ? 0.0 : daily.TurnInRate;
                var weekly = daily == null ? 0 : daily.WeeklyCustomer;
                var monthly = daily == null ? 0 : daily.MonthlyCustomer;
                var newcustomer = daily == null ? 0 : daily.NewCustomer;
                lastweekdailyturninrate.data.Add(turninrate);
                lastweekdailyfootfall.data.Add(footfall);
                if (footfall != 0)
                    lastweekdailyavgduration.data.Add(Math.Round(totalavgduration / 60.0, 2));
                else
                    lastweekdailyavgduration.data.Add(0.0);
                if (weekly > 0 || monthly > 0 || newcustomer > 0)
                    lastweekdailyreturningrate.data.Add(Math.Round(Convert.ToDouble(weekly + monthly) / Convert.ToDouble(weekly + monthly + newcustomer) * 100, 2));
                else
                    lastweekdailyreturningrate.data.Add(0.0);
            }
            else
            {
                // A single zero per series here as well keeps both daily halves the same length of
                // one.
                lastweekdailyturninrate.data.Add(0.0);
                lastweekdailyfootfall.data.Add(0.0);
                lastweekdailyavgduration.data.Add(0.0);
                lastweekdailyreturningrate.data.Add(0.0);
            }
            //make the percentage changes in daily performance positive
            double avgdurationperc = lastweekdailyavgduration.data[0] != 0 ? Math.Round((thisweekdailyavgduration.data[0] - lastweekdailyavgduration.data[0]) / lastweekdailyavgduration.data[0] * 100, 2) : 0;
            // Each change is relative to the earlier week and is 0 when the earlier value is 0.
            // For example, footfall 120 against 100 gives 20.
            double returningrateperc = lastweekdailyreturningrate.data[0] != 0 ? Math.Round((thisweekdailyreturningrate.data[0] - lastweekdailyreturningrate.data[0]) / lastweekdailyreturningrate.data[0] * 100, 2) : 0;
            double footfallperc = lastweekdailyfootfall.data[0] != 0 ? Math.Round((thisweekdailyfootfall.data[0] - lastweekdailyfootfall.data[0]) / lastweekdailyfootfall.data[0] * 100, 2) : 0;
            // Despite its name, this value is the percentage change of the daily turn-in rate.
            double transactionperc = lastweekdailyturninrate.data[0] != 0 ? Math.Round((thisweekdailyturninrate.data[0] - lastweekdailyturninrate.data[0]) / lastweekdailyturninrate.data[0] * 100, 2) : 0;
            // Once the sign is dropped, a fall from 100 to 80 reads 20 just like a rise. The
            // direction can only be recovered by comparing the two raw series in the same chart.
            avgdurationperc = (avgdurationperc < 0) ? avgdurationperc * -1 : avgdurationperc;
            returningrateperc = (returningrateperc < 0) ? returningrateperc * -1 : returningrateperc;
            footfallperc = (footfallperc < 0) ? footfallperc * -1 : footfallperc;
            transactionperc = (transactionperc < 0) ? transactionperc * -1 : transactionperc;
            thisweekdailyavgdurationpc.data.Add(avgdurationperc);
            thisweekdailyreturningratepc.data.Add(returningrateperc);
            // The footfall change goes into the series declared with the visit-duration change
            // name text. That series is the one placed in the footfall chart.
            thisweekdailyavgduarationpc.data.Add(footfallperc);
            // The turn-in rate change goes into the series declared with the hourly turn-in name.
            // It is the third series of the turn-in rate chart.
            thisweekhourlyturninratepc.data.Add(transactionperc);

            //Final Bar Chart
            var finalhourlysummary = this.ffCameraHourlyValueService.GetOneDayStoreSummaryHourlyByOperatingHour(branchId, startd);
            // A separate one-day hourly query is filtered by operating hour and grouped the same
            // way as the earlier hourly lists.
            var finalThisYearData = this.ffCameraHourlyValueService.GroupThisWeekHourlyData(finalhourlysummary);
            for (DateTime i = startd; i < startd.AddDays(1); i = i.AddHours(1))
            {
                var Visitor = finalThisYearData.ThisYear.Find(v => v.Date == i);
                var valueIn = Visitor == null ? 0 : Visitor.ValueIn;
                // Outside traffic is divided by the camera count when there is at least one
                // camera, which gives a per-camera figure.
                var outsideTraffic = (Visitor == null ? 0 : (siteCount == 0 ? Visitor.OutsideTraffic : Visitor.OutsideTraffic / siteCount));
                var turnInRate = 0.0;
                // The rate here is visitors over per-camera outside traffic alone, without
                // rounding. For example, 30 in with 60 outside gives 50, and the result can exceed
                // 100.
                if (outsideTraffic != 0) turnInRate = ((valueIn) * 100.0 / (outsideTraffic));
                // Footfall counts go into the series declared as the turn-in highchart, and the
                // rates go into the one declared as footfall.
                thisweekhourlyturninratehighchart.data.Add(valueIn);
                thisweekhourlyfootfallhighchart.data.Add(turnInRate);
            }
            // Only the hourly chart gets category labels. Its five this-week series were already
            // trimmed to the same open hours as hourList.
            ChartViewModel cvm = new ChartViewModel() { categories = hourList, series = new List<SeriesVM>() { (SeriesVM)thisweekhourlyvisitorcount, (SeriesVM)thisweekoutsidetraffic, (SeriesVM)thisweekhourlyturninrate, (SeriesVM)thisweekhourlytransactioncount, (SeriesVM)thisweekhourlysalesconversion } };
            // Each daily chart holds one value per series in this order: the earlier week, the
            // selected day, then the unsigned change.
            ChartViewModel returningRateChart = new ChartViewModel() { series = new List<SeriesVM>() { (SeriesVM)lastweekdailyreturningrate, (SeriesVM)thisweekdailyreturningrate, (SeriesVM)thisweekdailyreturningratepc } };
            ChartViewModel visitDurationChart = new ChartViewModel() { series = new List<SeriesVM>() { (SeriesVM)lastweekdailyavgduration, (SeriesVM)thisweekdailyavgduration, (SeriesVM)thisweekdailyavgdurationpc } };
            ChartViewModel footfallChart = new ChartViewModel() { series = new List<SeriesVM>() { (SeriesVM)lastweekdailyfootfall, (SeriesVM)thisweekdailyfootfall, (SeriesVM)thisweekdailyavgduarationpc } };
            ChartViewModel turnInRateChart = new ChartViewModel() { series = new List<SeriesVM>() { (SeriesVM)lastweekdailyturninrate, (SeriesVM)thisweekdailyturninrate, (SeriesVM)thisweekhourlyturninratepc } };
            // This chart reuses the trimmed this-week visitor and turn-in series, so its points
            // follow the same hour order as the first chart.
            ChartViewModel hourlyFootfallTurnInChart = new ChartViewModel() { series = new List<SeriesVM>() { (SeriesVM)thisweekhourlyvisitorcount, (SeriesVM)thisweekhourlyturninrate } };
            // The JSON array keeps this order: hourly, visit duration, returning rate, footfall,
            // turn-in rate, then hourly footfall with turn-in. Reordering these calls changes the
            // index at which each chart appears.
            data.Add(cvm);
            data.Add(visitDurationChart);
            data.Add(returningRateChart);
            data.Add(footfallChart);
            data.Add(turnInRateChart);
            data.Add(hourlyFootfallTurnInChart);
            // ASP.NET MVC's JsonResult refuses GET requests unless AllowGet is set, and this
            // action only accepts GET.
            JsonResult res = new JsonResult
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return res;
        }
    }
}
