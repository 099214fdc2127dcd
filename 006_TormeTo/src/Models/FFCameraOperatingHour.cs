/*
 * Stores one daily time window for a camera. Day picks the day as an int, StartTime and EndTime
 * bound the window, and CameraId links the row to FFCamera.
 */
namespace TormeTo.Models {
	public class FFCameraOperatingHour {
		[System.ComponentModel.DataAnnotations.Key]
		public long ID { get; set; }
		public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public int Day { get; set; }
        public long CameraId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
	}
}
