/*
 * Describes a counter by branch name and code, camera name, serial number, an AddToExisting flag
 * and a branch ID.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterVM
    {
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string CameraName { get; set; }
        public string SerialNumber { get; set; }
        public bool AddToExisting { get; set; }
        public long BranchId { get; set; }
    }
}
