/*
 * Plain data classes for database records, each with its own namespace block, holding only
 * properties. RetailCamModule is the one with a constructor and a collection. Nullable types mark
 * the columns that may be empty, and ViewAnalytic and WF_UsageLog both record schedule, playlist,
 * media and device IDs, but with different types.
 */
using System;
using System.Collections.Generic;

namespace TormeTo.Databases
{
    public class RetailCamModule
    {
        public RetailCamModule()
        {
            // Starts the collection empty so new module versions can be added without a null
            // check; the virtual modifier lets the data framework replace it with a lazily loaded
            // one.
            this.ModuleVersions = new HashSet<ModuleVersion>();
        }

        public System.Guid ModuleId { get; set; }
        public string ModuleName { get; set; }
        public long PortNumber { get; set; }
        public Boolean Duplicatable { get; set; }
        public Boolean IsCodeFirst { get; set; }
        public Boolean SyncToClientServer { get; set; }
        public string IncludeFolders { get; set; }
        public string IncludeFiles { get; set; }
        public string ApiToUploadPackage { get; set; }
        public virtual ICollection<ModuleVersion> ModuleVersions { get; set; }
    }
}
namespace TormeTo.Databases
{
    public class ShortenURL
    {
        public System.Guid Id { get; set; }
        public string ShortLink { get; set; }
        public string LongLink { get; set; }
    }
}
namespace TormeTo.Databases
{
    public class SupportPlan
    {
        public long ID { get; set; }
        public string ServerGuid { get; set; }
        /// <summary>
        /// Every nullable field may be empty, so code that reads these rates and counts must handle
        /// a missing value.
        /// </summary>
        public Nullable<long> CompanyId { get; set; }
        public Nullable<long> SupportContractTypeId { get; set; }
        public Nullable<decimal> SupportContractMonthlyRate { get; set; }
        public Nullable<long> ExtendedWarrantyYearCount { get; set; }
        public Nullable<decimal> ExtendedWarrantyMonthlyRate { get; set; }
        public Nullable<long> OriginalWarrantyYearCount { get; set; }
        public string CompanyCurrency { get; set; }
        public Nullable<bool> IsSupportPlanActive { get; set; }
        /// <summary>
        /// Unlike the nullable counts above, this field cannot be empty and defaults to 0 when not
        /// set.
        /// </summary>
        public int FreeSupportPlanYearCount { get; set; }
    }
}
namespace TormeTo.Databases
{
    public class Update
    {
        public int CoreVersion { get; set; }
        public int Revision { get; set; }
    }
}
namespace TormeTo.Databases
{
    /// <summary>
    /// Describes analytics taken from face tracking.
    /// </summary>
    public  class ViewAnalytic
    {
        public long TrackingId { get; set; }
        public DateTime EnteredScene { get; set; }
        public DateTime LeftScene { get; set; }
        /// <summary>
        /// A float, kept apart from EnteredScene and LeftScene, so nothing here keeps it equal to
        /// their difference.
        /// </summary>
        public float TotalInScene { get; set; }
        
        // Engagement
        public float EngagementDuration { get; set; }
        public float HappyDuration { get; set; }
        public Boolean HasEngaged { get; set; }
        public Boolean WasHappy { get; set; }

        // Characteristics
        public Boolean HasGlasses { get; set; }
        public float Height { get; set; }

        // Location
        public string FirstLocation { get; set; }
        public string LastLocation { get; set; }

        public Guid ScheduleId { get; set; }
        public Guid PlaylistId { get; set; }
        public Guid MediaId { get; set; }
        public Guid DeviceId { get; set; }

        /// <summary>
        /// A flag on each record that marks whether it has been aggregated; nothing in this class
        /// sets it.
        /// </summary>
        public Boolean IsAggregated { get; set; }
    }
}
namespace TormeTo.Databases
{
    public class WF_UsageLog
    {
        public System.Guid GUID { get; set; }
        /// <summary>
        /// Lower-case property names map to columns with the same names.
        /// </summary>
        public string type { get; set; }
        public string name { get; set; }
        public DateTime createdDateTime { get; set; }
        /// <summary>
        /// These IDs are strings here, while ViewAnalytic stores the same four as Guid, so joining
        /// the two needs a conversion.
        /// </summary>
        public string scheduleId { get; set; }
        public string playlistId { get; set; }
        public string mediaId { get; set; }
        public string deviceId { get; set; }
    }
}
