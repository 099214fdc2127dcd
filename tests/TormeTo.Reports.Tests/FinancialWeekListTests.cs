using System;
using System.Runtime.Serialization;
using TormeTo.Models;
using Xunit;

namespace TormeTo.Reports.Tests
{
    /// <summary>
    /// TelerikReportTemplate.GetFinancialWeekList for a company whose financial year starts on
    /// 1 January 2024 with Monday as the week's first day: every year start is a Monday, and the
    /// returned ThisYear holds the date.
    /// </summary>
    public class FinancialWeekListTests
    {
        static readonly CompanySetting setting = new CompanySetting { FinancialWeekDate = "01/01/2024", DateFormat = "dateFirst", FirstDayOfWeek = "Monday" };

        static TelerikReportTemplate Report() => (TelerikReportTemplate)FormatterServices.GetUninitializedObject(typeof(TelerikReportTemplate));

        [Fact]
        public void ADateTwoYearsBeforeTheConfiguredYearGetsTheYearsStartingOnTheNearestMondays()
        {
            var years = Report().GetFinancialWeekList(new DateTime(2022, 6, 1), setting);

            Assert.Equal(new DateTime(2022, 1, 3), years.ThisYear.FinancialStartDate);
            Assert.Equal(new DateTime(2023, 1, 1), years.ThisYear.FinancialEndDate);
            Assert.Equal(new DateTime(2021, 1, 4), years.LastYear.FinancialStartDate);
            Assert.Equal(new DateTime(2022, 1, 2), years.LastYear.FinancialEndDate);
        }

        [Fact]
        public void TheFirstDayOfALaterYearGetsThatYear()
        {
            var years = Report().GetFinancialWeekList(new DateTime(2026, 12, 28), setting);

            Assert.Equal(new DateTime(2026, 12, 28), years.ThisYear.FinancialStartDate);
            Assert.Equal(new DateTime(2027, 12, 26), years.ThisYear.FinancialEndDate);
            Assert.Equal(new DateTime(2025, 12, 29), years.LastYear.FinancialStartDate);
            Assert.Equal(new DateTime(2026, 12, 27), years.LastYear.FinancialEndDate);
        }
    }
}
