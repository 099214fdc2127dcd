/*
 * Groups a list of per-branch voucher rows with a list of voucher image entries; both start null.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VoucherUploadViewModel
    {
        public List<VoucherBranchesViewModel> VoucherBranchesView { get; set; }
        public List<VoucherViewModel> VoucherViewModel { get; set; }
    }
}
