/*
 * Stores one branch record: location and time-zone text, links to its company, its last updater
 * and an optional region, FTP, network, proxy and time-server settings, a daily video upload
 * window, prediction and dwell thresholds, and collections of related rows. The constructor fills
 * fixed defaults, so a branch created in code can be saved without the caller setting them. The
 * DateTime defaults are fixed early dates rather than DateTime.MinValue. CompanyCodeEFE is not
 * stored and is read through the Company navigation.
 */
using TormeTo.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFBranch : ModelWithTimeZone
    {
        public FFBranch()
        {
            // deleteDate starts at 1 Jan 1900 midnight, and IsDeleted keeps its default false, so
            // a newly built branch carries no deletion state.
            deleteDate = new DateTime(1900, 1, 1, 0, 0, 0);
            isLocalTimeServer = false;
            // The upload window defaults to the whole day as two "HH:mm" strings, 00:00 to 23:55.
            // They are stored as text, so any code that compares times must parse them first.
            VideoUploadStartTime = "00:00";
            VideoUploadEndTime = "23:55";
            MTU = 1400;
            BranchInstallationDatetime = new System.DateTime(1900, 1, 1);
            WindowSize = 21;
            // LastPredictionDateTime starts in 1990, while the other two date defaults use 1900.
            // Code that looks for a branch with no prediction yet must test for this exact value.
            LastPredictionDateTime = new System.DateTime(1990, 1, 1, 0, 0, 0);
        }

        [Key]
        public long ID { get; set; }

        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        public string Region { get; set; }

        public string RegionAbbr { get; set; }

        public string City { get; set; }

        public string CityAbbr { get; set; }
        public string Country { get; set; }

        public string CountryAbbr { get; set; }

        public string Timezone { get; set; }

        public string StoreType { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double FloorSize { get; set; }

        public long CompanyId { get; set; }

        /// <summary>
        /// The ForeignKey attribute names CompanyId as the column behind Company. If either member
        /// is renamed, this attribute string must be changed with it.
        /// </summary>
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }

        public DateTime UpdatedDateTime { get; set; }

        public long UserId { get; set; }
        /// <summary>
        /// UserId is the key behind the navigation named UpdatedBy. There is no navigation named
        /// User.
        /// </summary>
        [ForeignKey("UserId")]        
        public virtual User UpdatedBy { get; set; }

        public string FTPServer { get; set; }
        
        public string FTPDirectory { get; set; }
        
        public string FTPUsername { get; set; }
        
        public string FTPPassword { get; set; }
        public virtual ICollection<FFBranchOperatingHour> OperatingHours { get; set; }

        public virtual ICollection<FFBranchSpecialOperatingHour> SpecialOperatingHours { get; set; }

        public virtual ICollection<FFUserAccess> UserAccess { get; set; }

        public virtual ICollection<FFBranchFloor> Floors { get; set; }

        public virtual ICollection<FFBranchDailyPrediction> DailyPredictions { get; set; }

        public virtual ICollection<BranchWorkspaceDetail> BranchWorkspaceDetails { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// RegionId is nullable, so a branch may have no linked FFRegion. The Region and RegionAbbr
        /// strings above are stored separately, and nothing here keeps them equal to the linked
        /// region.
        /// </summary>
        public long? RegionId { get; set; }
        [ForeignKey("RegionId")]
        public virtual FFRegion Regions { get; set; }

        public string Offset { get; set; }

        public Boolean IsDeleted { get; set; }
        public DateTime deleteDate { get; set; }

        public Boolean isLocalTimeServer { get; set; }

        /// <summary>
        /// These attributes cap timeServerAddress at 50 Unicode characters. The DNS, subnet,
        /// gateway and proxy fields below use non-Unicode varchar columns with their own length
        /// limits.
        /// </summary>
        [Column(TypeName = "nvarchar"), StringLength(50)]
        public string timeServerAddress { get; set; }

        [Column(TypeName = "nvarchar"), StringLength(30)]
        public string KeyCode { get; set; }

        public int DownloadSpeed { get; set; }
        public int UploadSpeed { get; set; }
        public string VideoUploadStartTime { get; set; }
        public string VideoUploadEndTime { get; set; }


        [Column(TypeName = "varchar"), StringLength(20)]
        public string DNS1 { get; set; }

        [Column(TypeName = "varchar"), StringLength(20)]
        public string DNS2 { get; set; }

        public bool isProxy { get; set; }
        [Column(TypeName = "varchar"), StringLength(250)]
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        [Column(TypeName = "varchar"), StringLength(30)]
        public string ProxyUsername { get; set; }
        [Column(TypeName = "varchar"), StringLength(30)]
        public string ProxyPassword { get; set; }

        [Column(TypeName = "varchar"), StringLength(20)]
        public string Subnet { get; set; }

        [Column(TypeName = "varchar"), StringLength(20)]
        public string Gateway { get; set; }

        public long MTU { get; set; }
        public DateTime BranchInstallationDatetime { get; set; }
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public string DataPredictionStatus { get; set; }
        public DateTime LastPredictionDateTime { get; set; }

        public int MinDwellThreshold { get; set; }
        public int MaxDwellThreshold { get; set; }

        public virtual ICollection<FFZone> Zone { get; set; }

        public virtual ICollection<FFZoneSankeyDaily> DailySankey { get; set; }

        /// <summary>
        /// BranchDailyCrossTo and BranchDailyCrossFrom are both collections of FFBranchCrossShop.
        /// Each one needs its own relationship mapping so that EF can tell the two apart.
        /// </summary>
        public virtual ICollection<FFBranchCrossShop> BranchDailyCrossTo { get; set; }

        public virtual ICollection<FFBranchCrossShop> BranchDailyCrossFrom { get; set; }

        public virtual ICollection<FFArea> Areas { get; set; }

        public virtual ICollection<FFAreaProfile> AreaProfiles { get; set; }

        public virtual ICollection<EslTag> EslTags { get; set; }

        public virtual ICollection<ProductDailySales> ProductDailySales { get; set; }

        public virtual ICollection<FFCorridor> Corridors { get; set; }

        /// <summary>
        /// Not mapped. It returns null when Company is null. Because it has no column, using it
        /// inside a LINQ-to-Entities query fails at run time; read it only on loaded objects.
        /// </summary>
        [NotMapped] public string CompanyCodeEFE => Company?.CompanyCode;
        public string ImageLink { get; set; }
        public string ImageLinkForReport { get; set; }
        public bool IsArcgisMapDisplayed { get; set; }
        public long? ISVGroupId { get; set; }
        public int? ISVCountryId { get; set; }
    }
}
