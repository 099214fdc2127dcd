/*
 * Serves three dashboard widgets. The first method ranks branches by visitor-in count for a chosen
 * day and compares each branch with its own row seven days earlier. The second returns one
 * branch's daily visitor-in values over an inclusive date range. Both build an APIRequestResponse
 * and return it through ToJsonResult, and with IsExportExcelFlag they also write a column-filtered
 * table as JSON under RCCPPATH in a per-company folder, putting WriteToFile's result in URL. The
 * third renders a live occupancy view for anonymous callers once their token decrypts and names a
 * company.
 */
using TormeTo.Helper;
using static TormeTo.Helper.Utility;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Security.Policy;
using System.Web;
using System.Web.Caching;
using System.Web.Mvc;
using System.Net.Http;
using RestSharp;
using static ICSharpCode.SharpZipLib.Zip.FastZip;
using Newtonsoft.Json;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <param name="selectedDate">dd/MM/yyyy format</param>
        public JsonResult GetCompanyAllVisitorSite(string selectedDate, bool IsExportExcelFlag = false, double tmz = 0, string compCodeToPass = "")
        {
            // Created before the try so that a response object is still returned when parsing,
            // lookup or export throws; the empty catch leaves it as it was at that point.
            APIRequestResponse ApiRequestResponse = new APIRequestResponse();
            try
            {
                // The date must be day first, as dd/MM/yyyy; any other shape throws
                // FormatException and ends in the catch.
                var startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // The company comes from MyHelper.CompanyCode, not from any request parameter.
                Company CompanyMaster = companyService.GetCompany(MyHelper.CompanyCode);

                // The fetch runs from 13 days before to 1 day after the selected day, so it covers
                // both the selected day and the same weekday a week earlier.
                var DailyBranchSummaryList = ffCompositeService.GetBranchSummaryReport(startd.AddDays(-13), startd.AddDays(1), "", 0, false, true, CompanyMaster.CompanyCode);

                // Keeps only rows whose ValueDateTime equals the parsed midnight value, busiest
                // first. This deferred query is re-run by the loop and each Select, and a stable
                // sort keeps them in the same order.
                var CurrWeekDataList = DailyBranchSummaryList.Where(x => x.ValueDateTime == startd).OrderByDescending(x => x.ValueIn);
                List<BranchSummaryDailyReportViewModel> LastWeekFFCountList = new List<BranchSummaryDailyReportViewModel>();

                // One shared zero-valued row stands in for any branch with no row a week earlier,
                // so the last-week list stays index-aligned with the current list.
                var defaultLastWeekData = new BranchSummaryDailyReportViewModel()
                {
                    ValueIn = 0,
                    SalesConversion = 0,
                };

                foreach (var data in CurrWeekDataList)
                {
                    // Matches the same branch exactly seven days before the selected day.
                    var matchingLastWeekData = DailyBranchSummaryList.Find(x => x.ValueDateTime == startd.AddDays(-7) && x.BranchId == data.BranchId);
                    if (matchingLastWeekData == null)
                        LastWeekFFCountList.Add(defaultLastWeekData);
                    else
                        LastWeekFFCountList.Add(matchingLastWeekData);
                }

                // These three lists are parallel: index i is the same branch at rank i+1.
                var ThisWeekVisitorInList = CurrWeekDataList.Select(x => x.ValueIn).ToList();
                var LastWeekVisitorInList = LastWeekFFCountList.Select(x => x.ValueIn).ToList();
                var SiteNameList = CurrWeekDataList.Select(x => x.BranchName).ToList();

                List<double> DifferencesInFFList = new List<double>();

                for (int i = 0; i < ThisWeekVisitorInList.Count(); i++)
                {
                    // Gives the percentage change rounded to two places. For example, 120 this
                    // week against 100 last week gives (20 / 100) * 100 = 20, and 80 against 100
                    // gives -20. A last-week value of 0 yields 0 instead of dividing by zero.
                    var Diff = LastWeekVisitorInList[i] == 0 ? 0 : Math.Round((double)((double)(ThisWeekVisitorInList[i] - LastWeekVisitorInList[i]) / (double)LastWeekVisitorInList[i]) * 100, 2);

                    DifferencesInFFList.Add(Diff);
                }

                // The series holds every branch that had a row on the selected day, in descending
                // order.
                var seriesVM = new SeriesVM<double>()
                {
                    name = "Top 5 Branches by Visitor Total",
                    ValueInInt = ThisWeekVisitorInList,
                    branchName = SiteNameList,
                    LastValueInList = LastWeekVisitorInList,
                    DifferencesInFFList = DifferencesInFFList,
                };

                var viewModel = new ChartViewModel();
                viewModel.series.Add(seriesVM);

                var lst = new List<ChartViewModel>();
                lst.Add(viewModel);

                ApiRequestResponse.Data = lst;

                if (IsExportExcelFlag)
                {
                    DataTableGenerator<CustomWidget_CompanyTop5Visitor_ExcelTemplate> dataTableGenerator = new DataTableGenerator<CustomWidget_CompanyTop5Visitor_ExcelTemplate>();

                    var dataList = new List<CustomWidget_CompanyTop5Visitor_ExcelTemplate>();

                    for (int i = 0; i < ThisWeekVisitorInList.Count(); i++)
                    {
                        // Rank is 1-based and follows the descending visitor order.
                        dataList.Add(new CustomWidget_CompanyTop5Visitor_ExcelTemplate()
                        {
                            Rank = i+1,
                            SiteName = SiteNameList[i],
                            ThisWeekVisitorIn = ThisWeekVisitorInList[i],
                            LastWeekVisitorIn = LastWeekVisitorInList[i],
                            Changes = DifferencesInFFList[i]
                        });
                    }

                    // Each pair maps a template property to its column header, and the generator
                    // uses this list to pick the columns and set their order.
                    List<ExportViewModel> ExportModel = new List<ExportViewModel>()
                    {
                        new ExportViewModel("Rank","Rank"),
                        new ExportViewModel("SiteName","Branch Name"),
                        new ExportViewModel("ThisWeekVisitorIn","This Week"),
                        new ExportViewModel("LastWeekVisitorIn","Last Week"),
                        new ExportViewModel("Changes","Changes"),
                    };
                    var dataTable = new DataTableViewModel(dataTableGenerator.GenerateDataTableWithFilter(dataList, ExportModel), "Company Top 5 Visitor Sites", 0, 0, true);
                    var json = JsonConvert.SerializeObject(dataTable);
                    var filepath = RCCPPATH + "ExportJson\\CustomDashboardReport\\" + MyHelper.CompanyName + "\\";
                    // The file name's timestamp is UTC shifted by tmz hours; for example, tmz = 8
                    // adds eight hours. Note that the format uses hh, a 12-hour clock.
                    ApiRequestResponse.URL = WriteToFile("GetCompanyTop5VisitorSite-"+ DateTime.UtcNow.AddHours(tmz).ToString("yyyy-MM-dd-hh-mm-ss"), json, "json", filepath);
                };
            }
            catch (Exception)
            {
            }

            return ApiRequestResponse.ToJsonResult();
        }

        [HttpPost]
        public JsonResult GetBranchDailyVisitorIn(GetBranchDailyVisitorInParam param, bool IsExportExcelFlag = false, double tmz = 0)
        {
            APIRequestResponse ApiRequestResponse = new APIRequestResponse();
            // Runs outside the try block, so anything it throws is not turned into the error
            // response below.
            DemandBranchAccess(param.BranchId);
            try
            {
                List<FFBranchSummaryDailyReport> allData = new List<FFBranchSummaryDailyReport>();
                // Both dates are converted to timestamps, and the query bounds include both ends,
                // so equal start and end dates select that single day.
                var dataStartTimestamp = Utility.ConvertToTimestamp(DateTime.ParseExact(param.RangeStartDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                var dataEndTimestamp = Utility.ConvertToTimestamp(DateTime.ParseExact(param.RangeEndDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                allData = ffbranchSummaryDailyReportService.GetMany(w => w.BranchId == param.BranchId && w.Date >= dataStartTimestamp && w.Date <= dataEndTimestamp).ToList();

                // No ordering is applied here, so the values come in whatever order GetMany
                // returns them.
                var visitorNumberList = allData.Select(s => s.ValueIn).ToList();
                ApiRequestResponse.Data = visitorNumberList;

                if (IsExportExcelFlag)
                {
                    DataTableGenerator<CustomWidget_BranchDailyVisitor_ExcelTemplate> dataTableGenerator = new DataTableGenerator<CustomWidget_BranchDailyVisitor_ExcelTemplate>();

                    var dataList = new List<CustomWidget_BranchDailyVisitor_ExcelTemplate>();

                    for (int i = 0; i < visitorNumberList.Count(); i++)
                    {
                        dataList.Add(new CustomWidget_BranchDailyVisitor_ExcelTemplate()
                        {
                            VisitorNumber = visitorNumberList[i]
                        });
                    }

                    List<ExportViewModel> ExportModel = new List<ExportViewModel>()
                    {
                        new ExportViewModel("VisitorNumber", "Visitor Number")
                    };
                    var dataTable = new DataTableViewModel(dataTableGenerator.GenerateDataTableWithFilter(dataList, ExportModel), "Branch Daily Visitor In", 0, 0, true);
                    var json = JsonConvert.SerializeObject(dataTable);
                    var filepath = RCCPPATH + "ExportJson\\CustomDashboardReport\\" + MyHelper.CompanyName + "\\";
                    ApiRequestResponse.URL = WriteToFile("GetBranchDailyVisitorIn-" + DateTime.UtcNow.AddHours(tmz).ToString("yyyy-MM-dd-hh-mm-ss"), json, "json", filepath);
                };
            }
            catch (Exception e)
            {
                // Unlike the first method, a failure here reports the exception details with
                // status 500.
                ApiRequestResponse.errorMessage = e.GetExceptionDetails();
                ApiRequestResponse.statusCode = (int)HttpStatusCode.InternalServerError;
            }

            return ApiRequestResponse.ToJsonResult();
        }

        [AllowAnonymous]
        [HttpPost]
        public ActionResult GetBranchLiveOccupancyWidget(long b, string branchCode, string branchName, string t)
        {
            // These are set before the try so the view receives them whether or not the token
            // checks out.
            ViewBag.branchId = b;
            ViewBag.branchCode = branchCode;
            ViewBag.branchName = branchName;
            // The token arrives URL-encoded and must be decoded before decryption.
            t = Server.UrlDecode(t);
            try
            {
                var decryptedValue = Utility.DecryptCompanyAPIToken(t);
                // The decrypted text is expected as company code, a pipe, then a key. Without a
                // pipe, indexing [1] throws, and the catch marks the result unsuccessful.
                string companyCode = decryptedValue.Split('|')[0];
                string masterAPIKey = decryptedValue.Split('|')[1];
                
                // Any exception from decryption, splitting or this lookup leads to IsSuccessful =
                // 0.
                var companyDetail = companyService.GetCompanyWhere(w => w.CompanyCode == companyCode);
                ViewBag.companyCode = companyDetail.CompanyCode;
                ViewBag.IsSuccessful = 1;
            }
            catch (Exception)
            {
                ViewBag.IsSuccessful = 0;
            }
            // The same view is rendered in both cases and relies on ViewBag.IsSuccessful to tell
            // them apart.
            return View();
        }
    }       
}
