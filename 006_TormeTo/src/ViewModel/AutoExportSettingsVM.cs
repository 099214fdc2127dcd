using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The automate-export form as posted in JSON: the AutoExportSettings fields and the file-name and
    /// column customisation that goes to AutoExportFileCustomisation.
    /// </summary>
    public class AutoExportSettingsVM
    {
        public string FTPUserName { get; set; }
        public string FTPPassword { get; set; }
        public string FTPHost { get; set; }
        public int FTPPort { get; set; }
        public string FTPDirectory { get; set; }
        public string DataLevel { get; set; }
        public string LevelID { get; set; }
        public int Period { get; set; }
        public string DataType { get; set; }
        public string DateFormat { get; set; }
        public string TimeFormat { get; set; }
        public int Frequency { get; set; }
        public int ExportType { get; set; }
        public long userGroupID { get; set; }
        public DateTime SendTime { get; set; }
        public string exportDay { get; set; }
        public string exportFormatType { get; set; }
        public string Email { get; set; }
        public string encryptionMode { get; set; }
        public string dataConnectionType { get; set; }
        public bool toggleFtp { get; set; }
        public bool isCustomise { get; set; }
        public bool isFileNameCustomise { get; set; }
        public string customisedFileName { get; set; }
        public bool isFileColumnCustomise { get; set; }
        public string customisedFileColumn { get; set; }
        public string delimeter { get; set; }
    }
}
