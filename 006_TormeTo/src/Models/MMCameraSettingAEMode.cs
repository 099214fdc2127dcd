/*
 * Keyed row that pairs an AEModeValue string with an AEModeText string.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;

    public class MMCameraSettingAEMode
    {
        [Key]
        public long ID { get; set; }
        public string AEModeValue { get; set; }
        public string AEModeText { get; set; }
    }
}
