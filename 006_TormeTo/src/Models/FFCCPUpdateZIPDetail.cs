/*
 * Record of one uploaded ZIP file, keyed by ID, holding its file name, MD5 string, upload time,
 * update type, SQL text, readiness flag and change log, all as plain columns.
 */
using TormeTo.Enums;
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// 2019-03-04 to check in detail all uploaded zip file
    /// </summary>
    public class FFCCPUpdateZIPDetail
    {
        [Key]
        public long ID { get; set; }
        public string FileName { get; set; }
        public string MD5 { get; set; }
        public DateTime UploadedDateTime { get; set; }
        public string UpdateType { get; set; }
        public string SQL { get; set; }
        public string IsReady { get; set; }
        public string ChangeLog { get; set; }

        /// <summary>
        /// Gives UploadedDateTime a fixed early date, so a new record does not start at
        /// DateTime.MinValue.
        /// </summary>
        public FFCCPUpdateZIPDetail()
        {
            // set default date
            UploadedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
        }
    }
}
