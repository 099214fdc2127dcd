/*
 * Keyed row that pairs an AVValue string with an AVText string.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;

    public class MMCameraSettingAV
    {
        [Key]
        public long ID { get; set; }
        public string AVValue { get; set; }
        public string AVText { get; set; }
    }
}
