/*
 * Holds one camera's daily summary: in and out counts, outside traffic, a turn-in rate, Wi-Fi
 * count buckets and new, weekly and monthly customer counts. TurnInRate is stored, not computed
 * from the counts. Date is a long rather than a DateTime, and each MAC list is a single string
 * whose encoding is set by its producer.
 */
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFReportSummaryDailyViewModel
    {
        public long ID { get; set; }
        public long Date { get; set; }
        public long CameraId { get; set; }
        public string CameraName { get; set; }
        public long BranchId { get; set; }
        public long CompanyId { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public int FifteenMinWifiCount { get; set; }
        public int Between15Till30mins { get; set; }
        public int ThirteenMinWifiCount { get; set; }
        public int OverWifiCount { get; set; }
        public int NewCustomer { get; set; }
        public int WeeklyCustomer { get; set; }
        public int MonthlyCustomer { get; set; }
        public string CustomerMacs { get; set; }
        public string WeeklyCustomerMacs { get; set; }
        public string MonthlyCustomerMacs { get; set; }
    }
}
