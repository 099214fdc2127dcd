/*
 * Wraps the rows of a marketing tracker bottom table in one list.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class MarketingTrackerReportBottomTableData
    {
        public List<MarketingTrackerReportBottomTableDataRow> DataRow { get; set; }
       
    }
}
