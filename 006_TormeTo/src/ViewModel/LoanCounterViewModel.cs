using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A loan counter with its reseller and, where health-check data exists, its allocation.
    /// </summary>
    public class LoanCounterViewModel
    {
        public string CompanySerial { get; set; }
        public string CompanyName { get; set; }
        public string BranchName { get; set; }
        public string ResellerName { get; set; }
        public DateTime CounterFirstAllocationDateTime { get; set; }
    }
}
