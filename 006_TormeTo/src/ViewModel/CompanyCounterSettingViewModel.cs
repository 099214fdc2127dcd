/*
 * Holds a company's FTP, crontab, file-name and data-format settings as plain auto-properties with
 * no logic. ComSettinPage carries one instance of it as comCounterSettin.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CompanyCounterSettingViewModel
    {
        public long CompanyId { get; set; }
        /// <summary>
        /// Each is* flag sits before the string settings it governs, but nothing here stops those
        /// strings from being set while the flag is false.
        /// </summary>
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
        public String dataserializeoutput { get; set; }
        public string fileNameDateFormat { get; set; }
        public string dataNameDateFormat { get; set; }
        public string dataType { get; set; }
        public string fileNameTimeFormat { get; set; }

        public int chipsetCodeType { get; set; }
    }
}
