/*
 * Declares operations on FFBranchSpecialOperatingHour entities: single create, update and delete,
 * bulk create and bulk delete from entity lists, single and list lookups by predicate, and a
 * view-model listing by branch id. A final member turns a list of entries into one string.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchSpecialOperatingHourService
    {
        FFBranchSpecialOperatingHour GetBranchSpecialOperatingHour(Expression<Func<FFBranchSpecialOperatingHour, bool>> where);

        void CreateBranchSpecialOperatingHour(FFBranchSpecialOperatingHour model);

        void CreateBranchSpecialOperatingHourBulk(List<FFBranchSpecialOperatingHour> models);

        void UpdateBranchSpecialOperatingHour(FFBranchSpecialOperatingHour model);

        void DeleteBranchSpecialOperatingHour(FFBranchSpecialOperatingHour model);

        List<FFBranchSpecialOperatingHourViewModel> GetSiteSpecialOperatingHour(long branchID);

        /// <summary>
        /// This lookup returns entities filtered by a predicate, while GetSiteSpecialOperatingHour
        /// returns view models filtered by branch id.
        /// </summary>
        List<FFBranchSpecialOperatingHour> GetSiteSpecialOperatingHourList(Expression<Func<FFBranchSpecialOperatingHour, bool>> where);

        void bulkDeleteBranchSpecialOperatingHourID(List<FFBranchSpecialOperatingHour> model);

        string generateSpecialOperatingHourString(List<FFBranchSpecialOperatingHour> list);
    }
}
