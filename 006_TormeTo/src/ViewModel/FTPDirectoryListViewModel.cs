/*
 * One FTP listing entry: a file name and its size as a long.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class FTPDirectoryListViewModel
    {
        public string FileName { get; set; }
        public long FileSize { get; set; }
    }
}
