using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// A stored error record; it is timestamped when the object is created, not when it is saved.
    /// </summary>
    public class ExceptionLog
    {
        public ExceptionLog() //constructor
        {
            // Uses UTC so entries from different servers can be compared; convert to local time
            // only when displaying.
            this.OccuredDateTime = DateTime.UtcNow;
        }

        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }  //Primary Key

        /// <summary>
        /// Capped at 50 characters, so longer codes fail validation.
        /// </summary>
        [MaxLength(50)]
        public string ErrorCode { get; set; } // if applicable

        public string Method { get; set; } // may hold function name or javascript file name

        public string ExceptionType { get; set; } // type of exception

        public string ExceptionDetails { get; set; } // exception or what is going on.

        public DateTime OccuredDateTime { get; set; } // exception occurred date time
    }
}
