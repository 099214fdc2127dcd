/*
 * Logs one export run for a company: data type, integer frequency and status, run time, log text
 * and log location, and an export id held without a navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class AutoExportLog
    {
        [Key]
        public long ID { get; set; }
        public long CompanyId { get; set; }
        public string dataType { get; set; }
        public int frequency { get; set; }
        public DateTime ExportedDateTime { get; set; }
        public int status { get; set; }
        public string ExportLogs { get; set; }
        public string ExportLogsLocation { get; set; }
        public long AutoExportId { get; set; }
    }
}
