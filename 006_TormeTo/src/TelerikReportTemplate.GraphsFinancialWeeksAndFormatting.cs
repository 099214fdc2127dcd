/*
 * Builds Telerik graph layouts on a Graph the caller supplies: a two-axis line chart, a 100%
 * stacked bar chart and a bullet-style bar chart. It also works out a pair of financial year date
 * ranges around a given date, and formats values for report cells. Each graph method adds groups,
 * axes, coordinate systems and series to the graph it is given and returns that same object, so
 * calling one twice on one graph adds a second set. The category and value arguments are field
 * expressions that Telerik evaluates against each BranchSummaryDailyReportViewModel item.
 * GetFinancialWeekList starts from the company's configured financial week date and uses
 * Utility.GetFinancialYearEndDate to find year ends. It then steps a year at a time backward or
 * forward from there. The static formatting helpers keep no state and show a dash wherever the
 * checked value is zero.
 */
using System.Web;
using MongoDB.Driver;
using System.Data.SqlClient;
using TormeTo.ViewModel;
using TormeTo.Models;
using System.Collections.Generic;
using TormeTo.Helper;
using TormeTo.Enums;
using System;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using System.Globalization;
using System.Drawing;

namespace TormeTo
{
    public partial class TelerikReportTemplate : Telerik.Reporting.Report
    {

        #region REPORTS

        #region Graphs
        /// <summary>
        /// Draws two line series over shared categories, each on its own y axis, so two measures
        /// with different ranges can be read together. yAxisGroup and yAxisGroup2 are the value
        /// expressions; yAxisName and yAxisName2 serve as both axis titles and legend texts.
        /// </summary>
        public Telerik.Reporting.Graph PlotLineLineGraph
            (string graphName, Telerik.Reporting.Graph reportGraph, IEnumerable<BranchSummaryDailyReportViewModel> graphDataSource, string categoryGraphGroup, string xAxisName,
            string yAxisGroup, string yAxisName, string yAxisGroup2, string yAxisName2, string font, string format)
        {
            reportGraph.Name = graphName;
            reportGraph.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            reportGraph.Style.Font.Bold = false;
            reportGraph.Style.Font.Name = font;
            reportGraph.DataSource = graphDataSource;

            Telerik.Reporting.GraphGroup graphGroup1 = new Telerik.Reporting.GraphGroup();
            graphGroup1.Name = "categoryGroup";
            // Makes one category, and so one slot on the x axis, for each distinct value of
            // categoryGraphGroup in the data source.
            graphGroup1.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            reportGraph.CategoryGroups.Add(graphGroup1);

            // This series group has no grouping, so each series draws as a single line across all
            // categories rather than splitting into several.
            Telerik.Reporting.GraphGroup graphGroup2 = new Telerik.Reporting.GraphGroup();
            graphGroup2.Name = "seriesGroup";
            reportGraph.SeriesGroups.Add(graphGroup2);

            Telerik.Reporting.GraphAxis xAxis1 = new Telerik.Reporting.GraphAxis
            {
                Name = "X Axis",
                Scale = new Telerik.Reporting.CategoryScale(),
                Title = xAxisName,
                Style =
                {
                    Font =
                    {
                            Size = new Telerik.Reporting.Drawing.Unit(9)
                    },
                    LineColor = Color.White
                },
                TitlePlacement = GraphAxisTitlePlacement.Center,
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false },
                MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None,
                MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None
            };

            // A hidden category axis that exists only so the second coordinate system has an x
            // axis of its own over the same categories.
            Telerik.Reporting.GraphAxis xAxis2 = new Telerik.Reporting.GraphAxis
            {
                Name = "X Axis 2",
                Scale = new Telerik.Reporting.CategoryScale(),
                Style =
                {
                    Visible = false
                },
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false },
            };
            // The first value axis keeps its default grid lines, so those are the only horizontal
            // grid lines drawn; the caller's format applies only to this axis's labels.
            Telerik.Reporting.GraphAxis yAxis1 = new Telerik.Reporting.GraphAxis
            {
                Name = "Y Axis",
                Scale = new Telerik.Reporting.NumericalScale(),
                Title = yAxisName,
                Style =
                {
                    Font =
                    {
                        Size= new Telerik.Reporting.Drawing.Unit(9)
                    },
                    LineColor = Color.White
                },
                MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None,
                MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None,
                LabelFormat = format
            };
            // Gets its own numeric scale so the second measure is not squeezed onto the first
            // axis's range. It has no LabelFormat, so its labels use the default number
            // formatting.
            Telerik.Reporting.GraphAxis yAxis2 = new Telerik.Reporting.GraphAxis
            {
                Name = "Y Axis 2",
                Scale = new Telerik.Reporting.NumericalScale(),

                Title = yAxisName2,
                Style =
                {
                    Font =
                    {
                        Size= new Telerik.Reporting.Drawing.Unit(9)
                    },
                    LineColor = Color.White
                },
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false },
                MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None,
                MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None
            };

            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem1 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem1.Name = "cartesianCoordinateSystem";
            coordinateSystem1.XAxis = xAxis1;
            coordinateSystem1.YAxis = yAxis1;
            // Makes the first y axis cross the category axis at its lowest end, the left-hand
            // side.
            coordinateSystem1.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Minimum;
            reportGraph.CoordinateSystems.Add(coordinateSystem1);
            // Rotates the category labels to read vertically, so long or numerous labels fit side
            // by side.
            coordinateSystem1.XAxis.LabelAngle = 270;

            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem2 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem2.Name = "cartesianCoordinateSystem6";
            coordinateSystem2.XAxis = xAxis2;
            // Puts the second y axis at the highest end of its hidden category axis, which places
            // it on the right of the plot.
            coordinateSystem2.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;
            coordinateSystem2.YAxis = yAxis2;
            reportGraph.CoordinateSystems.Add(coordinateSystem2);

            // The first, solid series, measured against the left-hand axis.
            Telerik.Reporting.LineSeries barSeries1 = new Telerik.Reporting.LineSeries();
            barSeries1.CategoryGroup = graphGroup1;
            barSeries1.CoordinateSystem = coordinateSystem1;
            barSeries1.LegendItem.Value = yAxisName;

            barSeries1.SeriesGroup = graphGroup2;
            barSeries1.Y = yAxisGroup;
            reportGraph.Series.Add(barSeries1);
            barSeries1.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(Color.DarkGreen);
            Telerik.Reporting.LineSeries barSeries2 = new Telerik.Reporting.LineSeries();
            barSeries2.CategoryGroup = graphGroup1;
            barSeries2.CoordinateSystem = coordinateSystem2;
            barSeries2.LegendItem.Value = yAxisName2;
            barSeries2.SeriesGroup = graphGroup2;
            barSeries2.Y = yAxisGroup2;
            // The dashed style tells the second series apart from the solid first one, since both
            // share the categories.
            barSeries2.LineStyle.LineStyle = LineStyle.Dashed;


            // Only the first series gets circle markers, 5 units wide; the second is drawn as a
            // bare line.
            barSeries1.MarkerType = DataPointMarkerType.Circle;
            barSeries1.MarkerSize = new Unit(5);
            barSeries1.DataPointStyle.BackgroundColor = Color.AliceBlue;
            barSeries1.DataPointStyle.LineColor = Color.AliceBlue;
            barSeries1.DataPointStyle.Visible = true;

            reportGraph.Series.Add(barSeries2);
            barSeries2.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(Color.DarkBlue);
            // The legend goes below the plot, with smaller text than the graph's 10-unit font.
            reportGraph.Legend.Position = GraphItemPosition.Bottom;
            reportGraph.Legend.Style.Font.Size = new Unit(8);
            return reportGraph;
        }
        
        /// <summary>
        /// Draws three bar series that fill each category as shares of 100%. yAxisName titles the
        /// value axis, while yValueName, yValueName2 and yValueName3 label the green, blue and red
        /// parts in the legend.
        /// </summary>
        public Telerik.Reporting.Graph PlotStackedBarGraph(string graphName, Telerik.Reporting.Graph reportGraph, IEnumerable<BranchSummaryDailyReportViewModel> graphDataSource, string categoryGraphGroup,
          string xAxisName, string yAxisGroup, string yAxisGroup2, string yAxisGroup3, string yAxisName, string yValueName, string yValueName2, string yValueName3, string font, string format)
        {
            reportGraph.Name = graphName;
            reportGraph.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            reportGraph.Style.Font.Bold = false;
            reportGraph.Style.Font.Name = font;

            reportGraph.DataSource = graphDataSource;

            Telerik.Reporting.GraphGroup graphGroup1 = new Telerik.Reporting.GraphGroup();
            graphGroup1.Name = "categoryGroup";
            // Gives one bar per distinct value of categoryGraphGroup.
            graphGroup1.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            reportGraph.CategoryGroups.Add(graphGroup1);

            Telerik.Reporting.GraphGroup graphGroup2 = new Telerik.Reporting.GraphGroup();
            graphGroup2.Name = "seriesGroup";
            reportGraph.SeriesGroups.Add(graphGroup2);

            Telerik.Reporting.GraphAxis xAxis1 = new Telerik.Reporting.GraphAxis
            {
                Name = "X Axis",
                Scale = new Telerik.Reporting.CategoryScale(),
                Title = xAxisName,
                Style =
                {
                    Font =
                    {
                            Size = new Telerik.Reporting.Drawing.Unit(9)
                    },
                    LineColor = Color.White
                },
                TitlePlacement = GraphAxisTitlePlacement.Center,
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false },
                MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None,
                MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None
            };

            Telerik.Reporting.GraphAxis yAxis1 = new Telerik.Reporting.GraphAxis
            {
                Name = "Y Axis",
                Scale = new Telerik.Reporting.NumericalScale(),
                Title = yAxisName,
                Style =
                {
                    Font =
                    {
                        Size= new Telerik.Reporting.Drawing.Unit(9)
                    },
                    LineColor = Color.White
                },
                MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None,
                MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None,
                LabelFormat = format
            };

            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem1 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem1.Name = "cartesianCoordinateSystem";
            coordinateSystem1.XAxis = xAxis1;
            coordinateSystem1.YAxis = yAxis1;
            coordinateSystem1.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Minimum;
            reportGraph.CoordinateSystems.Add(coordinateSystem1);
            coordinateSystem1.XAxis.LabelAngle = 270;

            // All three series share one coordinate system and one series group, which is what
            // lets them stack into a single bar per category.
            Telerik.Reporting.BarSeries barSeries1 = new Telerik.Reporting.BarSeries();
            barSeries1.CategoryGroup = graphGroup1;
            barSeries1.CoordinateSystem = coordinateSystem1;
            barSeries1.LegendItem.Value = yValueName;
            barSeries1.SeriesGroup = graphGroup2;
            barSeries1.Y = yAxisGroup;
            reportGraph.Series.Add(barSeries1);

            barSeries1.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(Color.DarkGreen);
            // Stacked100 scales each category's bar to the full height. For example, values of 30,
            // 50 and 20 show as 30%, 50% and 20% of the bar, whatever their sum.
            barSeries1.ArrangeMode = GraphSeriesArrangeMode.Stacked100;


            Telerik.Reporting.BarSeries barSeries2 = new Telerik.Reporting.BarSeries();
            barSeries2.CategoryGroup = graphGroup1;
            barSeries2.CoordinateSystem = coordinateSystem1;
            barSeries2.LegendItem.Value = yValueName2;
            barSeries2.SeriesGroup = graphGroup2;
            barSeries2.Y = yAxisGroup2;
            reportGraph.Series.Add(barSeries2);

            barSeries2.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(Color.DarkBlue);
            barSeries2.ArrangeMode = GraphSeriesArrangeMode.Stacked100;

            Telerik.Reporting.BarSeries barSeries3 = new Telerik.Reporting.BarSeries();
            barSeries3.CategoryGroup = graphGroup1;
            barSeries3.CoordinateSystem = coordinateSystem1;
            barSeries3.LegendItem.Value = yValueName3;
            barSeries3.SeriesGroup = graphGroup2;
            barSeries3.Y = yAxisGroup3;
            reportGraph.Series.Add(barSeries3);

            barSeries3.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(Color.Red);
            barSeries3.ArrangeMode = GraphSeriesArrangeMode.Stacked100;

            reportGraph.Legend.Position = GraphItemPosition.Bottom;
            reportGraph.Legend.Style.Font.Size = new Unit(8);
            return reportGraph;
        }

        /// <summary>
        /// Draws a horizontal bullet-style chart: two overlapping bars and a stepped target line
        /// for each category, with every axis and legend entry hidden. The value expressions are
        /// bound to X because the numeric scale runs across and the categories run down.
        /// </summary>
        public Telerik.Reporting.Graph plotBulletGraph3Values(string graphName, Telerik.Reporting.Graph reportGraph, List<BranchSummaryDailyReportViewModel> graphDataSource,
           string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string yAxisGroup3)
        {
            reportGraph.Name = graphName;
            // With a null list, the graph keeps whatever data source it already had.
            if (graphDataSource != null)
            {
                reportGraph.DataSource = graphDataSource;
            }

            Telerik.Reporting.GraphGroup graphGroup1 = new Telerik.Reporting.GraphGroup();
            graphGroup1.Name = "categoryGroup";
            graphGroup1.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            reportGraph.CategoryGroups.Add(graphGroup1);

            Telerik.Reporting.GraphGroup graphGroup2 = new Telerik.Reporting.GraphGroup();
            graphGroup2.Name = "seriesGroup";
            reportGraph.SeriesGroups.Add(graphGroup2);


            // The two category axes differ only in SpacingSlotCount, 5 here and 0 on the second.
            // That gives the bars in the first coordinate system more spacing, and so less width,
            // than the bars in the second.
            Telerik.Reporting.GraphAxis yAxis1 = new Telerik.Reporting.GraphAxis
            {
                Name = "Y Axis",
                Scale = new Telerik.Reporting.CategoryScale { SpacingSlotCount = 5 },
                Style = { Visible = false },
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false }
            };

            Telerik.Reporting.GraphAxis yAxis2 = new Telerik.Reporting.GraphAxis
            {
                Name = "Y Axis 2",
                Scale = new Telerik.Reporting.CategoryScale { SpacingSlotCount = 0 },
                Style =
                {
                    Visible = false
                },
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false },
            };

            // A single numeric axis starting at 0, shared by both coordinate systems, so both bars
            // and the target line are measured on the same scale.
            Telerik.Reporting.GraphAxis xAxis1 = new Telerik.Reporting.GraphAxis
            {
                Name = "X Axis",
                Scale = new NumericalScale { Minimum = 0 },
                Style =
                {
                    Visible = false
                },
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false },


            };
            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem1 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem1.Name = "cartesianCoordinateSystemOverview";
            coordinateSystem1.XAxis = xAxis1;
            coordinateSystem1.YAxis = yAxis1;

            reportGraph.CoordinateSystems.Add(coordinateSystem1);

            // Reuses xAxis1 rather than creating a second value axis, which keeps the second bar's
            // length comparable to the first.
            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem2 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem2.Name = "cartesianCoordinateSystemOverview";
            coordinateSystem2.XAxis = xAxis1;
            coordinateSystem2.YAxis = yAxis2;

            reportGraph.CoordinateSystems.Add(coordinateSystem2);

            // The first bar plots yAxisGroup. Its line width of 0 removes the outline, and it is
            // the only bar with DataPointStyle set visible explicitly.
            Telerik.Reporting.BarSeries barSeriesOverview = new Telerik.Reporting.BarSeries();
            barSeriesOverview.CategoryGroup = graphGroup1;
            barSeriesOverview.ArrangeMode = GraphSeriesArrangeMode.Clustered;
            barSeriesOverview.DataPointStyle.LineWidth = new Unit(0);
            barSeriesOverview.DataPointStyle.Visible = true;
            barSeriesOverview.CoordinateSystem = coordinateSystem1;
            barSeriesOverview.LegendItem.Style.Visible = false;
            barSeriesOverview.SeriesGroup = graphGroup2;
            barSeriesOverview.X = yAxisGroup;
            reportGraph.Series.Add(barSeriesOverview);
            barSeriesOverview.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette("0x00,0x00,0x00");

            // The second bar plots yAxisGroup2 against the category axis with no spacing slots.
            Telerik.Reporting.BarSeries barSeries2 = new Telerik.Reporting.BarSeries();
            barSeries2.CategoryGroup = graphGroup1;
            barSeries2.ArrangeMode = GraphSeriesArrangeMode.Clustered;
            barSeries2.CoordinateSystem = coordinateSystem2;
            barSeries2.DataPointStyle.LineWidth = new Unit(0);
            barSeries2.LegendItem.Style.Visible = false;
            barSeries2.SeriesGroup = graphGroup2;
            barSeries2.X = yAxisGroup2;
            reportGraph.Series.Add(barSeries2);
            barSeries2.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette("0x5A,0x88,0xd9,0xc9");

            // The target value yAxisGroup3 drawn as a 1-unit stepped line in the first coordinate
            // system, over the bars of the same categories.
            Telerik.Reporting.LineSeries LineSeriesTarget = new Telerik.Reporting.LineSeries();
            LineSeriesTarget.CategoryGroup = graphGroup1;
            LineSeriesTarget.ArrangeMode = GraphSeriesArrangeMode.Clustered;
            LineSeriesTarget.LineType = LineSeries.LineTypes.Stepped;
            LineSeriesTarget.LineStyle.LineWidth = new Unit(1);
            LineSeriesTarget.CoordinateSystem = coordinateSystem1;
            LineSeriesTarget.LegendItem.Style.Visible = false;
            LineSeriesTarget.SeriesGroup = graphGroup2;
            LineSeriesTarget.X = yAxisGroup3;
            reportGraph.Series.Add(LineSeriesTarget);
            LineSeriesTarget.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette("0x00,0x00,0x00");

            return reportGraph;
        }
        #endregion
        
        /// <summary>
        /// Returns ThisYear, the financial year range meant to hold passedDateTime, and LastYear,
        /// the year before it. The anchor is the date in companySetting.FinancialWeekDate, read as
        /// a year start, with each year end taken from Utility.GetFinancialYearEndDate.
        /// </summary>
        public FinancialYearVM GetFinancialWeekList(DateTime passedDateTime, CompanySetting companySetting)
        {
            FinancialYearVM financialYear = new FinancialYearVM();

            string[] financialWeekDate = { "1", "1" };
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

            if (companySetting.FinancialWeekDate != null) financialWeekDate = new string[] { companySetting.FinancialWeekDate };
            // Only "Sunday", "Saturday" and "Friday" are recognised. Any other setting, including
            // null, falls to "1", which parses as Monday.
            firstDayOfWeek = (DayOfWeek)System.Enum.Parse(typeof(DayOfWeek), companySetting.FirstDayOfWeek == "Sunday" ? "0" : companySetting.FirstDayOfWeek == "Saturday" ? "6" : companySetting.FirstDayOfWeek == "Friday" ? "5" : "1");

            // Moves a candidate year start to the nearest firstDayOfWeek, at most three days either
            // way, as Utility.GetFinancialYearEndDate does. For example, with Monday as the first
            // day a Tuesday moves back one day and a Saturday moves forward two.
            DateTime AlignToNearestFirstDay(DateTime d)
            {
                int shift = ((int)firstDayOfWeek - (int)d.DayOfWeek + 7) % 7;
                if (shift > 3) shift -= 7;
                return d.AddDays(shift);
            }

            DateTime passDate = passedDateTime; 
            DateTime startThisFinancialYear; startThisFinancialYear = new DateTime();
            DateTime endThisFinancialYear; endThisFinancialYear = new DateTime();
            DateTime startLastFinancialYear; startLastFinancialYear = new DateTime();
            DateTime endLastFinancialYear = new DateTime(1);
            // The parse pattern depends on DateFormat, so "03/04/2023" means 3 April under
            // "dateFirst" and 4 March otherwise. ParseExact throws if the setting is null or does
            // not match the pattern.
            var currentDate = companySetting.DateFormat == "dateFirst" ? DateTime.ParseExact(companySetting.FinancialWeekDate, "dd/MM/yyyy", CultureInfo.InvariantCulture) : DateTime.ParseExact(companySetting.FinancialWeekDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);

            DateTime yearDateDiff = new DateTime();
            // Treated as the last day of the financial year that begins on the configured date;
            // the day after it starts the next year.
            yearDateDiff = Utility.GetFinancialYearEndDate(currentDate, firstDayOfWeek);
            startThisFinancialYear = yearDateDiff.AddDays(1);
            endThisFinancialYear = Utility.GetFinancialYearEndDate(startThisFinancialYear, firstDayOfWeek);
            startLastFinancialYear = currentDate;
            endLastFinancialYear = yearDateDiff;

            // The local thisYear always holds the earlier range and feeds LastYear, while lastYear
            // holds the later range and feeds ThisYear. The same crossover repeats in both
            // branches below.
            FinancialStartEnd thisYear = new FinancialStartEnd();
            thisYear.FinancialStartDate = startLastFinancialYear;
            thisYear.FinancialEndDate = endLastFinancialYear;

            FinancialStartEnd lastYear = new FinancialStartEnd();
            lastYear.FinancialStartDate = startThisFinancialYear;
            lastYear.FinancialEndDate = endThisFinancialYear;

            financialYear.LastYear = thisYear;
            financialYear.ThisYear = lastYear;
            
            // The first candidate is the year after the configured one; when the date falls inside
            // it, no stepping is needed.
            if (passedDateTime >= financialYear.ThisYear.FinancialStartDate && passedDateTime <= financialYear.ThisYear.FinancialEndDate)
            {
                return financialYear;
            }
            else
            {
                double diff = 0;
                // Dates before that year are handled by stepping the year start back until it
                // reaches the year holding the date.
                if (passedDateTime < startThisFinancialYear)
                {
                    // The gap in years, possibly fractional; since the date is earlier, it is
                    // always above zero.
                    diff = (double)(Convert.ToDecimal(((startThisFinancialYear) - passedDateTime).TotalDays) / 365.25M);

                    DateTime startlastyear; DateTime monthback = new DateTime();

                    // Runs once per started year in the gap. Take a start of Monday 2 Jan 2023 and
                    // a date of 1 Jul 2021: the gap is 550 days, about 1.51 years, so the loop
                    // runs twice. The start moves to Monday 3 Jan 2022, then to Monday 4 Jan 2021.
                    for (double index = 0; index < diff; index++)
                    {
                        monthback = startThisFinancialYear.AddDays(-1);
                        // monthback is taken before the start moves, so once the loop ends it is
                        // the day before the previous start. That makes it the end of the year
                        // beginning at the new start.
                        startThisFinancialYear = AlignToNearestFirstDay(monthback.AddMonths(-12).AddDays(1));
                    }

                    // The year before the reached one ends the day before its start and begins
                    // about twelve months earlier, aligned the same way.
                    DateTime temp = startThisFinancialYear.AddDays(-1);

                    startlastyear = AlignToNearestFirstDay(temp.AddMonths(-12).AddDays(1));

                    thisYear.FinancialStartDate = startlastyear;
                    thisYear.FinancialEndDate = temp;
                    lastYear.FinancialStartDate = startThisFinancialYear;
                    lastYear.FinancialEndDate = monthback;

                    financialYear.LastYear = thisYear;
                    financialYear.ThisYear = lastYear;

                    return financialYear;

                }
                else if (passedDateTime > endThisFinancialYear)
                {
                    DateTime start, end;

                    // Dates after the candidate year are handled by moving forward: tempEnd is the
                    // first day of the next year and forwardyear is its end.
                    DateTime tempEnd = endThisFinancialYear.AddDays(1);
                    DateTime forwardyear = Utility.GetFinancialYearEndDate(tempEnd, firstDayOfWeek);

                    // Advance whole financial years until the reached year ends on or after the
                    // date.
                    while (passedDateTime > forwardyear)
                    {
                        tempEnd = forwardyear.AddDays(1);
                        forwardyear = Utility.GetFinancialYearEndDate(tempEnd, firstDayOfWeek);
                    }

                    // After the loop, tempEnd is on or before the date and forwardyear is on or
                    // after it, so ThisYear holds the date. The previous year ends the day before
                    // tempEnd.
                    end = tempEnd.AddDays(-1);
                    start = end.AddMonths(-12);
                    // Moves the start of that previous year to firstDayOfWeek, ending anywhere
                    // from 3 days earlier to 6 days later. For example, with Monday as the first
                    // day, an end of Sunday 1 Jan 2023 goes back to Saturday 1 Jan 2022. The shift
                    // is -5 days, to 27 Dec 2021, and since 5 is 4 or more, 7 days are added,
                    // giving Monday 3 Jan 2022.
                    int numofdays = (int)firstDayOfWeek - (int)start.DayOfWeek;
                    start = start.AddDays(numofdays);
                    if ((numofdays) * -1 >= 4) start = start.AddDays(7);

                    thisYear.FinancialStartDate = start;
                    thisYear.FinancialEndDate = end;
                    lastYear.FinancialStartDate = tempEnd;
                    lastYear.FinancialEndDate = forwardyear;

                    financialYear.LastYear = thisYear;
                    financialYear.ThisYear = lastYear;

                    return financialYear;
                }
            }
            return financialYear;
        }

        #region Methods
        /// <summary>
        /// Gives the English day name, such as "Monday", whatever the current culture, because it
        /// comes from the enum member name.
        /// </summary>
        public static string CheckDay(DateTime valueDateTime)
        {
            return valueDateTime.DayOfWeek.ToString();
        }

        /// <summary>
        /// Formats a conversion percentage for the overview cells, with the sign dropped and a
        /// percent sign added.
        /// </summary>
        public static string CheckSalesConversionOverview(double salesConversion)
        {
            if (salesConversion == 0)
            {
                // Only exact zero, or negative zero, takes this path. The third section of the
                // custom format handles zero, so the cell shows a dash rather than 0.00.
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {                
                // Rounds to two places before dropping the sign, so -12.3456 shows as "12.35%". A
                // value such as 0.004 is not zero, so it skips the dash and shows "0%". The number
                // is written in the current culture.
                return Math.Abs(Math.Round(salesConversion, 2)) + "%";
            }
        }
        /// <summary>
        /// Same as CheckSalesConversionOverview, but with no percent sign.
        /// </summary>
        public static string CheckSalesConversion(double salesConversion)
        {
            if (salesConversion == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                return Math.Abs(Math.Round(salesConversion, 2)).ToString();
            }
        }
        /// <summary>
        /// Shows a transaction count with group separators, or a dash for zero.
        /// </summary>
        public static string CheckTransactionCount(int transactionCount)
        {
            string initialTransactionCount = "{0:N0}";
            if (transactionCount == 0)
            {
                return string.Format("{0:0;-0;-\"\"}", transactionCount);
            }
            else
            {
                // N0 uses the current culture's separators, so in an English culture 12345 shows
                // as "12,345" and -12345 as "-12,345".
                return string.Format(initialTransactionCount, transactionCount);
            }
        }
        /// <summary>
        /// Shows the best day only when there was some conversion; a zero conversion gives a dash
        /// instead of the day name.
        /// </summary>
        public static string CheckBestPerformDay(double salesConversion, string bestPerformDay)
        {
            if (salesConversion == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                return bestPerformDay;
            }
        }
        /// <summary>
        /// Shows the rank only when the conversion is not zero, and a dash otherwise, whatever the
        /// rank.
        /// </summary>
        public static string CheckRanking(double salesConversion, int Rank)
        {
            if (salesConversion == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                return Rank.ToString();
            }
        }
        /// <summary>
        /// Picks a green arrow for positive values, a red arrow for negative values and a white
        /// arrow otherwise, including zero and NaN. Each call reads a new Image from disk, and the
        /// caller owns it.
        /// </summary>
        public static Image GetDiffImage(double salesConversion)
        {
            if (salesConversion > 0)
            {
                // MapPath turns the app-relative path into a disk path through the current HTTP
                // request, so this only works while HttpContext.Current is set.
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if (salesConversion < 0)
            {
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));
            }

        }
        #endregion

        #endregion REPORTS
    }


}
