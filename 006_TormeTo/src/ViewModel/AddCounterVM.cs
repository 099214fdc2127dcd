/*
 * Form values for adding a counter: camera name, serial number, branch id, timezone and counter
 * camera type, all as plain settable properties.
 */
using System.Web;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class AddCounterVM
    {
        public string CameraName { get; set; }
        public string SerialNumber { get; set; }
        public long BranchId { get; set; }
        public string Timezone { get; set; }
        public string CounterCameraType { get; set; }
    }
}
