/*
 * Builds the per-branch rows of the daily store table and supplies the static helpers that render
 * its cells. processDataForStoreTable filters and projects the raw rows, and the formatters print
 * zero as a dash and other values rounded or grouped.
 */
namespace TormeTo
{
#region Using directives
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Web;
    using TormeTo.ViewModel;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using TormeTo.Helper;

    #endregion
 
    public partial class CompanyDailyReport : Telerik.Reporting.Report
    {
        public List<BranchSummaryDailyReportViewModel> processDataForStoreTable(List<BranchSummaryDailyReportViewModel> companyDailyRawData, DateTime startDate)
        {
            // Keeps only non-"Predict" rows whose ValueDateTime equals startDate exactly, time
            // included, and sorts them by branch name. ReturningRate is the weekly share of all
            // customers, for example 30 weekly and 70 new gives 30, and it is 0 when both counts
            // are zero, so it never divides by zero.
            var dailyPatchData =  companyDailyRawData.Where(x => x.PatchStatus != "Predict" && x.ValueDateTime == startDate).OrderBy(o => o.BranchName).Select(s => new BranchSummaryDailyReportViewModel
            {
                BranchName = s.BranchName,
                ValueIn = s.ValueIn,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                VisitDuration = s.AverageVisitDuration,
                ReturningRate = s.WeeklyCustomer + s.NewCustomer > 0 ? Math.Round(((double)s.WeeklyCustomer * 100 / (double)(s.WeeklyCustomer + s.NewCustomer)),2): 0,
                TransactionCount = s.TransactionCount,
                SalesConversion = s.SalesConversion
            }).ToList();

            return dailyPatchData;
        }

        public static String FormatPlainInteger(Int32 input)
        {
            string stringFormatString = "{0:N0}";
            if (input == 0)
            {
                // The third format section applies to zero and prints the literal "-" followed by
                // an empty string, so zero shows as a dash.
                return String.Format("{0:0;-0;-\"\"}", input);
            }
            else
                return String.Format(stringFormatString, input);
        }

        public static String FormatMinutes(double input)
        {
            string stringFormatString = "{0:N2}";
            if (input == 0)
            {
                return String.Format("{0:0;-0;-\"\"}", input);
            }
            else
            {
                var uomStr = String.Format(stringFormatString, input);
                // Nonzero values get two grouped decimals plus the localized minute unit, for
                // example 3.5 becomes "3.50" followed by the unit.
                return uomStr + " " + Helper.CompanyDailyReport.CompanyDailyReport_Min;
            }
        }

        public static String FormatDoublePercentage(double input)
        {
            if (input != 0)
            {
                // Rounds to two places with the current culture, so 12.3456 gives "12.35%". Zero
                // skips the percent sign and shows "-".
                var outputStr = Math.Round(input, 2).ToString();
                return outputStr + "%";
            }
            else
            {
                return String.Format("{0:0.00;-0;-\"\"}", input);
            }
        }

        public static String FormatDouble(double input)
        {
            if(input != 0)
            {
                return Math.Round(input, 2).ToString();
            }
            else
            {
                return String.Format("{0:0.00;-0;-\"\"}", input);
            }
        }

        public static Image GetDiffImage(double salesConversion)
        {
            if (salesConversion > 0)
            {
                // The sign chooses green, red or white. It needs a live HttpContext to map the
                // path, and each call loads a new Image.
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if(salesConversion < 0)
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));
            }
        }
    }
}
