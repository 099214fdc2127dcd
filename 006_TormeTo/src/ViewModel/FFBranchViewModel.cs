using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A branch as the pages and reports list it.
    /// </summary>
    public class FFBranchViewModel : TormeTo.Interface.ModelWithTimeZone
    {
        public long ID { get; set; }
        public string IDString { get; set; }
        public long FFBranchIDKey { get => ID; set => ID = value; }
        public string Name { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public long CompanyId { get; set; }
        public long CompanyID { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public string CompanyTimeZone { get; set; }
        public string Email { get; set; }
        public string Timezone { get; set; }
        public string Offset { get; set; }
        public string Region { get; set; }
        public string RegionAbbr { get; set; }
        public string City { get; set; }
        public string CityAbbr { get; set; }
        public string Country { get; set; }
        public string StoreType { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double FloorSize { get; set; }
        public DateTime UpdatedDateTime { get; set; }
        public long UserId { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsArchived { get; set; }
        public string ImageLink { get; set; }
        public string ImageLinkForReport { get; set; }
        public string ServerGUID { get; set; }
        public string ServerGuid { get; set; }
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public bool GetDailyData { get; set; }
        public bool ShowInOutDiscrepancy { get; set; }
        public int SiteCounterount { get; set; }
        public int ZoneCount { get; set; }
        public int AreaCount { get; set; }
        public List<FFBranchFloorViewModel> FloorVMs { get; set; }
        public List<FFZoneViewModel> UnallocatedZoneVms { get; set; }
        public List<FFAreasViewModel> AreasVMs { get; set; }
        public List<FFBranchOperatingHourViewModel> OperatingHourList { get; set; }
        public DateTime BranchInstallationDatetime { get; set; }
    }
}
