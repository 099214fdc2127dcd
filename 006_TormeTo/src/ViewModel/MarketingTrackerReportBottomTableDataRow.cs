/*
 * One table row per store code and site, with metrics for this campaign, a smaller set for the
 * last campaign and a free-text remark. The last-campaign type carries only visitor count, sales
 * value and sales conversion. Rates, duration and status therefore exist for this campaign alone.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class MarketingTrackerReportBottomTableDataRow
    {
        public string StoreCode { get; set; }
        public string Sites { get; set; }
        public tableThisCampaign thisCampaign { get; set; }
        public tableLastCampaign lastCampaign { get; set; }
        public string Remark { get; set; }
    }
    public class tableThisCampaign
    {
        public double VisitorCount { get; set; }
        public double TurnInRate { get; set; }
        public double VisitDuration { get; set; }
        public double ReturningRate { get; set; }
        public double SalesValue { get; set; }
        public double SalesConv { get; set; }
        public string Status { get; set; }

    }
    public class tableLastCampaign
    {
        public double VisitorCount { get; set; }
   
        public double SalesValue { get; set; }
        public double SalesConv { get; set; }


    }
}
