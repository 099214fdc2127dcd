/*
 * Holds a branch name with its video version, status, location and last update time, plus a
 * MagicMirrorCount integer.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VideoBranchesViewModel
    {
        public int MagicMirrorCount { get; set; }
        public String BranchName { get; set; }
        public String VideoVersion { get; set; }
        public String VideoStatus { get; set; }
        public DateTime VideoLastUpdate { get; set; }
        public String VideoLocation { get; set; }
    }
}
