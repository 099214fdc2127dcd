/*
 * Holds the parameters for pulling counter allocation history: a start and end time, a reseller ID
 * and a list of server company IDs.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class PullAllCounterAllocationHistoryListParam
    {
        public System.DateTime startTime { get; set; }
        public System.DateTime endTime { get; set; }
        public long resellerId { get; set; }
        public List<string> ServerCompanyIdList { get; set; }
    }
}
