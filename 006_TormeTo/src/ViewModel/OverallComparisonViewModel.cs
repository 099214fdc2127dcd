/*
 * One branch's metrics for one date: in-count, outside traffic, turn-in rate, average visitor
 * count, cross shopping and last-week returning customers.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class OverallComparisonViewModel
    {
        public DateTime Date { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public int ValueIn { get; set; }
        public int OutsideTraffic { get; set; }
        /// <summary>
        /// Rates are doubles while the counts are ints, so whole counts and fractional rates can
        /// sit in the same row.
        /// </summary>
        public double TurnInRate { get; set; }
        public int AverageVisitor { get; set; }
        public double CrossShopping { get; set; }
        public int ReturningCustomerLastWeek { get; set; }
    }
}
