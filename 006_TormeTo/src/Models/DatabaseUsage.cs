/*
 * Per-table storage snapshot keyed by an int Id. Reserved, Used and Diff are doubles stored as
 * written, and the date is kept as text.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class DatabaseUsage
    {
        [Key]
        public int Id { get; set; }
        public string TableName { get; set; }
        public double Reserved { get; set; }
        public double Used { get; set; }
        public double Diff { get; set; }
        public String DateString { get; set; }
    }
}
