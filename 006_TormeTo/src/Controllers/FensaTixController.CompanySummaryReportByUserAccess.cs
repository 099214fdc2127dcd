/*
 * Builds the JSON data for a company summary dashboard over a date range. The data is limited to
 * the branches the caller's role and optional region tags allow. The code picks the company, reads
 * that company's settings (first weekday, financial week date, date order) and loads summary rows
 * from two years before the end month up to the end date, leaving out rows marked "Predict". Those
 * rows go through the summary report service's calculators, and the results become seven
 * ChartViewModel objects in a fixed order. Integer codes replace the charts when something goes
 * wrong: 0 when settings or data are missing, 1 for a FormatException inside the try, and 2 for
 * any other exception inside it.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Linq;
using System.Web;
using System.Web.Mvc;
using Microsoft.Win32;
using TormeTo.Helper;
using TormeTo.Models;
using System.Net.Http;
using Newtonsoft.Json;
using System.Globalization;
using TormeTo.ViewModel;
using System.Web.Hosting;
using System.Net.Mail;
using System.Data.SqlClient;
using CsvHelper;
using CsvHelper.Configuration;
using System.Data.Entity;
using TormeTo.Enums;
using System.Web.UI;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The start and end dates must use the dd/MM/yyyy layout. The isEmail flag appears only in
        /// the exception log arguments. The response is always a JsonResult: either a list of
        /// charts or one of the integer codes 0, 1 or 2.
        /// </summary>
        [HttpGet]
        public JsonResult GetCompanySummaryReport3(string start, string end, string selectedRegionID = "", string compCode = "", bool isEmail = false)
        {
            Company company;
            // Sunday is only the starting value. It is replaced once the company setting is read,
            // so the setting decides the week start for the monthly and weekly trends.
            var firstWeekDay = DayOfWeek.Sunday;

            // The store company comes from compCode only so it can be checked for parent status.
            // The company actually used for settings and branches is chosen just below.
            Company StoreCompany = companyService.ThisCompany(compCode);
            ParentCompanyViewModel checkParent = companyService.CheckParentCompanyResponse(StoreCompany);
            // For a parent company, the settings and branch list come from the company in
            // MyHelper.CompanyCode rather than from compCode.
            if (checkParent.IsParentCompany)
            {
                company = companyService.GetCompany(MyHelper.CompanyCode);
            }
            else
            {
                company = companyService.GetCompany(compCode);
            }
            // Settings are looked up by company ID. If none exist, the method returns 0 before any
            // date is parsed, which is the same code used when no report data is found.
            CompanySetting setting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            int dwellTimeCategoriesMIN = 15;
            int dwellTimeCategoriesMAX = 30;
            if (setting != null)
            {
                // A stored value of zero counts as unset, so the limits fall back to 15 and 30.
                dwellTimeCategoriesMIN = setting.DwellTimeCategoriesMin != 0 ? setting.DwellTimeCategoriesMin : 15;
                dwellTimeCategoriesMAX = setting.DwellTimeCategoriesMax != 0 ? setting.DwellTimeCategoriesMax : 30;
                // "Sunday" becomes 0 and "Saturday" becomes 6. Any other text, including null,
                // becomes 1, which DayOfWeek reads as Monday.
                firstWeekDay = (DayOfWeek)(setting.FirstDayOfWeek == "Sunday" ? 0 : setting.FirstDayOfWeek == "Saturday" ? 6 : 1);
            }
            else
            {
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = Int32.MaxValue };
            }
            // The setting's FinancialWeekDate is overwritten in memory with the value from
            // Utility.CheckFinancialWeekDate. That value is then split on "/" into a day part and
            // a month part.
            setting.FinancialWeekDate = Utility.CheckFinancialWeekDate(setting);
            List<string> financialWeeks = new List<string>(setting.FinancialWeekDate.Split(new string[] { "/" }, StringSplitOptions.None));
            string day = "";
            string month = "";
            // The DateFormat comparison ignores case. With "datefirst", a value of "05/04" gives
            // day 5 and month 4; with any other format it gives day 4 and month 5.
            if (string.Equals(setting.DateFormat.ToLower(), "datefirst"))
            {
                day = financialWeeks[0];
                month = financialWeeks[1];
            }
            else
            {
                day = financialWeeks[1];
                month = financialWeeks[0];
            }
            // These parses run before the try block. A non-numeric part therefore escapes this
            // method instead of returning code 1 or 2.
            int financialWeekDate = int.Parse(day);
            int financialWeekDateMonth = int.Parse(month);

            RegionalSiteViewModel selectedSiteIDs = new RegionalSiteViewModel();
            var sitetagIDList = new List<long>();
            bool isCustomRegionalTag = false;

            // Only a non-empty region ID triggers the regional tag lookup and sets
            // isCustomRegionalTag. The branch selection further down uses the deserialized tag
            // list instead.
            if (selectedRegionID != "")
            {
                isCustomRegionalTag = true;
                selectedSiteIDs = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                sitetagIDList = selectedSiteIDs.SiteIDList;
            }

            // Both dates are declared here but parsed inside the try. That way a badly formatted
            // start or end reaches the FormatException handler and returns 1.
            DateTime startDate = new DateTime(); DateTime endDate = new DateTime();

            try
            {
                // Parsing uses the invariant culture and the exact layout, so "07/03/2024" means 7
                // March 2024. A value such as "2024-03-07" throws a FormatException.
                startDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                endDate = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                // startYear and endYear begin as calendar-year bounds. They are replaced a few
                // lines later by the financial-year bounds from GetFinancialWeekList.
                DateTime startThisYear = new DateTime(startDate.Year, 1, 1);
                DateTime endThisYear = new DateTime(startDate.Year, 12, 31);
                DateTime startLastYear = new DateTime(startDate.Year - 1, 1, 1);
                DateTime endLastYear = new DateTime(startDate.Year - 1, 12, 31);
                DateTime startYear = startLastYear;
                DateTime endYear = endThisYear;

                DateTime newEndDate = endDate;
                var year = startDate.Year;
                // The financial week list is built from startDate and the setting. It holds this
                // year's and last year's financial start and end dates, and the monthly and weekly
                // trend calculators reuse it.
                var financialWeekList1 = GetFinancialWeekList(startDate, setting);
                startYear = financialWeekList1.LastYear.FinancialStartDate;
                endYear = financialWeekList1.ThisYear.FinancialEndDate;

                // startOfLastWeek is seven days before the start date.
                var startOfLastWeek = startDate.AddDays(-7);
                // This is the lower bound for the data load: the first day of the end month, two
                // years earlier. For example, an end date of 15/03/2024 gives 01/03/2022, which
                // leaves room for last-year comparisons.
                var to2YearAgoFirstOfMonth = new DateTime(endDate.Year, endDate.Month, 1).AddYears(-2);

                // The region value is read as a list of tag strings, with "[amp]" turned back into
                // "&" first. An empty list means the report is not limited by tags.
                var allRegionSiteTags = VariableExtension.Deserialize<List<string>>(selectedRegionID.Replace("[amp]", "&"));
                var currentdata = new List<BranchSummaryDailyReportViewModel>();
                var branches = new List<FFBranchViewModel>();

                // Branch scope has four cases. Admins without tags get every branch of the
                // company. Other roles without tags get only the branches granted to them. Admins
                // with tags get the branches that carry all selected tags. Other roles with tags
                // get the overlap of tagged and granted branches.
                if (allRegionSiteTags.Count == 0)
                {
                    // The role check is exact and case-sensitive: only "admin" and "superadmin"
                    // count as admin here.
                    if (MyHelper.Role.Equals("admin") || MyHelper.Role.Equals("superadmin"))
                    {
                        // The company is looked up again by its code to get the ID used for the
                        // branch filter.
                        var branchList = companyService.GetCompanyWhere(w => w.CompanyCode.Equals(company.CompanyCode));
                        long companyID = branchList.ID;

                        branches = ffBranchService.GetBranches(w => w.CompanyId == companyID).Select(s => new FFBranchViewModel
                        {
                            ID = s.ID,
                            BranchName = s.BranchName,
                            BranchCode = s.BranchCode
                        }).ToList();
                        // Every scope path applies the same query. It leaves out rows whose
                        // PatchStatus is "Predict" and sorts by Date ascending, so all later
                        // calculations see only ordered, non-predicted rows.
                        currentdata = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branches, to2YearAgoFirstOfMonth, endDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }
                    else
                    {
                        // Only the BranchId of each access grant is kept. The user sees only the
                        // branches listed for their user name.
                        List<long> selectedBranchID = ffUserAccessService.GetThisUserGrantedList(MyHelper.UserName).Select(s => s.BranchId).ToList();
                        branches = ffBranchService.GetBranches(w => selectedBranchID.Contains(w.ID)).Select(s => new FFBranchViewModel
                        {
                            ID = s.ID,
                            BranchName = s.BranchName,
                            BranchCode = s.BranchCode
                        }).ToList();

                        currentdata = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branches, to2YearAgoFirstOfMonth, endDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }
                }
                else
                {
                    if (MyHelper.Role.Equals("admin") || MyHelper.Role.Equals("superadmin"))
                    {
                        branches = siteTagService.GetBranchesWithAllSelectedSiteTags(allRegionSiteTags);
                        currentdata = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branches, to2YearAgoFirstOfMonth, endDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }
                    else
                    {
                        List<long> branchIDsUserAccess = ffUserAccessService.GetThisUserGrantedList(MyHelper.UserName).Select(s => s.BranchId).ToList();
                        // Branches are first matched on all the selected tags, then reduced to
                        // those whose ID is among the user's granted IDs.
                        branches = siteTagService.GetBranchesWithAllSelectedSiteTags(allRegionSiteTags).Where(w => branchIDsUserAccess.Contains(w.ID)).ToList();

                        currentdata = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branches, to2YearAgoFirstOfMonth, endDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }
                }

                // If no rows are found, the method returns 0, the same code as a missing company
                // setting.
                if (currentdata.Count == 0)
                {
                    return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = Int32.MaxValue };
                }

                // This is the latest ValueDateTime among the loaded rows.
                var lastUpdateDate = currentdata.Max(m => m.ValueDateTime);
                // The headline metric totals, their differences and the highest and lowest stores
                // all come from this call. They fill matricSeries below.
                var matric = ffbranchSummaryDailyReportService.CalculateMatricData(currentdata, true, endDate);

                // These per-entry values give the small trend lists shown beside each headline
                // metric.
                var kpiLast7Days = ffbranchSummaryDailyReportService.GetTopMatricGraphTrend(currentdata, startDate);

                // The map data gives one visitor count per branch. It sets both the map series and
                // its axis scale.
                var mapData = ffbranchSummaryDailyReportService.CalculateMapData(currentdata, startDate);



                //LineChart
                var monthlyTrend = ffbranchSummaryDailyReportService.CalculateMonthlyTrend(currentdata, startDate, firstWeekDay, financialWeekList1, setting, true);

                // Rearrange reorders the monthly trend before it becomes chart categories and
                // series. The month labels at the bottom are taken from this rearranged list.
                var rearrangeMonthlyTrend = ffbranchSummaryDailyReportService.Rearrange(monthlyTrend);

                // The ranking table uses the financial day and month parsed earlier and is sorted
                // by ValueDateTime. It passes the controller member firstWeekDay, not the local
                // variable set from the setting.
                var rankingTableContent = ffbranchSummaryDailyReportService.GetTableContent(financialWeekDate, financialWeekDateMonth, currentdata, startDate, this.firstWeekDay).OrderBy(o => o.ValueDateTime);

                // The weekly trend is rearranged from this year's financial start date. Entries
                // labelled with the localized week word plus " 0" are removed, so no week-zero
                // column reaches the chart.
                var weeklyTrend = ffbranchSummaryDailyReportService.CalculateWeeklyTrend(currentdata, startDate, firstWeekDay, financialWeekList1, true);
                var rearrangedweeklyTrend = ffbranchSummaryDailyReportService.Rearrange(weeklyTrend, financialWeekList1.ThisYear.FinancialStartDate, firstWeekDay).Where(w => w.Week != Language.Resources.Language.Others_Week + " 0").ToList();

                // The daily trend is calculated and rearranged against endDate, not startDate.
                var dailyTrend = ffbranchSummaryDailyReportService.CalculateDailyTrend(currentdata, endDate, true);

                var rearrangeddailyTrend = ffbranchSummaryDailyReportService.Rearrange(dailyTrend, endDate);

                // The store ranking is sorted by branch name for the main site table. The variable
                // is re-sorted by Rank further down, and its count gives TotalNumberOfStore.
                var compareToLastYear = ffbranchSummaryDailyReportService.GetStoresRanking(currentdata, startDate, endDate, true).OrderBy(o => o.BranchName);

                // visitorTotal and ValueInInt start as placeholders and are set right after this
                // initializer. hasSalesData is 0 only when the sales conversion total is exactly
                // 0.
                var matricSeries = new SeriesVM<double>
                {
                    visitorTotal = 0,
                    DifferencesInFF = matric.ValueInDiff,
                    ValueInInt = new List<int>(),
                    TurnInRateTotal = matric.TurnInRate,
                    DifferencesInTIR = matric.TurnInRateDiff,
                    TIR = kpiLast7Days.Select(s => s.TurnInRate).ToList(),
                    VisitDurationTotal = Math.Round(matric.AverageVisitDuration, 2),
                    DifferencesInVisitDuration = matric.VisitDurationDiff,
                    VisitDuration = kpiLast7Days.Select(s => s.AverageVisitDuration).ToList(),
                    ReturnCustomerRate = matric.ReturningRate,
                    DifferencesInReturingCustomerRate = matric.ReturningRateDiff,
                    ReturningRate = kpiLast7Days.Select(s => s.ReturningRate).ToList(),
                    NewCustomerRate = matric.NewCustomerRate,
                    DiffInNewCustomerRate = matric.NewCustomerDiff,
                    NewCust = kpiLast7Days.Select(s => s.NewCustomerRate).ToList(),

                    highestTurnInRate = matric.TurnInRateHighest,
                    highestTurnInRateStore = matric.TurnInRateHighestStore,
                    lowestTurnInRate = matric.TurnInRateLowest,
                    lowestTurnInRateStore = matric.TurnInRateLowestStore,
                    HighestRise = matric.HighestRise,
                    HighestRiseStore = matric.HighestRiseStore,
                    HighestDrop = matric.HighestDrop,
                    HighestDropStore = matric.HighestDropStore,
                    SalesConversionTotal = matric.SalesConversion,
                    DiffInSC = matric.SalesConversionDiff,
                    SalesConversion = kpiLast7Days.Select(s => s.SalesConversion).ToList(),
                    hasSalesData = matric.SalesConversion == 0 ? 0 : 1,
                    TotalNumberOfStore = compareToLastYear.Count()
                };

                matricSeries.visitorTotal = matric.ValueIn;
                matricSeries.ValueInInt = kpiLast7Days.Select(s => s.ValueIn).ToList();

                // The map series holds long counts, together with parallel branch ID and branch
                // name lists in the same order as mapData.
                var mapSeries = new SeriesVM<long>
                {
                    name = "Active Branches With Footfall Data",
                    ValueInInt = mapData.Select(s => s.ValueIn).ToList(),
                    branchId = mapData.Select(s => s.BranchId).ToList(),
                    branchName = mapData.Select(s => s.BranchName).ToList(),
                };
                // With no map rows, max stays 0, so the axis top becomes 10.
                long max = 0;
                if (mapSeries.ValueInInt.Count != 0)
                    max = mapSeries.ValueInInt.Max();

                // The axis top rounds max up to the next multiple of its scale. For example, 2,345
                // becomes 3,000, 45 becomes 50 and 999,999 becomes 1,000,000. An exact multiple
                // still moves up one step, so 3,000 becomes 4,000.
                long maxData = 0;
                if (max >= 1000000)
                {
                    maxData = (Convert.ToInt32(max / 1000000) + 1) * 1000000;
                }
                else if (max >= 1000)
                {
                    maxData = (Convert.ToInt32(max / 1000) + 1) * 1000;
                }
                else if (max >= 100)
                {
                    maxData = (Convert.ToInt32(max / 100) + 1) * 100;
                }
                else
                {
                    maxData = (Convert.ToInt32(max / 10) + 1) * 10;
                }

                // The gap is a quarter of the top, using integer division, and four descending
                // tick values are stored. A top of 3,000 gives 3000, 2250, 1500, 750. A top of 10
                // gives a gap of 2, so the ticks are 10, 8, 6, 4.
                long gap = maxData / 4;
                mapSeries.data = new List<long>();
                mapSeries.data.Add(maxData);
                for (int i = 0; i < 3; i++)
                {
                    mapSeries.data.Add(mapSeries.data[i] - gap);
                }

                //for Month
                var thisYearMonthlyTrendSeries = new SeriesVM<double>
                {
                    name = "This Year Company Monthly Trend",
                    ValueInInt = rearrangeMonthlyTrend.Select(s => s.ValueIn).ToList(),
                    TIR = rearrangeMonthlyTrend.Select(s => s.TurnInRate).ToList(),
                    VisitDuration = rearrangeMonthlyTrend.Select(s => s.AverageVisitDuration).ToList(),
                    ReturningRate = rearrangeMonthlyTrend.Select(s => s.ReturningRate).ToList(),
                    SalesConversion = rearrangeMonthlyTrend.Select(s => s.SalesConversion).ToList(),
                };

                // HasValueBool is true only when last year's monthly visitor counts add up to more
                // than zero.
                var lastYearMonthlyTrendSeries = new SeriesVM<double>
                {
                    name = "Last Year Company Monthly Trend",
                    HasValueBool = rearrangeMonthlyTrend.Sum(s => s.LastValuein) > 0,
                    ValueInInt = rearrangeMonthlyTrend.Select(s => s.LastValuein).ToList(),
                    TIR = rearrangeMonthlyTrend.Select(s => s.LastTurnInRate).ToList(),
                    VisitDuration = rearrangeMonthlyTrend.Select(s => s.LastAverageVisitDuration).ToList(),
                    ReturningRate = rearrangeMonthlyTrend.Select(s => s.LastReturningRate).ToList(),
                    SalesConversion = rearrangeMonthlyTrend.Select(s => s.LastSalesConversion).ToList(),
                };

                // The totals use summed counts rather than averages of row rates. Turn-in rate is
                // in×100/(in+outside): 300 in and 700 outside give 30.00. Returning rate is
                // weekly×100/(weekly+new), or 0 when both are zero. Sales conversion is 0 with no
                // visitors, 100 when transactions exceed visitors, and otherwise
                // transactions×100/visitors, so 120 transactions over 400 visitors give 30.00.
                var thisYearStoreRankSeries = new SeriesVM<double>
                {
                    name = "This Year Table Content",
                    ValueInInt = rankingTableContent.Select(s => s.ValueIn).ToList(),
                    visitorTotal = rankingTableContent.Sum(s => s.ValueIn),
                    TIR = rankingTableContent.Select(s => s.TurnInRate).ToList(),
                    TurnInRateTotal = Math.Round(((rankingTableContent.Sum(s => s.ValueIn) * 100d) / (rankingTableContent.Sum(s => s.ValueIn) + rankingTableContent.Sum(s => s.OutsideTraffic))), 2),
                    VisitDuration = rankingTableContent.Select(s => s.AverageVisitDuration).ToList(),
                    VisitDurationTotal = Math.Round(rankingTableContent.Average(a => a.AverageVisitDuration), 2),
                    ReturnCust = rankingTableContent.Select(s => s.ReturningRate).ToList(),
                    ReturnCustomerRate = Math.Round((((rankingTableContent.Sum(v => v.WeeklyCustomer) + rankingTableContent.Sum(v => v.NewCustomer)) > 0) ? Math.Round((rankingTableContent.Sum(v => v.WeeklyCustomer) * 100d) / (rankingTableContent.Sum(v => v.WeeklyCustomer) + rankingTableContent.Sum(v => v.NewCustomer)), 2) : 0), 2),
                    SalesConversion = rankingTableContent.Select(s => s.SalesConversion).ToList(),
                    SalesConversionTotal = rankingTableContent.Sum(g => g.ValueIn) == 0 ? 0 :
                    rankingTableContent.Sum(g => g.TransactionCount) > rankingTableContent.Sum(g => g.ValueIn) ? 100 :
                    Math.Round((rankingTableContent.Sum(g => g.TransactionCount) * 100d) / rankingTableContent.Sum(g => g.ValueIn), 2)
                };

                // Only the name and flag are set here. Every other last-year list and total stays
                // unset unless the last-year visitor sum is above zero.
                var lastYearStoreRankSeries = new SeriesVM<double>
                {
                    name = "Last Year Table Content",
                    HasValueBool = rankingTableContent.Sum(s => s.LastValuein) > 0

                };

                if (lastYearStoreRankSeries.HasValueBool)
                {
                    lastYearStoreRankSeries.TIR = rankingTableContent.Select(s => s.LastTurnInRate).ToList();
                    lastYearStoreRankSeries.DiffInTIRList = rankingTableContent.Select(s => s.TurnInRateDiff).ToList();
                    // Last year's turn-in rate uses the same formula with LastValuein and
                    // LastWeekOutsideTraffic.
                    lastYearStoreRankSeries.TurnInRateTotal = Math.Round(((rankingTableContent.Sum(s => s.LastValuein) * 100d) / (rankingTableContent.Sum(s => s.LastValuein) + rankingTableContent.Sum(s => s.LastWeekOutsideTraffic))), 2);
                    // This difference is in percentage points: 32.5 this year against 30.0 last
                    // year gives 2.5.
                    lastYearStoreRankSeries.DifferencesInTIR = Math.Round(thisYearStoreRankSeries.TurnInRateTotal - lastYearStoreRankSeries.TurnInRateTotal, 2);

                    lastYearStoreRankSeries.visitorTotal = rankingTableContent.Sum(s => s.LastValuein);
                    lastYearStoreRankSeries.ValueInInt = rankingTableContent.Select(s => s.LastValuein).ToList();
                    lastYearStoreRankSeries.DifferencesInFFList = rankingTableContent.Select(s => s.ValueInDiff).ToList();
                    // The footfall difference is relative, and the HasValueBool guard keeps the
                    // divisor above zero. For example, 1,100 against 1,000 gives 10.00.
                    lastYearStoreRankSeries.DifferencesInFF = Math.Round((thisYearStoreRankSeries.visitorTotal - lastYearStoreRankSeries.visitorTotal) * 100d / lastYearStoreRankSeries.visitorTotal, 2);

                    lastYearStoreRankSeries.VisitDuration = rankingTableContent.Select(s => s.LastAverageVisitDuration).ToList();
                    lastYearStoreRankSeries.DiffInVisitDurationList = rankingTableContent.Select(s => s.VisitDurationDiff).ToList();
                    // The last-year visit duration is a plain mean of row values. Its difference
                    // is relative, and it is fixed at 100 when last year's mean is 0. For example,
                    // 12 against 10 gives 20.00.
                    lastYearStoreRankSeries.VisitDurationTotal = Math.Round(rankingTableContent.Average(a => a.LastAverageVisitDuration), 2);
                    lastYearStoreRankSeries.DifferencesInVisitDuration = lastYearStoreRankSeries.VisitDurationTotal == 0 ? 100 : Math.Round((thisYearStoreRankSeries.VisitDurationTotal - lastYearStoreRankSeries.VisitDurationTotal) * 100d / lastYearStoreRankSeries.VisitDurationTotal, 2);

                    lastYearStoreRankSeries.ReturnCust = rankingTableContent.Select(s => s.LastReturningRate).ToList();
                    lastYearStoreRankSeries.DiffInReturningCustomerList = rankingTableContent.Select(s => s.ReturningRateDiff).ToList();
                    // Last year's returning rate is a plain average of the row rates, while this
                    // year's is built from summed customer counts. The difference on the next line
                    // is in percentage points.
                    lastYearStoreRankSeries.ReturnCustomerRate = Math.Round(rankingTableContent.Average(a => a.LastReturningRate), 2);
                    lastYearStoreRankSeries.DifferencesInReturingCustomerRate = Math.Round(thisYearStoreRankSeries.ReturnCustomerRate - lastYearStoreRankSeries.ReturnCustomerRate, 2);

                    lastYearStoreRankSeries.SalesConversion = rankingTableContent.Select(s => s.LastSalesConversion).ToList();
                    lastYearStoreRankSeries.DiffInScList = rankingTableContent.Select(s => s.SalesConversionDiff).ToList();
                    // Last year's sales conversion uses the same zero and cap rules as this
                    // year's. DiffInSC is a percentage-point difference.
                    lastYearStoreRankSeries.SalesConversionTotal = rankingTableContent.Sum(g => g.LastValuein) == 0 ? 0 :
                    rankingTableContent.Sum(g => g.LastTransactionCount) > rankingTableContent.Sum(g => g.LastValuein) ? 100 :
                    Math.Round((rankingTableContent.Sum(g => g.LastTransactionCount) * 100d) / rankingTableContent.Sum(g => g.LastValuein), 2);
                    lastYearStoreRankSeries.DiffInSC = Math.Round(thisYearStoreRankSeries.SalesConversionTotal - lastYearStoreRankSeries.SalesConversionTotal, 2);
                }

                //for Week
                var thisYearWeeklyTrendSeries = new SeriesVM<double>
                {
                    name = "This Year Company Weekly Trend",
                    ValueInInt = rearrangedweeklyTrend.Select(s => s.ValueIn).ToList(),
                    TIR = rearrangedweeklyTrend.Select(s => s.TurnInRate).ToList(),
                    VisitDuration = rearrangedweeklyTrend.Select(s => s.AverageVisitDuration).ToList(),
                    ReturnCust = rearrangedweeklyTrend.Select(s => s.ReturningRate).ToList(),
                    SalesConversion = rearrangedweeklyTrend.Select(s => s.SalesConversion).ToList(),
                };

                // The weekly last-year series is always filled. HasValueBool only reports whether
                // any last-year visits exist.
                var lastYearWeeklyTrendSeries = new SeriesVM<double>
                {
                    name = "Last Year Company Weekly Trend",
                    HasValueBool = rearrangedweeklyTrend.Sum(s => s.LastValuein) > 0,
                    ValueInInt = rearrangedweeklyTrend.Select(s => s.LastValuein).ToList(),
                    TIR = rearrangedweeklyTrend.Select(s => s.LastTurnInRate).ToList(),
                    VisitDuration = rearrangedweeklyTrend.Select(s => s.LastAverageVisitDuration).ToList(),
                    ReturnCust = rearrangedweeklyTrend.Select(s => s.LastReturningRate).ToList(),
                    SalesConversion = rearrangedweeklyTrend.Select(s => s.LastSalesConversion).ToList(),
                };

                //for Day

                var thisYearDailyTrendSeries = new SeriesVM<double>
                {
                    name = "This Year Company Daily Trend",
                    ValueInInt = rearrangeddailyTrend.Select(s => s.ValueIn).ToList(),
                    TIR = rearrangeddailyTrend.Select(s => s.TurnInRate).ToList(),
                    VisitDuration = rearrangeddailyTrend.Select(s => s.AverageVisitDuration).ToList(),
                    ReturnCust = rearrangeddailyTrend.Select(s => s.ReturningRate).ToList(),
                    SalesConversion = rearrangeddailyTrend.Select(s => s.SalesConversion).ToList(),
                };

                // The daily last-year series follows the same rule: it is always filled, and
                // HasValueBool reports whether last-year visits add up to more than zero.
                var lastYearDailyTrendSeries = new SeriesVM<double>
                {
                    name = "Last Year Company Daily Trend",
                    HasValueBool = rearrangeddailyTrend.Sum(s => s.LastValuein) > 0,
                    ValueInInt = rearrangeddailyTrend.Select(s => s.LastValuein).ToList(),
                    TIR = rearrangeddailyTrend.Select(s => s.LastTurnInRate).ToList(),
                    VisitDuration = rearrangeddailyTrend.Select(s => s.LastAverageVisitDuration).ToList(),
                    ReturnCust = rearrangeddailyTrend.Select(s => s.LastReturningRate).ToList(),
                    SalesConversion = rearrangeddailyTrend.Select(s => s.LastSalesConversion).ToList()
                };

                // The main site table keeps the branch-name order. Its lists are built with ToList
                // before the re-sorting below, so they keep that order.
                var siteDetailsTableSeries = new SeriesVM<double>
                {
                    name = "Site Details Table",
                    branchId = compareToLastYear.Select(s => s.BranchId).ToList(),
                    branchCode = compareToLastYear.Select(s => s.BranchCode).ToList(),
                    branchName = compareToLastYear.Select(s => s.BranchName).ToList(),
                    Rank = compareToLastYear.Select(s => s.Rank).ToList(),
                    ValueInInt = compareToLastYear.Select(s => s.ValueIn).ToList(),
                    DifferencesInFFList = compareToLastYear.Select(s => s.ValueInDiff).ToList(),
                    TIR = compareToLastYear.Select(s => s.TurnInRate).ToList(),
                    DiffInTIRList = compareToLastYear.Select(s => s.TurnInRateDiff).ToList(),
                    VisitDuration = compareToLastYear.Select(s => s.AverageVisitDuration).ToList(),
                    DiffInVisitDurationList = compareToLastYear.Select(s => s.VisitDurationDiff).ToList(),
                    ReturningRate = compareToLastYear.Select(s => s.ReturningRate).ToList(),
                    DiffInReturningCustomerList = compareToLastYear.Select(s => s.ReturningRateDiff).ToList()
                };


                // Sorting by Rank descending puts the highest Rank values first for the worst-site
                // table.
                compareToLastYear = compareToLastYear.OrderByDescending(o => o.Rank);
                var worstSiteDetailsTableSeries = new SeriesVM<double>
                {
                    name = "Worst Site Details Table",
                    branchId = compareToLastYear.Select(s => s.BranchId).ToList(),
                    branchCode = compareToLastYear.Select(s => s.BranchCode).ToList(),
                    branchName = compareToLastYear.Select(s => s.BranchName).ToList(),
                    Rank = compareToLastYear.Select(s => s.Rank).ToList(),
                    ValueInInt = compareToLastYear.Select(s => s.ValueIn).ToList(),
                    DifferencesInFFList = compareToLastYear.Select(s => s.ValueInDiff).ToList(),
                    TIR = compareToLastYear.Select(s => s.TurnInRate).ToList(),
                    DiffInTIRList = compareToLastYear.Select(s => s.TurnInRateDiff).ToList(),
                    VisitDuration = compareToLastYear.Select(s => s.AverageVisitDuration).ToList(),
                    DiffInVisitDurationList = compareToLastYear.Select(s => s.VisitDurationDiff).ToList(),
                    ReturningRate = compareToLastYear.Select(s => s.ReturningRate).ToList(),
                    DiffInReturningCustomerList = compareToLastYear.Select(s => s.ReturningRateDiff).ToList()
                };

                // Sorting by Rank ascending puts the lowest Rank values first for the best-site
                // table.
                compareToLastYear = compareToLastYear.OrderBy(o => o.Rank);
                var bestSiteDetailsTableSeries = new SeriesVM<double>
                {
                    name = "Best Site Details Table",
                    branchId = compareToLastYear.Select(s => s.BranchId).ToList(),
                    branchCode = compareToLastYear.Select(s => s.BranchCode).ToList(),
                    branchName = compareToLastYear.Select(s => s.BranchName).ToList(),
                    Rank = compareToLastYear.Select(s => s.Rank).ToList(),
                    ValueInInt = compareToLastYear.Select(s => s.ValueIn).ToList(),
                    DifferencesInFFList = compareToLastYear.Select(s => s.ValueInDiff).ToList(),
                    TIR = compareToLastYear.Select(s => s.TurnInRate).ToList(),
                    DiffInTIRList = compareToLastYear.Select(s => s.TurnInRateDiff).ToList(),
                    VisitDuration = compareToLastYear.Select(s => s.AverageVisitDuration).ToList(),
                    DiffInVisitDurationList = compareToLastYear.Select(s => s.VisitDurationDiff).ToList(),
                    ReturningRate = compareToLastYear.Select(s => s.ReturningRate).ToList(),
                    DiffInReturningCustomerList = compareToLastYear.Select(s => s.ReturningRateDiff).ToList()
                };


                // The current user record supplies the language used to translate the month
                // labels.
                var usersForLanguage = userService.GetUser(MyHelper.UserName);

                // The enum month names are only a starting value. The next lines replace them with
                // the labels from the rearranged monthly trend.
                var categoriesMonth = Enum.GetNames(typeof(Month)).ToList();
                var monthList = rearrangeMonthlyTrend.Select(x => x.Month).ToList();
                // The first three characters of each month label are translated with the user's
                // language, and the rest of the label is kept as it is.
                categoriesMonth = monthList.Select(monthName => Utility.getLanguagePageName(monthName.Substring(0, 3), usersForLanguage.Language) + monthName.Substring(3)).ToList();

                // The KPI chart carries a single series and no categories.
                var kpiChart = new ChartViewModel
                {
                    series = { matricSeries }
                };

                var monthlyTrendChart = new ChartViewModel
                {
                    categories = categoriesMonth,
                    series = { thisYearMonthlyTrendSeries, lastYearMonthlyTrendSeries }
                };

                // The store rank chart takes its categories from the ranking rows' DayOfWeek
                // values, in the same order as the series lists.
                var storeRankChart = new ChartViewModel
                {
                    categories = rankingTableContent.Select(s => s.DayOfWeek).ToList(),
                    series = { thisYearStoreRankSeries, lastYearStoreRankSeries }
                };

                var weeklyTrendChart = new ChartViewModel
                {
                    categories = rearrangedweeklyTrend.Select(s => s.Week).ToList(),
                    series = { thisYearWeeklyTrendSeries, lastYearWeeklyTrendSeries }
                };

                var dailyTrendChart = new ChartViewModel
                {
                    categories = rearrangeddailyTrend.Select(s => s.DayOfWeek).ToList(),
                    series = { thisYearDailyTrendSeries, lastYearDailyTrendSeries }
                };

                var siteDetailsChart = new ChartViewModel
                {
                    series = { siteDetailsTableSeries, worstSiteDetailsTableSeries, bestSiteDetailsTableSeries }
                };

                var mapChart = new ChartViewModel
                {
                    series = { mapSeries }
                };

                // This list order sets each chart's position in the JSON array: KPI, monthly,
                // store rank, weekly, daily, site details, map.
                var lineSiteSummaries = new List<ChartViewModel> { kpiChart, monthlyTrendChart, storeRankChart, weeklyTrendChart, dailyTrendChart, siteDetailsChart, mapChart };

                // MaxJsonLength is raised to Int32.MaxValue so large chart payloads are not
                // rejected by the serializer's default length limit.
                return new JsonResult { Data = lineSiteSummaries, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = Int32.MaxValue };
            }
            catch (FormatException ex)
            {
                // A FormatException raised inside the try, such as a bad start or end date, is
                // logged with the method tag and all request arguments, and the method returns 1.
                ex.WriteExceptionLog(new object[] { "SiteWeeklyReport-GetCompanySummaryReport3", MyHelper.UserName, start, end, compCode, selectedRegionID, isEmail });
                return new JsonResult { Data = 1, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = Int32.MaxValue };
            }
            catch (Exception ex)
            {
                // Any other exception inside the try is logged with the same arguments, and the
                // method returns 2.
                ex.WriteExceptionLog(new object[] { "SiteWeeklyReport-GetCompanySummaryReport3", MyHelper.UserName, start, end, compCode, selectedRegionID, isEmail });
                return new JsonResult { Data = 2, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = Int32.MaxValue };
            }
        }
    }
}
