/*
 * Keyed row that pairs a TVValue string with a TVText string.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;

    public class MMCameraSettingTV
    {
        [Key]
        public long ID { get; set; }
        public string TVValue { get; set; }
        public string TVText { get; set; }
    }
}
