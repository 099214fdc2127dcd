/*
 * Holds per-company settings for counter data output: an FTP target, a crontab schedule, file
 * naming, date and time formats, delimiters and data type. Each is-prefixed flag sits beside the
 * string fields it relates to.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class CompanyCounterSetting
    {
        /// <summary>
        /// Sets every string to empty and every flag to false, so a new row holds no null strings
        /// before it is saved. chipsetCodeType starts at zero.
        /// </summary>
        public CompanyCounterSetting()
        {
            isFTP = false;
            host = "";
            directory = "";
            username = "";
            password = "";
            isCrontab = false;
            crontabValue = "";
            isFileName = false;
            fileName = "";
            fileFormat = "";
            isDataFormat = false;
            delimiters = "";
            dataserializeoutput = "";
            fileNameDateFormat = "";
            fileNameTimeFormat = "";
            dataNameDateFormat = "";
            dataType = "";
            chipsetCodeType = 0;

        }


        /// <summary>
        /// CompanyId is both the primary key and the foreign key to Company, so each company has at
        /// most one row of these settings.
        /// </summary>
        [Key]
        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }

        public bool isFTP { get; set; }
        public string host { get; set; }
        public string directory { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public bool isCrontab { get; set; }
        public string crontabValue { get; set; }
        public bool isFileName { get; set; }
        public string fileName { get; set; }
        public string fileFormat { get; set; }
        public bool isDataFormat { get; set; }
        public string delimiters { get; set; }
        public string dataserializeoutput { get; set; }
        public string fileNameDateFormat { get; set; }
        public string fileNameTimeFormat { get; set; }
        public string dataNameDateFormat { get; set; }
        public string dataType { get; set; }
        public int chipsetCodeType { get; set; }
    }
}
