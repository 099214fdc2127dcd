/*
 * Builds a one-day cross-shopping report for a single store with Telerik Reporting.
 * InitializeComponent lays out the report, declares seven report parameters and hooks
 * StoreCrossShopReport_NeedDataSource. That handler reads the parameters and fetches the store's
 * cross-shop rows and daily summary rows from services taken from the application container. It
 * then either hides the content behind a no-data message or fills it in. When data exists, the
 * handler works out percentages into lists of anonymous objects, binds those lists to the two
 * tables and passes them to PlotPieGraph, which builds a pie chart on each graph.
 * displayReportComponent switches visibility so that the error box and the listed content items
 * are never shown at the same time.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace TormeTo
{
    /// <summary>
    /// Designer-created items are held as fields, and the handler sets their Value, DataSource and
    /// Visible while the report renders. Renaming a field therefore means changing both
    /// InitializeComponent and the handler.
    /// </summary>
    public class StoreCrossShopReport : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.TextBox reportTitle;
        /// <summary>
        /// Placed near reportTitle and dayDate at the top of the page, it is visible only when
        /// displayReportComponent gets false, and it then holds the no-data resource text.
        /// </summary>
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.TextBox TypeOfCrossShopperSection;
        private Telerik.Reporting.Graph graphTypeCrossShopper;
        private Telerik.Reporting.Table tableTypeOfCrossShoppers;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox tb5;
        private Telerik.Reporting.TextBox Top5CrossShopperSitesSection;
        private Telerik.Reporting.Shape sectionLine2;
        private Telerik.Reporting.Table tableTop5CrossShopperSites;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.Graph graphTop5CrossShopperSites;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        /// <summary>
        /// Header cell over the percentage column of tableTypeOfCrossShoppers. It holds the overall
        /// cross-shopping percentage, not a value for one row.
        /// </summary>
        private Telerik.Reporting.TextBox tbCrossShoppingTotal;

        public StoreCrossShopReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the report needs data. Each branch of the final if/else calls
        /// displayReportComponent, so on every run visibility matches the data that was found.
        /// </summary>
        private void StoreCrossShopReport_NeedDataSource(object sender, EventArgs e)
        {
            FFCompositeService ffCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();
            FFBranchService ffBranchService = MvcApplication.container.GetInstance<FFBranchService>();
            CompanyService companyService = MvcApplication.container.GetInstance<CompanyService>();
            FFBranchCrossShopService ffBranchCrossShopService = MvcApplication.container.GetInstance<FFBranchCrossShopService>();
            FFBranchSummaryDailyReportService ffBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();

            // The same font name goes to both pie charts and their axes through PlotPieGraph.
            string fontName = "Arial Unicode MS";
            ffCompositeService.checkIfArialUnicodeInstalled();

            // Parameters are read from the processing instance passed as sender. A parameter with
            // a null Value makes ToString throw a NullReferenceException.
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;
            String paramSelectedDate = report.Parameters["Date"].Value.ToString();
            String dateFormat = report.Parameters["dateFormat"].Value.ToString();
            DateTime selectedDate = new DateTime();

            // ParseExact needs the exact pattern, so a string in the other order throws a
            // FormatException. The parsed value has a zero time of day, which the equality filters
            // below rely on.
            if (dateFormat == "dateFirst")
            {
                selectedDate = DateTime.ParseExact(paramSelectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            else
            {
                selectedDate = DateTime.ParseExact(paramSelectedDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            // DayOfWeek.ToString returns the enum name, so dayDate always shows the English day
            // name whatever the Language parameter says.
            String whichDay = selectedDate.DayOfWeek.ToString();

            String companyCode = report.Parameters["CompanyCode"].Value.ToString();
            String csvCompanyName = report.Parameters["CompanyName"].Value.ToString();
            String language = report.Parameters["Language"].Value.ToString();
            String csvStores = report.Parameters["Stores"].Value.ToString();
            long storeId = Convert.ToInt64(report.Parameters["BranchID"].Value);

            // Branches are limited to the company found by CompanyCode, and this list supplies the
            // site names joined in below.
            long companyId = companyService.GetCompanyWhere(x => x.CompanyCode == companyCode).ID;
            List<FFBranch> branches = ffBranchService.GetBranches(x => x.CompanyId == companyId).ToList();
            // FirstOrDefault gives null when BranchID is not one of the company's branches. The
            // value only fills ToBranchName.
            string currentBranchName = branches.Where(x => x.ID == storeId).Select(x => x.BranchName).FirstOrDefault();

            // FF branch cross shop
            List<FFBranchCrossShopViewModel> ffBranchCrossShop = ffBranchCrossShopService.GetBranchCrossShopWithSelectedBranch(storeId, selectedDate).ToList();
            // The inner join keeps only cross-shop rows whose FromBranch is one of the company's
            // branches and adds that branch's name. The rows are then narrowed to the exact
            // selected date, ordered by WifiCount from high to low and cut to five, so list
            // position gives rank. Example: counts 40, 30, 20, 5, 3 and 2 keep the first five.
            List<FFBranchCrossShopViewModel> top5CrossShopperSites = ffBranchCrossShop.Join(branches,
                                                                cs => cs.FromBranch,
                                                                ffb => ffb.ID,
                                                                (new_bcs, new_ffb) => new FFBranchCrossShopViewModel
                                                                {
                                                                    Id = new_bcs.Id,
                                                                    FromBranch = new_bcs.FromBranch,
                                                                    ToBranch = new_bcs.ToBranch,
                                                                    ValueDateTime = new_bcs.ValueDateTime,
                                                                    WifiCount = new_bcs.WifiCount,
                                                                    FromBranchName = new_ffb.BranchName,
                                                                    ToBranchName = currentBranchName
                                                                })
                                                                .Where(x => x.ValueDateTime == selectedDate)
                                                                .OrderByDescending(x => x.WifiCount)
                                                                .Take(5)
                                                                .ToList();

            // The total covers every row the service returned, before the date filter and the
            // join, so each site's percentage below is a share of this whole sum. Example: with a
            // total of 120, a site with 40 shows 33.33.
            int totalCrossShop = ffBranchCrossShop.Sum(x => x.WifiCount);

            // Only rows stamped exactly at midnight of the selected date are kept, and later steps
            // read just the first of them.
            List<BranchSummaryDailyReportViewModel> branchSummaryDailyReportViewModel = ffBranchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(storeId, selectedDate)
                                                                                        .Where(x => x.ValueDateTime == selectedDate)
                                                                                        .ToList();
            
            // Content is shown only when both the top-site list and the summary list have rows;
            // otherwise the no-data text takes its place.
            if (!(top5CrossShopperSites.Count != 0 && top5CrossShopperSites != null && branchSummaryDailyReportViewModel.Count != 0 && branchSummaryDailyReportViewModel != null))
            {
                displayReportComponent(false);
                errorBox.Value = StoreCrossShopReportViewer.StoreCrossShopReportViewer_NoDataYet;
            }
            else if(branchSummaryDailyReportViewModel.FirstOrDefault().ValueIn == 0)
            {
                // A first summary row whose ValueIn is zero is handled the same way as having no
                // data.
                displayReportComponent(false);
                errorBox.Value = StoreCrossShopReportViewer.StoreCrossShopReportViewer_NoDataYet;
            }
            else
            {
                displayReportComponent(true);
                /* SET REPORT TITLE */
                reportTitle.Value = (csvStores == "") ?  StoreCrossShopReportViewer.StoreCrossShopReportViewer_CrossShopper.ToUpper() + " " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Report.ToUpper() : csvStores.ToUpper() + " " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_CrossShopper.ToUpper() + " " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Report.ToUpper();
                // Shows the English day name followed by the Date parameter text exactly as it was
                // passed, without reformatting.
                dayDate.Value = whichDay + " " + paramSelectedDate;

                /* SET SECTIONS */
                TypeOfCrossShopperSection.Value = StoreCrossShopReportViewer.StoreCrossShopReportViewer_TypeOfCrossShoppers.ToUpper();
                Top5CrossShopperSitesSection.Value = StoreCrossShopReportViewer.StoreCrossShopReportViewer_Top5.ToUpper() + " " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_CrossShopper.ToUpper() + " " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Report.ToUpper();

                /* branchSummaryDailyReport * tableTypeOfCrossShoppers */

                /* 1) Cross Shop Row */
                BranchSummaryDailyReportViewModel firstElement = branchSummaryDailyReportViewModel.FirstOrDefault();
                // MonthlyCustomer is added to the cross-shop sum to form the denominator of the
                // overall percentage.
                int totalMonthlyCustomerWithoutDownSamples = firstElement.MonthlyCustomer;
                int totalCustomerCrossShop = firstElement.CrossOneCustomer +
                                                firstElement.CrossTwoCustomer +
                                                firstElement.CrossThreeCustomer +
                                                firstElement.CrossMoreCustomer;
                // The share is cross shoppers divided by cross shoppers plus MonthlyCustomer.
                // Example: 100 cross shoppers and a MonthlyCustomer of 300 give 100 / 400 = 0.25,
                // shown as 25%.
                Double crossShoppingPercentageDecimal = (double)totalCustomerCrossShop / (totalMonthlyCustomerWithoutDownSamples + totalCustomerCrossShop);
                var crossShoppingpercentage = Math.Round((double)crossShoppingPercentageDecimal * 100, 2);
                tbCrossShoppingTotal.Value = string.Format("{0}%", crossShoppingpercentage);

                /* 2) TypeOfCrossShoppers Rows */
                int oneCross = firstElement.CrossOneCustomer;
                int twoCross = firstElement.CrossTwoCustomer;
                int threeCross = firstElement.CrossThreeCustomer;
                int moreCross = firstElement.CrossMoreCustomer;

                // Each row is an anonymous object. The table and graph expressions bind to its
                // property names (CrossShopperType, CrossShopperPercentage, CrossShopLabel), so
                // renaming a property breaks those bindings.
                List<Object> typeOfCrossShopperList = new List<object>();
                // Each bucket is divided by totalCustomerCrossShop. When that total is 0, it is
                // taken as 1, so every bucket shows 0. In the example 50/100, 30/100, 15/100 and
                // 5/100, the table and pie show 50, 30, 15 and 5 percent.
                if (totalCustomerCrossShop == 0)
                    totalCustomerCrossShop = 1;
                // Each bucket row carries the rounded percentage used by the table and the pie
                // slice, plus a label string that repeats the type and the percentage for the
                // slice caption. A row is left out only when its count is negative.
                if (oneCross >= 0)
                    typeOfCrossShopperList.Add(new { CrossShopperType = "1 " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Site, CrossShopperPercentage = Math.Round((double)oneCross / totalCustomerCrossShop * 100, 2), CrossShopLabel = "1 " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Site + " : " + Math.Round(((double)oneCross / totalCustomerCrossShop * 100), 2).ToString() + " %" });
                if(twoCross >= 0)
                    typeOfCrossShopperList.Add(new { CrossShopperType = "2 " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Branches, CrossShopperPercentage = Math.Round((double)twoCross / totalCustomerCrossShop * 100, 2), CrossShopLabel = "2 " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Branches + " : " + Math.Round(((double)twoCross / totalCustomerCrossShop * 100), 2).ToString() + " %" });
                if (threeCross >= 0)
                    typeOfCrossShopperList.Add(new { CrossShopperType = "3 " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Branches, CrossShopperPercentage = Math.Round((double)threeCross / totalCustomerCrossShop * 100, 2), CrossShopLabel = "3 " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Branches + " : " + Math.Round(((double)threeCross / totalCustomerCrossShop * 100), 2).ToString() + " %" });
                // The fourth bucket is taken from CrossMoreCustomer and its label starts with
                // "4>".
                if(moreCross >= 0)
                    typeOfCrossShopperList.Add(new { CrossShopperType = "4> " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Branches, CrossShopperPercentage = Math.Round((double)moreCross / totalCustomerCrossShop * 100, 2), CrossShopLabel = "4> " + StoreCrossShopReportViewer.StoreCrossShopReportViewer_Branches + " : " + Math.Round(((double)moreCross / totalCustomerCrossShop * 100), 2).ToString() + " %" });


                /* ffBranchCrossShopFiltered * tableTop5CrossShopperSites */
                double topTotalPercent = 0;
                List<Object> dataTop5CrossShopperSites = new List<object>();
                // Each site's percentage is rounded to two places, and the rounded values are
                // added up, so the Others slice later fills exactly what the shown figures leave.
                // Example: 40, 30, 20, 5 and 3 out of 120 give 33.33, 25, 16.67, 4.17 and 2.5,
                // which sum to 81.67.
                for (int i = 0; i < top5CrossShopperSites.Count; i++)
                {
                    double resultPercent = Math.Round((double)top5CrossShopperSites[i].WifiCount / totalCrossShop * 100, 2);
                    // Rank is the list position plus one, which relies on the high-to-low sort
                    // applied earlier.
                    dataTop5CrossShopperSites.Add(new { Rank = i + 1, Site = top5CrossShopperSites[i].FromBranchName, CrossShopper = resultPercent, CrossShopperLabel = top5CrossShopperSites[i].FromBranchName + " : " + resultPercent.ToString() + " %" });
                    topTotalPercent += resultPercent;
                }

                // The table's body cells bind CrossShopperType and CrossShopperPercentage, giving
                // one row per bucket under the header that holds the overall percentage.
                tableTypeOfCrossShoppers.DataSource = typeOfCrossShopperList;

                /* PIE GRAPH */
                PlotPieGraph("PieChartTypeOfCrossShopper", 
                            graphTypeCrossShopper, 
                            typeOfCrossShopperList, 
                            "=Fields.CrossShopperType", 
                            "=Fields.CrossShopperPercentage", 
                            "=Fields.CrossShopperPercentage", 
                            fontName,
                            "=Fields.CrossShopLabel", 
                            "{0}");

                /* OTHERS CALC */
                tableTop5CrossShopperSites.DataSource = dataTop5CrossShopperSites;

                // A separate list is built so that the Others row reaches only the pie. The table
                // holds a reference to dataTop5CrossShopperSites, so adding Others to that list
                // would also give the table a sixth row.
                List<Object> dataTop5CrossShopperSitesOthersCalc = new List<object>();
                foreach (var item in dataTop5CrossShopperSites)
                {
                    dataTop5CrossShopperSitesOthersCalc.Add(item);
                }

                // Others is added only when at least one site exists. With the example sum of
                // 81.67 it becomes about 18.33, and this value is not rounded again.
                if (dataTop5CrossShopperSitesOthersCalc.Count > 0)
                {
                    double othersResult = 100 - topTotalPercent;
                    // Site is set to the fixed text "Others", which is what groups this slice; the
                    // visible label uses the localized resource instead.
                    dataTop5CrossShopperSitesOthersCalc.Add(new { Rank = 6, Site = "Others", CrossShopper = othersResult, CrossShopperLabel = LanguageOthers.Others_Others + " : " + othersResult.ToString() + " %" });
                }

                PlotPieGraph("PieChartTop5CrossShopperSites", 
                            graphTop5CrossShopperSites, 
                            dataTop5CrossShopperSitesOthersCalc, 
                            "=Fields.Site", 
                            "=Fields.CrossShopper", 
                            "=Fields.CrossShopper", 
                            fontName,
                            "=Fields.CrossShopperLabel", 
                            "{0}");
            }

        }

        // turn display ON / OFF ---> (false/true)
        void displayReportComponent(Boolean isDataAvailable)
        {
            // Passing false leaves only the error box visible among these items. The page footer
            // and its page number are not touched and stay visible.
            errorBox.Visible = !isDataAvailable;
            TypeOfCrossShopperSection.Visible = isDataAvailable;
            Top5CrossShopperSitesSection.Visible = isDataAvailable;
            sectionLine.Visible = isDataAvailable;
            sectionLine2.Visible = isDataAvailable;
            graphTypeCrossShopper.Visible = isDataAvailable;
            tableTypeOfCrossShoppers.Visible = isDataAvailable;
            tableTop5CrossShopperSites.Visible = isDataAvailable;
            graphTop5CrossShopperSites.Visible = isDataAvailable;
            reportTitle.Visible = isDataAvailable;
            dayDate.Visible = isDataAvailable;
        }

        /// <summary>
        /// Turns the given graph into a pie chart and returns the same instance. It adds groups,
        /// axes and a series to the graph's collections without clearing them first, so a second
        /// call on the same graph adds a second set.
        /// </summary>
        public Telerik.Reporting.Graph PlotPieGraph(String graphName,
                                                    Telerik.Reporting.Graph reportGraphName,
                                                    List<Object> graphDataSource,
                                                    String graphGroup, String graphSorting,
                                                    String xAxisGroup, String font,
                                                    String dataPointLabel, String dataPointLabelFormat)
        {
            reportGraphName.Name = graphName;
            reportGraphName.Style.Font.Size = new Unit(11);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;
            reportGraphName.DataSource = graphDataSource;


            // The category group has no grouping, so all rows fall into one category, which forms
            // a single ring on the radial axis.
            GraphGroup categoryGroup1 = new GraphGroup();
            categoryGroup1.Name = "categoryGroup";
            reportGraphName.CategoryGroups.Add(categoryGroup1);

            // Grouping by the graphGroup field makes each distinct value its own series, and so
            // its own slice, ordered by the graphSorting expression. Rows that share a value share
            // one slice.
            GraphGroup seriesGroup1 = new GraphGroup();
            seriesGroup1.Name = "seriesGroup";
            seriesGroup1.Groupings.Add(new Telerik.Reporting.Grouping(graphGroup));
            seriesGroup1.Sortings.Add(new Telerik.Reporting.Sorting(graphSorting));
            reportGraphName.SeriesGroups.Add(seriesGroup1);

            // Both axes are hidden. In this polar layout the category axis is the radius and the
            // numeric axis runs around the circle.
            Telerik.Reporting.GraphAxis graphAxis1 = new Telerik.Reporting.GraphAxis();
            graphAxis1.Name = "X Axis";
            graphAxis1.Scale = new Telerik.Reporting.CategoryScale();
            graphAxis1.Scale.SpacingSlotCount = 0D;
            graphAxis1.Style.Font.Bold = false;
            graphAxis1.Style.Font.Name = font;
            graphAxis1.Style.Visible = false;
            graphAxis1.MajorGridLineStyle.Visible = false;
            graphAxis1.MinorGridLineStyle.Visible = false;
            graphAxis1.LabelPlacement = Telerik.Reporting.GraphAxisLabelPlacement.Outside;
            graphAxis1.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.Inside;
            graphAxis1.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            graphAxis1.MultiLevelCategoryLabels = true;
            graphAxis1.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.NearOuterEdge;

            Telerik.Reporting.GraphAxis graphAxis2 = new Telerik.Reporting.GraphAxis();
            graphAxis2.Name = "Y Axis";
            graphAxis2.Scale = new Telerik.Reporting.NumericalScale();
            graphAxis2.Scale.SpacingSlotCount = 1D;
            graphAxis2.Style.Font.Bold = false;
            graphAxis2.Style.Visible = false;
            graphAxis2.Style.Font.Name = font;
            graphAxis2.LabelPlacement = Telerik.Reporting.GraphAxisLabelPlacement.Outside;
            graphAxis2.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.Inside;
            graphAxis2.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            graphAxis2.MultiLevelCategoryLabels = true;
            graphAxis2.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.NearOuterEdge;

            Telerik.Reporting.PolarCoordinateSystem polarCoordinateSystem1 = new Telerik.Reporting.PolarCoordinateSystem();
            polarCoordinateSystem1.Name = "polarCoordinateSystem";
            polarCoordinateSystem1.RadialAxis = graphAxis1;
            polarCoordinateSystem1.AngularAxis = graphAxis2;
            polarCoordinateSystem1.AngularAxisLabelOrientation = Telerik.Reporting.AngularAxisLabelOrientation.Horizontal;
            // A full 360-degree sweep combined with the Stacked100 mode below splits the circle in
            // proportion to each series' value. Example: 50, 30, 15 and 5 become slices of 180,
            // 108, 54 and 18 degrees.
            polarCoordinateSystem1.AngularAxisSweepAngle = 360D;
            reportGraphName.CoordinateSystems.Add(polarCoordinateSystem1);

            Telerik.Reporting.BarSeries barSeries1 = new Telerik.Reporting.BarSeries();
            barSeries1.CategoryGroup = categoryGroup1;
            barSeries1.CoordinateSystem = polarCoordinateSystem1;
            barSeries1.SeriesGroup = seriesGroup1;
            // X receives the value expression, which is the percentage field in both calls, and
            // this sets each slice's size.
            barSeries1.X = xAxisGroup;
            barSeries1.ArrangeMode = Telerik.Reporting.GraphSeriesArrangeMode.Stacked100;

            // Labels show the prebuilt label field, and the "{0}" format passes it through
            // unchanged. They sit at the end of each slice, offset by 10 points, with connector
            // lines.
            barSeries1.DataPointLabel = dataPointLabel;
            barSeries1.DataPointLabelFormat = dataPointLabelFormat;
            barSeries1.DataPointLabelAlignment = Telerik.Reporting.BarDataPointLabelAlignment.End;
            barSeries1.DataPointLabelOffset = new Unit(10, Telerik.Reporting.Drawing.UnitType.Point);
            barSeries1.DataPointLabelConnectorStyle.Visible = true;

            // The legend is hidden, so category names appear only in the slice labels.
            reportGraphName.Legend.Style.Visible = false;

            reportGraphName.Series.Add(barSeries1);

            return reportGraphName;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.tb5 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.tbCrossShoppingTotal = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.TypeOfCrossShopperSection = new Telerik.Reporting.TextBox();
            this.graphTypeCrossShopper = new Telerik.Reporting.Graph();
            this.tableTypeOfCrossShoppers = new Telerik.Reporting.Table();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.Top5CrossShopperSitesSection = new Telerik.Reporting.TextBox();
            this.sectionLine2 = new Telerik.Reporting.Shape();
            this.tableTop5CrossShopperSites = new Telerik.Reporting.Table();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.graphTop5CrossShopperSites = new Telerik.Reporting.Graph();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D), Telerik.Reporting.Drawing.Unit.Inch(0.2749999761581421D));
            this.textBox1.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Name = "Arial Unicode MS";
            this.textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.Value = "Type";
            // 
            // tb5
            // 
            this.tb5.Name = "tb5";
            this.tb5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D), Telerik.Reporting.Drawing.Unit.Inch(0.28333333134651184D));
            this.tb5.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.tb5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tb5.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.tb5.Style.Font.Name = "Arial Unicode MS";
            this.tb5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tb5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tb5.StyleName = "";
            this.tb5.Value = "Cross Shopping:";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D), Telerik.Reporting.Drawing.Unit.Inch(0.2749999761581421D));
            this.textBox3.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.Font.Name = "Arial Unicode MS";
            this.textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.Value = "%";
            // 
            // tbCrossShoppingTotal
            // 
            this.tbCrossShoppingTotal.Name = "tbCrossShoppingTotal";
            this.tbCrossShoppingTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D), Telerik.Reporting.Drawing.Unit.Inch(0.28333333134651184D));
            this.tbCrossShoppingTotal.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.tbCrossShoppingTotal.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tbCrossShoppingTotal.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.tbCrossShoppingTotal.Style.Font.Name = "Arial Unicode MS";
            this.tbCrossShoppingTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tbCrossShoppingTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tbCrossShoppingTotal.StyleName = "";
            this.tbCrossShoppingTotal.Value = "";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6582592725753784D), Telerik.Reporting.Drawing.Unit.Inch(0.2749999761581421D));
            this.textBox9.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.Font.Name = "Arial Unicode MS";
            this.textBox9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.Value = "Rank";
            // 
            // textBox10
            // 
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2999258041381836D), Telerik.Reporting.Drawing.Unit.Inch(0.2749999463558197D));
            this.textBox10.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox10.Style.Font.Name = "Arial Unicode MS";
            this.textBox10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox10.Value = "Site";
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.033333420753479D), Telerik.Reporting.Drawing.Unit.Inch(0.2749999463558197D));
            this.textBox7.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.Font.Name = "Arial Unicode MS";
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.StyleName = "";
            this.textBox7.Value = "Cross Shopper";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(6D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.errorBox,
            this.dayDate,
            this.sectionLine,
            this.TypeOfCrossShopperSection,
            this.graphTypeCrossShopper,
            this.tableTypeOfCrossShoppers,
            this.Top5CrossShopperSitesSection,
            this.sectionLine2,
            this.tableTop5CrossShopperSites,
            this.graphTop5CrossShopperSites});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Arial Unicode MS";
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09000000357627869D), Telerik.Reporting.Drawing.Unit.Inch(0.11999999731779099D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.335000038146973D), Telerik.Reporting.Drawing.Unit.Inch(0.32499998807907104D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.reportTitle.Style.Font.Name = "Arial Unicode MS";
            this.reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.reportTitle.Value = "";
            // 
            // errorBox
            // 
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D), Telerik.Reporting.Drawing.Unit.Inch(0.4399999976158142D));
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.389999866485596D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorBox.Style.Color = System.Drawing.Color.Brown;
            this.errorBox.Style.Font.Name = "Arial Unicode MS";
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorBox.Value = "";
            // 
            // dayDate
            // 
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.225609302520752D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.dayDate.Style.Font.Name = "Arial Unicode MS";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayDate.Value = "";
            // 
            // sectionLine
            // 
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(1.2000000476837158D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.400000095367432D), Telerik.Reporting.Drawing.Unit.Inch(0.06955410540103912D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            // 
            // TypeOfCrossShopperSection
            // 
            this.TypeOfCrossShopperSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D), Telerik.Reporting.Drawing.Unit.Inch(0.9200000166893005D));
            this.TypeOfCrossShopperSection.Name = "TypeOfCrossShopperSection";
            this.TypeOfCrossShopperSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.349852561950684D), Telerik.Reporting.Drawing.Unit.Inch(0.29992109537124634D));
            this.TypeOfCrossShopperSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.TypeOfCrossShopperSection.Style.Font.Name = "Arial Unicode MS";
            this.TypeOfCrossShopperSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.TypeOfCrossShopperSection.Value = "TYPE OF CROSS SHOPPERS";
            // 
            // graphTypeCrossShopper
            // 
            this.graphTypeCrossShopper.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTypeCrossShopper.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTypeCrossShopper.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(1.399999976158142D));
            this.graphTypeCrossShopper.Name = "graphTypeCrossShopper";
            this.graphTypeCrossShopper.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTypeCrossShopper.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTypeCrossShopper.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1700000762939453D), Telerik.Reporting.Drawing.Unit.Inch(1.7999999523162842D));
            // 
            // tableTypeOfCrossShoppers
            // 
            this.tableTypeOfCrossShoppers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D)));
            this.tableTypeOfCrossShoppers.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D)));
            this.tableTypeOfCrossShoppers.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.29166656732559204D)));
            tableGroup1.Name = "group";
            tableGroup1.ReportItem = this.textBox1;
            tableGroup2.ChildGroups.Add(tableGroup1);
            tableGroup2.Name = "tableGroup";
            tableGroup2.ReportItem = this.tb5;
            this.tableTypeOfCrossShoppers.Body.SetCellContent(0, 0, this.textBox2);
            this.tableTypeOfCrossShoppers.Body.SetCellContent(0, 1, this.textBox4);
            group.Name = "group1";
            group.ReportItem = this.textBox3;
            group1.ChildGroups.Add(group);
            group1.Name = "group3";
            group1.ReportItem = this.tbCrossShoppingTotal;
            this.tableTypeOfCrossShoppers.ColumnGroups.Add(tableGroup2);
            this.tableTypeOfCrossShoppers.ColumnGroups.Add(group1);
            this.tableTypeOfCrossShoppers.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox2,
            this.textBox4,
            this.tb5,
            this.textBox1,
            this.tbCrossShoppingTotal,
            this.textBox3});
            this.tableTypeOfCrossShoppers.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.299999952316284D), Telerik.Reporting.Drawing.Unit.Inch(1.399999976158142D));
            this.tableTypeOfCrossShoppers.Name = "tableTypeOfCrossShoppers";
            tableGroup3.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup3.Name = "detailTableGroup";
            this.tableTypeOfCrossShoppers.RowGroups.Add(tableGroup3);
            this.tableTypeOfCrossShoppers.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.0998520851135254D), Telerik.Reporting.Drawing.Unit.Inch(0.8499998450279236D));
            this.tableTypeOfCrossShoppers.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.tableTypeOfCrossShoppers.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableTypeOfCrossShoppers.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableTypeOfCrossShoppers.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D), Telerik.Reporting.Drawing.Unit.Inch(0.29166659712791443D));
            this.textBox2.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Font.Name = "Arial Unicode MS";
            this.textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.Value = "=Fields.CrossShopperType";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5499260425567627D), Telerik.Reporting.Drawing.Unit.Inch(0.29166659712791443D));
            this.textBox4.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.Value = "=Fields.CrossShopperPercentage";
            // 
            // Top5CrossShopperSitesSection
            // 
            this.Top5CrossShopperSitesSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(3.4000000953674316D));
            this.Top5CrossShopperSitesSection.Name = "Top5CrossShopperSitesSection";
            this.Top5CrossShopperSitesSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.349852561950684D), Telerik.Reporting.Drawing.Unit.Inch(0.29992109537124634D));
            this.Top5CrossShopperSitesSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            this.Top5CrossShopperSitesSection.Style.Font.Name = "Arial Unicode MS";
            this.Top5CrossShopperSitesSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.Top5CrossShopperSitesSection.Value = "TOP 5 CROSS SHOPPER SITES";
            // 
            // sectionLine2
            // 
            this.sectionLine2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(3.683333396911621D));
            this.sectionLine2.Name = "sectionLine2";
            this.sectionLine2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.400000095367432D), Telerik.Reporting.Drawing.Unit.Inch(0.06955410540103912D));
            this.sectionLine2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            // 
            // tableTop5CrossShopperSites
            // 
            this.tableTop5CrossShopperSites.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.6582595705986023D)));
            this.tableTop5CrossShopperSites.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.299925684928894D)));
            this.tableTop5CrossShopperSites.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0333335399627686D)));
            this.tableTop5CrossShopperSites.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.3666665852069855D)));
            this.tableTop5CrossShopperSites.Body.SetCellContent(0, 0, this.textBox6);
            this.tableTop5CrossShopperSites.Body.SetCellContent(0, 1, this.textBox8);
            this.tableTop5CrossShopperSites.Body.SetCellContent(0, 2, this.textBox11);
            group3.Name = "group";
            group3.ReportItem = this.textBox9;
            group2.Name = "group1";
            group2.ReportItem = this.textBox10;
            group4.Name = "group2";
            group4.ReportItem = this.textBox7;
            this.tableTop5CrossShopperSites.ColumnGroups.Add(group3);
            this.tableTop5CrossShopperSites.ColumnGroups.Add(group2);
            this.tableTop5CrossShopperSites.ColumnGroups.Add(group4);
            this.tableTop5CrossShopperSites.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox6,
            this.textBox8,
            this.textBox11,
            this.textBox9,
            this.textBox10,
            this.textBox7});
            this.tableTop5CrossShopperSites.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(3.9000000953674316D));
            this.tableTop5CrossShopperSites.Name = "tableTop5CrossShopperSites";
            group5.Groupings.Add(new Telerik.Reporting.Grouping(null));
            group5.Name = "detailTableGroup";
            this.tableTop5CrossShopperSites.RowGroups.Add(group5);
            this.tableTop5CrossShopperSites.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.99151873588562D), Telerik.Reporting.Drawing.Unit.Inch(0.6416665315628052D));
            this.tableTop5CrossShopperSites.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.tableTop5CrossShopperSites.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tableTop5CrossShopperSites.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tableTop5CrossShopperSites.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6582595705986023D), Telerik.Reporting.Drawing.Unit.Inch(0.3666665852069855D));
            this.textBox6.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Name = "Arial Unicode MS";
            this.textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.Value = "=Fields.Rank";
            // 
            // textBox8
            // 
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.299925684928894D), Telerik.Reporting.Drawing.Unit.Inch(0.3666665852069855D));
            this.textBox8.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.Value = "=Fields.Site";
            // 
            // textBox11
            // 
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0333335399627686D), Telerik.Reporting.Drawing.Unit.Inch(0.3666665852069855D));
            this.textBox11.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox11.StyleName = "";
            this.textBox11.Value = "=Fields.CrossShopper";
            // 
            // graphTop5CrossShopperSites
            // 
            this.graphTop5CrossShopperSites.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.0999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(3.9000003337860107D));
            this.graphTop5CrossShopperSites.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTop5CrossShopperSites.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTop5CrossShopperSites.Name = "graphTop5CrossShopperSites";
            this.graphTop5CrossShopperSites.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTop5CrossShopperSites.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTop5CrossShopperSites.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.299999952316284D), Telerik.Reporting.Drawing.Unit.Inch(1.899999976158142D));
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.5000391602516174D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber});
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.pageFooterSection1.Style.Font.Name = "Arial Unicode MS";
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07999999821186066D), Telerik.Reporting.Drawing.Unit.Inch(0.09000000357627869D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px;" +
    " font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></span>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.53000020980835D), Telerik.Reporting.Drawing.Unit.Inch(0.09000000357627869D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // StoreCrossShopReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "StoreCrossShopReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Date";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "Language";
            reportParameter5.Name = "Stores";
            reportParameter6.Name = "BranchID";
            reportParameter7.Name = "dateFormat";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.460000038146973D);
            this.NeedDataSource += new System.EventHandler(this.StoreCrossShopReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
