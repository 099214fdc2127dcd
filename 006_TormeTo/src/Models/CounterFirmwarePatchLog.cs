/*
 * Log row recording the firmware or patch version a counter serial moved to, with counter,
 * counter-local and update timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
	public class CounterFirmwarePatchLog
	{
		[Key]
		public long ID { get; set; }
		public string Serial { get; set; }

		public string UpdatedFirmwareVersionOrPatchVersion { get; set; }
		public DateTime CounterDateTime { get; set; }
		public DateTime CounterLocalDateTime { get; set; }
		public DateTime UpdatedDateTime { get; set; }
	}
}
