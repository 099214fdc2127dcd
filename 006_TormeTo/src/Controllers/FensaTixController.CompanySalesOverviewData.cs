/*
 * Builds the JSON sales summary for one chosen day and its calendar month. The data covers either
 * every branch of the current company or the branches returned for the selected regions. The
 * month's daily rows are loaded without those whose PatchStatus is "Predict", and the chosen day's
 * rows are picked out. Branches with no row that day get zero rows, each row gets its comma-joined
 * tag names, and day totals and a conversion percentage are computed. The month's rows are also
 * grouped by date, filled across the month, and shaped into column, line and bullet chart series;
 * any exception returns its message as the JSON data.
 */
using CsvHelper;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LinqKit;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using Quartz;
using RestSharp;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ExcelColor = System.Drawing.Color;
using Font = iTextSharp.text.Font;


namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        [HttpPost]
        public JsonResult GetCompanySalesOverview(string selectedDateByUser, List<string> selectedRegions)
        {
            try
            {
                List<long> AllBranchesIDOfCompany;
                // ParseExact accepts only dd/MM/yyyy, so any other format throws and the catch
                // returns the exception message.
                DateTime selectedDate = DateTime.ParseExact(selectedDateByUser, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                // firstDate and lastDate span the whole month of the chosen day; for example, day
                // 15 of a 30-day month gives day 1 through day 30.
                DateTime firstDate = new DateTime(selectedDate.Year, selectedDate.Month, 1);
                DateTime lastDate = firstDate.AddMonths(1).AddDays(-1);
                List<BranchSummaryDailyReportViewModel> BranchWeeklyData = new List<BranchSummaryDailyReportViewModel>();
                // A null or empty region list means no filter, so branches come from the company
                // matched by MyHelper.CompanyCode.
                if (selectedRegions == null || selectedRegions.Count == 0)
                {
                    var company = companyService.GetCompany(MyHelper.CompanyCode);
                    AllBranchesIDOfCompany = ffBranchService.GetBranchesByCompanyId(company.ID).Select(s => s.ID).ToList();
                    BranchWeeklyData = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReport(company.CompanyCode, firstDate, lastDate).Where(x => x.PatchStatus != "Predict")
                                                        .OrderBy(x => x.Date).ToList();
                }
                else
                {
                    // The region strings go to the site-tag service for branch IDs, and the report
                    // is then requested for just those IDs.
                    AllBranchesIDOfCompany = siteTagService.GetBranchIDWithAllSelectedSiteTags(selectedRegions);
                    BranchWeeklyData = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(
                                    AllBranchesIDOfCompany, firstDate, lastDate)
                        .Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                }

                // This compares the full DateTime, and selectedDate has no time part, so only rows
                // whose ValueDateTime is exactly midnight of that day match.
                List<BranchSummaryDailyReportViewModel> BranchDataToday =
                    BranchWeeklyData.Where(w => w.ValueDateTime == selectedDate).ToList();
                // With no row for the day, a bare number is returned instead of the summary: 1
                // when the day is yesterday or later by server time, otherwise 0.
                if (BranchDataToday.Count() == 0)
                    if (selectedDate >= DateTime.Now.AddDays(-1).Date) return 1.ToJsonResult();
                    else return 0.ToJsonResult();
                IEnumerable<long> branchesIDWithData = BranchDataToday.Select(s => s.BranchId);
                // ToList forces the comparison now, before zero rows are appended to
                // BranchDataToday below.
                var branhcesIDWithoutData = AllBranchesIDOfCompany
                    .Where(branchID => !branchesIDWithData.Contains(branchID)).ToList();
                // Each branch without a row that day gets a zero-valued row, so every requested
                // branch appears in BranchList.
                List<FFBranch> branchesWithoutData = ffBranchService.GetBranches(branhcesIDWithoutData);
                branchesWithoutData.ForEach(x =>
                {
                    BranchSummaryDailyReportViewModel s = new BranchSummaryDailyReportViewModel();
                    s.BranchId = x.ID;
                    s.BranchCode = x.BranchCode;
                    s.BranchName = x.BranchName;
                    s.ValueIn = 0;
                    s.SalesAmount = 0;
                    s.SalesTarget = 0;
                    s.TransactionCount = 0;
                    s.SalesConversion = 0;
                    BranchDataToday.Add(s);
                });
                BranchDataToday = BranchDataToday.OrderBy(x=>x.BranchCode).ThenBy(x=>x.BranchName).ToList();
                //add tags to the DataToday
                
                var siteTags = siteTagService.GetSiteTags(x => AllBranchesIDOfCompany.Contains(x.branchID)).OrderBy(x => x.branchID);
                // Tag names are joined per branch; for example, tags North and Mall on branch 7
                // become "North,Mall".
                var tagsOfBranch = siteTags.GroupBy(x => x.branchID).ToDictionary(x => x.Key, x => x.Select(y => y.tagName).GetJoinString(","));
                BranchDataToday.ForEach(x =>
                {
                    // A branch with no tags gets an empty string rather than null.
                    x.SiteTag = tagsOfBranch.ContainsKey(x.BranchId) ?  tagsOfBranch[x.BranchId]: ""; 
                });

                int ValueIn = BranchDataToday.Select(x => x.ValueIn).Sum();
                double SalesAmount = BranchDataToday.Select(x => x.SalesAmount).Sum();
                // Integer arithmetic truncates, so 37 transactions over 120 visitors gives 3700 /
                // 120 = 30. A ValueIn of zero yields 0 and avoids division by zero.
                int Convert = ValueIn == 0 ? 0 : (BranchDataToday.Select(x => x.TransactionCount).Sum() * 100 / ValueIn);
                // All branches are summed per date for the chart, with sales rounded to two
                // decimals.
                List<BranchSummaryDailyReportViewModel> BranchDailyReportNotFilled = BranchWeeklyData
                    .GroupBy(g => g.Date).Select(s => new BranchSummaryDailyReportViewModel()
                    {
                        Date = s.Key,
                        SalesAmount = Math.Round(s.Sum(a => a.SalesAmount), 2),
                        SalesTarget = s.Sum(a => a.SalesTarget)
                    }).ToList();
                // The month bounds and grouped rows go to the composite service. Categories and
                // every series are read from its result, so they line up index by index.
                var FilledDailySummary =
                    ffCompositeService.InitializeBranchDailyBetweenDate(firstDate, lastDate, BranchDailyReportNotFilled);
                var ColumnData = new SeriesWithData<double>()
                {
                    type = "column",
                    name = "Sales Volume",
                    data = FilledDailySummary.Select(x => x.SalesAmount).ToList(),
                };
                var LineData = new SeriesWithData<int>()
                {
                    type = "line",
                    name = "Target",
                    data = FilledDailySummary.Select(x => x.SalesTarget).ToList(),
                };
                var BulletData = new SeriesWithData<BulletChartData>();
                BulletChartData singleBullet = new BulletChartData();
                // The bullet compares total month sales with the total month target, converted
                // from the integer target sum.
                singleBullet.y = FilledDailySummary.Sum(s => s.SalesAmount);
                singleBullet.target = System.Convert.ToDouble(FilledDailySummary.Sum(s => s.SalesTarget));
                BulletData.data = new List<BulletChartData>();
                BulletData.data.Add(singleBullet);

                return new
                {
                    Value = ValueIn,
                    Volume = SalesAmount,
                    Convert = Convert,
                    Score = new
                    {
                        Category = FilledDailySummary.Select(x => x.Date.ConvertToDateTime().ToString("ddd dd/MM")),
                        series = new List<SeriesVM>{ColumnData,LineData}

                    },
                    Bullet = BulletData,
                    BranchList = BranchDataToday
                }.ToJsonResult();
            }
            catch (Exception ex)
            {
                // AllowGet lets this error payload be returned the same way whatever the request
                // method.
                return new JsonResult() {Data = ex.Message, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
            }
        }
    }
}
