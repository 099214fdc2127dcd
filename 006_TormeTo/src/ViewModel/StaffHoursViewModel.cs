/*
 * One staff count entry for a branch, with a long Timestamp and separate DateTime and string time
 * fields; StaffCount is a double, so fractions fit.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class StaffHoursViewModel
    {
        public long ID { get; set; }
        public string BranchCode { get; set; }
        public long Timestamp { get; set; }
        public double StaffCount { get; set; }
        public long branchId { get; set; }
        public string PatchStatus { get; set; }
        public System.DateTime ValueDateTime { get; set; }
        public string ValueDateTimeString { get; set; }
    }
}
