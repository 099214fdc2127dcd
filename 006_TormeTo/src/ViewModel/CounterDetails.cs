/*
 * Holds branch names and branch IDs as arrays, with a decimal acc value and a long report value.
 */
using TormeTo.Models;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterDetails
    {
        public string[] branchName { get; set; }
        public long[] branchID { get; set; }
        public decimal acc { get; set; }
        public long report { get; set; }
    }
}
