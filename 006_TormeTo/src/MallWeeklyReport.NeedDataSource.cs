using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TormeTo
{
    public partial class MallWeeklyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Fills the Mall Weekly Report for the week Date..endDate (Week is its number): the
        /// overview against the week before, the peak day, the daily and weekly footfall trends
        /// and the corridor ranking. Failures are logged and the report renders as far as it got.
        /// </summary>
        private void MallWeeklyReport_NeedDataSource(object sender, System.EventArgs e)
        {
            string fontName = Utility.Telerik_GetDefaultFontName();

            FFCompositeService service = MvcApplication.container.GetInstance<FFCompositeService>();
            FFBranchSummaryDailyReportService reportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFCameraService cameraService = MvcApplication.container.GetInstance<FFCameraService>();
            FFReportSummaryDailyService reportSummaryDailyService = MvcApplication.container.GetInstance<FFReportSummaryDailyService>();
            CompanySettingService companySettingService = MvcApplication.container.GetInstance<CompanySettingService>();

            Telerik.Reporting.Processing.Report processReport = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                service.checkIfArialUnicodeInstalled();

                string date = processReport.Parameters["Date"].Value.ToString();
                string endDate = processReport.Parameters["endDate"].Value.ToString();
                string week = processReport.Parameters["Week"].Value.ToString();
                string dateFormat = processReport.Parameters["dateFormat"].Value.ToString();
                string lang = processReport.Parameters["Language"].Value.ToString();
                string companyCode = processReport.Parameters["CompanyCode"].Value.ToString();
                string companyName = processReport.Parameters["CompanyName"].Value.ToString();
                string stores = processReport.Parameters["Stores"].Value.ToString();
                long storeId = Convert.ToInt64(processReport.Parameters["BranchID"].Value);
                string userRole = processReport.Parameters["userRole"].Value.ToString();

                string pattern = dateFormat == "dateFirst" ? "dd/MM/yyyy" : "MM/dd/yyyy";
                DateTime start = DateTime.ParseExact(date, pattern, CultureInfo.InvariantCulture);
                DateTime end = DateTime.ParseExact(endDate, pattern, CultureInfo.InvariantCulture);

                CultureInfo culture = new CultureInfo(lang);
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;

                CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.Company.CompanyCode == companyCode);
                DayOfWeek firstDayOfWeek = companySetting == null ? DayOfWeek.Monday : companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
                FinancialYearVM financialYear = Utility.GetFinancialWeekList(start, companySetting);

                // One fetch from the financial year start (or the week before, if earlier) feeds
                // the weekly trend, this week and the week before it.
                DateTime fetchStart = financialYear.ThisYear.FinancialStartDate < start.AddDays(-7) ? financialYear.ThisYear.FinancialStartDate : start.AddDays(-7);
                var data = service.GetBranchSummaryReport(fetchStart, end, "", storeId, false, true, "", userRole);
                var thisWeek = data.Where(w => w.ValueDateTime.Date >= start && w.ValueDateTime.Date <= end).OrderBy(o => o.ValueDateTime).ToList();
                var twoWeeks = data.Where(w => w.ValueDateTime.Date >= start.AddDays(-7) && w.ValueDateTime.Date <= end).ToList();

                titleWeeklyOverview_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_WeeklyOverview.ToUpper();
                titleWeeklyTrend_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_WeeklyTrend.ToUpper();
                titleDailyTrend_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_DailyTrend.ToUpper();
                titleWeeklyDataPerAreaTag_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_WeeklyDataPerAreaTag.ToUpper();
                totalVisitorsTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_TotalVisitors;
                visitorDurationTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_VisitDuration;
                returningCustomerTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_ReturningCustomer;
                peakDayTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_PeakDay;
                tooltipWeeklyOverview_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_Tooltip_WeeklyOverview;
                tooltipWeeklyTrend_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_Tooltip_WeeklyTrend;
                tooltipDailyTrend_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_Tooltip_DailyTrend;
                tooltipWeeklyDataPerAreaTag_txt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_Tooltip_WeeklyDataPerAreaTag;
                headerAreaTag_tbtxt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_AreaTag;
                headerCounter_tbtxt.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_Counter;
                rankHeaderTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_Rank;
                thisWeekHeaderTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_ThisWeek;
                lastWeekHeaderTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_LastWeek;
                changesHeaderTitle.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_Changes;

                if (thisWeek.Count == 0)
                {
                    shoppingMallOverviewPanel.Visible = false;
                    weeklyFootfallTrendPanel.Visible = false;
                    dailyFootfallTrendPanel.Visible = false;
                    weeklyTrafficCorridorsPanel.Visible = false;
                    errorBox.Value = "ERR106";
                    errorMessage.Visible = true;
                    errorMessage.Value = LanguageOthers.Others_ReportIsNotAvailable;
                    return;
                }

                errorMessage.Visible = false;
                errorBox.Visible = false;
                reportTitle.Value = (stores == "" ? companyName.ToUpper() : stores.ToUpper()) + " " + MallWeeklyReportViewer.MallWeeklyReportViewer_WeeklyReport.ToUpper() + " ";
                dayDate.Value = MallWeeklyReportViewer.MallWeeklyReportViewer_ReportPeriod + ": " + date + " - " + endDate + " (" + MallWeeklyReportViewer.MallWeeklyReportViewer_Week + " " + week + ")";
                reportTitle.Style.Font.Name = fontName;

                overviewTable.DataSource = reportService.CalculateMatricData(twoWeeks, true, end);
                TelerikUtility.PlotAreaGraph_NoAxes(graphTotalVisitor.ToString(), graphTotalVisitor, thisWeek, "=Fields.ValueDateTime", "=Fields.ValueIn");

                var peakDay = thisWeek.OrderByDescending(o => o.ValueIn).First();
                peakDayValue.Value = peakDay.ValueDateTime.ToString("ddd dd/MM");
                peakDayFootfall.Value = peakDay.ValueIn.ToString("#,##0");

                // Daily trend of the selected week.
                long dailyDenominator = TelerikUtility.CheckValueDenominator(thisWeek.Min(s => s.ValueIn), thisWeek.Max(s => s.ValueIn));
                var dailyGraph = thisWeek.Select(s => new BranchSummaryDailyReportViewModel()
                {
                    ValueInDouble = (double)s.ValueIn / dailyDenominator,
                    DateString = s.ValueDateTime.ToString("dd/MM") + " (" + s.ValueDateTime.ToString("ddd") + ")"
                }).ToList();
                TelerikUtility.PlotBarGraph_Default(graphDailyFootfall.ToString(), graphDailyFootfall, dailyGraph, "=Fields.DateString", MallWeeklyReportViewer.MallWeeklyReportViewer_Date, "=Fields.ValueInDouble", MallWeeklyReportViewer.MallWeeklyReportViewer_NoofVisitor, fontName, TelerikUtility.DenominatedStringFormat(dailyDenominator), xAxisLabelAngle: 315);

                // Weekly trend of the financial year up to the selected week.
                var weekly = reportService.CalculateWeeklyTrend(data, start, firstDayOfWeek, financialYear, false).ThisYear;
                if (weekly.Count > 0)
                {
                    long weeklyDenominator = TelerikUtility.CheckValueDenominator(weekly.Min(s => s.ValueIn), weekly.Max(s => s.ValueIn));
                    var weeklyGraph = weekly.Select(s => new BranchSummaryDailyReportViewModel()
                    {
                        ValueInDouble = (double)s.ValueIn / weeklyDenominator,
                        WeekString = s.WeekString
                    }).ToList();
                    TelerikUtility.PlotBarGraph_Default(graphWeeklyFootfall.ToString(), graphWeeklyFootfall, weeklyGraph, "=Fields.WeekString", MallWeeklyReportViewer.MallWeeklyReportViewer_Week, "=Fields.ValueInDouble", MallWeeklyReportViewer.MallWeeklyReportViewer_NoofVisitor, fontName, TelerikUtility.DenominatedStringFormat(weeklyDenominator));
                }
                else
                {
                    weeklyFootfallTrendPanel.Visible = false;
                }

                // Corridor ranking: this week against the week before.
                var cameras = cameraService.GetAllCamerasByBranchId(storeId).ToList();
                List<CorridorCameraViewModel> corridorCameras = cameras.Where(x => x.FFCorridors.Count >= 1).Select(x => new CorridorCameraViewModel
                {
                    CameraId = x.ID,
                    CorridorList = x.FFCorridors.ToList()
                }).ToList();
                if (corridorCameras.Count > 0)
                {
                    List<long> cameraIds = corridorCameras.Select(x => x.CameraId).ToList();
                    long startTimestamp = Utility.ConvertToTimestamp(start), endTimestamp = Utility.ConvertToTimestamp(end);
                    long lastStartTimestamp = Utility.ConvertToTimestamp(start.AddDays(-7)), lastEndTimestamp = Utility.ConvertToTimestamp(end.AddDays(-7));
                    var thisWeekCounts = reportSummaryDailyService.GetMany(x => cameraIds.Contains(x.CameraId) && x.Date >= startTimestamp && x.Date <= endTimestamp).ToList();
                    var lastWeekCounts = reportSummaryDailyService.GetMany(x => cameraIds.Contains(x.CameraId) && x.Date >= lastStartTimestamp && x.Date <= lastEndTimestamp).ToList();
                    tableWeeklyTrafficCorridors.DataSource = reportSummaryDailyService.GetEntraceOrCorridorRanking(thisWeekCounts, lastWeekCounts, "corridor", null, corridorCameras)
                        .Select(s => new CorridorCameraWeeklyViewModel
                        {
                            CorridorName = s.EntraceCorridorName,
                            Rank = s.Ranking,
                            ValueInThisWeek = s.EntraceCorridorCurrentValueIn,
                            ValueInLastWeek = s.EntraceCorridorLastValueIn,
                            Changes = s.EntraceCorridorChanges,
                            hasLastWeekData = s.EntraceCorridorLastValueIn > 0,
                            CounterString = string.Join(", ", cameras.Where(c => c.FFCorridors.Any(f => f.Name == s.EntraceCorridorName)).Select(c => c.CameraName))
                        }).ToList();
                }
                else
                {
                    weeklyTrafficCorridorsPanel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog("TelerikReport-" + this.GetType().Name, MyHelper.UserName, processReport.Parameters);
            }
        }

        /// <summary>
        /// The arrow for a change: green up, red down, white for none.
        /// </summary>
        public static System.Drawing.Image GetDiffImage(double salesConversion)
        {
            return TelerikUtility.GetDiffImage(salesConversion);
        }
    }
}
