/*
 * Describes an analytics query: a target id with three bools saying whether it is a company,
 * branch or camera, a date range, a metric type and filter, and an optional comparison whose items
 * repeat that same shape with their own ids and ranges. The three flags are independent bools, so
 * nothing here stops several or none of them being set at once.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class AnalyticsViewModel
    {
        public long Id { get; set; }
        public bool IsCompany { get; set; }
        public bool IsBranch { get; set; }
        public bool IsCamera { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string MetricType { get; set; }
        public string MetricFilter { get; set; }
        public AnalyticsCompareViewModel Compare { get; set; }
    }

    public class AnalyticsCompareViewModel
    {
        public string Type { get; set; }
        public List<CompareItem> CompareList { get; set; }
    }

    public class CompareItem
    {
        public bool IsCompany { get; set; }
        public bool IsBranch { get; set; }
        public bool IsCamera { get; set; }
        public long ValueId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string MetricType { get; set; }
        public string MetricFilter { get; set; }
    }

    /// <summary>
    /// MallAnalytics and corridors both carry a list of corridor names; only MallAnalytics adds a
    /// branch name beside it.
    /// </summary>
    public class MallAnalytics
    {
        public List<string> corridorName { get; set; }
        public string BranchName { get; set; }
    }

    public class corridors
    {
        public List<string> corridorName { get; set; }
    }
}
