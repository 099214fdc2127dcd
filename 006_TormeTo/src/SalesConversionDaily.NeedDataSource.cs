/*
 * Fills the daily sales-conversion report when it asks for data. It reads the report parameters,
 * parses the date as day-first or month-first, and resolves the company. It then loads the branch
 * summary and hourly rows for that date and checks weekly operating hours and special day-off
 * entries for the branches. Depending on that check it either hides the content and shows an error
 * code, or binds the overview table, the store ranking table and the graphs. Any exception is
 * logged and not rethrown, so the report renders with whatever was set before the failure.
 */
using TormeTo.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TormeTo
{
    public partial class SalesConversionDaily : Telerik.Reporting.Report
    {
        /// <summary>
        /// Handler for the report's data request. Sender is the processing instance of the report,
        /// and its Parameters supply every input; visibility, values and data sources are set on
        /// this definition's items.
        /// </summary>
        private void SalesConversionDaily_NeedDataSource(object sender, EventArgs e)
        {
            // Services are resolved from the application container on each call; the two variable
            // names do not match the service types they hold.
            var service = MvcApplication.container.GetInstance<Services.SingularService.FFBranchSummaryHourlyReportService>();
            var hourlyReportService = MvcApplication.container.GetInstance<Services.SingularService.FFBranchSummaryDailyReportService>();
            var ffCompositeService = MvcApplication.container.GetInstance<Services.CompositeService.FFCompositeService>();
            var daService = MvcApplication.container.GetInstance<Services.SingularService.CompanyService>();
            var companySettingService = MvcApplication.container.GetInstance<Services.SingularService.CompanySettingService>();
            var report = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                #region "parse Date for different date format"
                string Date = report.Parameters["Date"].Value.ToString();
                string dateFormate = report.Parameters["dateFormat"].Value.ToString();
                // 1 means day-first and 2 means month-first. It picks the format for the
                // actual-date check, the hourly labels and the dates in the graph link.
                int dateFormat = 1;
                string CompanyCode = report.Parameters["CompanyCode"].Value.ToString();
                string CompanyName = report.Parameters["CompanyName"].Value.ToString();
                string Region = report.Parameters["Region"].Value.ToString();
                string lang = report.Parameters["Language"].Value.ToString();
                string role = report.Parameters["userRole"].Value.ToString();
                // The Language parameter drives date parsing, the weekday name and, further down,
                // the thread culture. A culture name that cannot be resolved throws, and the catch
                // below logs it.
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo(lang);
                DateTime dateS;
                dateS = new DateTime();
                if (dateFormate == "dateFirst")
                {
                    // The quoted slashes match a literal '/' whatever the culture's date
                    // separator, while the unquoted pattern uses the culture's separator. In this
                    // mode the first two digits are the day, so 07/03/yyyy is the 7th of March;
                    // the month-first branch reads it as the 3rd of July.
                    dateS = DateTime.ParseExact(Date, new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, provider, System.Globalization.DateTimeStyles.None);
                }
                else
                {
                    // Any dateFormat value other than "dateFirst" lands here.
                    dateS = DateTime.ParseExact(Date, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, provider, System.Globalization.DateTimeStyles.None);
                    dateFormat = 2;
                }
                // The weekday selects the weekly operating-hour rows below, and its localized name
                // is shown before the date in the header.
                System.DayOfWeek dow = dateS.DayOfWeek;
                string dayName = provider.DateTimeFormat.GetDayName(dow);
                var companyInfo = daService.GetCompany(CompanyCode);
                // The company setting is only looked up when the company is found; otherwise
                // companyId stays 0.
                var companySetting = companyInfo != null ? companySettingService.GetCompanySetting(w => w.CompanyId == companyInfo.ID) : null;
                // companyId is only used in the query string of the graph's click action, so it
                // stays 0 there when no company is resolved.
                long companyId = 0;
                if (CompanyCode != "" && companyInfo != null)
                {
                    companyId = daService.GetCompany(CompanyCode).ID;
                }
                else if (companySetting != null)
                {
                    // companySetting is non-null only when companyInfo was found, so this branch
                    // runs only for an empty CompanyCode that still resolved a company.
                    companyId = companySetting.CompanyId;
                }
                #endregion

                //Constant parameters
                int typeID = 0;
                bool isGenerate = false;
                string paraDate = Date;

                DateTime start = dateS;
                var fontName = Utility.Telerik_GetDefaultFontName();

                string selLang = lang;
                var getLang = new System.Globalization.CultureInfo(selLang);
                // Switching both thread cultures makes culture-sensitive formatting and lookups
                // later in this thread follow the selected language. The change is not reverted
                // when the handler returns.
                Thread.CurrentThread.CurrentUICulture = getLang;
                Thread.CurrentThread.CurrentCulture = getLang;
                // Per-branch summary rows for the date. They give the branch list, the totals, the
                // actual-date check, the overview metrics and the store ranking.
                var fullReport = ffCompositeService.GetBranchSummaryReport(start, default(DateTime?), Region, typeID, false, true, CompanyCode, role);
                // Hourly rows for the same date, ordered by timestamp so the grouped hourly series
                // and the graphs run in time order.
                var totalDateData = ffCompositeService.GetBranchHourlyReport(start, default(DateTime?), Region, 0, default(DayOfWeek?), true, CompanyCode, role).OrderBy(o => o.ValueDateTime).ToList();
                var branchIds = fullReport.Select(s => s.BranchId).ToList();

                #region "Check Operating Hour"
                var branchservice = MvcApplication.container.GetInstance<Services.SingularService.FFBranchSpecialOperatingHourService>();
                var companybranchOperatingHourService = MvcApplication.container.GetInstance<Services.SingularService.FFBranchOperatingHourService>();
                // Keeps weekly operating-hour rows for this weekday that are not marked day off.
                // An empty list means no branch has regular hours on this weekday.
                var branchOperatingHours = companybranchOperatingHourService.GetCompanyBranchOperatingHourList(branchIds).Where(x => !x.isDayOff && x.Day == (int)(dow)).ToList();

                // Special operating-hour entries for these branches on exactly this date. The
                // parsed date has no time part, so only entries stored at midnight of that day
                // match.
                var regularCheck = branchservice.GetSiteSpecialOperatingHourList(w => branchIds.Contains(w.BranchId) && w.Date == start);
                int totalCount = 0;
                bool showError = false;
                // showError becomes true when the number of day-off special entries equals the
                // number of branches. For example, 3 branches with 3 day-off entries means every
                // branch is treated as closed.
                if (regularCheck != null)
                {
                    foreach (var item in regularCheck)
                    {
                        if (item.isDayOff)
                        {
                            totalCount++;
                        }
                    }

                    if (totalCount == branchIds.Count)
                    {
                        showError = true;
                    }
                }
                #endregion

                // Chinese languages get the default font on every text item and header, a 30-unit
                // section title and a moved ToolTip position.
                if (lang == "zh-TW" || lang == "zh")
                {
                    fontName = Utility.Telerik_GetDefaultFontName();
                    reportTitle.Style.Font.Name = fontName;
                    dayDate.Style.Font.Name = fontName;
                    outsideTrafficOverview.Style.Font.Name = fontName;
                    turnInRateOverview.Style.Font.Name = fontName;
                    salesConversionOverview.Style.Font.Name = fontName;
                    valueInOverview.Style.Font.Name = fontName;
                    salesConversionSection.Style.Font.Name = fontName;
                    storeHeader.Style.Font.Name = fontName;
                    sitesHeader.Style.Font.Name = fontName;
                    visitorCountHeader.Style.Font.Name = fontName;
                    outsideTrafficHeader.Style.Font.Name = fontName;
                    turnInRateHeader.Style.Font.Name = fontName;
                    transactionQuantityHeader.Style.Font.Name = fontName;
                    AverageTransactionValueHeader.Style.Font.Name = fontName;
                    salesConversionHeader.Style.Font.Name = fontName;
                    rankingHeader.Style.Font.Name = fontName;
                    salesConversionSection.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(30);
                    ToolTip.Location = new Telerik.Reporting.Drawing.PointU(new Telerik.Reporting.Drawing.Unit(1.74, Telerik.Reporting.Drawing.UnitType.Inch), new Telerik.Reporting.Drawing.Unit(2.12, Telerik.Reporting.Drawing.UnitType.Inch));
                }

                int totalTransactionCount = 0;
                // The latest row whose PatchStatus is not "Predict". It is null when there are no
                // rows or every row is predicted, in which case totalTransactionCount stays 0 and
                // the no-data path is taken.
                var IsPredict = fullReport.Where(x => x.PatchStatus != "Predict").OrderByDescending(o => o.Date).FirstOrDefault();
                string actualDate = Date;
                if (IsPredict != null)
                {
                    if (fullReport.Count > 0 && IsPredict.PatchStatus != "Predict")
                    {
                        // The latest Date across all rows, formatted the same way as the input.
                        // This lets it be compared with the Date parameter string to detect data
                        // that does not reach the requested day.
                        actualDate = dateFormat == 2 ? fullReport.Max(s => s.Date.ConvertToDateTime()).ToString("MM'/'dd'/'yyyy") : fullReport.Max(s => s.Date.ConvertToDateTime()).ToString("dd'/'MM'/'yyyy");
                        totalTransactionCount = fullReport.Sum(s => s.TransactionCount);
                    }
                }
                //Check whether have data
                if (totalTransactionCount == 0 || ((actualDate != Date || fullReport.Count == 0 || branchOperatingHours.Count == 0) && regularCheck.Count == 0)
                    || (regularCheck.Count > 0 && showError == true))
                {
                    // The content is hidden when there are no transactions. It is also hidden,
                    // when no special entries exist, if the data is not up to the requested date,
                    // there are no rows, or no branch opens that weekday. Finally, it is hidden
                    // when special entries exist and every branch is off.
                    reportTitle.Visible = false;
                    dayDate.Visible = false;
                    note.Visible = false;
                    ToolTip.Visible = false;
                    overviewTable.Visible = false;
                    salesConversionSection.Visible = false;
                    sectionLine.Visible = false;
                    storeTable.Visible = false;
                    // ERR101 covers closure: no regular hours and no special entries, or an
                    // all-day-off special date. Every other hidden case, such as missing or
                    // incomplete data, gets ERR103.
                    if ((branchOperatingHours.Count == 0 && regularCheck.Count == 0) || (regularCheck.Count > 0 && showError == true))
                    {
                        errorBox.Value = "ERR101";
                    }
                    else
                    {
                        errorBox.Value = "ERR103";
                    }
                    errorMessage.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_ReportIsNotAvailable;
                }
                else
                {
                    // Aggregated metrics for the whole day, bound to the overview table.
                    var model = hourlyReportService.CalculateMatricData(fullReport, false, null);

                    #region "graph & data part"
                    // The hourly rows as returned by the service for operating hours; this list
                    // feeds the four small overview graphs.
                    List<ViewModel.BranchSummaryHourlyReportViewModel> overview = service.GetDataInOperatingHour(totalDateData, true);
                    // Store rows ordered by ascending Rank for the store table.
                    var storeRank = hourlyReportService.GetStoresRanking(fullReport, start, default(DateTime?), false, true).OrderBy(o => o.Rank).ToList();
                    //---Table---Store Rank Data End

                    //Check whether have data
                    errorBox.Visible = false;
                    errorMessage.Visible = false;
                    // The title is the company name plus the region in parentheses when a region
                    // is given, then the daily-report caption, all upper-cased.
                    reportTitle.Value = Region == "" ? CompanyName.ToUpper() + " " + Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_DailyReport.ToUpper() + " " :
                                                                        CompanyName.ToUpper() + " (" + Region.ToUpper() + ") " + Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_DailyReport.ToUpper() + " ";
                    dayDate.Value = dayName + " " + Date;
                    outsideTrafficOverview.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_OutsideTraffic;
                    turnInRateOverview.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_TurnInRate;
                    valueInOverview.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_TotalVisitors;
                    salesConversionOverview.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_SalesConversion;
                    OutsideTrafficTotal.Format = "{0:N2}";
                    salesConversionSection.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_SalesConversion.ToUpper();
                    note.Value = "* " + Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_Note + ": " + Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_VarienceVersusSameDayLastWeek;
                    storeHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_BranchCode;
                    sitesHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_BranchName;
                    visitorCountHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_VisitorCounts;
                    outsideTrafficHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_OutsideTraffic;
                    turnInRateHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_TotalSalesAmount;
                    transactionQuantityHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_TransactionQuantity;
                    AverageTransactionValueHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_AverageTransactionValue;
                    salesConversionHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_SalesConversion + " (%)";
                    rankingHeader.Value = Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_Rank;
                    overviewTable.DataSource = model;
                    storeTable.DataSource = storeRank;
                    // All four variables refer to the same list; each graph below plots a
                    // different field of it.
                    var outSideTrafficOverviewData = overview;
                    var turnInRateOverviewData = overview;
                    var totalVisitorsOverviewData = overview;
                    var salesConversionOverviewData = overview;
                    // Groups hourly rows from all branches by timestamp, so each output row totals
                    // one hour across branches. Its label is "dd/MM HH:mm" or "MM/dd HH:mm"
                    // following dateFormat.
                    var salesConversionSectionData = totalDateData.GroupBy(g => g.ValueDateTime).Select(s =>
                    {
                        var hourReport = new ViewModel.BranchSummaryHourlyReportViewModel()
                        {
                            Hour = dateFormat == 2 ? s.Key.ToString("MM/dd HH:mm") : s.Key.ToString("dd/MM HH:mm")
                        };
                        hourReport.ValueIn = s.Sum(x => x.ValueIn);
                        var salesConversion = s.Sum(x => x.TransactionCount);
                        // Conversion is transactions divided by visitors as a percentage, rounded
                        // to 2 places. It is 0 when either sum is 0 and capped at 100 when
                        // transactions exceed visitors. For example, 45 transactions and 300
                        // visitors give 15.00, while 320 and 300 give 100.
                        if (salesConversion == 0)
                        {
                            hourReport.SalesConversion = 0;
                        }
                        else if (s.Sum(g => g.ValueIn) == 0)
                        {
                            hourReport.SalesConversion = 0;
                        }
                        else if (((double)(s.Sum(g => g.TransactionCount)) / (s.Sum(g => g.ValueIn))) > 1)
                        {
                            hourReport.SalesConversion = 100;
                        }
                        else
                        {
                            hourReport.SalesConversion = Math.Round((double)(s.Sum(g => g.TransactionCount)) * 100 / (s.Sum(g => g.ValueIn)), 2);
                        }
                        hourReport.OutsideTraffic = s.Sum(x => x.OutsideTraffic);
                        // Turn-in rate is visitors over visitors plus outside traffic, as a
                        // percentage. For example, 300 in and 900 outside give 300*100/1200 =
                        // 25.00; it is 0 when either sum is 0.
                        hourReport.TurnInRate = s.Sum(x => x.ValueIn) != 0 && s.Sum(x => x.OutsideTraffic) != 0 ? Math.Round((double)s.Sum(x => x.ValueIn) * 100 / (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2) : 0;
                        hourReport.TransactionCount = s.Sum(x => x.TransactionCount);
                        // Average transaction value is total sales over transaction count, or 0
                        // when either is 0, which avoids dividing by zero.
                        hourReport.AverageAmount = (s.Sum(x => x.SalesAmount) != 0 && s.Sum(x => x.TransactionCount) != 0) ? s.Sum(x => x.SalesAmount) / s.Sum(x => x.TransactionCount) : 0;
                        return hourReport;
                    }).ToList();

                    TelerikUtility.PlotAreaGraph_NoAxes(this.graphOutsideTrafficOverview.ToString(), this.graphOutsideTrafficOverview, outSideTrafficOverviewData, "=Fields.ValueDateTime", "=Fields.OutsideTraffic");
                    TelerikUtility.PlotAreaGraph_NoAxes(this.graphTurnInRateOverview.ToString(), this.graphTurnInRateOverview, turnInRateOverviewData, "=Fields.ValueDateTime", "=Fields.TurnInRate");
                    TelerikUtility.PlotAreaGraph_NoAxes(this.graphTotalVisitorsOverview.ToString(), this.graphTotalVisitorsOverview, totalVisitorsOverviewData, "=Fields.ValueDateTime", "=Fields.ValueIn");
                    TelerikUtility.PlotAreaGraph_NoAxes(this.graphSalesConversionOverview.ToString(), this.graphSalesConversionOverview, salesConversionOverviewData, "=Fields.ValueDateTime", "=Fields.SalesConversion");

                    // Max and Min throw on an empty sequence. With no hourly rows this throws, the
                    // catch logs it, and the section graph and click action are left unset.
                    int maxValueIn = salesConversionSectionData.Max(s => s.ValueIn);
                    int minValueIn = salesConversionSectionData.Min(s => s.ValueIn);
                    // The denominator comes from the visitor range and scales the bar values; the
                    // matching format string is passed to the graph so axis labels fit the scaled
                    // numbers.
                    long denominator = TelerikUtility.CheckValueDenominator(minValueIn, maxValueIn);
                    string format = TelerikUtility.DenominatedStringFormat(denominator);
                    var salesConversionGraphData = salesConversionSectionData.AsReadOnly().Select(s =>
                    {
                        var graphRow = new ViewModel.BranchSummaryHourlyReportViewModel();
                        // Only the midnight bar keeps its day prefix, so the day boundary is
                        // marked once. A label such as "dd/MM 14:00" becomes "14:00"; the split
                        // relies on the single space in the label pattern.
                        graphRow.Hour = s.Hour.Contains("00:00") ? s.Hour : s.Hour.Split(' ')[1];
                        // Visitor counts are divided by the denominator as doubles, so the bars
                        // use the scaled unit named by the format string.
                        graphRow.ValueInDouble = (double)s.ValueIn / (double)denominator;
                        graphRow.SalesConversion = s.SalesConversion;
                        return graphRow;
                    }).ToList();
                    // Plots scaled visitors as bars and conversion as a line on two Y axes,
                    // labelled with the hour.
                    TelerikUtility.PlotBarLineGraph_2YAxisLabel(this.graphSalesConversionSection.ToString(), this.graphSalesConversionSection, salesConversionGraphData, "=Fields.Hour",
                        "Hour", "=Fields.ValueInDouble", Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_NoofVisitor, "=Fields.SalesConversion",
                        Helper.CompanySalesConversionDailyReportViewer.CompanySalesConversionDailyReportViewer_SalesConversion, fontName, format, "{0:0.##}", 270);
                    storeTable.ColumnHeadersPrintOnEveryPage = true;
                    #endregion
                    Telerik.Reporting.NavigateToUrlAction action = new Telerik.Reporting.NavigateToUrlAction();

                    // Clicking the section graph opens an analytics view for a one-day range.
                    // Start and end are both the report date, written in the same order as the
                    // input, and the query also carries companyId.
                    if (dateFormat == 2) action.Url = tormeToURL + "FensaTix/Analytics?range=1" + "&selectedregionid=" + "" + "&parameter=101,311" + "&start=" + start.ToString("MM'/'dd'/'yyyy") + "&end=" + start.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyId.ToString() + "&selectedMode=company&isGeneratePDF=false";
                    else action.Url = tormeToURL + "FensaTix/Analytics?range=1" + "&selectedregionid=" + "" + "&parameter=101,311" + "&start=" + start.ToString("dd'/'MM'/'yyyy") + "&end=" + start.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyId.ToString() + "&selectedMode=company&isGeneratePDF=false";

                    this.graphSalesConversionSection.Action = action;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the report type name, the current user name and the
                // report parameters. The exception is swallowed, so the viewer receives a partly
                // filled report instead of an error.
                ex.WriteExceptionLog("TelerikReport-" + GetType().Name, Helper.MyHelper.UserName, report.Parameters);
            }
        }
    }
}
