/*
 * Describes one scheduled export for a company. It says where to deliver (FTP host, port,
 * directory and login with a toggleFtp switch, or an email address, plus an encryption mode and
 * connection type), what to send (data level and level id, period, data type, date and time
 * formats, format type, user group) and when (frequency, send time, export day). It also keeps the
 * status and time of the last export and when the row was last changed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class AutoExportSettings
    {
        [Key]
        public long ID { get; set; }
        public long CompanyId { get; set; }
        public string FTPUserName { get; set; }
        public string FTPPassword { get; set; }
        public string FTPHost { get; set; }
        public int FTPPort { get; set; }
        public string FTPDirectory { get; set; }
        public string DataLevel { get; set; }
        /// <summary>
        /// LevelID is a string, unlike the long ids used elsewhere in this class.
        /// </summary>
        public string LevelID { get; set; }
        public int Period { get; set; }
        public string DataType { get; set; }
        public string DateFormat { get; set; }
        public string TimeFormat { get; set; }
        public int Frequency { get; set; }
        public int LastExportStatus { get; set; }
        public DateTime LastExport { get; set; }
        public int ExportType { get; set; }
        public long userGroupID { get; set; }
        public DateTime SendTime { get; set; }
        public string exportDay { get; set; }
        public string exportFormatType { get; set; }
        public string Email { get; set; }
        public string encryptionMode { get; set; }
        public string dataConnectionType { get; set; }
        public bool toggleFtp { get; set; }
        public DateTime UpdatedDateTime { get; set; }
    }
}
