using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class CountryPrice
    {
        [Key]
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
