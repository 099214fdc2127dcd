/*
 * Flattens one day of traffic, Wi-Fi, returning-customer, visit-duration and sales figures for a
 * branch or camera into a single row, with Data acting as a double view of ValueIn.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class DailyData 
    {
        public long Timestamp { get; set; }
        public string Date { get; set; }
        public string DayOfWeek { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public int FifteenMinWifiCount { get; set; }
        public int ThirteenMinWifiCount { get; set; }
        public int OverWifiCount { get; set; }
        public int NewCustomer { get; set; }
        public int WeeklyCustomer { get; set; }
        public int MonthlyCustomer { get; set; }
        public int LessThan15mins { get; set; }
        public int Between15Till30mins { get; set; }
        public int LargerThan30mins { get; set; }
        public double AverageVisitDuration { get; set; }
        public int SubTotal { get; set; }
        public string BranchCode { get; set; }
        public String BranchName { get; set; }
        public long BranchId { get; set; }
        public long CameraId { get; set; }
        public int TransactionCount { get; set; }
        public double SalesAmount { get; set; }
        public double AverageAmount { get; set; }
        public int Count { get; set; }
        public string CameraName { get; set; }
        public double SalesConversion { get; set; }
        /// <summary>
        /// Holds the day as a DateTime alongside the Timestamp number and the Date and DayOfWeek
        /// strings; nothing here keeps the four in step.
        /// </summary>
        public DateTime DateTime { get; set; }
        public double ReturningRate { get; set; }
        public int PredictedAverage { get; set; }
        /// <summary>
        /// Totals of one counter over the whole window (CountCounterWithoutData).
        /// </summary>
        public int TotalDailyFootfall { get; set; }
        /// <summary>
        /// Further window totals next to TotalDailyFootfall, staying 0 unless assigned.
        /// </summary>
        public int TotalDailyOutsideTraffic { get; set; }
        public int TotalDailyCustomerReturn { get; set; }
        public double TotalVisitDuration { get; set; }
        /// <summary>
        /// Reads ValueIn widened to double and writes by casting back to int, which truncates
        /// toward zero: setting 12.9 stores 12, and Data then reads 12.0.
        /// </summary>
        public double Data { get => ValueIn; set => ValueIn = (int)value; }
    }
}
