/*
 * Builds JSON data for company dashboard widgets: an hourly chart and a two-week chart for a
 * chosen day, a custom widget's name, and a top-five branch ranking compared with the same weekday
 * a week earlier. The chart actions parse the date as dd/MM/yyyy and limit branches to those
 * granted to the signed-in user, or to all of the company's branches when the user has no grants.
 * They then fetch report rows through the composite service. Every action catches any exception
 * and returns status 500 with the exception details instead of throwing. The top-five action can
 * also write its rows to a JSON export file and return that file's location in the response.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    [Authorize]
	public partial class FensaTixController : Controller
	{
		

		[HttpPost]
		public JsonResult GetCompanyNthDayFootfallHourlyData(string selectedDate, bool IsExportExcelFlag = false, double tmz = 0, string compCodeToPass = "")
		{
			var response = new APIRequestResponse();
			try
			{
				// ParseExact rejects any other layout with a FormatException, which the catch
				// block turns into a 500 response.
				DateTime startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

				Company company = companyService.GetCompany(MyHelper.CompanyCode);
				var AllUserAccessLst = ffUserAccessService.GetThisUserGrantedList(MyHelper.UserName).ToList();

				// An empty grant list means no restriction, so the user sees every branch of the
				// company rather than none.
				var allUserBranchId = AllUserAccessLst.Count > 0 ? AllUserAccessLst.Select(s => s.BranchId).ToList() : ffBranchService.GetAllBranches(company.ID).Select(s => s.ID).ToList();
                // Keeps only the branch schedules for the selected weekday that are not marked as
                // a day off, comparing against DayOfWeek cast to int, where Sunday is 0.
                var branchOperatingHours = ffBranchOperatingHourService.GetCompanyBranchOperatingHourList(allUserBranchId)
					.Where(x => !x.isDayOff && x.Day == (int)startd.DayOfWeek);

				// The window runs from the earliest opening to the latest closing across the
				// branches. If no branch opens that day, both ends are zero and the filter below
				// keeps nothing.
				var operatingHourEndTime	= branchOperatingHours.Count() > 0 ? branchOperatingHours.Max(x => x.EndTime.TimeOfDay) : new TimeSpan();
				var operatingHourStartTime	= branchOperatingHours.Count() > 0 ? branchOperatingHours.Min(x => x.StartTime.TimeOfDay) : new TimeSpan();

				// Fetches seven days of hourly rows, from six days before the selected date
				// through the selected date itself.
				var hourlyDataLst = ffCompositeService.GetBranchHourlyReport(startd.AddDays(-6), startd, "", 0, startd.AddDays(-6).DayOfWeek, true, company.CompanyCode);
				// Keeps on-the-hour readings inside the window and sums them across branches for
				// each timestamp. For example, a 09:00–21:00 window keeps the readings from 09:00
				// to 20:00, and 21:00 is excluded.
				var groupHourlyData = hourlyDataLst.Where(x => x.ValueDateTime.TimeOfDay >= operatingHourStartTime
														&& x.ValueDateTime.TimeOfDay < operatingHourEndTime
														&& x.ValueDateTime.Minute == 0)
														.GroupBy(x => x.ValueDateTime)
														.Select(y => new { Id = y.Key, ValueIn = y.Sum(x => x.ValueIn), TransactionCount = y.Sum(x => x.TransactionCount), time = y.Key.ToShortTimeString(), DayOfWeek = y.Key.DayOfWeek, Hour = y.Key.Hour }).OrderBy(x => x.Id).ToList();

				response.Data = groupHourlyData;

				var operatingHours 	= ffCompositeService.GetCompanyOperatingHoursList(allUserBranchId, (int)startd.DayOfWeek);
				// Takes the selected day's rows from the same seven-day list, and
				// GetDataInOperatingHour reduces them to the values plotted against that weekday's
				// operating-hour categories.
				var todayData 	= hourlyDataLst.Where(x => x.ValueDateTime.Date == startd.Date).ToList();
				var dataLst 	= ffbranchSummaryHourlyReportService.GetDataInOperatingHour(todayData, true);

				var seriesData = new SeriesVM<double>
				{
					name = "Today Hourly Visitor Total Data",
					ValueInInt = dataLst.Select(s => s.ValueIn).ToList(),
					TransactionCountInt = dataLst.Select(s => s.TransactionCount).ToList()
				};
				var hourlyVM = new ChartViewModel
				{
					categories = operatingHours,
					series = { seriesData }
				};

				// Fetches daily summaries from thirteen days before the selected date up to the
				// day after it, and CalculateDailyTrend's ThisYear rows supply both the bar dates
				// and their values.
				var dailyData 		= ffCompositeService.GetBranchSummaryReport(startd.AddDays(-13), startd.AddDays(1), "", 0, false, true, company.CompanyCode);
				var fnTwoWeekData 	= ffbranchSummaryDailyReportService.CalculateDailyTrend(dailyData, startd, false).ThisYear.ToList();
				var operatingDates 	= fnTwoWeekData.Select(x => x.Date).ToList();

				var seriesMonthData = new SeriesVM<double>
				{
					name = "Two Week Visitor Total Data",
					ValueInInt = fnTwoWeekData.Select(s => s.ValueIn).ToList(),
					TransactionCountInt = fnTwoWeekData.Select(s => s.TransactionCount).ToList()
				};
				var categoryBarVM = new ChartViewModel
				{
					date = operatingDates,
					series = { seriesMonthData }
				};

				// The response array holds the hourly chart at index 0 and the two-week chart at
				// index 1.
				var chartVMLst = new List<ChartViewModel>();
				chartVMLst.Add(hourlyVM);
				chartVMLst.Add(categoryBarVM);

				response.Data = chartVMLst;
			}
			catch (Exception ex)
			{
				// Any failure above replaces the result with status 500 and the exception details,
				// so the caller gets JSON rather than an error page.
				response.statusCode = 500;
				response.errorMessage = ex.GetExceptionDetails();
			}
			return response.ToJsonResult();
		}

		[HttpGet]
		public JsonResult GetCustomDashboardHeaderText(long id = 0, bool IsExportExcelFlag = false, double tmz = 0)
		{ 
			// Returns the widget's name as Data, or null Data when no widget has the given ID.
			var response = new APIRequestResponse();
			try
			{
				var widget = customDashboardWidgetService.GetCustomDashboardWidget(w => w.ID == id);
				if (!widget.IsNull())
				{
					response.Data = widget.WidgetName;
				}
				else
				{
					response.Data = null;
				}
			}
			catch (Exception ex)
			{
				response.statusCode = 500;
				response.errorMessage = ex.GetExceptionDetails();
			}
			return response.ToJsonResult();
		}

		[HttpPost]
		public JsonResult GetCompanyTop5VisitorSite(string selectedDate, bool IsExportExcelFlag = false, double tmz = 0, string compCodeToPass = "")
		{
			var response = new APIRequestResponse();
			try
			{
				DateTime selectedD = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

				Company company = companyService.GetCompany(MyHelper.CompanyCode);

				var AllUserAccessLst = ffUserAccessService.GetThisUserGrantedList(MyHelper.UserName).ToList();
				 
				var allUserBranchId = AllUserAccessLst.Count > 0 ? AllUserAccessLst.Select(s => s.BranchId).ToList() : ffBranchService.GetAllBranches(company.ID).Select(s => s.ID).ToList();
				var branchOperatingHours = ffBranchOperatingHourService.GetCompanyBranchOperatingHourList(allUserBranchId)
				.Where(x => !x.isDayOff && x.Day == (int)selectedD.DayOfWeek);
				TimeSpan operatingHourEndTime	= branchOperatingHours.Count() > 0 ? branchOperatingHours.Max(x => x.EndTime.TimeOfDay) : new TimeSpan();
				TimeSpan operatingHourStartTime	= branchOperatingHours.Count() > 0 ? branchOperatingHours.Min(x => x.StartTime.TimeOfDay) : new TimeSpan();

				var dailyData 		= ffCompositeService.GetBranchSummaryReport(selectedD.AddDays(-13), selectedD.AddDays(1), "", 0, false, true, company.CompanyCode);
				// Matches rows whose ValueDateTime equals the parsed date exactly, at midnight,
				// then keeps the five highest ValueIn. This query is re-run each time it is
				// enumerated, and a stable sort over the unchanged dailyData keeps the lists built
				// from it aligned by index.
				var selectedDDt 	= dailyData.Where(x => x.ValueDateTime == selectedD)
										.OrderByDescending(x => x.ValueIn)
										.Take(5);

				var fnLastWeekData 	= new List<BranchSummaryDailyReportViewModel>();
				// One shared zero-valued row stands in for any top branch that has no reading a
				// week earlier. It is only read, so adding the same instance several times is
				// harmless.
				var defaultLast 	= new BranchSummaryDailyReportViewModel();
				defaultLast.ValueIn = 0;
				defaultLast.SalesConversion = 0.0;

				foreach (BranchSummaryDailyReportViewModel data in selectedDDt)
				{
					// Looks up the same branch seven days back, which is still inside the
					// thirteen-day range fetched above.
					var thisWeek = dailyData.Find(x => x.ValueDateTime == selectedD.AddDays(-7) && x.BranchId == data.BranchId);
					if (thisWeek == null)
						fnLastWeekData.Add(defaultLast);
					else
						fnLastWeekData.Add(thisWeek);
				}

				var fnThisWeekData 	= selectedDDt.Select(s => s.ValueIn).ToList();
				var fnLastWeekDatas	= fnLastWeekData.Select(s => s.ValueIn).ToList();
				var operatingSites 	= selectedDDt.Select(s => s.BranchName).ToList();
				var ffPercentage	= new List<double>();

				for (int i = 0; i < fnThisWeekData.Count(); i++) {

					// For example, 150 this week against 120 last week gives (150 − 120) / 120 ×
					// 100 = 25.00. A zero last-week value gives 0 instead of dividing by zero.
					double changePercentage	= fnLastWeekDatas[i] == 0 ? 0 : Math.Round((double)(fnThisWeekData[i] - fnLastWeekDatas[i]) / (double)fnLastWeekDatas[i] * 100, 2);
	 				ffPercentage.Add(changePercentage);
				}

				var seriesData = new SeriesVM<double>
				{
					name = "Top 5 Branches by Visitor Total",
					ValueInInt = fnThisWeekData,
					branchName = operatingSites,
					LastValueInList = fnLastWeekDatas,
					DifferencesInFFList = ffPercentage,
				};

				var chartVM = new ChartViewModel
				{
					series = { seriesData }
				};

				var chartVMLst = new List<ChartViewModel>();
				chartVMLst.Add(chartVM);

				response.Data = chartVMLst;

                // The export reuses the already aligned lists, so each row's rank, branch and
                // figures come from the same index.
                if (IsExportExcelFlag)
				{
					var dtGenerator = new Utility.DataTableGenerator<CustomWidget_CompanyTop5Visitor_ExcelTemplate>();
					var reportResultDetails = new List<CustomWidget_CompanyTop5Visitor_ExcelTemplate>();
					for (int i = 0; i < fnThisWeekData.Count(); i++)
					{
						var data = new CustomWidget_CompanyTop5Visitor_ExcelTemplate();
						// Rank is the 1-based position in the descending ValueIn order.
						data.Rank = i + 1;
						data.SiteName = operatingSites[i];
						data.ThisWeekVisitorIn = fnThisWeekData[i];
						data.LastWeekVisitorIn = fnLastWeekDatas[i];
						data.Changes = ffPercentage[i];
						reportResultDetails.Add(data);
					}

					//mapping list
					var exportVMLst = new List<ExportViewModel>();
					exportVMLst.Add(new ExportViewModel("Rank", "Rank"));
					exportVMLst.Add(new ExportViewModel("SiteName", "Branch Name"));
					exportVMLst.Add(new ExportViewModel("ThisWeekVisitorIn", "This Week"));
					exportVMLst.Add(new ExportViewModel("LastWeekVisitorIn", "Last Week"));
					exportVMLst.Add(new ExportViewModel("Changes", "Changes"));

					var dataSource = new DataTableViewModel(dtGenerator.GenerateDataTableWithFilter(reportResultDetails, exportVMLst, ""), "Company Top 5 Visitor Sites", 0, 0, true);

					var isopenjson = JsonConvert.SerializeObject(dataSource);

					 // Export files are grouped in a folder per company under RCCPPATH.
					 var rccPath = RCCPPATH + @"ExportJson\CustomDashboardReport\" + MyHelper.CompanyName + @"\";

					// The file name carries the UTC time shifted by tmz hours, so it reflects the
					// caller's local clock.
					var ReportStorageUrl = Utility.WriteToFile("GetCompanyTop5VisitorSite-" + DateTime.UtcNow.AddHours(tmz).ToString("yyyy-MM-dd-hh-mm-ss"), isopenjson, "json", rccPath);

					// URL is returned alongside Data, so the client gets both the chart and the
					// export location in one response.
					response.URL = ReportStorageUrl;
				}
			}
			catch (Exception ex)
			{
				response.statusCode = 500;
				response.errorMessage = ex.GetExceptionDetails();
			}
			return response.ToJsonResult();
		}
	}
}
