/*
 * Holds one hour of counter data: in and out values, outside traffic, transactions, turn-in rate,
 * sales figures and the time in several forms.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class HourlyData
    {
        public long Timestamp { get; set; }
        public string ValueDateTime { get; set; }
        public DateTime Date { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public int TransactionCount { get; set; }
        public double TurnInRate { get; set; }
        public double SalesAmount { get; set; }
        public double AverageAmount { get; set; }
        public string DayOfTheWeek { get; set; }
        public int hasCount { get; set; }
        /// <summary>
        /// These three have internal setters, so only code in this assembly can assign them.
        /// </summary>
        public double SalesConversion { get; internal set; }
        public int Day { get; internal set; }
        public string Hour { get; internal set; }
    }
}
