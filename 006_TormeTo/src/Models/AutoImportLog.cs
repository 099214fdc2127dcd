/*
 * Logs one import run for a company; unlike AutoExportLog, frequency and status are strings and
 * there is no id linking back to a setting.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class AutoImportLog
    {
        [Key]
        public long ID { get; set; }
        public long CompanyId { get; set; }
        public string dataType { get; set; }
        public string frequency { get; set; }
        public DateTime ImportedDateTime { get; set; }
        public string status { get; set; }
        public string ImportLogs { get; set; }
        public string ImportLogsLocation { get; set; }
    }
}
