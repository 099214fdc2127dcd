using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// One row for each run of a background job, written when the run finishes.
    /// </summary>
    public class DatabaseJobLog
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }  //Primary Key

        /// <summary>
        /// Despite the comment above it, this holds the time the job finished, whether or not it
        /// succeeded.
        /// </summary>
        public DateTime CompletedDateTime { get; set; } // exception occurred date time

        public string ServerGuid { get; set; } //a job may run on different server if there is more than 1 LIVE environment

        public string JobName { get; set; } // job name

        public bool IsSuccessful{ get; set; } // success or not

        public string Message { get; set; } // hold error message etc.

        /// <summary>
        /// Measured in whole seconds, so a run that takes under a second is stored as 0.
        /// </summary>
        public long TimeTaken { get; set; } // time taken to complete the task in seconds 
    }
}
