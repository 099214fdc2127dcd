/*
 * Declares the contract for FFUserAccess records. Records are found by predicate, by user id, by
 * user name or by a list of branch ids, and can be created, updated or deleted by user id or by
 * branch id.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFUserAccessService
    {
        FFUserAccess GetUserAccess(Expression<Func<FFUserAccess, bool>> where);
        List<FFUserAccess> GetAllUserGrantedList(long userID);
        List<FFUserAccess> GetThisUserGrantedList(string userName);
        void CreateUserAccess(FFUserAccess model);
        void UpdateUserAccess(FFUserAccess model);
        void DeleteUserAccess(long userId);
        void DeleteUserAccessByBranchId(long branchId);
        /// <summary>
        /// Takes a list of branch ids, so users of several branches can be gathered in one call.
        /// </summary>
        List<FFUserAccess> GetAllUsersAllowedForThisBranchList(List<long> branchID);
    }
}
