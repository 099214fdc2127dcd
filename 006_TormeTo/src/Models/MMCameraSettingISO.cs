/*
 * Keyed row that pairs an ISOValue string with an ISOText string.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;

    public class MMCameraSettingISO
    {
        [Key]
        public long ID { get; set; }
        public string ISOValue { get; set; }
        public string ISOText { get; set; }
    }
}
