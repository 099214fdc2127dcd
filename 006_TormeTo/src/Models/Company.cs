/*
 * Central record for a company: code and name, bool feature switches, how to reach its database (a
 * connection string or server, database name and login), and who last changed it and when. It
 * links to one setting object and to collections of cards, workspace periods, scheduled
 * notifications and data settings. It also carries deletion state, an installation pin, reseller
 * code, export count and ids for a parent, a reseller and an external partner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class Company
    {
        [Key]
        public long ID { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public bool NurseryCam { get; set; }
        public bool RetailCam { get; set; }
        public bool MagicMirror { get; set; }
        public bool FensaTix { get; set; }
        public string ConnectionString { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseUsername { get; set; }
        public string DatabasePassword { get; set; }

        // Shows mainly in admin side, keep track who have been removing/adding info
        public DateTime UpdatedDateTime { get; set; }
        /// <summary>
        /// Nullable, so UpdatedBy can be empty when no user is recorded for the last change.
        /// </summary>
        public long? UserId { get; set; }
        [ForeignKey("UserId")]
        public virtual User UpdatedBy { get; set; }


        public virtual CompanySetting Setting { get; set; }
        public virtual ICollection<CompanyCard> Cards { get; set; }
        public virtual ICollection<WorkspacePeriod> WorkspacePeriods { get; set; }
        public virtual ICollection<ScheduledNotifications> ScheduledNotifications { get; set; }

        public bool ShowOutValue { get; set; } = false;
        public string ResellerCompanyCode { get; set; }
        public string ExportCount { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Nullable, so a company that was never deleted can leave DeleteDate null.
        /// </summary>
        public DateTime? DeleteDate { get; set; }
        public string InstallationPin { get; set; }

        /// <summary>
        /// ParentCompanyId, ResellerId and OdooPartnerId are non-nullable longs, so a company
        /// without one of these holds zero rather than null.
        /// </summary>
        public long ParentCompanyId { get; set; }


        public long ResellerId { get; set; }


        public long OdooPartnerId { get; set; }
        #region FK
        public virtual ICollection<FFDataSetting> DataSettings { get; set; }
        public bool OccupancyControl { get; set; }
        #endregion
    }
}
