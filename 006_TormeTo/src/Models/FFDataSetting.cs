/*
 * Typed attribute string with creation, edit and deletion times and user ids; Company lists these
 * under DataSettings.
 */
using TormeTo.Helper;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class FFDataSetting
    {
        [Key]
        public long ID { get; set; }
        public virtual DataSettingType Type { get; set; }
        public string Attribute { get; set; }

        public DateTime CreatedDateTime { get; set; }
        public long CreatedUserID { get; set; }
        public DateTime EditedDateTime { get; set; }
        public long EditedUserID { get; set; }
        /// <summary>
        /// Not nullable, so a row that was never deleted holds DateTime.MinValue and zero unless
        /// these are set.
        /// </summary>
        public DateTime DeletedDateTime { get; set; }
        public long DeletedUserID { get; set; }
    }
}
