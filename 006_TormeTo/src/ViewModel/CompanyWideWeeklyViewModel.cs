/*
 * Flat camera-level row for a branch and company, holding in and out values, outside traffic,
 * turn-in rate, Wi-Fi counts and new, weekly and monthly customer figures.
 */
namespace TormeTo.ViewModel
{
    public class CompanyWideWeeklyViewModel
    {
        public long ID { get; set; }

        /// <summary>
        /// Date is a long rather than a DateTime, so producers and readers must agree on how it is
        /// encoded.
        /// </summary>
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

        public int ThirteenMinWifiCount { get; set; }

        public int OverWifiCount { get; set; }

        public int NewCustomer { get; set; }

        public int WeeklyCustomer { get; set; }

        public int MonthlyCustomer { get; set; }

        /// <summary>
        /// The *Macs members are single strings, not lists, so any set of values must be packed
        /// into and parsed out of one string by the code using them.
        /// </summary>
        public string CustomerMacs { get; set; }

        public string WeeklyCustomerMacs { get; set; }

        public string MonthlyCustomerMacs { get; set; }

        public int TotalCount { get; set; }

    }
}
