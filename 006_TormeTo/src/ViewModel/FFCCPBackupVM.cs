/*
 * Describes one backup file by name and MD5 string, with a markedDeleteFile flag.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCCPBackupVM
    {
        public string backupFileName { get; set; }
        public string md5 { get; set; }
        public bool markedDeleteFile { get; set; }
    }
}
