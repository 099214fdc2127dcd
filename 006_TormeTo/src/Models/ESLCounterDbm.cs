/*
 * Entity row tying a unique ESL tag serial to a counter serial, with Dbm and a count of
 * consecutive failures.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
	public class ESLCounterDbm
	{
		public ESLCounterDbm()
		{

		}

		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public Guid Id { get; set; }

		/// <summary>
		/// The unique index makes inserting a second row with the same tag serial fail at the
		/// database.
		/// </summary>
		[MaxLength(50)]
		[Index(IsUnique = true)]
		[Required]
		public string EslTagSerial { get; set; }
		public string EslTag { get; set; }
		public string CounterSerial { get; set; } // company serial
        public string FFCamera { get; set; }
		public int Dbm { get; set; }
		public int FailCount { get; set; }

		/// <summary>
		/// Success resets FailCount, so it counts only failures since the last success.
		/// </summary>
		public void succeeded()
		{
			this.FailCount = 0;
		}

		public void failed()
		{
			this.FailCount++;
		}
	}
}
