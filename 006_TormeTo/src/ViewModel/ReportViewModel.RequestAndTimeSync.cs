/*
 * Report request parameters: every month, date and week value is held as a string with a separate
 * dateFormat string, plus comment, name, branch, region, store, language, role and scheduler
 * settings. timeSync pairs a date time string with a time zone string.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ReportViewModel
    {
        public string Month { get; set; }
        public string Date { get; set; }
        public string toDate { get; set; }
        public string Date2 { get; set; }
        public string toDate2 { get; set; }
        public string dateFormat { get; set; }
        public string weekNumber { get; set; }
        public string comment { get; set; }
        public string reportName { get; set; }
        /// <summary>
        /// An int here, while branch ids in other view models are long.
        /// </summary>
        public int branchId { get; set; }
        public string region { get; set; }
        public string stores { get; set; }
        public string language { get; set; }
        public string userRole { get; set; }

        public string BranchName { get; set; }

        public bool isEmailScheduler { get; set; }

    }

    public class timeSync
    {
        public string dateTime { get; set; }
        public string timeZone { get; set; }

        

    }
}
