/*
 * Labels for a cross-shopper store report; each static property reads a
 * Language.Resources.Language member on every access, drawn from the Others_, Metrics_, Ranking_,
 * Message_ and ErrorMessage_ groups.
 */
using System.Web;

namespace TormeTo.Helper
{
    public static class StoreCrossShopReportViewer
    {
        public static string StoreCrossShopReportViewer_Branch { get { return Language.Resources.Language.Others_Branch; } }
        /// <summary>
        /// Reads ErrorMessage_Nodataduetocounteroffline, the same key as
        /// QueueDailyReport_NoDataYet.
        /// </summary>
        public static string StoreCrossShopReportViewer_NoDataYet { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
        public static string StoreCrossShopReportViewer_Report { get { return Language.Resources.Language.Others_Report; } }
        public static string StoreCrossShopReportViewer_CrossShopper {get { return Language.Resources.Language.Metrics_CrossShopper; }}
        public static string StoreCrossShopReportViewer_Top5 { get { return Language.Resources.Language.Ranking_Top5; } }
        public static string StoreCrossShopReportViewer_Branches { get { return Language.Resources.Language.Others_Branches; } }
        public static string StoreCrossShopReportViewer_Site { get { return Language.Resources.Language.Others_Site; }}
        /// <summary>
        /// The property name ends in Shoppers, while the key is Message_TypeOfCrossShopper.
        /// </summary>
        public static string StoreCrossShopReportViewer_TypeOfCrossShoppers { get { return Language.Resources.Language.Message_TypeOfCrossShopper; } }
    }
}
