/*
 * Notification rule: a name, type, active flag and threshold, subject and body text for its
 * output, creation and update times, the cameras it covers and an optional NotificationSettings
 * row. NotificationType rows point back here through NotificationTriggersId.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class NotificationTriggers
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public string SubjectOutput { get; set; }
        public string Output { get; set; }
        public int Threshold { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// CompanyId, Level and LevelId are all nullable, so a rule need not be scoped to a company
        /// or level.
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// Uses DataRetrievalLevel, the same enum VisitorCapacity uses to say whether its id is a
        /// camera or a branch.
        /// </summary>
        public DataRetrievalLevel? Level { get; set; }
        public long? LevelId { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime UpdatedDateTime { get; set; }
        public long? NotificationSettingsId { get; set; }

        #region FK
        [ForeignKey("FFCameras_ID")]
        public virtual System.Collections.Generic.ICollection<FFCamera> FFCameras { get; set; }

        [ForeignKey("NotificationSettingsId")]
        public virtual NotificationSettings notificationSettings { get; set; }
        #endregion
    }
}
