/*
 * Works out which financial year contains a given date, and the year before it, from a company's
 * configured financial start date. The configured date is parsed in the company's day/month order,
 * and the other order is tried if that fails. A 29 February start falls back to 1 March in years
 * not divisible by four. Both ranges are returned together in one view model.
 */
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Data.OleDb;
using System.Globalization;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public FinancialYearVM GetFinancialWeekList(DateTime passedDateTime, CompanySetting companySetting)
        {
            FinancialYearVM financialYearVM = new FinancialYearVM();

            var WeekDate = new DateTime();
            try
            {
                WeekDate = companySetting.DateFormat == "dateFirst" ? DateTime.ParseExact(companySetting.FinancialWeekDate, "dd/MM/yyyy", CultureInfo.InvariantCulture) : DateTime.ParseExact(companySetting.FinancialWeekDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            catch
            {
                // A string that fits neither order throws here, and the exception leaves the
                // method.
                WeekDate = companySetting.DateFormat == "dateFirst" ? DateTime.ParseExact(companySetting.FinancialWeekDate, "MM/dd/yyyy", CultureInfo.InvariantCulture) : DateTime.ParseExact(companySetting.FinancialWeekDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            FinancialStartEnd fistartFinal = new FinancialStartEnd();
            FinancialStartEnd lastStartFinal = new FinancialStartEnd();

            var currentWeekDateSameYear = (passedDateTime.AddDays(3).Year % 4 == 0 || WeekDate.Month != 2 || WeekDate.Day != 29) ? new DateTime(passedDateTime.AddDays(3).Year, WeekDate.Month, WeekDate.Day) : new DateTime(passedDateTime.AddDays(3).Year, 03, 01);

            if (passedDateTime.AddDays(3).Year > passedDateTime.Year && currentWeekDateSameYear <= passedDateTime.AddDays(3))
            {
                passedDateTime = passedDateTime.AddYears(1);
            }

            var year = passedDateTime.Year;

            var PassedDateYearAndWeekMonthDay = new DateTime(year, passedDateTime.Month, passedDateTime.Day);
            var WeekYearAndWeekMonthDay = (year % 4 == 0 || WeekDate.Month != 2 || WeekDate.Day != 29) ? new DateTime(year, WeekDate.Month, WeekDate.Day) : new DateTime(year, 03, 01);
            // A date before this year's anniversary belongs to the financial year that began the
            // calendar year before.
            if (Utility.ConvertToTimestamp(PassedDateYearAndWeekMonthDay) < Utility.ConvertToTimestamp(WeekYearAndWeekMonthDay))
            {
                year = year - 1;
            }

            fistartFinal.FinancialStartDate = (year % 4 == 0 || WeekDate.Month != 2 || WeekDate.Day != 29) ? new DateTime(year, WeekDate.Month, WeekDate.Day) : new DateTime(year, 03, 01);
            lastStartFinal.FinancialStartDate = ((year - 1) % 4 == 0 || WeekDate.Month != 2 || WeekDate.Day != 29) ? new DateTime(year - 1, WeekDate.Month, WeekDate.Day) : new DateTime(year - 1, 03, 01);

            // The end is the day before the next start. With a 29 Feb start and year 2023: the
            // start is 1 Mar 2023, and adding a year then subtracting two days gives 28 Feb 2024.
            // With year 2024: the start is 29 Feb 2024, and adding a year gives 28 Feb 2025, the
            // day before 1 Mar.
            var financialYearEndDate = ((year + 1) % 4 == 0 && WeekDate.Month == 2 && WeekDate.Day == 29) ? fistartFinal.FinancialStartDate.AddYears(1).AddDays(-2) : (year % 4 == 0 && WeekDate.Month == 2 && WeekDate.Day == 29) ? fistartFinal.FinancialStartDate.AddYears(1) : fistartFinal.FinancialStartDate.AddYears(1).AddDays(-1);
            fistartFinal.FinancialEndDate = financialYearEndDate;
            var lastYearfinancialYearEndDate = fistartFinal.FinancialStartDate.AddDays(-1);
            lastStartFinal.FinancialEndDate = lastYearfinancialYearEndDate;

            financialYearVM.ThisYear = fistartFinal;
            financialYearVM.LastYear = lastStartFinal;

            return financialYearVM;
        }
    }
}
