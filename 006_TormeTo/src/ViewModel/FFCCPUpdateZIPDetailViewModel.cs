/*
 * Describes an uploaded update ZIP: file name, version number and string, MD5, update type, SQL
 * text, readiness text and change log.
 */
using TormeTo.Models;
using TormeTo.Helper;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCCPUpdateZIPDetailViewModel
    {
        public FFCCPUpdateZIPDetailViewModel()
        {
            // Starts UploadedDateTime at a fixed 1990 value instead of DateTime.MinValue;
            // UpdatedDateTimeString is not derived from it.
            UploadedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
        }
        public long ID { get; set; }
        public string FileName { get; set; }
        public int FileVersionNumber { get; set; }
        public string MD5 { get; set; }
        public DateTime UploadedDateTime { get; set; }
        public string UpdatedDateTimeString { get; set; }

        public string Version { get; set; }

        public string UpdateType { get; set; }

        public string SQL { get; set; }

        public string IsReady { get; set; }
        public string ChangeLog { get; set; }

    }
}
