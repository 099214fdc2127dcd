/*
 * Setting row holding a name and a value, both nvarchar columns capped at 500 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class SystemSettings
    {
        [Key]
        [Column(TypeName = "bigint")]
        public long ID { get; set; }

        [Column(TypeName = "nvarchar")]
        [StringLength(500)]
        public string SettingName { get; set; }

        [Column(TypeName = "nvarchar")]
        [StringLength(500)]
        public string SettingValue { get; set; }
        /// <summary>
        /// Getter only, so it always returns SettingValue and cannot be assigned.
        /// </summary>
        public string ItemValue => SettingValue; // the name ConfigService readers give the value
    }
}
