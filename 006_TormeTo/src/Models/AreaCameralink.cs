/*
 * Entity row linking one area ID to one camera ID, keyed by ID.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
	public class AreaCameraLink
	{
		[Key]
		public long ID { get; set; }
		public long AreaId { get; set; }
		public long CameraId { get; set; }
	}
}
