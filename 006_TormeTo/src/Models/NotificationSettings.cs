/*
 * Name and value pair with a database-generated Id; NotificationTriggers can point at one row
 * through NotificationSettingsId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class NotificationSettings
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
