/*
 * Holds the same footfall FTP login pair that CompanySettingViewModel carries, on its own.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class FtpDetails
    {
        public string FootfallFTPUsername { get; set; }
        public string FootfallFTPPassword { get; set; }
    }
}
