/*
 * Holds a running serial count with its prefix.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models { 
    public class SerialCounter {
		[Key]
		public long ID { get; set; }
		public long SerialCount { get; set; }
        public string Prefix { get; set; }

        /// <summary>
        /// The Timestamp attribute makes RowVersion a concurrency token. Saving a stale copy throws
        /// DbUpdateConcurrencyException instead of overwriting another update.
        /// </summary>
        [Timestamp]
        public byte[] RowVersion { get; set; }
    }
}
