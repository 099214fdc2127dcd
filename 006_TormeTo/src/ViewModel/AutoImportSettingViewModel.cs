/*
 * Settings for importing data from an FTP location for one company. They hold connection details,
 * a data type and frequency, and integer index fields for branch code, date time, transaction
 * quantity and transaction value. A format string is kept for the date time.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class AutoImportSettingViewModel
    {
        public long CompanyId { get; set; }

          public string FTPUserName { get; set; }
        public string FTPPassword { get; set; }
        public string FTPHost { get; set; }
        public int FTPPort { get; set; }
        public string FTPDirectory { get; set; }

        public string dataType { get; set; }
        public string frequency { get; set; }
        public int branchCodeIndex { get; set; }
        public int dateTimeIndex { get; set; }
        public string dateTimeFormat { get; set; }
        public int totalTransQtyIndex { get; set; }
        public int totalTransValueIndex { get; set; }
    }




}
