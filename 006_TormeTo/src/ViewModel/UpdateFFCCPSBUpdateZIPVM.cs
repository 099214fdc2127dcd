/*
 * Holds a file name and an MD5 string, both starting as empty strings.
 */
using System.Web;


namespace TormeTo.ViewModel
{
    public class UpdateFFCCPSBUpdateZIPVM
    {
        public string FileName { get; set; } = "";
        public string MD5 { get; set; } = "";
    }
}
