/*
 * Shapes point-of-sale transaction figures for views in three forms: one record per branch and
 * timestamp, weekly and daily lists for a two-week comparison, and a column-wise table. No class
 * computes anything, so averages, changes and conversion values are stored as supplied.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFEPosTransactionDataViewModel
    {
        public long ID { get; set; }
        public string BranchCode { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// Time is kept three ways: a numeric Timestamp, a DateTime and a preformatted string.
        /// Nothing here keeps the three in step.
        /// </summary>
        public long Timestamp { get; set; }
        public int TransactionCount { get; set; }
        public int TransactionCount2 { get; set; }
        public int TransactionCount3 { get; set; }
        public double SalesAmount { get; set; }
        public double SalesAmount2 { get; set; }
        public double SalesAmount3 { get; set; }
        public double AverageAmount { get; set; }
        public double AverageAmount2 { get; set; }
        public double AverageAmount3 { get; set; }
        public DateTime ValueDateTime { get; set; }
        public string ValueDateTimeString { get; set; }
        public string PatchStatus { get; set; }
        public int weekdays { get; set; }
        public int temp { get; set; }
    }

    public class LastTwoWeeksDailySalesConversionData
    {
        public List<WeeklyData> LastWeek { get; set; }
        public List<WeeklyData> ThisWeek { get; set; }
        public List<DailyData> LastWeekDaily { get; set; }
        public List<DailyData> ThisWeekDaily { get; set; }
    }

    public class FFEPosTransactionDataTableViewModel
    {
        /// <summary>
        /// Column-oriented layout in which each list is one column and row i is read at index i
        /// across every list. The lists must therefore be filled in the same branch order and to
        /// the same length.
        /// </summary>
        public List<long> branchId { get; set; }
        public List<string> branchCode { get; set; }
        public List<string> branchName { get; set; }
        public List<double> LastWeekSalesConversion { get; set; }
        public List<double> ThisWeekSalesConversion { get; set; }
        public List<int> TransactionCount { get; set; }
        public List<double> Changes { get; set; }
        public List<double> SalesAmount { get; set; }
        public List<double> ThisWeekDailySalesConversion { get; set; }
        public List<int> ValueIn { get; set; }
    }
}
