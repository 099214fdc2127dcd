/*
 * Carries one branch's figures for a reporting period: in, out and outside-traffic counts, sales
 * and conversion values, comparison fields prefixed Last or suffixed Diff, dwell and crossover
 * counts, ranking and highest or lowest store summaries, and campaign data. It has no logic of its
 * own. The constructor seeds defaults and callers write every other value, while the internal
 * setters limit some writes to its own assembly. Dates appear in several forms at once (long,
 * DateTime and strings), and nothing here keeps them in step.
 */
using TormeTo.Interface;
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class BranchSummaryDailyReportViewModel : IDailyCountingValues, ICountingandOutsideTraffic, ICountingValue, IWithBranchId
    {
        /// <summary>
        /// Only CampaignName and CampaignDuration get non-default values, empty strings instead of
        /// null. Every numeric assignment here repeats the zero the runtime gives anyway. Other
        /// strings such as BranchName, and both lists, stay null, so readers must check them.
        /// </summary>
        public BranchSummaryDailyReportViewModel()
        {
            ValueIn = 0;
            ValueOut = 0;
            OutsideTraffic = 0;
            TurnInRate = 0;
            AverageVisitDuration = 0;
            SalesAmount = 0;
            AverageAmount = 0;
            SalesConversion = 0;
            SalesConversionTotal = 0;
            AggregationStatus = 0;
            CampaignName = "";
            CampaignDuration = "";
            CampaignValueIn = 0;
            CampaignSalesAmount = 0;
            CampaignSalesAmountDiff = 0;
            CampaignSalesConversion = 0;
            CampaignSalesConversionDiff = 0;
            hasCampaign = 0;
            markerColorCode = 0;
        }

        public string SiteTag { get; set; }
        /// <summary>
        /// The constructor does not create SiteTags, so it is null until assigned, while SiteTag is
        /// a separate single string.
        /// </summary>
        public List<string> SiteTags { get; set; }
        public long Date { get; set; }
        public long LastWeekDate { get; set; }
        /// <summary>
        /// This holds the same day as Date but in DateTime form. The two are separate properties,
        /// so updating one leaves the other unchanged.
        /// </summary>
        public DateTime ValueDateTime { get; set; }
        public DateTime LastWeekValueDateTime { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public int ValueIn { get; set; }
        public double ValueInRate { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public int NewCustomer { get; set; }
        public long CompanyId { get; set; }
        /// <summary>
        /// Properties with internal setters, starting here, can be written only by code in this
        /// assembly. Outside it they are read-only, so external mapping code cannot fill them.
        /// </summary>
        public int FifteenMinWifiCount { get; internal set; }
        public int ThirteenMinWifiCount { get; internal set; }
        public int OverWifiCount { get; internal set; }
        public int WeeklyCustomer { get; internal set; }
        public double AverageVisitDuration { get; internal set; }
        public int MonthlyCustomer { get; internal set; }
        public int TransactionCount { get; set; }
        public double SalesAmount { get; set; }
        public double SalesAmountDiff { get; set; }
        public double AverageAmount { get; set; }
        public double SalesConversion { get; set; }
        public string PatchStatus { get; set; }
        public double SalesConversionTotal { get; set; }
        public int Rank { get; set; }
        public int LessThan15mins { get; set; }
        public int Between15Till30mins { get; set; }
        public int LargerThan30mins { get; set; }
        public double HighestSalesConversion { get; set; }
        public string HighestSalesConversionDay { get; set; }
        public double OutsideTrafficDiff { get; set; }
        public double ValueInDiff { get; set; }
        public double TurnInRateDiff { get; set; }
        public double SalesConversionDiff { get; set; }
        public double TransactionCountDiff { get; set; }
        public double NewCustomerDiff { get; set; }
        public double ReturningRate { get; set; }
        public double ReturningRateDiff { get; set; }
        /// <summary>
        /// TurnInRateHighest has an internal setter, while its paired store name and the lowest,
        /// rise and drop pairs can be set publicly.
        /// </summary>
        public double TurnInRateHighest { get; internal set; }
        public string TurnInRateHighestStore { get; set; }
        public double TurnInRateLowest { get; set; }
        public string TurnInRateLowestStore { get; set; }
        public double HighestRise { get; set; }
        public string HighestRiseStore { get; set; }
        public double HighestDrop { get; set; }
        public string HighestDropStore { get; set; }
        public int HighestStoreVisitorCount { get; set; }
        public string HighestSiteSalesConversionName { get; set; }
        public double HighestSiteSalesConversionValue { get; set; }
        /// <summary>
        /// These three are nullable, unlike the int counts and ValueOutDouble, so null can mean not
        /// set while 0 is a real value.
        /// </summary>
        public double? ValueInDouble { get; set; }
        public double? OutsideTrafficDouble { get; set; }
        public double? LastValueinDouble { get; set; }
        public int LastTransactionCount { get; set; }
        public double VisitDuration { get; set; }
        public double VisitDurationDiff { get; set; }
        public double CrossShopper { get; set; }
        public double CrossShopperDiff { get; set; }
        public double LastWeekTurnInRate { get; internal set; }
        public int LastWeekValueIn { get; internal set; }
        public double LastWeekSalesConversion { get; internal set; }
        public int LastWeekOutsideTraffic { get; internal set; }
        public double LastAverageVisitDuration { get; set; }
        public string Month { get; set; }
        public string LastYearMonth { get; set; }
        public string Hour { get; set; }
        public string DateString { get; set; }
        public double SalesConversionLastWeek { get; set; }
        public int Day { get; set; }
        /// <summary>
        /// This list is null until a caller assigns one, and nothing here fixes its length.
        /// </summary>
        public List<double> SevenDaysScTrend { get; set; }
        public string DayOfWeek { get; set; }
        public double LowestSalesConversion { get; internal set; }
        public int TotalNumberOfStores { get; internal set; }
        public double AverageSalesConversion { get; internal set; }
        public int TotalWifiCount { get; internal set; }
        public double ThirdDuration { get; internal set; }
        public double SecondDuration { get; internal set; }
        public double FirstDuration { get; internal set; }
        public double NewCustomerRate { get; internal set; }
        public int LastValuein { get; set; }
        public int LastValueout { get; set; }
        public double LastTurnInRate { get; set; }
        public double LastReturningRate { get; set; }
        public double LastSalesConversion { get; set; }
        public string Week { get; set; }
        public string WeekString { get; set; }
        public int WeekCount { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public int SalesTarget { get; set; }

        public int LastMonthlyCustomer { get; internal set; }
        public int LastNewCustomer { get; internal set; }
        public int LastWeeklyCustomer { get; internal set; }
        public string LastDayOfWeek { get; set; }
        public int AggregationStatus { get; set; }
        public int CrossOneCustomer { get; set; }
        public int CrossTwoCustomer { get; set; }
        public int CrossThreeCustomer { get; set; }
        public int CrossMoreCustomer { get; set; }
        public double Discrepancy { get; internal set; }
        public double ValueOutDouble { get; set; }

        /// <summary>
        /// The constructor gives the campaign fields empty strings and zeros, so a branch with no
        /// campaign still has readable values instead of nulls.
        /// </summary>
        public string CampaignName { get; set; }
        public string CampaignDuration { get; set; }
        public int CampaignValueIn { get; set; }
        public double CampaignSalesAmount { get; set; }
        public double CampaignSalesAmountDiff { get; set; }
        public double CampaignSalesConversion { get; set; }
        public double CampaignSalesConversionDiff { get; set; }
        /// <summary>
        /// This is an int, not a bool, and starts at 0. Like markerColorCode, any other value comes
        /// from callers.
        /// </summary>
        public int hasCampaign { get; set; }
        public int markerColorCode { get; set; }

        /// <summary>
        /// The constructor does not set these four, so they start at 0.
        /// </summary>
        public int OrderCount { get; set; }
        public int CoverageDays { get; set; }
        public int MinDwellThreshold { get; set; }
        public int MaxDwellThreshold { get; set; }
    }
}
