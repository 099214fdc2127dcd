/*
 * One recently viewed report for a user: UserId as a plain value, the LastView time, and the
 * report's type and link strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFRecentView
    {
        [Key]
        public long ID { get; set; }
        public long UserId { get; set; }
        public DateTime LastView { get; set; }
        public string ReportType { get; set; }
        public string ReportLink { get; set; }
    }
}
