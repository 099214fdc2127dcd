/*
 * Builds the chart data for a one-day company report and returns it as JSON, setting the chosen
 * day beside the same weekday one week earlier. The caller's role decides which branches are in
 * scope, and an optional region narrows the service queries. Hourly visitor and turn-in series are
 * trimmed to the widest operating-hour window of those branches. Daily footfall, visit duration,
 * turn-in and returning-rate series each carry a percentage change against last week. Per-branch
 * series skip branches with no camera, and eight ChartViewModel objects are returned in a fixed
 * order.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Takes the report day as a dd/MM/yyyy string and an optional region ID; an empty region
        /// means no region filter. The result is a JSON array of eight chart models. Their order is
        /// set by the Add calls near the end, so anything that reads them by position depends on
        /// that order.
        /// </summary>
        [HttpGet]
        public JsonResult GetCompanyDailyReport(string selectedDate, string selectedRegionID = "")
        {
            // branchId and bcbf are filled together, so index i in one matches index i in the
            // other. The per-branch loop later relies on that to pair each ID with its name.
            List<long> branchId = new List<long>();
            List<string> bcbe = new List<string>();
            List<string> bcbf = new List<string>();
            List<string> customFilter = new List<string>();
            // Holds the name of the last branch added. It lets each role loop skip a branch whose
            // name is the same as the one just before it.
            string oldBranchName = "";

            Company company = companyService.GetCompany(MyHelper.CompanyCode);

            RegionalSiteViewModel regionalsitemodel = new RegionalSiteViewModel();
            List<long> siteidlists = new List<long>();

            bool isFilteredByRegion = false;
            // A region ID sets the filter flag and loads that region's site IDs. The flag and the
            // IDs are passed to every summary query below. For admin and reseller, the same result
            // also supplies the branch list.
            if (!string.IsNullOrEmpty(selectedRegionID))
            {
                isFilteredByRegion = true;
                regionalsitemodel = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteidlists = regionalsitemodel.SiteIDList;
                
            }

            List <ChartViewModel> chartViewModels = new List<ChartViewModel>();
            List<FFBranch> branchList = null;
            // Each role fills the branch lists from a different source. Superadmin gets every
            // branch, admin and reseller get the region's sites or the company's branches, and
            // user gets only granted branches. Any other role leaves the lists empty, so the
            // camera and operating-hour queries match nothing and the per-branch series come out
            // empty.
            if (MyHelper.Role == "superadmin")
            {
                branchList = ffCompositeService.GetAllBranches().ToList();

                for (int i = 0; i < branchList.Count; i++)
                {
                    var currentBranch = "";
                    currentBranch = branchList[i].BranchName;
                    // Only adjacent duplicates are dropped. Names A, A, B, A give A, B, A, so the
                    // same name can still appear twice when duplicates are not next to each other.
                    if (oldBranchName != currentBranch)
                    {
                        oldBranchName = branchList[i].BranchName;
                        branchId.Add(branchList[i].ID);
                        bcbf.Add(branchList[i].BranchName);
                        bcbe.Add(branchList[i].BranchCode);
                    }
                }
            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller")
            {
                // With a region filter, the admin branch list is the region's site list rather
                // than all company branches.
                if (isFilteredByRegion)
                {
                    branchList = regionalsitemodel.SiteList;
                }
                else
                {
                    branchList = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();
                }

                for (int i = 0; i < branchList.Count; i++)
                {
                    var currentBranch = "";
                    currentBranch = branchList[i].BranchName;
                    if (oldBranchName != currentBranch)
                    {
                        oldBranchName = branchList[i].BranchName;
                        branchId.Add(branchList[i].ID);
                        bcbf.Add(branchList[i].BranchName);
                        bcbe.Add(branchList[i].BranchCode);
                    }
                }
            }
            else if (MyHelper.Role == "user")
            {
                //Set filter by access
                var CompanyCode = MyHelper.CompanyCode;
                var usr = userService.GetUser(MyHelper.UserName);
                company = companyService.GetCompany(CompanyCode);
                // Grants are read per user ID, and each grant causes one branch lookup by its
                // BranchId. The same adjacent-name check then applies, so the order of the grants
                // affects which duplicates are removed.
                var ffGrantResults = ffUserAccessService.GetAllUserGrantedList(usr.ID);
                foreach (var ff in ffGrantResults)
                {
                    var ffBranch = ffBranchService.GetBranchByBranchId(ff.BranchId);
                    var currentBranch = "";
                    currentBranch = ffBranch.BranchName;
                    if (oldBranchName != currentBranch)
                    {
                        oldBranchName = ffBranch.BranchName;
                        branchId.Add(ffBranch.ID);
                        bcbf.Add(ffBranch.BranchName);
                        bcbe.Add(ffBranch.BranchCode);
                    }
                }
            }

            DayOfWeek FirstDayOfWeek = DayOfWeek.Sunday;
            var setting = company.Setting;
            int notInStoreThresholdMin = 15;
            int bounceThresholdMax = 30;
            if (setting != null)
            {
                //set to value in our entity if value is not zero, else set to default value
                notInStoreThresholdMin = setting.DwellTimeCategoriesMin == 0 ? 15 : setting.DwellTimeCategoriesMin;
                bounceThresholdMax = setting.DwellTimeCategoriesMax == 0 ? 30 : setting.DwellTimeCategoriesMax;
                FirstDayOfWeek = setting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : setting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
            }
            else
            {
                //set to default value
                FirstDayOfWeek = DayOfWeek.Monday;
            }

            // Parses with a fixed dd/MM/yyyy pattern and invariant culture, so any other layout
            // throws a FormatException. The parsed value has no time part, and the hourly loops
            // below start from its midnight.
            DateTime startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // Chart 1
            var thisWeekHourlys = ffCameraHourlyValueService.GetStoreSummaryHourly(0, startd, startd, company, isFilteredByRegion, siteidlists);
            // Queries the same single-day range moved back seven days, so the comparison is always
            // with the same weekday of the week before.
            var lastWeekHourlys = ffCameraHourlyValueService.GetStoreSummaryHourly(0, startd.AddDays(-7), startd.AddDays(-7), company, isFilteredByRegion, siteidlists);
            HourlyDataViewModel thishourlydata = ffCameraHourlyValueService.GroupThisWeekHourlyData(thisWeekHourlys);
            // Both hourly results go through the same grouping, and each is later searched in its
            // ThisYear list by exact hour timestamp.
            HourlyDataViewModel lasthourlydata = ffCameraHourlyValueService.GroupThisWeekHourlyData(lastWeekHourlys);


            // Chart 2
            var thisWeekSummarys = ffReportSummaryDailyService.GetCompanySummaryDaily(MyHelper.CompanyCode, startd, startd, company, isFilteredByRegion, siteidlists);
            // Loads the daily company summary for the day a week earlier. GroupOneDayData gets
            // both sets and returns today's rows in ThisYear and last week's rows in LastYear.
            var lastWeekSummarys = ffReportSummaryDailyService.GetCompanySummaryDaily(MyHelper.CompanyCode, startd.AddDays(-7), startd.AddDays(-7), company, isFilteredByRegion, siteidlists);
            DailyDataViewModel thisdailydata = ffReportSummaryDailyService.GroupOneDayData(thisWeekSummarys, lastWeekSummarys, startd);
            // Per-branch figures come only from this week's summary. Rows are later matched by the
            // formatted date and the branch ID.
            DailyDataViewModel branchdata = ffReportSummaryDailyService.CalculateByCameraId(thisWeekSummarys, startd.AddDays(-7), startd);



            // Fetches the operating hours of every branch in scope and takes the earliest start
            // hour and latest end hour across all of them. With no rows, both are 0.
            List<FFBranchOperatingHour> allBranchOPH = ffBranchOperatingHourService.GetBranchOperatingHour(b => branchId.Contains(b.BranchId)).ToList();
            int minHour = allBranchOPH.Count() > 0 ? allBranchOPH.Min(m => m.StartTime.Hour) : 0;
            int maxHour = allBranchOPH.Count() > 0 ? allBranchOPH.Max(m => m.EndTime.Hour) : 0;
            bool isExists = allBranchOPH.Count() > 0;
            // allOpen is true when there are no operating-hour rows or when the min and max hours
            // are equal. Example: branches open 9:30–18:00 and 10:00–21:45 give minHour 9 and
            // maxHour 21, so allOpen is false.
            bool allOpen = minHour != maxHour && isExists ? false : true;

            List<string> categories = new List<string>();
            List<string> innerCategories = new List<string>();
            int j = 0;
            // Steps through the day's 24 hours. With allOpen, innerCategories gets all 24 labels.
            // Otherwise it gets only hours from minHour through maxHour inclusive, such as 9:00 to
            // 21:00 (13 labels) for the example above. The labels use the H:00 format, so hours
            // have no leading zero.
            for (DateTime i = startd; i < startd.AddDays(1); i = i.AddHours(1))
            {
                categories.Add(i.ToString("H:00"));

                if (j < 24)
                {
                    if (allOpen)
                    {
                        innerCategories.Add(i.ToString("H:00"));
                    }
                    else
                    {
                        if (i.Hour >= minHour && i.Hour <= maxHour)
                        {
                            innerCategories.Add(i.ToString("H:00"));
                        }
                    }

                    j++;
                }
            }

            // Each SeriesVM holds one named data list. Only some of them are placed into the chart
            // models at the end.
            SeriesVM<double> sIfhcp1 = new SeriesVM<double> { name = "Last Week Hourly Visitor Count", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfhc = new SeriesVM<double> { name = "This Week Hourly Visitor Count", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfhot = new SeriesVM<double> { name = "This Week Hourly Outside Traffic", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> sIfhotp = new SeriesVM<double> { name = "Last Week Hourly Outside Traffic", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfhti = new SeriesVM<double> { name = "This Week Hourly Turn In Rate", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> sIfhtip = new SeriesVM<double> { name = "Last Week Hourly Turn In Rate", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdrr = new SeriesVM<double> { name = "This Week Daily Returning Rate", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> sIfdrrp = new SeriesVM<double> { name = "Last Week Daily Returning Rate", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdrrpc = new SeriesVM<double> { name = "Changes of Returning Rate in Percentage In Two Weeks", data = new List<double>() };
            SeriesVM<double> sIfdvd = new SeriesVM<double> { name = "This Week Daily Visit Duration", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdvdp = new SeriesVM<double> { name = "Last Week Daily Visit Duration", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdvdpc = new SeriesVM<double> { name = "Changes of Visit Duration in Percentage in Two Weeks", data = new List<double>() };
            SeriesVM<double> sIfdf = new SeriesVM<double> { name = "This Week Daily Footfall", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdfp = new SeriesVM<double> { name = "Last Week Daily Footfall", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdfpc = new SeriesVM<double> { name = "Changes of Footfall in Percentage in Two Weeks", data = new List<double>() };
            SeriesVM<double> sIfdtir = new SeriesVM<double> { name = "This Week Daily Turn In Rate", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdtirp = new SeriesVM<double> { name = "Last Week Daily Turn In Rate", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfdtirpc = new SeriesVM<double> { name = "Changes of Turn In Rate in Percentage in Two Weeks", data = new List<double>() };
            SeriesVM<double> sIfhf = new SeriesVM<double> { name = "This Week Hourly Footfall Highchart", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfhti2 = new SeriesVM<double> { name = "This Week Hourly Turn in Rate Highchart", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfbti = new SeriesVM<double> { name = "This Week Turn in Rate Branches", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfbf = new SeriesVM<double> { name = "This Week Footfall Branches", type = ChartType.COLUMN, data = new List<double>() };
            // Only the branch-footfall series carries branch IDs and names. Those lists record
            // which branches the per-branch values belong to, because branches without cameras are
            // skipped.
            sIfbf.branchId = new List<long>();
            sIfbf.branchName = new List<string>();
            SeriesVM<double> sIfbrr = new SeriesVM<double> { name = "This Week Returning Rate Branches", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfbvd = new SeriesVM<double> { name = "This Week Visit Duration Branches", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfbot = new SeriesVM<double> { name = "This Week Outside Traffic Branches", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<int> sIfbtc = new SeriesVM<int> { name = "This Week Transaction Count Branches", type = ChartType.COLUMN, data = new List<int>() };
            // Starts at 0 and is recomputed once the per-branch transaction counts are known.
            sIfbtc.hasSalesData = 0;
            SeriesVM<double> sIfbsc = new SeriesVM<double> { name = "This Week Sales Conversion Branches", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfsc = new SeriesVM<double> { name = "This Week Sales Conversion", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> sIfsp = new SeriesVM<double> { name = "This Week Sales Conversion Changes", type = ChartType.COLUMN, data = new List<double>() };

            // Adds exactly one value per hour for the 24 hours of the day, using 0 when no record
            // matches. This keeps each series at 24 entries for the index-based trimming below.
            for (DateTime i = startd; i < startd.AddDays(1); i = i.AddHours(1))
            {
                HourlyData thishourlydatarecord = thishourlydata.ThisYear.Find(v => v.Date == i);
                int weekVisitCount = thishourlydatarecord == null ? 0 : thishourlydatarecord.ValueIn;
                int weekOutside = thishourlydatarecord == null ? 0 : thishourlydatarecord.OutsideTraffic;
                double hti = 0;
                // Turn-in rate is visitors as a percentage of outside traffic. For example, 30
                // visitors against 120 outside gives 25.0. Zero outside traffic leaves it at 0
                // instead of dividing by zero.
                if (weekOutside != 0) { hti = weekVisitCount * 100.0 / weekOutside; }

                sIfhc.data.Add(weekVisitCount);
                sIfhot.data.Add(weekOutside);
                sIfhti.data.Add(hti);

            }

            // Repeats the hourly pass for the day seven days earlier and again produces 24 entries
            // per series.
            for (DateTime i = startd.AddDays(-7); i < startd.AddDays(-6); i = i.AddHours(1))
            {
                HourlyData day = lasthourlydata.ThisYear.Find(v => v.Date == i);

                int weekdayVisitCount = day == null ? 0 : day.ValueIn;
                int weekdayOutside = day == null ? 0 : day.OutsideTraffic;
                double hti2 = 0;
                if (weekdayOutside != 0) { hti2 = weekdayVisitCount * 100.0 / weekdayOutside; }

                sIfhcp1.data.Add(weekdayVisitCount);
                sIfhotp.data.Add(weekdayOutside);
                sIfhtip.data.Add(hti2);
            }

            // When the operating window is narrower than the full day, positions outside
            // minHour..maxHour are marked with -1 and then removed. Marking first and removing
            // afterward keeps the indices 0–23 valid during the loop; removing inside the loop
            // would shift them. After removal the three series line up with innerCategories.
            if (!allOpen)
            {
                for (int i = 0; i < 24; i++)
                {
                    if (i < minHour || i > maxHour)
                    {
                        sIfhc.data[i] = -1;
                        sIfhcp1.data[i] = -1;
                        sIfhti.data[i] = -1;
                    }
                }

                // RemoveAll drops every entry equal to -1, so the sentinel must not match a real
                // value.
                sIfhc.data.RemoveAll(r => r == -1);
                sIfhcp1.data.RemoveAll(r => r == -1);
                sIfhti.data.RemoveAll(r => r == -1);
            }

            // Daily rows are keyed by the date formatted as dd MMM, two-digit day and short month
            // name. A missing row makes every figure for today 0.
            DailyData temp = thisdailydata.ThisYear.Find(v => v.Date == startd.ToString("dd MMM"));
            double todayAverageTime = temp == null ? 0 : temp.AverageVisitDuration;
            int todayVisitCount = temp == null ? 0 : temp.ValueIn;
            double todayReturnRate = temp == null ? 0 : temp.TurnInRate;
            int todayReturnCustomer = temp == null ? 0 : temp.WeeklyCustomer;
            int todayMonthlyCustomer = temp == null ? 0 : temp.MonthlyCustomer;
            int todayNewCustomer = temp == null ? 0 : temp.NewCustomer;

            double todaySalesConversion = temp == null ? 0 : temp.SalesConversion;

            sIfdtir.data.Add(Math.Round(todayReturnRate, 2));
            sIfdf.data.Add(todayVisitCount);
            // Average visit duration is divided by 60 and rounded to two decimals. For example,
            // 450 becomes 7.5. With no visitors the value is forced to 0.
            if (todayVisitCount != 0) { sIfdvd.data.Add(Math.Round(todayAverageTime / 60, 2)); } else { sIfdvd.data.Add(0); }

            // Returning rate is weekly plus monthly customers as a percentage of weekly, monthly
            // and new customers. For example, 20, 10 and 70 give 30.0. The check before it avoids
            // dividing by zero when all three are 0.
            if (todayReturnCustomer > 0 || todayMonthlyCustomer > 0 || todayNewCustomer > 0)
            {
                sIfdrr.data.Add((Convert.ToDouble(todayReturnCustomer + todayMonthlyCustomer) / Convert.ToDouble(todayReturnCustomer + todayMonthlyCustomer + todayNewCustomer)) * 100.0);
            }
            else
            {
                sIfdrr.data.Add(0);
            }

            // Last week's row comes from the LastYear list, looked up by the date seven days
            // earlier in the same dd MMM form.
            DailyData tempp1 = thisdailydata.LastYear.Find(v => v.Date == startd.AddDays(-7).ToString("dd MMM"));
            double lastWeekAverageTime = tempp1 == null ? 0 : tempp1.AverageVisitDuration;
            int lastWeekVisitCount = tempp1 == null ? 0 : tempp1.ValueIn;
            double lastWeekReturnRate = tempp1 == null ? 0 : tempp1.TurnInRate;
            int lastWeekReturnCustomer = tempp1 == null ? 0 : tempp1.WeeklyCustomer;
            int lastWeekMonthlyCustomer = tempp1 == null ? 0 : tempp1.MonthlyCustomer;
            int lastWeekNewCustomer = tempp1 == null ? 0 : tempp1.NewCustomer;

            double lastWeekSalesConversion = tempp1 == null ? 0 : tempp1.SalesConversion;

            sIfdtirp.data.Add(Math.Round(lastWeekReturnRate, 2));
            sIfdfp.data.Add(lastWeekVisitCount);
            if (lastWeekVisitCount != 0) { sIfdvdp.data.Add(Math.Round(lastWeekAverageTime / 60, 2)); } else { sIfdvdp.data.Add(0); }


            if (lastWeekReturnCustomer > 0 || lastWeekMonthlyCustomer > 0 || lastWeekNewCustomer > 0)
            {
                sIfdrrp.data.Add((Convert.ToDouble(lastWeekReturnCustomer + lastWeekMonthlyCustomer) / Convert.ToDouble(lastWeekReturnCustomer + lastWeekMonthlyCustomer + lastWeekNewCustomer)) * 100.0);
            }
            else
            {
                sIfdrrp.data.Add(0);
            }

            // Each change is (today − last week) / last week × 100, rounded to two decimals, and 0
            // when last week is 0. Index 0 is used because each daily series was given exactly one
            // value above. Example: 7.5 against 6 gives 25.
            double rateComparisonDvd = sIfdvdp.data[0] != 0 ? Math.Round(((sIfdvd.data[0] - sIfdvdp.data[0]) / sIfdvdp.data[0]) * 100.0, 2) : 0;
            double rateComparisonDrr = sIfdrrp.data[0] != 0 ? Math.Round(((sIfdrr.data[0] - sIfdrrp.data[0]) / sIfdrrp.data[0]) * 100.0, 2) : 0;
            double rateComparisonDf = sIfdfp.data[0] != 0 ? Math.Round(((sIfdf.data[0] - sIfdfp.data[0]) / sIfdfp.data[0]) * 100.0, 2) : 0;
            double rateComparisonDti = sIfdtirp.data[0] != 0 ? Math.Round(((sIfdtir.data[0] - sIfdtirp.data[0]) / sIfdtirp.data[0]) * 100.0, 2) : 0;
            double rateComparisonDsc = lastWeekSalesConversion != 0 ? Math.Round(((todaySalesConversion - lastWeekSalesConversion) / lastWeekSalesConversion) * 100.0, 2) : 0;

            // The four daily changes are turned into absolute values, so a drop from 6 to 4.5 is
            // also reported as 25. The sales-conversion change computed above keeps its sign.
            rateComparisonDvd = rateComparisonDvd < 0 ? rateComparisonDvd * -1 : rateComparisonDvd;
            rateComparisonDrr = rateComparisonDrr < 0 ? rateComparisonDrr * -1 : rateComparisonDrr;
            rateComparisonDf = rateComparisonDf < 0 ? rateComparisonDf * -1 : rateComparisonDf;
            rateComparisonDti = rateComparisonDti < 0 ? rateComparisonDti * -1 : rateComparisonDti;

            sIfdvdpc.data.Add(rateComparisonDvd);
            sIfdrrpc.data.Add(rateComparisonDrr);
            sIfdfpc.data.Add(rateComparisonDf);
            sIfdtirpc.data.Add(rateComparisonDti);
            sIfsp.data.Add(rateComparisonDsc);

            // Loads all cameras for the in-scope branches in one query. They are then counted per
            // branch in memory.
            var branchCameras = ffCameraService.GetCameras(c => branchId.Contains(c.BranchId)).ToList();

            // Walks branches in the order of branchId, so the per-branch series follow the role
            // lists. A branch with no cameras adds nothing to any series, so those series stay
            // aligned with each other and with sIfbf.branchId, but not with branchId.
            for (int i = 0; i < branchId.Count; i++)
            {
                int cameraCountPerBranch = branchCameras.Count(c => c.BranchId == branchId[i]);

                if (cameraCountPerBranch == 0) { continue; }

                DailyData temp3 = branchdata.ThisYear.Find(v => v.Date == startd.ToString("dd MMM") && v.BranchId == branchId[i]);
                double AverageTime = temp3 == null ? 0 : temp3.AverageVisitDuration;
                int VisitCount = temp3 == null ? 0 : temp3.ValueIn;
                // The per-branch turn-in rate is capped at 100.
                double ReturnRate = temp3 == null ? 0 : temp3.TurnInRate >= 100 ? 100 : temp3.TurnInRate;
                int ReturnCustomer = temp3 == null ? 0 : temp3.WeeklyCustomer;
                int MonthlyCustomer = temp3 == null ? 0 : temp3.MonthlyCustomer;
                int NewCustomer = temp3 == null ? 0 : temp3.NewCustomer;
                // Outside traffic is divided by the number of cameras in the branch using integer
                // division. For example, 250 over 3 cameras gives 83.
                int OutsideTraffic = temp3 == null ? 0 : temp3.OutsideTraffic / cameraCountPerBranch;
                int transactionCount = temp3 == null ? 0 : temp3.TransactionCount;

                double salesConversion = temp3 == null ? 0 : temp3.SalesConversion;

                sIfbot.data.Add(OutsideTraffic);
                sIfbti.data.Add(ReturnRate);
                sIfbf.data.Add(VisitCount);

                if (VisitCount != 0) { sIfbvd.data.Add(Math.Round(AverageTime / 60, 2)); } else { sIfbvd.data.Add(0); }

                if (ReturnCustomer > 0 || MonthlyCustomer > 0 || NewCustomer > 0)
                {
                    sIfbrr.data.Add((Convert.ToDouble(ReturnCustomer + MonthlyCustomer) / Convert.ToDouble(ReturnCustomer + MonthlyCustomer + NewCustomer)) * 100.0);
                }
                else
                {
                    sIfbrr.data.Add(0);
                }

                sIfbf.branchId.Add(branchId[i]);
                sIfbf.branchName.Add(bcbf[i]);

                sIfbtc.data.Add(transactionCount);

                sIfbsc.data.Add(salesConversion);
            }
            // Average on an empty list throws, so an empty list returns 0 first. The flag is 1
            // only when the average transaction count across branches is above 0.
            sIfbtc.hasSalesData = sIfbtc.data.Count() == 0 ? 0 : sIfbtc.data.Average() > 0 ? 1 : 0;

            double SumVisitorFootfall = sIfdf.data[0];
            int countBtc = sIfbtc.data.Sum();
            // Sales conversion is added only when some branch has transactions. Otherwise the
            // sales-conversion series stays empty and only the change value is sent.
            if (countBtc != 0)
                sIfsc.data.Add(Math.Round(todaySalesConversion, 2));
            double SumTransactionCount = sIfdfp.data[0];







            // Per-branch chart with seven series. All of them come from the branch loop, so they
            // have one entry per branch that has at least one camera.
            ChartViewModel chartFootfallPerBranch = new ChartViewModel
            {
                series = new List<SeriesVM> { sIfbf, sIfbot, sIfbti, sIfbvd, sIfbrr, sIfbtc, sIfbsc },
            };

            ChartViewModel chartHourly = new ChartViewModel
            {
                series = new List<SeriesVM> { sIfhc, sIfhti },
            };

            // Only this chart has categories: the hour labels trimmed to the operating window,
            // matching the trimmed last-week and this-week visitor series.
            ChartViewModel chartHourlyHC = new ChartViewModel
            {
                categories = innerCategories,
                series = new List<SeriesVM> { sIfhcp1, sIfhc },
            };


            // The three daily comparison charts follow the same pattern: last week's value,
            // today's value, then the absolute percentage change.
            ChartViewModel chartReturningRate = new ChartViewModel
            {
                series = new List<SeriesVM> { sIfdrrp, sIfdrr, sIfdrrpc },
            };

            ChartViewModel chartVisitDuration = new ChartViewModel
            {
                series = new List<SeriesVM> { sIfdvdp, sIfdvd, sIfdvdpc },
            };

            ChartViewModel chartFootFall = new ChartViewModel
            {
                series = new List<SeriesVM> { sIfdfp, sIfdf, sIfdfpc },
            };

            ChartViewModel chartTurnInRate = new ChartViewModel
            {
                series = new List<SeriesVM> { sIfdtirp, sIfdtir, sIfdtirpc },
            };

            ChartViewModel chartSalesConversion = new ChartViewModel
            {
                series = new List<SeriesVM> { sIfsc, sIfsp },
            };

            // This order sets each chart's position in the returned JSON array.
            chartViewModels.Add(chartVisitDuration);
            chartViewModels.Add(chartReturningRate);
            chartViewModels.Add(chartFootFall);
            chartViewModels.Add(chartTurnInRate);
            chartViewModels.Add(chartHourlyHC);
            chartViewModels.Add(chartFootfallPerBranch);
            chartViewModels.Add(chartHourly);
            chartViewModels.Add(chartSalesConversion);

            // AllowGet is needed because MVC's JsonResult refuses GET requests by default, and
            // this action is marked HttpGet.
            JsonResult result = new JsonResult
            {
                Data = chartViewModels,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return result;
        }
    }
}
