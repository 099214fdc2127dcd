/*
 * Holds a wifi count from one branch to another, with branch ids, names and a timestamp, plus a
 * small aggregate row of id, timestamp and outside traffic.
 */
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFBranchCrossShopViewModel
    {
        public long Id { get; set; }
        public long FromBranch { get; set; }
        public long ToBranch { get; set; }

        public int WifiCount { get; set; }

        public DateTime ValueDateTime { get; set; }
        public string FromBranchName { get; set; }
        public string ToBranchName { get; set; }
    }

    public class AggregateViewModel
    {
        public long Id { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int OutsideTraffic { get; set; }
    }
}
