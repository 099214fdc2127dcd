/*
 * Names a firmware ZIP file together with its int ReleasedForServer value.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterFirmwareReleaseVM
    {
        public string ZIPFileName { get; set; }
        public int ReleasedForServer { get; set; }
    }
}
