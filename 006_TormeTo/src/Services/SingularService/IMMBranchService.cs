/*
 * Declares the contract for MMBranch records. Branches are read by id, in full, by company code or
 * by predicate, and created, updated or deleted by an int id. MMCustomizationSetting reads and
 * updates are declared too, with separate save calls.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IMMBranchService
    {
        MMBranch GetBranchById(long branchid);
        IEnumerable<MMBranch> GetBranch();
        IEnumerable<MMBranch> GetCompanyCode(string copmanyCode);
        IEnumerable<MMBranch> GetMany(Expression<Func<MMBranch, bool>> where);
        /// <summary>
        /// Returns MMCustomizationSetting, not MMBranch, filtered by its own predicate.
        /// </summary>
        IEnumerable<MMCustomizationSetting> GetUpdated(Expression<Func<MMCustomizationSetting, bool>> where);
        void CreateMMBranch(MMBranch branch);
        void UpdateMMBranch(MMBranch branch);
        void UpdateMMCustomizationSetting(MMCustomizationSetting updatedBranch);
        /// <summary>
        /// Two save calls exist, this one and SaveBranch below.
        /// </summary>
        void SaveupdatedBranch();
        void SaveBranch();
        void DeleteMMBranch(int id);
        MMBranch GetItemIDFirst(long item1);
    }
}
