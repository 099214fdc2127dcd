/*
 * Wraps one branch with its video and wifi counter counts.
 */
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    public class BranchInfoViewModel
    {
        public FFBranch Branch { get; set; }
        public int VideoCounterCount { get; set; }
        public int WifiCounterCount { get; set; }
        /// <summary>
        /// These zeroes match the int defaults, and Branch stays null until a caller sets it.
        /// </summary>
        public BranchInfoViewModel()
        {
            VideoCounterCount = 0;
            WifiCounterCount = 0;
        }
    }
}
