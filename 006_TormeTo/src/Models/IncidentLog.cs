/*
 * Stores a log entry uploaded from a device: serial, level, category, type, text and device type.
 * The event time and the upload time are kept separate. LogError is not mapped, so it is never
 * written to the database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class IncidentLog
    {
        [Key]
        public long ID { get; set; }
        public string Serial { get; set; }
        public string LogLevel { get; set; }
        public DateTime DateTime { get; set; }
        public string Category { get; set; }
        public string Type { get; set; }
        public string IssueLog { get; set; }
        public DateTime LogUploadedDateTime { get; set; }
        public string DeviceType { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public string LogError { get; set; }
    }
}
