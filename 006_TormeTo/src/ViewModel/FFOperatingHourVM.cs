using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>A branch's opening hours and location, as the operating-time views show them.</summary>
    public class FFOperatingHourVM
    {
        public long BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string CountryAbbr { get; set; }
        public string StoreType { get; set; }
        public double Lat { get; set; }
        public double Long { get; set; }
        public double ShopFloorSize { get; set; }
        public string Timezone { get; set; }
        public List<OperatingHourVM> WorkingDays { get; set; }
        public List<SpecialOperatingHourVM> SpecialDays { get; set; }
    }
}
