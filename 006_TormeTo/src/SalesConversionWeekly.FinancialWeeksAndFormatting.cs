/*
 * Works out financial-year date ranges and supplies the display helpers that a Telerik report
 * binds to. GetFinancialWeekList parses the company's configured financial week date and uses
 * Helper.Utility.GetFinancialYearEndDate to build a "last" and "this" year pair. When the passed
 * date falls outside "this" year, it moves both years back or forward by a count of years
 * estimated from the day gap. The static Check methods print zero values as a dash and otherwise
 * format counts, percentages, day names or ranks. GetDiffImage picks an image by sign, and
 * sevenDayTrend filters sevenDayTrendData by branch into an ObjectDataSource.
 */
using System;
using System.Linq;

namespace TormeTo
{

    public partial class SalesConversionWeekly : Telerik.Reporting.Report
    {
        #region getFinanceWeekList
        /// <summary>
        /// The get financial week list.
        /// </summary>
        /// <param name="passedDateTime">
        /// The passed date time.
        /// </param>
        /// <param name="companySetting">
        /// The company setting.
        /// </param>
        /// <returns>
        /// The <see cref="ViewModel.FinancialYearVM"/>.
        /// </returns>
        public ViewModel.FinancialYearVM GetFinancialWeekList(DateTime passedDateTime, Models.CompanySetting companySetting)
        {
            // The result's two ranges are first built from the configured date and are replaced
            // below only when passedDateTime lies outside "this" year.
            ViewModel.FinancialYearVM result = new ViewModel.FinancialYearVM();
            string[] financialFifthWeekday = { "1", "1" };
            DayOfWeek firstDayOfWeek;
            if (companySetting.FinancialWeekDate != null) financialFifthWeekday = new[] { companySetting.FinancialWeekDate };
            // Any value other than "Sunday", "Saturday" or "Friday", including null, falls back to
            // Monday.
            firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday"
                              ? DayOfWeek.Sunday
                              : companySetting.FirstDayOfWeek == "Saturday"
                                    ? DayOfWeek.Saturday
                                    : companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;

            DateTime passDatetime = passedDateTime;
            DateTime financialStartDateNext = new DateTime();
            DateTime financialEndDateCurrent = new DateTime();
            DateTime financialStartDateCurrent = new DateTime();
            DateTime financialEndDateCurrent1 = new DateTime(1);

            // The date is dd/mm/yyyy when the format is dateFirst, otherwise mm/dd/yyyy
            DateTime financialWeekDate = companySetting.DateFormat == "dateFirst" ? DateTime.ParseExact(companySetting.FinancialWeekDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) : DateTime.ParseExact(companySetting.FinancialWeekDate, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // ParseExact above throws when FinancialWeekDate is null or does not match the chosen
            // pattern. Despite its name, financialStartDate holds the end of the year that starts
            // on the configured date, so the configured date opens "last" year and the day after
            // this end opens "this" year.
            DateTime financialStartDate = Helper.Utility.GetFinancialYearEndDate(financialWeekDate, firstDayOfWeek);

            financialStartDateNext = financialStartDate.AddDays(1);
            financialEndDateCurrent = Helper.Utility.GetFinancialYearEndDate(financialStartDateNext, firstDayOfWeek);

            financialStartDateCurrent = financialWeekDate;
            financialEndDateCurrent1 = financialStartDate;


            // These two FinancialStartEnd objects are reused and overwritten in the branches
            // below, so result always points at the same two instances.
            ViewModel.FinancialStartEnd financialyearLast = new ViewModel.FinancialStartEnd();
            financialyearLast.FinancialStartDate = financialStartDateCurrent;
            financialyearLast.FinancialEndDate = financialEndDateCurrent1;

            ViewModel.FinancialStartEnd financialyearThis = new ViewModel.FinancialStartEnd();
            financialyearThis.FinancialStartDate = financialStartDateNext;
            financialyearThis.FinancialEndDate = financialEndDateCurrent;

            result.LastYear = financialyearLast;
            result.ThisYear = financialyearThis;

            // Dates on either boundary count as inside, and the configured pair is then returned
            // unchanged by the final return.
            if (passedDateTime >= result.ThisYear.FinancialStartDate && passedDateTime <= result.ThisYear.FinancialEndDate)
            {
                // nothing
            }
            else
            {
                double totalyears = 0.0;
                if (passedDateTime < financialStartDateNext)
                {
                    decimal totalday = Convert.ToDecimal((financialStartDateNext - passedDateTime).TotalDays);
                    // The decimal constructor with scale 2 gives 365.25, so totalyears is the day
                    // gap in average years; for example, 400 days gives about 1.095.
                    totalyears = (double)(totalday / new decimal(36525, 0, 0, false, 2));

                    DateTime financialStartDateCurrent22 = new DateTime();
                    DateTime financialEndDateCurrent22 = new DateTime();
                    DateTime financialEndDateNext = financialStartDateNext;
                    DateTime financialEndDateCurrent11 = new DateTime();
                    int financialFifthWeekday1;
                    int firstDayOfWeek1;
                    int differenceDay;

                    // The double counter runs ceiling(totalyears) times, so 1.095 makes two steps
                    // back. Each step makes the previous start minus one day the new end, and that
                    // end minus 12 months plus one day the new start.
                    for (double i = 0; i < totalyears; i++)
                    {
                        financialEndDateCurrent11 = financialEndDateNext.AddDays(-1);
                        financialEndDateNext = financialEndDateCurrent11.AddMonths(-12).AddDays(1);
                        // The start's own weekday keeps Sunday as 0, while the target weekday
                        // below counts Sunday as 7.
                        int startDayOfWeek1 = (int)financialEndDateNext.DayOfWeek == 0 ? (int)DayOfWeek.Sunday : (int)financialEndDateNext.DayOfWeek;
                        int firstDayOfWeek11 = (int)firstDayOfWeek == 0 ? 7 : (int)firstDayOfWeek;

                        int differenceDay11 = firstDayOfWeek11 - startDayOfWeek1;
                        // The start moves by the weekday gap and, when that gap's size is 4 or
                        // more, back one more week. For example, a Sunday start (0) with Friday
                        // (5) as first day goes +5 then -7, landing on the Friday two days
                        // earlier.
                        financialEndDateNext = financialEndDateNext.AddDays(differenceDay11);
                        if (differenceDay11 < 0) differenceDay11 = differenceDay11 * -1;
                        if (differenceDay11 >= 4)
                        {
                            financialEndDateNext = financialEndDateNext.AddDays(-7);
                        }
                    }
                    // After the loop, financialEndDateNext and financialEndDateCurrent11 bound the
                    // new "this" year. "Last" year ends the day before it and starts 12 months
                    // earlier plus one day, aligned by the same weekday rule.
                    financialStartDateCurrent = financialEndDateNext.AddDays(-1);
                    financialStartDateCurrent22 = financialStartDateCurrent.AddMonths(-12).AddDays(1);

                    financialFifthWeekday1 = (int)financialStartDateCurrent22.DayOfWeek == 0 ? (int)DayOfWeek.Sunday : (int)financialStartDateCurrent22.DayOfWeek;
                    firstDayOfWeek1 = (int)firstDayOfWeek == 0 ? 7 : (int)firstDayOfWeek;
                    differenceDay = firstDayOfWeek1 - financialFifthWeekday1;

                    financialStartDateCurrent22 = financialStartDateCurrent22.AddDays(differenceDay);
                    if (differenceDay < 0) differenceDay = differenceDay * -1;
                    if (differenceDay >= 4)
                    {
                        financialStartDateCurrent22 = financialStartDateCurrent22.AddDays(-7);
                    }

                    financialyearLast.FinancialStartDate = financialStartDateCurrent22;
                    financialyearLast.FinancialEndDate = financialStartDateCurrent;

                    financialyearThis.FinancialStartDate = financialEndDateNext;
                    financialyearThis.FinancialEndDate = financialEndDateCurrent11;

                    result.LastYear = financialyearLast;
                    result.ThisYear = financialyearThis;
                    return result;
                }
                else if (passedDateTime > financialEndDateCurrent)
                {
                    // Here the passed date is after "this" year, and the gap from "this" year's
                    // start, in 365.25-day years, decides how far forward to move.
                    decimal totalday = Convert.ToDecimal((passedDateTime - financialStartDateNext).TotalDays);
                    totalyears = (double)(totalday / new decimal(36525, 0, 0, false, 2));

                    DateTime financialStartDateCurrent22 = new DateTime();
                    DateTime financialEndDateCurrent22 = new DateTime();
                    // The search starts from the year right after the configured "this" year,
                    // taking each year end from the helper.
                    DateTime financialEndDateNext = financialEndDateCurrent.AddDays(1);
                    DateTime financialEndDateCurrent11 = Helper.Utility.GetFinancialYearEndDate(financialEndDateNext, firstDayOfWeek);

                    // The i == 0 pass does nothing, so the year advances ceiling(totalyears - 1) -
                    // 1 times. For example, totalyears 2.3 runs i = 0 and 1 and advances once,
                    // while 1.2 runs only i = 0 and does not advance.
                    for (double i = 0; i < totalyears - 1; i++)
                    {
                        if (i > 0)
                        {
                            financialEndDateNext = financialEndDateCurrent11.AddDays(1);
                            financialEndDateCurrent11 = Helper.Utility.GetFinancialYearEndDate(financialEndDateNext, firstDayOfWeek);
                        }
                    }
                    // "Last" year ends the day before the new "this" year, and its start is that
                    // day minus 12 months, without the extra day the backward branch adds.
                    financialEndDateCurrent22 = financialEndDateNext.AddDays(-1);

                    financialStartDateCurrent22 = financialEndDateCurrent22.AddMonths(-12);
                    // Here Sunday stays 0 on both sides, and the week correction below keeps the
                    // net shift within -3..3 days. For example, a Saturday (6) with Monday (1)
                    // gives -5, then +7, so the following Monday.
                    int result1 = (int)firstDayOfWeek - (int)financialStartDateCurrent22.DayOfWeek;

                    financialStartDateCurrent22 = financialStartDateCurrent22.AddDays(result1);
                    // When the start was pulled back 4 or more days, it is pushed forward a week
                    // instead; when pushed forward 4 or more days, it is pulled back a week.
                    if (result1 * -1 >= 4)
                    {
                        financialStartDateCurrent22 = financialStartDateCurrent22.AddDays(7);
                    }
                    else if (result1 >= 4)
                    {
                        financialStartDateCurrent22 = financialStartDateCurrent22.AddDays(-7);
                    }

                    financialyearLast.FinancialStartDate = financialStartDateCurrent22;
                    financialyearLast.FinancialEndDate = financialEndDateCurrent22;

                    financialyearThis.FinancialStartDate = financialEndDateNext;
                    financialyearThis.FinancialEndDate = financialEndDateCurrent11;
                    result.LastYear = financialyearLast;
                    result.ThisYear = financialyearThis;

                    return result;
                }
            }
            // Reached only when passedDateTime was inside the configured "this" year.
            return result;
        }

        public static string CheckDay(DateTime valueDateTime)
        {
            // Enum ToString gives the English day name whatever the current culture.
            return valueDateTime.DayOfWeek.ToString();
        }

        #region overview
        public static string CheckSalesConversionOverview(double salesConversion)
        {
            // The custom format has positive, negative and zero sections, so a zero uses the third
            // one and prints a single dash.
            if (salesConversion == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                // Nonzero values lose their sign and are rounded to two places before "%" is
                // appended, so -12.3 gives "12.3%". The number's text follows the current culture.
                return Math.Abs(Math.Round(salesConversion, 2)) + "%";
            }

        }
        #endregion

        #region top5
        public static string CheckSalesConversion(double salesConversion)
        {
            if (salesConversion == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                // Works like the overview variant but without "%", so -4.5 gives "4.5".
                return Math.Abs(Math.Round(salesConversion, 2)).ToString();
            }
        }
        #endregion

        #region top5
        public static string CheckTransactionCount(int transactionCount)
        {
            const string format = "{0:N0}";
            if (transactionCount == 0)
            {
                // A zero count becomes a dash through the zero section. Other counts, negative
                // ones included, use N0 group separators with no decimals, for example 12345 as
                // "12,345" under an English culture.
                return string.Format("{0:0;-0;-\"\"}", transactionCount);
            }
            else
            {
                return string.Format(format, transactionCount);
            }
        }
        #endregion
        public static string CheckBestPerformDay(double salesConversion, string bestPerformDay)
        {
            // The day name is replaced by the same dash whenever the conversion is exactly zero.
            if (salesConversion == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                return bestPerformDay;
            }
        }

        public static string CheckRanking(double salesConversion, int Rank)
        {
            if (salesConversion == 0)
            {
                // The rank is replaced by a dash when the conversion is zero, whatever Rank holds.
                return string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                return Rank.ToString();
            }
        }

        public static System.Drawing.Image GetDiffImage(double salesConversion)
        {
            // Needs a current HTTP request, since HttpContext.Current supplies MapPath. Each call
            // loads a new Image from disk, which the caller owns and which keeps its file open
            // until disposed.
            if (salesConversion > 0)
            {
                return System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if (salesConversion < 0)
            {
                return System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                // Only an exact zero reaches this white image.
                return System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));
            }
        }
        #endregion

        public static Telerik.Reporting.DataSource sevenDayTrend(string branchCode)
        {
            // The data source is created before the try so the catch can still return it, with no
            // DataSource set.
            Telerik.Reporting.ObjectDataSource ds = new Telerik.Reporting.ObjectDataSource();
            System.Collections.Generic.IEnumerable<TormeTo.ViewModel.BranchSummaryDailyReportViewModel> results;
            try
            {
                // Where and Select are deferred, so this try only catches errors raised while
                // building the query, such as a null sevenDayTrendData. Errors during enumeration
                // surface later, when the report reads the source. Each row is copied into a new
                // view model with only Date, SalesConversion and BranchCode.
                results = sevenDayTrendData.Where(w => w.BranchCode == branchCode).Select(s => new TormeTo.ViewModel.BranchSummaryDailyReportViewModel()
                {
                    Date = s.Date,
                    SalesConversion = s.SalesConversion,
                    BranchCode = s.BranchCode
                });
                ds.DataSource = results;
                return ds;
            }
            catch
            {
                return ds; 
            }
        }
    }
}
