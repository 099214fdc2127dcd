/*
 * Builds two hourly footfall charts for a company and returns them as JSON from a POST endpoint.
 * It resolves the company and its first-day-of-week setting, picks branches by role, user grants
 * and optional site-tag filters, then gets branch hourly summaries and an hourly trend from the
 * hourly report service. The trend's this-year rows are split into weekend and weekday rows and
 * summed per hour into rate series for a profile chart, while a timeline chart sets this year's
 * hourly values against last year's. Date parse failures and other errors are logged and answered
 * with the numbers 3 and 4 instead of a chart list.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using LinqKit;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.Data;
using System.Collections;
using System.Web.UI.WebControls;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Services;
using RestSharp.Authenticators;
using RestSharp;
using Newtonsoft.Json;
using MongoDB.Driver;
using TormeTo.Models;
using System.Linq.Expressions;
using TormeTo.Services;
using System.Web;
using MongoDB.Bson;
using Microsoft.Web.Administration;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Dates must be in dd/MM/yyyy form. On success the JSON data is a list of two charts:
        /// index 0 is the hourly timeline and index 1 is the weekday/weekend hour profile.
        /// </summary>
        [HttpPost]
        public JsonResult CompareCompanyWeeklyReportByHour2(string startDate, string endDate,long branchId = 0, bool isEmail=false, string selectedRegionID="", long cameraId = 0, string compCode = "")
        {
            List<ChartViewModel> chartViewModelList = new List<ChartViewModel>();
            DateTime reportStartDate = new DateTime();
            DateTime reportEndDate = new DateTime();
            try
            {
                // ParseExact throws FormatException on any other pattern, which the first catch
                // turns into the result 3.
                reportStartDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                reportEndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                // thisCompany is resolved from compCode even when compCode is empty; only its
                // parent-company flag is used below.
                Company thisCompany = companyService.ThisCompany(compCode);
                ParentCompanyViewModel reportTOMCompanyResponse = companyService.CheckParentCompanyResponse(thisCompany);
                Company company = new Company();
                Company tmpCompany = new Company();
                // With no compCode, or when the resolved company is a parent company, the
                // signed-in user's own company code is used. Otherwise the passed code is used.
                // company feeds the admin branch lookup and tmpCompany feeds the settings lookup.
                if (compCode == "")
                {
                    company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
                    tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
                }
                else
                {
                    if (reportTOMCompanyResponse.IsParentCompany)
                    {
                        company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
                        tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
                    }
                    else
                    {
                        company = ffCompositeService.GetCompanyByCompanyCode(compCode);
                        tmpCompany = companyService.GetCompany(compCode);
                    }
                }

                var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
                // Only "Sunday", "Saturday" and "Friday" are recognised. Any other stored text,
                // and a missing setting, both give Monday, so the Sunday initial value is always
                // overwritten.
                if (companySetting != null)
                {
                    firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;
                }
                else
                {
                    firstDayOfWeek = DayOfWeek.Monday;
                }
                // The two days before the first day of the week count as the weekend, wrapped into
                // 0..6 using DayOfWeek numbering (Sunday = 0). For example, Monday (1) gives
                // weekEnd1 = 0 (Sunday) and weekEnd2 = -1 + 7 = 6 (Saturday), and Sunday (0) gives
                // 6 (Saturday) and 5 (Friday).
                var weekEnd1 = (int)firstDayOfWeek - 1;
                if (weekEnd1 < 0)
                {
                    weekEnd1 = 7 + weekEnd1;
                }
                var weekEnd2 = (int)firstDayOfWeek - 2;
                if (weekEnd2 < 0)
                {
                    weekEnd2 = 7 + weekEnd2;
                }


                // The fetch starts seven days before the requested start, while the trend
                // calculation below is still given the requested start.
                DateTime reportWeeklyStartDate = reportStartDate.AddDays(-7);
                // The region list arrives serialized with "&" written as "[amp]". A null
                // selectedRegionID makes Replace throw, which ends in the general catch with
                // result 4.
                var selectedReportRegionID = selectedRegionID.Replace("[amp]", "&").Deserialize<List<string>>();
                List<BranchSummaryHourlyReportViewModel> branchSummaryHourlyReportViewModelList = new List<BranchSummaryHourlyReportViewModel>();
                List<FFBranchViewModel> ffBranches = new List<FFBranchViewModel>();

                // There are four branch scopes. Admins with no region filter get every branch of
                // the company. Other users get only branches granted to them. With a region
                // filter, admins get branches carrying all selected site tags, and other users get
                // that set narrowed to their granted branches.
                if (selectedReportRegionID.Count == 0)
                {
                    // Role matching is an exact, case-sensitive string comparison.
                    if (MyHelper.Role.Equals("admin") || MyHelper.Role.Equals("superadmin"))
                    {
                        var companyID = companyService.GetCompanyWhere(w => w.CompanyCode.Equals(company.CompanyCode)).ID;
                        ffBranches = ffBranchService.GetBranches(w => w.CompanyId == companyID)
                        .Select(s => new FFBranchViewModel() { ID = s.ID, BranchName = s.BranchName, BranchCode = s.BranchCode }).ToList();
                        branchSummaryHourlyReportViewModelList = ffbranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(ffBranches, reportWeeklyStartDate, reportEndDate, firstDayOfWeek, false);
                    }

                    else
                    {
                        var selectedBranchID = ffUserAccessService.GetThisUserGrantedList(MyHelper.UserName).Select(s => s.BranchId).ToList();
                        ffBranches = ffBranchService.GetBranches(w => selectedBranchID.Contains(w.ID))
                        .Select(s => new FFBranchViewModel() { ID = s.ID, BranchName = s.BranchName, BranchCode = s.BranchCode }).ToList();

                        branchSummaryHourlyReportViewModelList = ffbranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(ffBranches, reportWeeklyStartDate, reportEndDate, firstDayOfWeek, false);
                    }

                }
                else
                {
                    if (MyHelper.Role.Equals("admin") || MyHelper.Role.Equals("superadmin"))
                    {
                        ffBranches = siteTagService.GetBranchesWithAllSelectedSiteTags(selectedReportRegionID);
                        branchSummaryHourlyReportViewModelList = ffbranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(ffBranches, reportWeeklyStartDate, reportEndDate, firstDayOfWeek, false);
                    }
                    else
                    {
                        var branchIDsUserAccess = ffUserAccessService.GetThisUserGrantedList(MyHelper.UserName).Select(s => s.BranchId).ToList();
                        ffBranches = siteTagService.GetBranchesWithAllSelectedSiteTags(selectedReportRegionID).Where(w => branchIDsUserAccess.Contains(w.ID)).ToList();
                        branchSummaryHourlyReportViewModelList = ffbranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(ffBranches, reportWeeklyStartDate, reportEndDate, firstDayOfWeek, false);
                    }

                }


                // The hourly trend's ThisYear and LastYear rows supply every series below.
                HourlyDataViewModel branchTrendHourlyData = ffbranchSummaryHourlyReportService.CalculateHourlyTrend(branchSummaryHourlyReportViewModelList, reportStartDate, false,true);


                // The query is deferred, so each Select over thisYearWeekendTrendHourly re-runs
                // the filter and grouping. The groups follow the order in which each hour first
                // appears in ThisYear.
                var thisYear_weekEnd = branchTrendHourlyData.ThisYear.Where(w => w.Day == weekEnd1 || w.Day == weekEnd2);
                IEnumerable<BranchSummaryHourlyReportViewModel> thisYearWeekendTrendHourly = thisYear_weekEnd.GroupBy(g => g.Hour).Select(s =>
                {
                    return new BranchSummaryHourlyReportViewModel
                    {
                        Hour = s.Key,
                        ValueIn = s.Sum(x => x.ValueIn),
                        OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                        TurnInRate = s.Sum(x => x.OutsideTraffic) != 0 || s.Sum(x => x.ValueIn) != 0 ? Math.Round(s.Sum(x => x.ValueIn) * 100d / (s.Sum(x => x.OutsideTraffic) + (double)s.Sum(x => x.ValueIn)), 2) : 0,
                        TransactionCount = s.Sum(x => x.TransactionCount),
                        SalesAmount = s.Sum(x => x.SalesAmount),
                        SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.TransactionCount)) * 100d / s.Sum(x => x.ValueIn), 2),
                        IsWeekend = true

                    };
                });
                // These are the complementary rows, every day that is neither weekend day,
                // aggregated per hour the same way as the weekend rows.
                var thisYear_weekDay = branchTrendHourlyData.ThisYear.Where(w => w.Day != weekEnd1 && w.Day != weekEnd2);
                IEnumerable<BranchSummaryHourlyReportViewModel> thisYearWeekDayTrendHourly = thisYear_weekDay.GroupBy(g => g.Hour).Select(s =>
                {
                    return new BranchSummaryHourlyReportViewModel
                    {
                        Hour = s.Key,
                        ValueIn = s.Sum(x => x.ValueIn),
                        OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                        TurnInRate = s.Sum(x => x.OutsideTraffic) != 0 || s.Sum(x => x.ValueIn) != 0 ? Math.Round(s.Sum(x => x.ValueIn) * 100d / (s.Sum(x => x.OutsideTraffic) + (double)s.Sum(x => x.ValueIn)), 2) : 0,
                        TransactionCount = s.Sum(x => x.TransactionCount),
                        SalesAmount = s.Sum(x => x.SalesAmount),
                        SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.TransactionCount)) * 100d / s.Sum(x => x.ValueIn), 2),
                        IsWeekend = true

                    };
                });


                // The timeline series lines up this year's and last year's entries position by
                // position, so it relies on both lists coming back in matching hour order.
                SeriesVM<int> chartHourlySeries = new SeriesVM<int>
                {
                    name = "Hourly Footfall Series",
                    ValueInInt = branchTrendHourlyData.ThisYear.Select(s => s.ValueIn).ToList(),
                    LastValueInList = branchTrendHourlyData.LastYear.Select(s => s.ValueIn).ToList(),
                    OutsideTrafficInt = branchTrendHourlyData.ThisYear.Select(s => s.OutsideTraffic).ToList()
                };

                SeriesVM<int> chartWeeklyTrendHourlySeries = new SeriesVM<int>
                {
                    name = "Weekday Traffic Profile",
                    ValueInInt = thisYearWeekDayTrendHourly.Select(s => s.ValueIn).ToList(),
                    TIR = thisYearWeekDayTrendHourly.Select(s => s.TurnInRate).ToList(),
                    OutsideTrafficInt = thisYearWeekDayTrendHourly.Select(s => s.OutsideTraffic).ToList(),
                    TransactionCountInt = thisYearWeekDayTrendHourly.Select(s => s.TransactionCount).ToList()

                };
                SeriesVM<int> chartWeekendTrendHourlySeries = new SeriesVM<int>
                {
                    name = "Weekend Traffic Profile",
                    ValueInInt = thisYearWeekendTrendHourly.Select(s => s.ValueIn).ToList(),
                    TIR = thisYearWeekendTrendHourly.Select(s => s.TurnInRate).ToList(),
                    OutsideTrafficInt = thisYearWeekendTrendHourly.Select(s => s.OutsideTraffic).ToList(),
                    TransactionCountInt = thisYearWeekendTrendHourly.Select(s => s.TransactionCount).ToList()

                };
                // Categories are the timestamps of this year's hourly rows, one per value in the
                // timeline series.
                ChartViewModel chartHourlyViewModel = new ChartViewModel
                {
                    categories = branchTrendHourlyData.ThisYear.Select(s => s.ValueDateTime).ToList(),
                    series = { chartHourlySeries }
                };
                // The profile chart takes its hour categories from the weekend groups and carries
                // the weekday and weekend series in that order.
                ChartViewModel chartWeeklyTrendHourlyViewModel = new ChartViewModel
                {
                    categories = thisYearWeekendTrendHourly.Select(s => s.Hour).ToList(),
                    series = { chartWeeklyTrendHourlySeries, chartWeekendTrendHourlySeries }
                };
                
                chartViewModelList.Add(chartHourlyViewModel);
                chartViewModelList.Add(chartWeeklyTrendHourlyViewModel);

                return new JsonResult
                {
                    Data = chartViewModelList,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

            }
            catch (FormatException f)
            {
                // Only the date parsing is expected to raise FormatException here. The request
                // values are logged with the user name before answering 3.
                f.WriteExceptionLog("SiteWeeklyReport-CompareCompanyWeeklyReportByHour2", MyHelper.UserName, startDate, endDate, compCode, selectedRegionID, branchId, cameraId, isEmail);
                return new JsonResult
                {
                    Data = 3,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = int.MaxValue
                };
            }
            catch (Exception ex)
            {
                // Any other failure, such as a missing company or setting lookup error, is logged
                // and answered with 4, so callers must check for a number instead of a list.
                ex.WriteExceptionLog("SiteWeeklyReport-CompareCompanyWeeklyReportByHour2", MyHelper.UserName, startDate, endDate, compCode, selectedRegionID, branchId, cameraId, isEmail);
                return new JsonResult
                {
                    Data = 4,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = int.MaxValue
                };
            }
        }
    }
}
