/*
 * Holds a verification report's video IDs, report type, data criteria, reviewer and remarks.
 * Extension methods on string turn the report type and data criteria text into integer codes.
 */
using TormeTo.Repositories;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VerificationReportViewModel
    {
        public Int64[] VideoIds { get; set; }
        public string ReportType { get; set; }
        public string DataCriteria { get; set; }
        public string VerifyBy { get; set; }
        public string Remark { get; set; }
        public string AdditionalComment { get; set; }
    }
    public static class VerificationReportExtension
    {
        /// <summary>
        /// Matching is exact and case-sensitive: "old" gives 1, "notinuse" gives 2, and null, empty
        /// or any other text gives 0.
        /// </summary>
        public static int ReturnReportTypeInt(this string reportTypeText)
        {
            if (reportTypeText == null || reportTypeText == "")
            {
                return 0;
            }
            switch (reportTypeText)
            {
                case "old":
                    return 1;
                case "notinuse":
                    return 2;
            }
            return 0;
        }
        /// <summary>
        /// Data criteria use the same scheme: "in" gives 1, "out" gives 2, and null, empty, "IN" or
        /// anything else gives 0.
        /// </summary>
        public static int ReturnDataCriteriaInt(this string dataCriteriaText)
        {
            if (dataCriteriaText == null || dataCriteriaText == "")
            {
                return 0;
            }
            switch (dataCriteriaText)
            {
                case "in":
                    return 1;
                case "out":
                    return 2;
            }
            return 0;
        }
    }
}
