/*
 * Declares FFBranch lookups and writes. Single branches can be fetched by predicate, id, code,
 * company id, or code and company id together. There are several list queries, and create and
 * update each come in single and bulk forms.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchService
    {
        FFBranch GetBranch(Expression<System.Func<FFBranch, bool>> where);

        FFBranch GetBranch(long branchId);

        FFBranch GetBranch(string branchCode);

        FFBranch GetBranchByCompanyId(long companyId);

        FFBranch GetBranchByBranchId(long branchId);

        FFBranch GetBranchbyBranchCodeandCompanyID(string branchCode, long companyId);

        IEnumerable<FFBranch> GetAllBranches();

        List<FFBranch> GetBranches(IEnumerable<long> ids);

        List<FFBranch> GetAllBranchCode(long companyID);

        IEnumerable<FFBranch> GetBranches(Expression<Func<FFBranch, bool>> where);
        /// <summary>
        /// The UserAccessVM parameter defaults to null, so this overload can be called with only a
        /// company id.
        /// </summary>
        IEnumerable<FFBranch> GetAllBranches(long companyId, UserAccessVM userAccess = null);

        IEnumerable<FFBranch> GetBranchesByCompanyId(long companyId);

        void CreateBranch(FFBranch model);

        void BulkCreateBranch(List<FFBranch> models);

        void UpdateBranch(FFBranch model);

        void UpdateBranchList(List<FFBranch> models);

        /// <summary>
        /// UpdateSite and CreateNewBranch return a long, while UpdateBranch and CreateBranch return
        /// void.
        /// </summary>
        long UpdateSite(FFBranch model);

        long CreateNewBranch(FFBranch model);

        void DeleteBranch(FFBranch model);
    }
}
