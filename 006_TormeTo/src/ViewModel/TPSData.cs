/*
 * Holds one branch's figures for a date kept as a string: in count, 64-bit outside traffic, and
 * sales conversion.
 */
using System;

namespace TormeTo.ViewModel
{
    public class TPSData
    {
        public string BranchCode { get; set; }
        public string CountDate { get; set; }
        public Int32 CountIn { get; set; }
        public Int64 OutsideTraffic { get; set; }
        public double SalesConversion { get; set; }
    }
}
