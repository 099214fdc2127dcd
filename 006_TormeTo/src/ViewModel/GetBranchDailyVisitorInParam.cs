/*
 * Query input: a branch ID plus start and end dates passed as unparsed strings.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class GetBranchDailyVisitorInParam
    {
        public long BranchId { get; set; }
        public String RangeStartDate { get; set; }
        public string RangeEndDate { get; set; }
    }
}
