/*
 * Outcome of a counter replacement: success flag, error text, the new counter ID, and its company
 * and branch identifiers.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterReplacementResultVM
    {
        public bool isSuccess { get; set; }
        public string errorMessage { get; set; }
        public long newCounterID { get; set; }
        public string companyCode { get; set; }
        public string branchName { get; set; }
        public string branchCode { get; set; }
    }
}
