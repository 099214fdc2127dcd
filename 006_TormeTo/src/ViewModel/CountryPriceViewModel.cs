/*
 * Lists a country's end-user, reseller and display prices with currency and call-back settings;
 * prices are strings, so nothing here parses or checks them.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class CountryPriceViewModel
    {
        public long ID { get; set; }
        public string CountryId { get; set; }
        public string CountryName { get; set; }
        public string EndUserPrice { get; set; }
        public string ResellerPrice { get; set; }
        public string DisplayPrice { get; set; }
        public string CountryCurrency { get; set; }
        public bool AllowRequestCallBack { get; set; }
        public string CallBackCondition { get; set; }
    }
}
