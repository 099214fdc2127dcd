/*
 * Groups one branch's identity, place names with their abbreviations, latitude and longitude, and
 * in and out counts into a single flat record.
 */
namespace TormeTo.ViewModel
{
    public class BranchMapDataViewModel
    {
        public long BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string Region { get; set; }
        public string RegionAbbr { get; set; }
        public string City { get; set; }
        public string CityAbbr { get; set; }
        public string Country { get; set; }
        public string CountryAbbr { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
    }
}
