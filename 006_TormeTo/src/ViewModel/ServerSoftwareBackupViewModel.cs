/*
 * Describes one backup file by name and path, its date as a DateTime and as a string, and its size
 * as text.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ServerSoftwareBackupViewModel
    {
        public string FileDateString { get; set; }
        public DateTime FileDateTime { get; set; }
        public string FileName { get; set; }
        public string FileSizeString { get; set; }
        public string FilePath { get; set; }
    }
}
