/*
 * Describes one scheduled import for a company. It holds FTP and SFTP connection details, a key
 * file path and its password, the data type and frequency, and how to read the incoming file: its
 * name, format type and which columns hold branch code, date and time, transaction quantity and
 * transaction value. It also keeps import times, day, status, an email address, encryption mode
 * and connection type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class AutoImportSetting
    {
        [Key]
        public long ID { get; set; }
        public long CompanyId { get; set; }
        public string FTPUserName { get; set; }
        public string FTPPassword { get; set; }
        public string FTPHost { get; set; }
        public int FTPPort { get; set; }
        public string FTPDirectory { get; set; }
        public string dataType { get; set; }
        public string frequency { get; set; }
        /// <summary>
        /// Each column is described by a pair: an int index and a string of the same base name,
        /// such as branchCodeIndex with branchCode.
        /// </summary>
        public int branchCodeIndex { get; set; }
        public string branchCode { get; set; }
        public int dateTimeIndex { get; set; }
        public string dateTime { get; set; }
        public string dateTimeFormat { get; set; }
        public int totalTransQtyIndex { get; set; }
        public string totalTransQty { get; set; }
        public int totalTransValueIndex { get; set; }
        public string totalTransValue { get; set; }
        public string fileName { get; set; }
        public DateTime ImportedDateTime { get; set; }
        public string status { get; set; }
        public DateTime ImportDateTime { get; set; }
        public string ImportDay { get; set; }
        public string Email { get; set; }
        public string encryptionMode { get; set; }
        public string dataConnectionType { get; set; }
        public string salesFileFormatType { get; set; }
        /// <summary>
        /// saleTimeIndex is a string, while the other index fields are int.
        /// </summary>
        public string saleTimeIndex { get; set; }
        /// <summary>
        /// isSftp is a string rather than a bool, and sftpPort is nullable, so a row without SFTP
        /// details can leave the port empty.
        /// </summary>
        public string isSftp{ get; set; }
        public string sftpUsername { get; set; }
        public string sftpPassword { get; set; }
        public string sftpDirectory { get; set; }
        public int? sftpPort { get; set; }
        public string sftpServer { get; set; }
        public string ppkFilePath { get; set; }
        public string ppkFilePassword { get; set; }
    }
}
