/*
 * One row per exception type in a method on a server identified by a Guid, with first and latest
 * occurrence times and a running count.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class AllServerExceptionLog
    {
        /// <summary>
        /// The database generates ID on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ID { get; set; }
        public Guid ServerGUID { get; set; }
        public string Method { get; set; }
        public string ExceptionType { get; set; }
        public DateTime OccuredDateTime { get; set; }
        public DateTime LastOccuredDateTime { get; set; }
        public int ErrorCount { get; set; }
    }
}
