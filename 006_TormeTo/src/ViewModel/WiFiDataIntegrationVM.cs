/*
 * Per-camera record for a branch, holding the HasFootfallNoWifi entries and the Date labels as
 * string lists.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class WiFiDataIntegrationVM
    {
        public long CameraID { get; set; }
        public string CameraName { get; set; }

        public long branchID { get; set; }

        public string BranchName { get; set; }

        public List<string> HasFootfallNoWifi { get; set; }
        public List<string> Date { get; set; }
    }
}
