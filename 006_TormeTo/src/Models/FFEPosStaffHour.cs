/*
 * Stores one staff-count reading for a device Serial and a camera at a long Timestamp.
 */
namespace TormeTo.Models
{
    public class FFEPosStaffHour
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        public string Serial { get; set; }

        public long CameraId { get; set; }

        public long Timestamp { get; set; }

        public int StaffCount { get; set; }
    }
}
