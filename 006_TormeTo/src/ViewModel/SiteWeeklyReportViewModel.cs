/*
 * Extends SeriesVM<T> for a site weekly report. It adds last-year counterparts of the main
 * figures, year-on-year change lists, monthly, weekly, daily and hourly trend series with their
 * display labels, and weekday versus weekend traffic profiles. It has no constructor of its own,
 * so the base constructor's visible flag is the only value set on creation and every list starts
 * null. Each trend list comes with a Displayed* label list, but nothing checks that their lengths
 * match.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class SiteWeeklyReportViewModel <T>: SeriesVM <T>
    {
        /// <summary>
        /// Each LastYear* list has the same type as the base-class series of the same name, such as
        /// ValueInInt, TIR and VisitDuration.
        /// </summary>
        public List<int> LastYearValueInInt { get; set; }
        public List<int> LastYearOutsideTrafficInt { get; set; }
        public List<double> LastYearTIR { get; set; }
        public List<double> LastYearVisitDuration { get; set; }
        public List<double> LastYearReturningRate { get; set; }
        public List<double> LastYearSalesConversion { get; set; }
        public List<int> LastYearTransactionCountInt { get; set; }
        public int LastYearVisitorTotal { get; set; }
        public int LastYearOutsideTrafficTotal { get; set; }
        public double LastYearTurnInRateTotal { get; set; }
        public double LastYearVisitDurationTotal { get; set; }
        public double LastYearReturnCustomerRate { get; set; }
        public double LastYearSalesConversionTotal { get; set; }
        public int LastYearTransactionTotal { get; set; }

        /// <summary>
        /// The change lists hold doubles even where the compared values are ints, so fractional
        /// changes can be stored.
        /// </summary>
        public List<double> valueInChangesInTwoYears { get; set; }
        public double valueInTotalChangesInTwoYears { get; set; }
        /// <summary>
        /// ThisYearDate and LastYearDate are string lists, unlike the DateTime list named date in
        /// the base class.
        /// </summary>
        public List<string> ThisYearDate { get; set; }
        public List<string> LastYearDate { get; set; }

        public List<double> turnInRateChangesInTwoYears { get; set; }
        public double turnInRateTotalChangesInTwoYears { get; set; }

        public List<double> visitDurationChangesInTwoYears { get; set; }
        public double visitDurationTotalChangesInTwoYears { get; set; }

        public List<double> returningRateChangesInTwoYears { get; set; }
        public double returningRateTotalChangesInTwoYears { get; set; }

        public List<int> MonthlyTrendVisitorTotal { get; set; }
        public List<int> LastYearMonthlyTrendVisitorTotal { get; set; }
        public List<double> MonthlyTrendTIRTotal { get; set; }
        public List<double> LastYearMonthlyTrendTIRTotal { get; set; }
        public List<double> MonthlyTrendVDTotal { get; set; }
        public List<double> LastYearMonthlyTrendVDTotal { get; set; }
        public List<double> MonthlyTrendRRTotal { get; set; }
        public List<double> LastYearMonthlyTrendRRTotal { get; set; }
        public List<double> MonthlyTrendSCTotal { get; set; }
        public List<double> LastYearMonthlyTrendSCTotal { get; set; }
        /// <summary>
        /// Unlike the visitor trends, the monthly, weekly and daily transaction trends have no
        /// last-year counterpart.
        /// </summary>
        public List<int> MonthlyTrendTransTotal { get; set; }
        public List<string> DisplayedMonth { get; set; }

        public List<int> WeeklyTrendVisitorTotal { get; set; }
        public List<int> LastYearWeeklyTrendVisitorTotal { get; set; }
        public List<int> WeeklyTrendTransTotal { get; set; }
        public List<string> DisplayedWeek { get; set; }

        public List<int> DailyTrendVisitorTotal { get; set; }

        public List<int> LastYearDailyTrendVisitorTotal { get; set; }
        public List<double> DailyTrendVisitDuration { get; set; }
        public List<double> LastYearDailyTrendVisitDuration { get; set; }
        public List<double> DailyTrendReturningRate { get; set; }
        public List<double> LastYearDailyTrendReturningRate { get; set; }
        public List<int> DailyTrendTransTotal { get; set; }
        public List<string> DisplayedDay { get; set; }

        public List<int> HourlyTrendVisitorTotal { get; set; }

        /// <summary>
        /// Hourly outside traffic has no last-year list, whereas HourlyTrendVisitorTotal has one.
        /// </summary>
        public List<int> HourlyOutsideTrafficTotal { get; set; }

        public List<int> LastYearHourlyTrendVisitorTotal { get; set; }
        public List<string> DisplayedHour { get; set; }

        /// <summary>
        /// Weekday and weekend profiles come in pairs for each measure, labelled by
        /// DisplayedWeekDayHours and DisplayedWeekendHours.
        /// </summary>
        public List<int> trafficProfileVisitorInWeekday { get; set; }
        public List<int> trafficProfileVisitorInWeekend { get; set; }

        public List<double> trafficProfileTIRWeekday { get; set; }
        public List<double> trafficProfileTIRWeekend { get; set; }


        public List<int> trafficProfileOTWeekday { get; set; }
        public List<int> trafficProfileOTWeekend { get; set; }


        public List<double> trafficProfileSCWeekday { get; set; }
        public List<double> trafficProfileSCWeekend { get; set; }

        public List<int> trafficProfileTransWeekday { get; set; }
        public List<int> trafficProfileTransWeekend { get; set; }

        public List<string> DisplayedWeekDayHours { get; set; }
        public List<string> DisplayedWeekendHours { get; set; }


        /// <summary>
        /// These flags mark the weekday or weekend side as off; this class does not clear that
        /// side's profile lists.
        /// </summary>
        public bool isWeekdayOff { get; set; }
        public bool isWeekendOff { get; set; }
    }
}
