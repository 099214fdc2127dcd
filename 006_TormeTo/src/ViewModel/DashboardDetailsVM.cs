/*
 * Carries one dashboard's ID, title, date range as strings, branch code and three numeric
 * parameters, plus AnalyticsPara for analytics inputs.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class DashboardDetailsVM
    {
        public long DashboardID { get; set; }
        public string DashboardTitle { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string BranchCode { get; set; }
        public long Param1 { get; set; }
        public long Param2 { get; set; }
        public long Param3 { get; set; }
    }

    /// <summary>
    /// Holds three start and end pairs, three parameters and a range, all as strings; nothing in
    /// this class parses or validates them.
    /// </summary>
    public class AnalyticsPara
    {
        public string start1 { get; set; }
        public string end1 { get; set; }
        public string start2 { get; set; }
        public string end2 { get; set; }
        public string start3 { get; set; }
        public string end3 { get; set; }
        public string para1 { get; set; }
        public string para2 { get; set; }
        public string para3 { get; set; }
        public string range { get; set; }
    }
}
