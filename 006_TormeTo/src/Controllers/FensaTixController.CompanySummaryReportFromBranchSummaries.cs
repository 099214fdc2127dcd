/*
 * Builds a company-level footfall summary report as JSON chart data, computed from the stored
 * daily branch-summary rows rather than from raw counts. The action first resolves the company and
 * its settings, which supply the week start, the financial week bounds and the date order. It then
 * loads up to two years of non-predicted branch rows, for either all branches or only those tagged
 * with the selected regions. Those rows go to the report service for the headline metrics, the
 * monthly, weekly and daily trends, the day table and the branch ranking. Each result is reshaped
 * into series and returned as an ordered list of charts, or 0 when there is no setting or no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Globalization;
using TormeTo.Helper;
using TormeTo.Models;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using TormeTo.Enums;
using Language.Resources;
using System.Data.SqlClient;
using System.Data;
using MongoDB.Bson;
using Newtonsoft.Json;
using MongoDB.Driver;
using System.Transactions;
using Itenso.TimePeriod;
using System.Data.OleDb;
using Microsoft.SqlServer.Server;
using Ionic.Zip;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        [HttpPost]
        public JsonResult GetCompanySummaryReport2(string start, string end, string selectedRegionID = "", string compCode = "")
        {
            // get sunday as first day of the week
            Company company;
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

            Company thisCompany = companyService.ThisCompany(compCode);
            ParentCompanyViewModel parent = companyService.CheckParentCompanyResponse(thisCompany);

            // An empty compCode means the signed-in user's own company. A parent company also
            // falls back to the signed-in company, so only a non-parent compCode selects another
            // company's data.
            if (compCode == "")
            {
                company = companyService.GetCompany(MyHelper.CompanyCode);
            }
            else
            {
                if (parent.IsParentCompany) {
                    company = companyService.GetCompany(MyHelper.CompanyCode);
                }
                else {
                    company = companyService.GetCompany(compCode);
                }
        
            }

            // Without a setting for the company the action stops at the else branch below, so
            // every later use of workSetting can assume it is not null.
            CompanySetting workSetting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);

            int durationMinLimit = 15;
            int durationMaxLimit = 30;
            if (workSetting != null)
            {
                // A stored 0 counts as unset and takes the 15 or 30 default.
                durationMinLimit = workSetting.DwellTimeCategoriesMin != 0 ? workSetting.DwellTimeCategoriesMin : 15;
                durationMaxLimit = workSetting.DwellTimeCategoriesMax != 0 ? workSetting.DwellTimeCategoriesMax : 30;
                // Only "Sunday" and "Saturday" are matched exactly; any other text, including an
                // empty string, gives Monday.
                firstDayOfWeek = workSetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : workSetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;

            }
            else
            {
                // The client receives a bare 0 instead of the chart list, the same signal used
                // when no rows are found.
                return new JsonResult()
                {
                    Data = 0,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }

            // The checked value is written back onto the setting object before it is split. The
            // split must yield at least two parts, and both must be whole numbers, or the indexing
            // and int.Parse below throw.
            workSetting.FinancialWeekDate = Utility.CheckFinancialWeekDate(workSetting);
            List<string> financialWeekList = new List<string>(workSetting.FinancialWeekDate.Split(new string[] { "/" }, StringSplitOptions.None));

            string fromDate = "";
            string toDate = "";
            // DateFormat picks which part is the start: with "datefirst", "3/7" gives from 3 and
            // to 7; with any other format the same text gives from 7 and to 3. DateFormat must not
            // be null, because ToLower is called on it.
            if (workSetting.DateFormat.ToLower().Equals("datefirst"))
            {
                fromDate = financialWeekList[0];
                toDate = financialWeekList[1];
            }
            else
            {
                fromDate = financialWeekList[1];
                toDate = financialWeekList[0];
            }

            int financialFromDate = int.Parse(fromDate);
            int financialToDate = int.Parse(toDate);

            RegionalSiteViewModel regionSite = new RegionalSiteViewModel();
            List<long> siteIDList = new List<long>();

            bool getAllBranchID = false;
            // The regional site lookup runs only when a region value was passed; branch filtering
            // itself is driven by the tag list built further down.
            if (selectedRegionID != "")
            {
                getAllBranchID = true;
                regionSite = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIDList = regionSite.SiteIDList;
            }
            
            // Both dates must be exactly day/month/four-digit-year, or ParseExact throws a
            // FormatException before any report data is read.
            DateTime startDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime endDate = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime startTimeOfYear = new DateTime(startDate.Year, 1, 1);
            DateTime endTimeOfYear = new DateTime(startDate.Year, 12, 31);
            DateTime startTimeOfLastYear = new DateTime(startDate.Year - 1, 1, 1);
            DateTime endTimeOfLastYear = new DateTime(startDate.Year - 1, 12, 31);

            // These calendar-year values are only initial values; the financial year result
            // overwrites them straight away.
            DateTime financialStartTimeOfLastYear = startTimeOfLastYear;
            DateTime financialEndTimeOfthisYear = endTimeOfYear;
            DateTime queryEndDate = endDate;

            int thisYear = startDate.Year;

            // Financial year bounds for this year and last year come from the start date and the
            // company setting; the monthly and weekly trends below receive the same object.
            FinancialYearVM financialYear = GetFinancialWeekList(startDate, workSetting);
            financialStartTimeOfLastYear = financialYear.LastYear.FinancialStartDate;
            financialEndTimeOfthisYear = financialYear.ThisYear.FinancialEndDate;

            DateTime thisWeekStartDate = startDate.AddDays(-7);

            // The query starts on the first of the end date's month, two years back: an end date
            // in mid-August gives the first of August two years earlier. This loads last-year rows
            // for the comparison figures along with the selected period.
            DateTime queryStartDate = new DateTime(endDate.Year,endDate.Month,1).AddYears(-2);

            #region SiteID List
            var companyStores = new List<BranchSummaryDailyReportViewModel>();
            var branchIDList = new List<long>();

            // The tag names come from the same selectedRegionID string, deserialized as a list; an
            // empty list means every branch of the company.
            List<string> tagNameList = VariableExtension.Deserialize<List<string>>(selectedRegionID);

            // no region selected
            if (tagNameList.Count == 0)
            {
                // Rows whose PatchStatus is "Predict" are dropped, so only measured data is
                // summarized, and rows are sorted by date before any trend is computed.
                companyStores = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReport(
                    company.CompanyCode,
                    queryStartDate,
                    queryEndDate).Where(x =>x.PatchStatus != "Predict").OrderBy(m => m.Date).ToList();
            }
            else
            {
                // Branches are chosen by tag name, not by company code, and each returned branch
                // must carry every selected tag.
                branchIDList = siteTagService.GetBranchIDWithAllSelectedSiteTags(tagNameList);

                companyStores = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(
                    branchIDList,
                    queryStartDate,
                    queryEndDate).Where(x => x.PatchStatus != "Predict").OrderBy(m => m.Date).ToList();
            }
            #endregion
            // An empty row set returns 0 here, so the service calls below always receive at least
            // one row.
            if (companyStores.Count == 0)
            {
                return new JsonResult()
                {
                    Data = 0,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }

            DateTime maxDate = companyStores.Max(m => m.ValueDateTime);

            #region 1st Tree

            // Headline totals, differences and best or worst stores are taken from the same row
            // set that feeds the trends, so all figures in the response describe one data set.
            var matric = ffbranchSummaryDailyReportService.CalculateMatricData(companyStores, true, endDate);
            var weeklyDescGraphs = ffbranchSummaryDailyReportService.GetTopMatricGraphTrend(companyStores, startDate); //weekly trend
            var mapData =  ffbranchSummaryDailyReportService.CalculateMapData(companyStores, startDate);

            #region produce 3 chart trend

            //produce 3 chart trend
            //3 grid trend
            var monthlyTrend = ffbranchSummaryDailyReportService.CalculateMonthlyTrend(companyStores, startDate, firstDayOfWeek, financialYear, workSetting, true);
            // Rearrange puts the monthly results into display order; its output supplies both the
            // series values and the month labels built further down.
            var monthlyArrTrend = ffbranchSummaryDailyReportService.Rearrange(monthlyTrend);

            var tableContent = ffbranchSummaryDailyReportService.GetTableContent(
                financialFromDate,
                financialToDate,
                companyStores,
                startDate,
                firstWeekDay,
                false).OrderBy(o => o.ValueDateTime);


            var weeklyTrend = ffbranchSummaryDailyReportService.CalculateWeeklyTrend(companyStores, startDate, firstDayOfWeek, financialYear, true); //weekly trend
            // Entries labelled with the localized week word followed by " 0" are removed, so week
            // numbering on the chart starts at 1.
            var weeklyArrTrend = ffbranchSummaryDailyReportService.Rearrange(weeklyTrend, financialYear.ThisYear.FinancialStartDate, firstDayOfWeek).Where(w => w.Week != (Language.Resources.Language.Others_Week + " 0")).ToList();


            var dailyTrend = ffbranchSummaryDailyReportService.CalculateDailyTrend(companyStores, endDate, true); //daily trend
            // The daily trend is anchored on endDate, while the monthly and weekly trends use
            // startDate.
            var dailyArrTrend = ffbranchSummaryDailyReportService.Rearrange(dailyTrend, endDate);
            #endregion

            #region rank

            // Ranking is ordered by branch name first; the same variable is reordered below for
            // the worst and best tables.
            var rankStoreData = ffbranchSummaryDailyReportService.GetStoresRanking(companyStores, startDate, endDate, true, false).OrderBy(o => o.BranchName);

            #endregion rank

            #endregion

            #region store data grid
            // This headline series mixes summary totals from the metric result with per-week lists
            // taken from the weekly graph data; the visitor figures are filled in after the
            // initializer.
            var series1 = new SeriesVM<double>
            {
                visitorTotal = 0,
                DifferencesInFF = matric.ValueInDiff,
                ValueInInt = new List<int>(),

                TurnInRateTotal = matric.TurnInRate,
                DifferencesInTIR = matric.TurnInRateDiff,
                TIR = weeklyDescGraphs.Select(s => s.TurnInRate).ToList(),

                VisitDurationTotal = Math.Round(matric.AverageVisitDuration, 2),
                DifferencesInVisitDuration = matric.VisitDurationDiff,
                VisitDuration = weeklyDescGraphs.Select(s => s.AverageVisitDuration).ToList(),

                ReturnCustomerRate = matric.ReturningRate,
                DifferencesInReturingCustomerRate = matric.ReturningRateDiff,
                ReturningRate = weeklyDescGraphs.Select(s => s.ReturningRate).ToList(),

                NewCustomerRate = matric.NewCustomerRate,
                DiffInNewCustomerRate = matric.NewCustomerDiff,
                NewCust = weeklyDescGraphs.Select(s => s.NewCustomerRate).ToList(),
              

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
                SalesConversion = weeklyDescGraphs.Select(s => s.SalesConversion).ToList(),

                hasSalesData = 0,
                TotalNumberOfStore = rankStoreData.Count(),
            };

            
            series1.visitorTotal = matric.ValueIn;
            series1.ValueInInt = weeklyDescGraphs.Select(s => s.ValueIn).ToList();

            // The flag is 1 only when the headline sales conversion is non-zero, so a company with
            // no transactions is shown as having no sales data.
            series1.hasSalesData = (matric.SalesConversion == 0 ? 0 : 1);


            // The value, id and name lists are all projected from mapData in the same order, so
            // index i in each list refers to the same branch.
            var allStoreSummaryData = new SeriesVM<long>()
            {
                name = "Active Branches With Footfall Data",
                ValueInInt = mapData.Select(s => s.ValueIn).ToList(),
                branchId = mapData.Select(s => s.BranchId).ToList(),
                branchName = new List<string>(),
            };
            allStoreSummaryData.branchName = mapData.Select(s => s.BranchName).ToList();

            long maxValueInVisitors = 0;
            // Max throws on an empty list, so with no map entries the maximum stays 0.
            if(allStoreSummaryData.ValueInInt.Count != 0)
            {
                maxValueInVisitors = allStoreSummaryData.ValueInInt.Max();
            }
            long baseFromGrid = 0;
            // The largest branch value is rounded up to the next whole unit of its size band, and
            // a value exactly on a boundary still moves up. For example, 4,321 becomes (4 + 1) ×
            // 1000 = 5000, 1000 becomes 2000, 57 becomes 60 and 0 becomes 10.
            if (maxValueInVisitors >= 1000000)
            {
                baseFromGrid = (Convert.ToInt32(maxValueInVisitors / 1000000) + 1) * 1000000;
            }
            else if (maxValueInVisitors >= 1000)
            {
                baseFromGrid = (Convert.ToInt32(maxValueInVisitors / 1000) + 1) * 1000;
            }
            else if (maxValueInVisitors >= 100)
            {
                baseFromGrid = (Convert.ToInt32(maxValueInVisitors / 100) + 1) * 100;
            }
            else
            {
                baseFromGrid = (Convert.ToInt32(maxValueInVisitors/10) + 1) * 10;
            }
            //keep dividing by 4 to get the 4th maximum gridline on X-axis for targeting line
            long thirdGrid = baseFromGrid / 4;

            // The gridline list starts at the rounded top and steps down by a quarter three times.
            // For example, a top of 5000 gives a step of 1250 and the values 5000, 3750, 2500 and
            // 1250.
            allStoreSummaryData.data = new List<long>();
            allStoreSummaryData.data.Add(baseFromGrid);

            for (int i = 0; i < 3; i++)
            {
                allStoreSummaryData.data.Add(allStoreSummaryData.data[i] - thirdGrid);
            }


            var monthlyTrendData = new SeriesVM<double>()
            {
                name = "This Year Company Monthly Trend",
                ValueInInt = monthlyArrTrend.Select(s => s.ValueIn).ToList(),
                TIR = monthlyArrTrend.Select(s => s.TurnInRate).ToList(),
                VisitDuration = monthlyArrTrend.Select(s => s.AverageVisitDuration).ToList(),
                ReturningRate = monthlyArrTrend.Select(s => s.ReturningRate).ToList(),
                SalesConversion = monthlyArrTrend.Select(s => s.SalesConversion).ToList()
            };

            // HasValueBool is true only when last year's monthly visitor counts add up to more
            // than zero.
            var monthlyTrendLstData = new SeriesVM<double>()
            {
                name = "Last Year Company Monthly Trend",
                HasValueBool = (monthlyArrTrend.Sum(s => s.LastValuein) > 0)?true:false,
                ValueInInt = monthlyArrTrend.Select(s => s.LastValuein).ToList(),
                TIR = monthlyArrTrend.Select(s => s.LastTurnInRate).ToList(),
                VisitDuration = monthlyArrTrend.Select(s => s.LastAverageVisitDuration).ToList(),
                ReturningRate = monthlyArrTrend.Select(s => s.LastReturningRate).ToList(),
                SalesConversion = monthlyArrTrend.Select(s => s.LastSalesConversion).ToList(),
            };

            var storeData = new SeriesVM<double>()
            {
                name = "This Year Table Content",
                ValueInInt = tableContent.Select(s => s.ValueIn).ToList(),
                visitorTotal = tableContent.Sum(s => s.ValueIn),
                TIR = tableContent.Select(s => s.TurnInRate).ToList(),
                TurnInRateTotal = Math.Round(tableContent.Sum(s => s.ValueIn) * 100.0 / (tableContent.Sum(s => s.ValueIn) + tableContent.Sum(s => s.OutsideTraffic)), 2),
                VisitDuration = tableContent.Select(s => s.AverageVisitDuration).ToList(),
                VisitDurationTotal = Math.Round(tableContent.Average(a => a.AverageVisitDuration), 2),
                ReturnCust = tableContent.Select(s => s.ReturningRate).ToList(),
                ReturnCustomerRate = tableContent.Sum(v => v.WeeklyCustomer) + tableContent.Sum(v => v.NewCustomer) > 0 ? Math.Round(tableContent.Sum(v => v.WeeklyCustomer) * 100.0 / (tableContent.Sum(v => v.WeeklyCustomer) + tableContent.Sum(v => v.NewCustomer)), 2) : 0.0,
                SalesConversion = tableContent.Select(s => s.SalesConversion).ToList(),
                SalesConversionTotal = tableContent.Sum(g => g.ValueIn) == 0 ? 0 : (tableContent.Sum(g => g.TransactionCount) > tableContent.Sum(g => g.ValueIn) ? 100 : Math.Round(tableContent.Sum(g => g.TransactionCount) * 100.0 / tableContent.Sum(g => g.ValueIn), 2))
            };

            // Only the name and the flag are set unless last year has visitors; the comparison
            // fields below are filled only in that case.
            var lastYearStoreData = new SeriesVM<double>()
            {
                name = "Last Year Table Content",
                HasValueBool = tableContent.Sum(s => s.LastValuein) > 0,
            };

            // A positive last-year visitor sum is required here, because the footfall difference
            // divides by that sum.
            if (lastYearStoreData.HasValueBool)
            {
                lastYearStoreData.TIR = tableContent.Select(s => s.LastTurnInRate).ToList();
                lastYearStoreData.DiffInTIRList = tableContent.Select(s => s.TurnInRateDiff).ToList();
                lastYearStoreData.TurnInRateTotal = Math.Round(tableContent.Sum(s => s.LastValuein) * 100.0 / (tableContent.Sum(s => s.LastValuein) + tableContent.Sum(s => s.LastWeekOutsideTraffic)), 2);
                // Turn-in, returning-rate and sales-conversion differences are absolute percentage
                // points, while the footfall and visit-duration differences are relative
                // percentages.
                lastYearStoreData.DifferencesInTIR = Math.Round(storeData.TurnInRateTotal - lastYearStoreData.TurnInRateTotal, 2);

                lastYearStoreData.visitorTotal = tableContent.Sum(s => s.LastValuein);
                lastYearStoreData.ValueInInt = tableContent.Select(s => s.LastValuein).ToList();
                lastYearStoreData.DifferencesInFFList = tableContent.Select(s => s.ValueInDiff).ToList();
                // Footfall change is relative to last year. For example, 1100 this year against
                // 1000 last year gives 10.
                lastYearStoreData.DifferencesInFF = Math.Round((storeData.visitorTotal - lastYearStoreData.visitorTotal) * 100.0 / lastYearStoreData.visitorTotal, 2);

                lastYearStoreData.VisitDuration = tableContent.Select(s => s.LastAverageVisitDuration).ToList();
                lastYearStoreData.DiffInVisitDurationList = tableContent.Select(s => s.VisitDurationDiff).ToList();
                lastYearStoreData.VisitDurationTotal = Math.Round(tableContent.Average(a => a.LastAverageVisitDuration), 2);
                // A last-year average duration of 0 reports a change of 100 instead of dividing by
                // zero.
                lastYearStoreData.DifferencesInVisitDuration = lastYearStoreData.VisitDurationTotal == 0 ? 100 : Math.Round((storeData.VisitDurationTotal - lastYearStoreData.VisitDurationTotal) * 100.0 / lastYearStoreData.VisitDurationTotal, 2);

                lastYearStoreData.ReturnCust = tableContent.Select(s => s.LastReturningRate).ToList();
                lastYearStoreData.DiffInReturningCustomerList = tableContent.Select(s => s.ReturningRateDiff).ToList();
                // Last year's returning rate is a plain average of the rows' rates, not a ratio of
                // summed counts as in storeData.
                lastYearStoreData.ReturnCustomerRate = Math.Round(tableContent.Average(a => a.LastReturningRate), 2);
                lastYearStoreData.DifferencesInReturingCustomerRate = Math.Round(storeData.ReturnCustomerRate - lastYearStoreData.ReturnCustomerRate, 2);

                lastYearStoreData.SalesConversion = tableContent.Select(s => s.LastSalesConversion).ToList();
                lastYearStoreData.DiffInScList = tableContent.Select(s => s.SalesConversionDiff).ToList();
                // Last year's conversion follows the same rule as this year's: 0 with no visitors,
                // and capped at 100.
                lastYearStoreData.SalesConversionTotal = tableContent.Sum(g => g.LastValuein) == 0 ? 0 : (tableContent.Sum(g => g.LastTransactionCount) > tableContent.Sum(g => g.LastValuein) ? 100 : Math.Round(tableContent.Sum(g => g.LastTransactionCount) * 100.00 / tableContent.Sum(g => g.LastValuein), 2));
                lastYearStoreData.DiffInSC = Math.Round(storeData.SalesConversionTotal - lastYearStoreData.SalesConversionTotal, 2);
            }

            var weeklyTrendData = new SeriesVM<double>()
            {
                name = "This Year Company Weekly Trend",
                ValueInInt = weeklyArrTrend.Select(s => s.ValueIn).ToList(),
                TIR = weeklyArrTrend.Select(s => s.TurnInRate).ToList(),
                VisitDuration = weeklyArrTrend.Select(s => s.AverageVisitDuration).ToList(),
                ReturnCust = weeklyArrTrend.Select(s => s.ReturningRate).ToList(),
                SalesConversion = weeklyArrTrend.Select(s => s.SalesConversion).ToList()
            };

            var weeklyTrendLstData = new SeriesVM<double>()
            {
                name = "Last Year Company Weekly Trend",
                HasValueBool = (weeklyArrTrend.Sum(s=>s.LastValuein) > 0) ? true : false,
                ValueInInt = weeklyArrTrend.Select(s => s.LastValuein).ToList(),
                TIR = weeklyArrTrend.Select(s => s.LastTurnInRate).ToList(),
                VisitDuration = weeklyArrTrend.Select(s => s.LastAverageVisitDuration).ToList(),
                ReturnCust = weeklyArrTrend.Select(s => s.LastReturningRate).ToList(),
                SalesConversion = weeklyArrTrend.Select(s => s.LastSalesConversion).ToList(),
            };

            var dailyTrendData = new SeriesVM<double>()
            {
                name = "This Year Company Daily Trend",
                ValueInInt = dailyArrTrend.Select(s => s.ValueIn).ToList(),
                TIR = dailyArrTrend.Select(s => s.TurnInRate).ToList(),
                VisitDuration = dailyArrTrend.Select(s => s.AverageVisitDuration).ToList(),
                ReturnCust = dailyArrTrend.Select(s => s.ReturningRate).ToList(),
                SalesConversion = dailyArrTrend.Select(s => s.SalesConversion).ToList()
            };

            var dailyTrendLstData = new SeriesVM<double>()
            {
                name = "Last Year Company Daily Trend",
                HasValueBool = (dailyArrTrend.Sum(s=>s.LastValuein) > 0) ? true : false,
                ValueInInt = dailyArrTrend.Select(s => s.LastValuein).ToList(),
                TIR = dailyArrTrend.Select(s => s.LastTurnInRate).ToList(),
                VisitDuration = dailyArrTrend.Select(s => s.LastAverageVisitDuration).ToList(),
                ReturnCust = dailyArrTrend.Select(s => s.LastReturningRate).ToList(),
                SalesConversion = dailyArrTrend.Select(s => s.LastSalesConversion).ToList()
            };

            // This table keeps the branch-name order from the ranking call. It must be built
            // before rankStoreData is reassigned, because the worst and best tables reuse the same
            // variable.
            var overallData = new SeriesVM<double>()
            {
                name = "Site Details Table",
                branchId = rankStoreData.Select(s => s.BranchId).ToList(),
                branchCode = rankStoreData.Select(s => s.BranchCode).ToList(),
                branchName = rankStoreData.Select(s => s.BranchName).ToList(),
                Rank = rankStoreData.Select(s => s.Rank).ToList(),
                ValueInInt = rankStoreData.Select(s => s.ValueIn).ToList(),
                DifferencesInFFList = rankStoreData.Select(s => s.ValueInDiff).ToList(),
                TIR = rankStoreData.Select(s => s.TurnInRate).ToList(),
                DiffInTIRList = rankStoreData.Select(s => s.TurnInRateDiff).ToList(),
                VisitDuration = rankStoreData.Select(s => s.AverageVisitDuration).ToList(),
                DiffInVisitDurationList = rankStoreData.Select(s => s.VisitDurationDiff).ToList(),
                ReturningRate = rankStoreData.Select(s => s.ReturningRate).ToList(),
                DiffInReturningCustomerList = rankStoreData.Select(s => s.ReturningRateDiff).ToList()
            };

            // Descending rank makes the worst-ranked branch the first entry of the next table.
            rankStoreData = rankStoreData.OrderByDescending(o => o.Rank);

            var worstOverallData = new SeriesVM<double>()
            {
                name = "Worst Site Details Table",
                branchId = rankStoreData.Select(s => s.BranchId).ToList(),
                branchCode = rankStoreData.Select(s => s.BranchCode).ToList(),
                branchName = rankStoreData.Select(s => s.BranchName).ToList(),
                Rank = rankStoreData.Select(s => s.Rank).ToList(),
                ValueInInt = rankStoreData.Select(s => s.ValueIn).ToList(),
                DifferencesInFFList = rankStoreData.Select(s => s.ValueInDiff).ToList(),
                TIR = rankStoreData.Select(s => s.TurnInRate).ToList(),
                DiffInTIRList = rankStoreData.Select(s => s.TurnInRateDiff).ToList(),
                VisitDuration = rankStoreData.Select(s => s.AverageVisitDuration).ToList(),
                DiffInVisitDurationList = rankStoreData.Select(s => s.VisitDurationDiff).ToList(),
                ReturningRate = rankStoreData.Select(s => s.ReturningRate).ToList(),
                DiffInReturningCustomerList = rankStoreData.Select(s => s.ReturningRateDiff).ToList()
            };

            // Ascending rank puts the best-ranked branch first.
            rankStoreData = rankStoreData.OrderBy(o => o.Rank);

            var BestOverallData = new SeriesVM<double>()
            {
                name = "Best Site Details Table",
                branchId = rankStoreData.Select(s => s.BranchId).ToList(),
                branchCode = rankStoreData.Select(s => s.BranchCode).ToList(),
                branchName = rankStoreData.Select(s => s.BranchName).ToList(),
                Rank = rankStoreData.Select(s => s.Rank).ToList(),
                ValueInInt = rankStoreData.Select(s => s.ValueIn).ToList(),
                DifferencesInFFList = rankStoreData.Select(s => s.ValueInDiff).ToList(),
                TIR = rankStoreData.Select(s => s.TurnInRate).ToList(),
                DiffInTIRList = rankStoreData.Select(s => s.TurnInRateDiff).ToList(),
                VisitDuration = rankStoreData.Select(s => s.AverageVisitDuration).ToList(),
                DiffInVisitDurationList = rankStoreData.Select(s => s.VisitDurationDiff).ToList(),
                ReturningRate = rankStoreData.Select(s => s.ReturningRate).ToList(),
                DiffInReturningCustomerList = rankStoreData.Select(s => s.ReturningRateDiff).ToList()
            };
            #endregion

            #region month array
            // The user record supplies the language used to translate the month labels.
            var language = userService.GetUser(MyHelper.UserName);
            // This list of enum month names is replaced at the next step by labels taken from the
            // monthly trend.
            List<string> months = Enum.GetNames(typeof(TormeTo.Enums.Month)).ToList();

            List<string> monthLst = monthlyArrTrend.Select(x => x.Month).ToList();

            // Only the first three characters of each label are translated into the user's
            // language and the rest is appended unchanged, so every label must be at least three
            // characters long.
            months = monthLst.Select(e => Utility.getLanguagePageName(e.Substring(0, 3), language.Language) + e.Substring(3)).ToList();

            #endregion

            // The headline series is sent without categories.
            var outer = new ChartViewModel
            {
                series =
                {
                    series1
                }
            };

            var monthTrend = new ChartViewModel
            {
                categories = months,
                series =
                {
                    monthlyTrendData,
                    monthlyTrendLstData,
                }
            };

            // The table's categories are the day-of-week labels of the table rows, sorted by date
            // above, and they match the order of both series' lists.
            var table = new ChartViewModel
            {
                categories = tableContent.Select(s => s.DayOfWeek).ToList(),
                series =
                {
                    storeData,
                    lastYearStoreData,
                }
            };

            var weekTrend = new ChartViewModel
            {
                categories = weeklyArrTrend.Select(s => s.Week).ToList(),
                series =
                {
                    weeklyTrendData,
                    weeklyTrendLstData,
                }
            };

            var dayTrend = new ChartViewModel()
            {
                categories = dailyArrTrend.Select(s => s.DayOfWeek).ToList(),
                series =
                {
                    dailyTrendData,
                    dailyTrendLstData,
                }
            };

            var rankTable = new ChartViewModel
            {
                series =
                {
                    overallData,
                    worstOverallData,
                    BestOverallData,
                }
            };

            var currStoreMap = new ChartViewModel
            {
                series =
                {
                    allStoreSummaryData
                }
            };

            // The charts are sent as an array in this order, so moving an entry changes the index
            // at which it appears in the response.
            var chartLst = new List<ChartViewModel>
            {
                outer,
                monthTrend,
                table,
                weekTrend,
                dayTrend,
                rankTable,
                currStoreMap
            };

            // The maximum JSON length lifts the serializer's default limit, so large multi-branch
            // reports are not rejected during serialization.
            return new JsonResult()
            {
                Data = chartLst,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                MaxJsonLength = Int32.MaxValue
            };
        }
    }
}
