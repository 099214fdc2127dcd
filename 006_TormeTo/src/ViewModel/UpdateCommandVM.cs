/*
 * Tells a server, by GUID, whether to update CP and SB, each given as an int.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class UpdateCommandVM
    {
        public string serverGUID { get; set; }
        public int shouldUpdateCP { get; set; }
        public int shouldUpdateSB { get; set; }
    }
}
