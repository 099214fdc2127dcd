/*
 * Builds the mall daily report at render time from the parameters passed in: the date, its format,
 * the language, the company, the stores, the branch and the user role. It parses the date in the
 * chosen language, loads 30 days of branch data, that branch's operating hours and any special
 * hours for the day, and fetches hourly camera counts for the selected day. If there is no usable
 * data, or the day is closed, it hides every section and shows an error code. Otherwise it fills
 * the overview table, the area, bar and daily charts and the peak-hour texts. It then adds one or
 * more corridor-by-hour crosstabs built by PlotCrossTab to the corridor panel.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace TormeTo
{
    public partial class MallDailyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// This is the main script for the Mall Daily Report, handling all the data calculation and report components generation.
        /// </summary>
        private void MallDailyReport_NeedDataSource(object sender, System.EventArgs e)
        {
            // The font name is applied below to the report title, the metric titles and both bar
            // charts, so that text in any language renders in one font.
            string arialUnicodeFontName = Utility.Telerik_GetDefaultFontName();

            // Every service is resolved from the application container on each render; none is
            // kept between runs.
            FFCompositeService service = MvcApplication.container.GetInstance<FFCompositeService>();
            FFBranchSummaryDailyReportService reportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFBranchSummaryHourlyReportService hourlyService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            FFCameraHourlyValueService cameraHourlyValueService = MvcApplication.container.GetInstance<FFCameraHourlyValueService>();
            FFCameraService cameraService = MvcApplication.container.GetInstance<FFCameraService>();
            FFCorridorService corridorService = MvcApplication.container.GetInstance<FFCorridorService>();
            AreaService areaService = MvcApplication.container.GetInstance<AreaService>();
            AreaConfigurationService areaConfigurationService = MvcApplication.container.GetInstance<AreaConfigurationService>();
            CameraLineSettingService cameraLineSettingService = MvcApplication.container.GetInstance<CameraLineSettingService>();

            // The sender is the processing instance of the report, whose Parameters hold the
            // values for this run.
            Telerik.Reporting.Processing.Report processReport = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                // Called before any data is loaded, so a failure here goes straight to the catch
                // block and no section is filled in.
                service.checkIfArialUnicodeInstalled();

                string date = processReport.Parameters["Date"].Value.ToString();
                string dateFormat = processReport.Parameters["dateFormat"].Value.ToString();

                string lang = processReport.Parameters["Language"].Value.ToString();
                var provider = new CultureInfo(lang);

                int reportSelectedDateReturnFormat = 1;
                DateTime selectedDate = new DateTime();
                // Only the exact value "dateFirst" picks day-first parsing; any other value falls
                // back to month-first. For example, "03/04/yyyy" reads as 3 April in the first
                // case and 4 March in the second. Both parse to midnight, which the exact-date
                // comparisons below rely on.
                if (dateFormat == "dateFirst")
                {
                    selectedDate = DateTime.ParseExact(date, new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, provider, DateTimeStyles.None);
                }
                else
                {
                    selectedDate = DateTime.ParseExact(date, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, provider, DateTimeStyles.None);
                    reportSelectedDateReturnFormat = 2;
                }

                var dow = selectedDate.DayOfWeek;
                // The day name is localised through the report language, so it matches the
                // language of the resource texts.
                string wordOfDay = provider.DateTimeFormat.GetDayName(dow);

                string CompanyCode = processReport.Parameters["CompanyCode"].Value.ToString();
                string CompanyName = processReport.Parameters["CompanyName"].Value.ToString();
                string Stores = processReport.Parameters["Stores"].Value.ToString();
                long storeId = Convert.ToInt64(processReport.Parameters["BranchID"].Value);
                string userRole = processReport.Parameters["userRole"].Value.ToString();

                CultureInfo lang_culture = new CultureInfo(lang);
                // Setting both thread cultures makes later culture-dependent formatting in this
                // method use the report language, such as the "ddd" day labels and the "#,##0"
                // group separators.
                System.Threading.Thread.CurrentThread.CurrentUICulture = lang_culture;
                System.Threading.Thread.CurrentThread.CurrentCulture = lang_culture;

                // The range runs from 29 days before up to the selected date, which gives 30 days
                // inclusive for the daily trend.
                var data = service.GetBranchSummaryReport(selectedDate.AddDays(-29), selectedDate, "", storeId, false, true, "", userRole);
                // Keeps only the selected day and the same weekday one week earlier; these rows
                // feed the overview table.
                var data2 = data.Where(w => w.ValueDateTime == selectedDate || w.ValueDateTime == selectedDate.AddDays(-7)).ToList();

                var operatingHourService = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
                var storeOperatingHours = operatingHourService.GetStoreOperatingHour(storeId);
                // Day is compared with the DayOfWeek number, where Sunday is 0. Only entries for
                // that weekday that are not marked as days off count.
                var dayOfOperatingHours = storeOperatingHours.Where(x => x.isDayOff == false && x.Day == (int)dow).ToList();

                var specialOperatingHourService = MvcApplication.container.GetInstance<FFBranchSpecialOperatingHourService>();
                // Takes the special-hours entry for exactly the selected date, or null if there is
                // none. A special entry overrides the regular weekday hours in the check below.
                var specialOperatingHour = specialOperatingHourService.GetSiteSpecialOperatingHour(Convert.ToInt64(Convert.ToDecimal(storeId))).Where(x => x.Date == selectedDate).FirstOrDefault();

                titleDailyOverview_txt.Value = MallDailyReportViewer.MallDailyReportViewer_DailyOverview.ToUpper();
                titleHourlyTrend_txt.Value = MallDailyReportViewer.MallDailyReportViewer_HourlyTrend.ToUpper();
                titleLast30DaysTrend_txt.Value = MallDailyReportViewer.MallDailyReportViewer_Last30DaysTrend.ToUpper();
                titleHourlyDataPerAreaTag_txt.Value = MallDailyReportViewer.MallDailyReportViewer_HourlyDataPerAreaTag.ToUpper();
                hourlyTrafficPerZoneTitle.Value = MallDailyReportViewer.MallDailyReportViewer_HourlyTrafficPerZone.ToUpper();
                hourlyFootfallPerAreaTitle.Value = MallDailyReportViewer.MallDailyReportViewer_HourlyFootfallPerArea.ToUpper();

                totalVisitorsTitle.Value = MallDailyReportViewer.MallDailyReportViewer_TotalVisitors;
                visitorDurationTitle.Value = MallDailyReportViewer.MallDailyReportViewer_VisitDuration;
                returningCustomerTitle.Value = MallDailyReportViewer.MallDailyReportViewer_ReturningCustomer;
                peakHourTitle.Value = MallDailyReportViewer.MallDailyReportViewer_PeakHour;

                tooltipDailyOverview_txt.Value = MallDailyReportViewer.MallDailyReportViewer_Tooltips_MallDailyOverview;
                tooltipHourlyTrend_txt.Value = MallDailyReportViewer.MallDailyReportViewer_Tooltips_MallHourlyTrend;
                tooltipLast30DaysTrend_txt.Value = MallDailyReportViewer.MallDailyReportViewer_Tooltips_Last30DaysTrend;
                tooltipHourlyDataPerAreaTag_txt.Value = MallDailyReportViewer.MallDailyReportViewer_Tooltips_HourlyDataPerAreaTag;

                // The area and zone sections are hidden here, and nothing later in this method
                // shows them again.
                hourlyFootfallPerAreaSectionPanel.Visible = false;
                hourlyTrafficPerZoneSectionPanel.Visible = false;

                // By operator precedence this is (no 30-day data, no data for the two compared
                // days, or no regular hours) with no special entry, OR a special entry marked as a
                // day off. A special entry that is open therefore lets the report go on even when
                // the regular checks fail.
                if ((data.Count == 0 || data == null || data2.Count == 0 || data2 == null || dayOfOperatingHours.Count == 0) && specialOperatingHour == null || (specialOperatingHour != null && specialOperatingHour.isDayOff))
                {
                    todaysHourlyFootfallTrendSectionPanel.Visible = false;
                    hourlyFootfallPerAreaSectionPanel.Visible = false;
                    hourlyFootfallPerCorridorSectionPanel.Visible = false;
                    shoppingMallOverviewSectionPanel.Visible = false;
                    dailyFootfallTrendSectionPanel.Visible = false;
                    // ERR101 covers a closed day, meaning no regular hours and no special entry,
                    // or a special day off. ERR105 covers a day that is open but has no data.
                    if (dayOfOperatingHours.Count == 0 && specialOperatingHour == null || (specialOperatingHour != null && specialOperatingHour.isDayOff))
                    {
                        errorBox.Value = "ERR101";
                    }
                    else
                    {
                        errorBox.Value = "ERR105";
                    }
                    errorMessage.Visible = true;
                    errorMessage.Value = LanguageOthers.Others_ReportIsNotAvailable;
                    // Returning here leaves every chart and table unbound, so the reader sees only
                    // the message.
                    return;
                }

                errorMessage.Visible = false;
                errorBox.Visible = false;
                dailyFootfallTrendSectionPanel.Visible = true;
                todaysHourlyFootfallTrendSectionPanel.Visible = true;
                shoppingMallOverviewSectionPanel.Visible = true;

                // When Stores is empty the title uses the company name; otherwise it uses the
                // stores text. Both are upper-cased and followed by a space.
                reportTitle.Value = Stores == "" ? CompanyName.ToUpper() + " " + MallDailyReportViewer.MallDailyReportViewer_DailyReport.ToUpper() + " " : Stores.ToUpper() + " " + MallDailyReportViewer.MallDailyReportViewer_DailyReport.ToUpper() + " ";
                dayDate.Value = wordOfDay + " " + date;

                //Hourly Footfall 
                var monthlyHourlyData = service.GetBranchHourlyReport(selectedDate, default(DateTime?), "", storeId, default(DayOfWeek?), false, "", userRole).Where(w => w.ValueDateTime.Date == selectedDate).ToList();

                var tmrDate = selectedDate.AddDays(1);

                // The half-open range [selectedDate, next midnight) takes exactly one day of
                // camera hours for cameras of this branch.
                List<FFCameraHourlyValue> cameraHourlyValues = cameraHourlyValueService.GetCameraHourlyValues(w => w.ValueDateTime >= selectedDate && w.ValueDateTime < tmrDate && w.Camera.BranchId == storeId).ToList();

                var monthlyData = reportService.CalculateMatricData(data2, false, default(DateTime?));
                var hourlyData = hourlyService.GetDataInOperatingHour(monthlyHourlyData, false);
                // The hour with the highest ValueIn wins. On a tie the first in hourlyData order
                // is kept, because OrderByDescending is a stable sort. An empty list gives null,
                // which shows as "-" below.
                var peakHour = hourlyData.OrderByDescending(o => o.ValueIn).FirstOrDefault();
                // Each daily point is labelled day/month followed by the short day name, for
                // example "07/06 (Fri)" in English.
                var last30Days = reportService.CalculateDailyTrend(data, selectedDate, false).ThisYear
                    .Select(S => new BranchSummaryDailyReportViewModel()
                    {
                        ValueIn = S.ValueIn,
                        DateString = S.DateTime.ToString("dd/MM") + " (" + S.DateTime.ToString("ddd") + ")"
                    }).ToList();

                var operatingHourFilteredHourlyData = service.FilterCameraHourlyOperatingHours(cameraHourlyValues, selectedDate, storeId, "");
                // Keeps only readings from cameras assigned to at least one corridor.
                var corridorFilteredData = operatingHourFilteredHourlyData.Where(w => w.Camera.FFCorridors.Count() != 0).ToList();


                var corridorlist = corridorService.GetMany(w => w.BranchId == storeId).OrderBy(o => o.Name).ToList();
                var corridorCameraVM = new List<CorridorCameraViewModel>();

                foreach (var corridor in corridorlist)
                {
                    // For each corridor, the readings of its cameras are summed per hour. A camera
                    // that belongs to several corridors counts toward each of them. Hour is
                    // zero-padded, so 9 becomes "09:00"; this keeps the later string sorts of Hour
                    // in time order.
                    var corridorCameraViewModels = corridorFilteredData
                        .Where(w => w.Camera.FFCorridors.Any(c => c.Id == corridor.Id) && w.Camera.BranchId == storeId)
                        .GroupBy(g => g.ValueDateTime).Select(s => new CorridorCameraViewModel()
                        {
                            ValueDateTime = s.Key,
                            ValueIn = s.Sum(v => v.ValueIn),
                            ValueOut = s.Sum(v => v.ValueOut),
                            Hour = String.Format("{0:0#}:00", s.Key.Hour),
                            CorridorName = corridor.Name
                        });
                    corridorCameraVM.AddRange(corridorCameraViewModels);
                }

                corridorCameraVM.OrderBy(o => o.CorridorName).ThenBy(x => x.ValueDateTime).ToList();

                overviewTable.DataSource = monthlyData;

                // The area graph plots raw ValueIn per hour, unlike the bar chart below, which
                // plots scaled values.
                TelerikUtility.PlotAreaGraph_NoAxes(graphTotalVisitor.ToString(), graphTotalVisitor, hourlyData, "=Fields.Hour", "=Fields.ValueIn");
                peakHourValue.Value = peakHour != null ? peakHour.Hour : "-";
                peakHourFootfall.Value = peakHour?.ValueIn.ToString("#,##0") ?? "-";

                //Set Report Font
                reportTitle.Style.Font.Name = arialUnicodeFontName;

                totalVisitorsTitle.Style.Font.Name = arialUnicodeFontName;
                visitorDurationTitle.Style.Font.Name = arialUnicodeFontName;
                returningCustomerTitle.Style.Font.Name = arialUnicodeFontName;
                peakHourTitle.Style.Font.Name = arialUnicodeFontName;

                //Add Hour title to chart
                int hourlyMaxValue = hourlyData.Count != 0 ? hourlyData.Max(s => s.ValueIn) : 0;
                int hourlyMinValue = hourlyData.Count != 0 ? hourlyData.Min(s => s.ValueIn) : 0;

                // The denominator chosen from the value range scales every bar, and the matching
                // label format is used on the axis. For example, a denominator of 1000 plots 12500
                // as 12.5.
                long hourlyDenominator = TelerikUtility.CheckValueDenominator(hourlyMinValue, hourlyMaxValue);
                string hourlyDynamicAxisLabelFormat = TelerikUtility.DenominatedStringFormat(hourlyDenominator);
                var calculatedNewGraphList = hourlyData.Select(S => new BranchSummaryHourlyReportViewModel()
                {
                    ValueInDouble = (double)S.ValueIn / hourlyDenominator,
                    Hour = S.Hour
                }).ToList();

                TelerikUtility.PlotBarGraph_Default(graphTodayHourlyFootfall.ToString(), graphTodayHourlyFootfall, calculatedNewGraphList, "=Fields.Hour", MallDailyReportViewer.MallDailyReportViewer_Hour, "=Fields.ValueInDouble", MallDailyReportViewer.MallDailyReportViewer_NoofVisitor, arialUnicodeFontName, hourlyDynamicAxisLabelFormat);

                //Add Date Title to chart
                int monthlyMaxValue = last30Days.Max(s => s.ValueIn);
                int monthlyMinValue = last30Days.Min(s => s.ValueIn);

                long monthlyDenominator = TelerikUtility.CheckValueDenominator(monthlyMinValue, monthlyMaxValue);
                string monthlyDynamicAxisLabelFormat = TelerikUtility.DenominatedStringFormat(monthlyDenominator);
                var calculatedNewMonthlyGraphList = last30Days.Select(S => new BranchSummaryDailyReportViewModel()
                {
                    ValueInDouble = (double)S.ValueIn / monthlyDenominator,
                    DateString = S.DateString
                }).ToList();
                // The x-axis labels are drawn at 315 degrees so that 30 date labels fit side by
                // side.
                TelerikUtility.PlotBarGraph_Default(graphDailyFootfall.ToString(), graphDailyFootfall, calculatedNewMonthlyGraphList, "=Fields.DateString", MallDailyReportViewer.MallDailyReportViewer_Date, "=Fields.ValueInDouble", MallDailyReportViewer.MallDailyReportViewer_NoofVisitor, arialUnicodeFontName, monthlyDynamicAxisLabelFormat, xAxisLabelAngle: 315);

                if (corridorCameraVM.Count() != 0)
                {
                    // This counts every corridor of the branch, including corridors with no
                    // readings. Each extra crosstab is moved down by 1.25 cm plus 0.4 cm per
                    // corridor row.
                    int corridorCount = corridorlist.Count;
                    var groupedCorridorNames = corridorCameraVM.OrderBy(x => x.CorridorName).Select(x => x.CorridorName).Distinct();
                    // These are the distinct hours in "HH:00" order. The loop cuts them into
                    // groups of 8, one crosstab per group.
                    var groupedSubOperatingHourList = corridorCameraVM.OrderBy(x => x.Hour).Select(x => x.Hour).Distinct();
                    int totalLength = groupedSubOperatingHourList.Count();
                    int xCount = 1;
                    var chartWidth = 2.5;
                    // Example: 19 hours and 3 corridors give groups of 8, 8 and 3. These are
                    // placed at 2.5 cm, 4.45 cm and 6.4 cm down the panel.
                    for (var i = 0; i < totalLength; i += 8)
                    {
                        if (totalLength - i >= 8)
                        {
                            var subOperatingHourList = groupedSubOperatingHourList.Skip(i).Take(8);
                            var list = corridorCameraVM.Where(x => subOperatingHourList.Contains(x.Hour)).ToList();
                            // The first crosstab stays at 2.5 cm; only later crosstabs are pushed
                            // down.
                            if (xCount != 1)
                            {
                                chartWidth += 1.25 + 0.4 * corridorCount;
                            }
                            crossTabList.Add(PlotCrossTab(list, xCount, chartWidth));
                            xCount++;
                        }
                        else
                        {
                            // The last, shorter group takes the remaining hours. xCount is not
                            // advanced here because no group follows.
                            int count = totalLength - i;
                            var subOperatingHourList = groupedSubOperatingHourList.Skip(i).Take(count);
                            // Rows are picked by their hour string, so each crosstab holds every
                            // corridor's values for just its own hours.
                            var list = corridorCameraVM.Where(x => subOperatingHourList.Contains(x.Hour)).ToList();
                            if (xCount != 1)
                            {
                                chartWidth += 1.25 + 0.4 * corridorCount;
                            }
                            crossTabList.Add(PlotCrossTab(list, xCount, chartWidth));
                        }
                    }
                    for (int i = 0; i < crossTabList.Count; i++)
                    {
                        // Each crosstab is added to the corridor panel in the order it was built,
                        // top to bottom.
                        hourlyFootfallPerCorridorSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { crossTabList[i] });
                    }
                    hourlyFootfallPerCorridorSectionPanel.Visible = true;

                }
                else
                {
                    // With no corridor readings, the section stays hidden and no crosstab is
                    // built.
                    hourlyFootfallPerCorridorSectionPanel.Visible = false;
                }


            }
            catch (Exception ex)
            {
                // The exception is logged with the report type name, the user and the parameters,
                // and is not rethrown. The report then renders with whatever was set before the
                // failure.
                ex.WriteExceptionLog("TelerikReport-" + this.GetType().Name, MyHelper.UserName, processReport.Parameters);
            }
        }

        /// <summary>
        /// One crosstab of the visitors counted per corridor (rows) and hour (columns) in the given
        /// data, placed locationY cm down the corridor section panel; index numbers its items.
        /// </summary>
        private Telerik.Reporting.Crosstab PlotCrossTab(List<CorridorCameraViewModel> data, int index, double locationY)
        {
            // Every item name carries the index, so that several crosstabs in the same panel keep
            // distinct names.
            var corner = new Telerik.Reporting.TextBox { Name = "corridorCorner" + index, Value = MallDailyReportViewer.MallDailyReportViewer_Hour };
            var hour = new Telerik.Reporting.TextBox { Name = "corridorHour" + index, Value = "=Fields.Hour" };
            var corridor = new Telerik.Reporting.TextBox { Name = "corridorName" + index, Value = "=Fields.CorridorName" };
            // The single body cell sums ValueIn over the rows in each corridor-and-hour
            // intersection. After the per-hour grouping above, this is normally one value per
            // cell.
            var visitors = new Telerik.Reporting.TextBox { Name = "corridorValueIn" + index, Value = "=Sum(Fields.ValueIn)" };
            var crossTab = new Telerik.Reporting.Crosstab
            {
                Name = "corridorCrossTab" + index,
                DataSource = data,
                Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0), Telerik.Reporting.Drawing.Unit.Cm(locationY))
            };
            // The body is one cell, 1.5 cm wide and 0.4 cm high; the crosstab repeats it for each
            // hour column and corridor row.
            crossTab.Body.Columns.Add(new TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.5)));
            crossTab.Body.Rows.Add(new TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.4)));
            crossTab.Body.SetCellContent(0, 0, visitors);
            crossTab.Corner.SetCellContent(0, 0, corner);
            // Hours become columns, grouped and sorted by their zero-padded string, so "08:00"
            // comes before "10:00".
            var hourGroup = new TableGroup { Name = "hourGroup" + index, ReportItem = hour };
            hourGroup.Groupings.Add(new Grouping("=Fields.Hour"));
            hourGroup.Sortings.Add(new Sorting("=Fields.Hour", SortDirection.Asc));
            // Corridors become rows, sorted by name to match the order of the corridor list above.
            var corridorGroup = new TableGroup { Name = "corridorGroup" + index, ReportItem = corridor };
            corridorGroup.Groupings.Add(new Grouping("=Fields.CorridorName"));
            corridorGroup.Sortings.Add(new Sorting("=Fields.CorridorName", SortDirection.Asc));
            crossTab.ColumnGroups.Add(hourGroup);
            crossTab.RowGroups.Add(corridorGroup);
            // The text boxes used by the cells and groups must also be added to the crosstab's own
            // Items.
            crossTab.Items.AddRange(new ReportItemBase[] { corner, hour, corridor, visitors });
            return crossTab;
        }
    }
}
