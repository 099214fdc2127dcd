/*
 * Holds a branch name with its voucher version, status, location and last update time, plus a
 * MagicMirrorCount integer.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VoucherBranchesViewModel
    {
        public int MagicMirrorCount { get; set; }
        public String BranchName { get; set; }
        public String VoucherVersion { get; set; }
        public String VoucherStatus { get; set; }
        public DateTime VoucherLastUpdate { get; set; }
        public String VoucherLocation { get; set; }
    }
}
