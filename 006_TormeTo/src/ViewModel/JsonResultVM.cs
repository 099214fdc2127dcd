/*
 * Result wrapper holding a success flag, a list of FTP directory entries and an error message.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class JsonResultVM
    {
        public bool IsSuccessful { get; set; }
        public List<FTPDirectoryListViewModel> FTPDirectoryList { get; set; }
        public string errorMessage { get; set; }
    }
}
