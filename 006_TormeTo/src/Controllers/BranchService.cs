using System;
using TormeTo.Models;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its caller (ActionController.ReceiptScanner): the branch look-up it opens with
    /// <c>using (new BranchService())</c>, handed on to IFFBranchService from the container.
    /// </summary>
    public class BranchService : IDisposable
    {
        private readonly IFFBranchService ffBranchService = MvcApplication.container.GetInstance<IFFBranchService>();

        public FFBranch GetBranchByBranchCode(long branchCode)
        {
            return ffBranchService.GetBranch(branchCode.ToString());
        }

        public void Dispose()
        {
        }
    }
}
