/*
 * Two controller actions build JSON for dashboard charts from branch footfall data of the company
 * in MyHelper.CompanyCode. GetCompanyDailyReport2 first loads branch daily summaries for one day.
 * If that day has no data it returns a numeric code. Otherwise it loads hourly data for that day
 * and for the same weekday a week earlier, then returns three ChartViewModel objects: a metric
 * summary, an hourly trend comparison and a per-branch table.
 * GetCompanyMonthlyFootfallDailyDataAsync turns a month string into a date window, asks the
 * dashboard service for daily data in it, and wraps the result with a success flag and error text.
 */
using Itenso.TimePeriod;
using Newtonsoft.Json;
using TormeTo.Helper;
using log4net;
using log4net.Config;
using MongoDB.Bson;
using Newtonsoft.Json;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Windows.Media.Effects;
using static TormeTo.Helper.Utility;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// selectedDate must be in dd/MM/yyyy form, because ParseExact throws on any other layout.
        /// The JSON is 1 when the day is yesterday or later and has no data yet, 0 when an older
        /// day has no data, and otherwise a list of three charts.
        /// </summary>
        [HttpGet]
        public ActionResult GetCompanyDailyReport2(string selectedDate, string selectedRegionID = "")
        {

            List<ChartViewModel> listch = new List<ChartViewModel>();
            var currentCompany = companyService.GetCompany(MyHelper.CompanyCode);
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            var setting = currentCompany.Setting;
            // These defaults of 15 and 30 apply when the company has no setting object.
            int bottomCategories = 15;
            int topCategories = 30;
            if (setting != null)
            {
                // A stored 0 counts as unset, so it falls back to the same 15 and 30 defaults.
                bottomCategories = setting.DwellTimeCategoriesMin != 0 ? setting.DwellTimeCategoriesMin : 15;
                topCategories = setting.DwellTimeCategoriesMax != 0 ? setting.DwellTimeCategoriesMax : 30;
                // Any FirstDayOfWeek text other than "Sunday" or "Saturday", null included, gives
                // Monday.
                firstDayOfWeek = setting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : setting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
            }
            else
            {

                firstDayOfWeek = DayOfWeek.Monday;
            }

            DateTime startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
          
            //if loading start date same as previous day and no value in , then pop error
            List<BranchSummaryDailyReportViewModel> lastday = ffCompositeService.GetBranchSummaryReport(startd, null, selectedRegionID, 0, false, false, MyHelper.CompanyCode, "");
            // This is the no-data case: no list, a latest row whose date is not the selected day,
            // or a total ValueIn of zero across the rows.
            if ((lastday == null || lastday.Max(m => m.ValueDateTime) != startd) || lastday.Sum(s => s.ValueIn) == 0)
            {
                // DateTime.Now.AddDays(-1).Date is midnight at the start of yesterday, local time.
                // So only yesterday, today and later days return 1, which separates data still to
                // come from data that is missing.
                if (startd >= DateTime.Now.AddDays(-1).Date)
                {
                    return new JsonResult { Data = 1, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            List<BranchSummaryHourlyReportViewModel>
                listBranchHourlyReportVM = ffCompositeService.GetBranchHourlyReport(startd, null, selectedRegionID, 0, null, true, MyHelper.CompanyCode, "");

            // The same weekday one week earlier is loaded so the trend chart can show last week's
            // curve beside this one.
            List<BranchSummaryHourlyReportViewModel>
                previousWeekBranchHourlyReportVM = ffCompositeService.GetBranchHourlyReport(startd.AddDays(-7), null, selectedRegionID, 0, null, true, MyHelper.CompanyCode, "");

            //Matrics summary
            var sumOfAllMatric = ffbranchSummaryDailyReportService.CalculateMatricData(lastday, false);

            var listofBranchSummaryHourlyReportViewModel = ffbranchSummaryHourlyReportService
                .GetDataInOperatingHour(listBranchHourlyReportVM);

            // Sorting by ValueDateTime puts the hourly points in time order. The Hour values of s1
            // also become the trend chart's x-axis.
            var s1 = ffbranchSummaryHourlyReportService.CalculateOverallTrend(listBranchHourlyReportVM, false, startd).OrderBy(o => o.ValueDateTime);

            var s2 = ffbranchSummaryHourlyReportService.CalculateOverallTrend(previousWeekBranchHourlyReportVM, false, startd.AddDays(-7)).OrderBy(o => o.ValueDateTime);


            // Only rows of the selected day are kept, sorted by branch name. Every per-branch list
            // built later, returningRatelist included, follows this same order, so index i means
            // the same branch in each.
            var listBranchSummaryDailyReportViewModelNew = lastday.Where(w => w.ValueDateTime == startd).OrderBy(o => o.BranchName);

            List<double> returningRatelist = new List<double>();
            foreach (var item in listBranchSummaryDailyReportViewModelNew)
            {
                // Returning rate is the share of weekly customers among weekly plus new customers,
                // as a percentage rounded to 2 places. For example, 1 weekly and 2 new give 100 /
                // 3.0 = 33.33. A zero total gives 0, so there is no division by zero.
                double retRate = item.WeeklyCustomer + item.NewCustomer > 0 ?
                    Math.Round(item.WeeklyCustomer * 100 / (double)(item.WeeklyCustomer + item.NewCustomer), 2)
                    : 0;
                returningRatelist.Add(retRate);
            }
            //========================================


            //Matric Summary
            SeriesVM<double>
                seriesVmMatricSummary = new SeriesVM<double>
                {
                    visitorTotal = sumOfAllMatric.ValueIn,
                    DifferencesInFF = sumOfAllMatric.ValueInDiff,
                    ValueInInt = listofBranchSummaryHourlyReportViewModel.Select(s => s.ValueIn).ToList(),

                    TurnInRateTotal = sumOfAllMatric.TurnInRate,
                    DifferencesInTIR = sumOfAllMatric.TurnInRateDiff,
                    TIR = listofBranchSummaryHourlyReportViewModel.Select(s => s.TurnInRate).ToList(),
                    VisitDurationTotal = sumOfAllMatric.VisitDuration,
                    DifferencesInVisitDuration = sumOfAllMatric.VisitDurationDiff,
                    ReturnCustomerRate = sumOfAllMatric.ReturningRate,
                    DifferencesInReturingCustomerRate = sumOfAllMatric.ReturningRateDiff,
                    hasSalesData = sumOfAllMatric.TransactionCount > 0 ? 1 : 0,
                    SalesConversionTotal = sumOfAllMatric.SalesConversion,
                    DiffInSC = sumOfAllMatric.SalesConversionDiff,
                    SalesConversion = listofBranchSummaryHourlyReportViewModel.Select(s => s.SalesConversion).ToList(),
                };
            // The metric chart combines day totals and their differences from CalculateMatricData
            // with per-hour lists limited to operating hours. hasSalesData is 1 only when any
            // transactions were counted.
            var chartMatricSum = new ChartViewModel
            {
                series = { seriesVmMatricSummary }
            };
            //=================

            //Overall Trend Summary
            SeriesVM<int>
                seriesVmTrendSummary = new SeriesVM<int>
                {
                    ValueInInt = s1.Select(s => s.ValueIn).ToList()
                };
            SeriesVM<int>
                seriesVmPreviousTrendSummary = new SeriesVM<int>
                {
                    ValueInInt = s2.Select(s => s.ValueIn).ToList()
                };

            // The two trend series line up with the categories by position only. If last week has
            // a different set of hours, its points shift against the labels.
            var chartTrendSummary = new ChartViewModel
            {
                categories = s1.Select(s => s.Hour).ToList(),
                series = { seriesVmTrendSummary, seriesVmPreviousTrendSummary }
            };
            //==================

            //Branch Summary

            SeriesVM<double>
            seriesVmBranchPerformance = new SeriesVM<double>
            {
                branchName = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.BranchName).ToList(),
                ValueInInt = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.ValueIn).ToList(),
                TIR = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.TurnInRate).ToList(),
                OutsideTrafficInt = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.OutsideTraffic).ToList(),
                VisitDuration = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.AverageVisitDuration).ToList(),
                TransactionCountInt = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.TransactionCount).ToList(),
                SalesConversion = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.SalesConversion).ToList(),
                ReturningRate = returningRatelist.ToList(),
                hasSalesData = listBranchSummaryDailyReportViewModelNew
                    .Select(s => s.TransactionCount).Sum() > 0 ? 1 : 0
            };
            var chartBranchSummary = new ChartViewModel
            {
                series = { seriesVmBranchPerformance }
            };

            // Adding in this order fixes the array positions: metric summary at 0, trend at 1,
            // branch summary at 2.
            listch.Add(chartMatricSum);
            listch.Add(chartTrendSummary);
            listch.Add(chartBranchSummary);

            return new JsonResult { Data = listch, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }







        #region Chart
        /// <summary>
        /// selectedMonth is parsed according to MyHelper.Language. The reply is an object with
        /// IsSuccessful, ErrorMessage and result, and a failed call still returns it with an empty
        /// result.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GetCompanyMonthlyFootfallDailyDataAsync(string selectedMonth, bool IsExportExcelFlag = false,double tmz=0,string compCodeToPass="")
        {

            bool IsSuccessful = false;
            string ErrorMessage = "";
            List<BranchSummaryDailyReportViewModel> result = new List<BranchSummaryDailyReportViewModel>();
            DateTime inputDate = Utility.parseMonthYearStringToDateTime(selectedMonth, MyHelper.Language);
            // dataStartDate is the end of the window. If inputDate is the first of its month,
            // adding one month and taking one day gives that month's last day.
            DateTime dataStartDate = inputDate.AddMonths(1).AddDays(-1);//end
            // dateEndDate is the start of the window: one year plus eleven months, or 23 months,
            // before inputDate. Together with the end date, the window covers 24 months counting
            // the selected one.
            DateTime dateEndDate = inputDate.AddYears(-1).AddMonths(-11);//start
            // This lookup sits outside the try, so an exception here is not turned into an
            // ErrorMessage.
            Company thisCompany = companyService.GetCompany(MyHelper.CompanyCode);
            try
            {
                    // The window is passed start first (dateEndDate), then end (dataStartDate).
                    result = await customDashboardService.GetCompanyMonthlyFootfallDailyData(
                    dateEndDate,
                    dataStartDate,
                    thisCompany.CompanyCode,
                    Utility.getCultureInfo(MyHelper.Language),
                    MyHelper.UserName);
                IsSuccessful = true;
            }
            catch (Exception e)
            {
                // On an exception, result stays as the empty list created above and IsSuccessful
                // stays false. The details are appended to ErrorMessage.
                ErrorMessage += ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful,
                ErrorMessage,
                result
            };
            return new JsonResult { Data = response, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
    }
}
