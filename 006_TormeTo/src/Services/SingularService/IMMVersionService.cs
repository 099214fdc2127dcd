/*
 * Declares MMVersion reads across all companies, by company code, or by company code with int
 * branch id, plus status updates.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMVersionService
    {
        List<MMVersion> GetAll();

        List<MMVersion> GetByCompanyCode(string companyCode);

        MMVersion GetByBranchId(string companyCode, int branchId);

        MMVersion GetVersion(string companyCode);

        /// <summary>
        /// Version defaults to 0 when omitted; this overload is scoped by branch id, the next only
        /// by company code.
        /// </summary>
        void UpdateStatus(string companyCode, int branchId, string status, double version = 0);
        void UpdateStatus(string companyCode, string status, double version = 0);
    }
}
