/*
 * Three entities describe a marketing tracker report for a company. The first holds the report
 * itself, with dates, budget and comparison settings. The second lists its sites as a branch plus
 * an optional area. The third records initiatives. Each entity carries its own deletion flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class MarketingTrackerReport
    {        
        [Key]
        public long ID { get; set; }
        public long companyID { get; set; }
        public string Name { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public double Budget { get; set; }
        public bool compare { get; set; }
        public DateTime creationDate { get; set; }
        /// <summary>
        /// compareTargetID is a plain long, not a nullable key, so a report that does not compare
        /// still holds a value, zero by default.
        /// </summary>
        public long compareTargetID { get; set; }
        public string comment { get; set; }
        public virtual ICollection<MarketingTrackerReportSiteList> SiteList { get; set; }
        public virtual Company company { get; set; }

        public int Initiatives { get; set; }

        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Both this class and MarketingTrackerReport carry an Initiatives count. This class links back
    /// to its report through MarketingTrackerReportID.
    /// </summary>
    public class MarketingTrackerReportInitiatives
    {
        public long ID { get; set; }
        public long MarketingTrackerReportID { get; set; }
        public int Initiatives { get; set; }
        public bool isDeleted { get; set; }
        public virtual MarketingTrackerReport MarketingTrackerReport { get; set; }
    }
    public class MarketingTrackerReportSiteList
    {
        public long ID { get; set; }
        public long MarketingTrackerReportID { get; set; }
        public long branchID { get; set; }
        /// <summary>
        /// areaID is nullable, so a site entry can name only a branch.
        /// </summary>
        public long? areaID { get; set; }
        public bool isDeleted { get; set; }
        public virtual MarketingTrackerReport MarketingTrackerReport { get; set; }
    }
}
