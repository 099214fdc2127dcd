/*
 * Generic chart-series model that adds many optional lists and summary figures to the non-generic
 * SeriesVM base. Only data and startAndEndDate use the element type T; the branch, camera, date,
 * traffic, turn-in rate, dwell, sales and customer series all have fixed types. The constructor
 * only turns on the inherited visible flag, so every list stays null until a caller assigns it and
 * readers must check for null before indexing. Many lists run side by side, for example
 * branchName, branchCode and branchId, but the class does not keep their lengths equal.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class SeriesVM<T> : SeriesVM
    {
        /// <summary>
        /// Sets the inherited visible flag to true, so each new series starts out shown unless a
        /// caller clears the flag.
        /// </summary>
        public SeriesVM()
        {
            visible = true;
        }
        /// <summary>
        /// This list and startAndEndDate are the only members that vary with T; both are null after
        /// construction.
        /// </summary>
        public List<T> data { get; set; }
        public List<string> branchName { get; set; }
        public List<string> branchCode { get; set; }
        public List<long> branchId { get; set; }
        public List<string> cameraName { get; set; }
        public List<long> cameraId { get; set; }
        /// <summary>
        /// date holds DateTime values and dateInFormat below holds strings; nothing keeps the two
        /// lists in step.
        /// </summary>
        public List<System.DateTime> date { get; set; }
        public List<string> missingDataCount { get; set; }
        public List<FFBranchOperatingHourViewModel> operatingHours { get; set; }
        public List<int> getOperatingHours { get; set; }
        public List<string> dayOfTheWeek { get; set; }

        public string Range { get; set; }
        public double total { get; set; }
        public List<double> changes { get; set; }
        public List<string> comment { get; set; }
        public int count { get; set; }

        public bool isDayOff { get; set; }

        public List<string> dateInFormat { get; set; }
        public int weekNumber { get; set; }
        public List<T> startAndEndDate { get; set; }

        /// <summary>
        /// Each inner list is a separate row of doubles. The outer list is null until assigned, and
        /// the caller must create each inner list.
        /// </summary>
        public List<List<double>> SevenDayTrend { get; set; }

        public List<string> Month { get; set; }
        public List<int> WeekNumberList { get; set; }

        /// <summary>
        /// HasValueBool and the int HasValue are separate members, and setting one does not update
        /// the other.
        /// </summary>
        public bool HasValueBool { get; set; }
        public int HasValue { get; set; }

        public List<string> serialList { get; set; }

        public string BestDay { get; set; }
        public double BestNumber { get; set; }

        public string PeakHourString { get; set; }
        public string LowestHourString { get; set; }

        public double highestValue { get; set; }
        public double highestTurnInRate { get; set; }
        public string highestTurnInRateStore { get; set; }
        public double HighestRise { get; set; }
        public string HighestRiseStore { get; set; }
        public double lowestTurnInRate { get; set; }
        public string lowestTurnInRateStore { get; set; }
        public double HighestDrop { get; set; }
        public string HighestDropStore { get; set; }


        public int visitorTotal { get; set; }
        public double changesOfVisitorTotal { get; set; }

        public double DifferencesInFF { get; set; }
        public List<double> DifferencesInFFList { get; set; }
        /// <summary>
        /// Footfall values exist both as long (ValueIn) and as int (ValueInInt). They are filled
        /// independently, so a reader should use whichever one the producing code sets.
        /// </summary>
        public List<long> ValueIn { get; set; }
        public List<int> ValueInInt { get; set; }

        public int PeakHourValueIn { get; set; }
        public int LowestHourValueIn { get; set; }

        public List<long> OutsideTraffic { get; set; }

        public List<int> OutsideTrafficInt { get; set; }

        public int OutsideTrafficTotal { get; set; }

        public double DifferencesInOT { get; set; }
        public List<double> DifferencesInOTList { get; set; }

        public List<double> TIR { get; set; }
        public double DifferencesInTIR { get; set; }

        public double TurnInRateTotal { get; set; }
        public List<double> DiffInTIRList { get; set; }

        public List<double> VisitDuration { get; set; }
        public double AverageVisitDuration { get; set; }

        public double FirstDuration { get; set; }
        public double SecondDuration { get; set; }
        public double ThirdDuration { get; set; }

        /// <summary>
        /// These have internal setters: any code can read them, but only code in the same assembly
        /// can assign them.
        /// </summary>
        public int CompanyMinDwell { get; internal set; }

        public int CompanyMaxDwell { get; internal set; }

        public double VisitDurationTotal { get; internal set; }
        public double DifferencesInVisitDuration { get; set; }
        public List<double> DiffInVisitDurationList { get; set; }


        public List<double> SalesConversion { get; set; }
        public double ConversionTotal { get; set; }
        public double DiffInSC { get; set; }

        public double SalesConversionTotal { get; set; }

        public double LastWeekSalesConversion { get; set; }
        /// <summary>
        /// This one also has an internal setter, unlike the public setters around it.
        /// </summary>
        public List<double> LWSalesConversionList { get; internal set; }
        public List<double> DiffInScList { get; set; }
        
        public List<double> NewCust { get; set; }
        public double DiffInNewCustomerRate { get; set; }
        public double NewCustomerRate { get; set; }
        public List<double> DiffInNewCustomerList { get; set; }

        public List<double> ReturnCust { get; set; }
        public double ReturnCustomerRate { get; set; }

        public List<double> ReturningRate { get; set; }
        public double DifferencesInReturingCustomerRate { get; set; }
        public List<double> DiffInReturningCustomerList { get; set; }

        public List<int> LastValueInList { get; set; }

        public int StoreRank { get; set; }
        public List<int> Rank { get; set; }
        public int TotalNumberOfStore { get; set; }

        public List<int> TransactionCountInt { get; set; }
        public List<double> TransactionCount { get; set; }

        public int transactionTotal { get; set; }
        public double changesOfTransactionCountTotal { get; set; }

        /// <summary>
        /// hasSalesData is an int flag rather than a bool, and the values it takes are chosen by
        /// the code that sets it.
        /// </summary>
        public int hasSalesData { get; set; }
        public List<double> DiffInTransactionCountList { get; set; }
        public List<double> SalesAmountList { get; set; }
        public List<double> DiffInSalesAmountList { get; set; }

        public List<double> dataForCampaignTable { get; set; }
    }
}
