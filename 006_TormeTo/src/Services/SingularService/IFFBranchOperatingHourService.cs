/*
 * Declares reads and writes for branch operating hours. Reads return either FFBranchOperatingHour
 * entities filtered by a predicate, or FFBranchOperatingHourViewModel lists for one branch id or a
 * list of branch ids.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchOperatingHourService
    {
        List<FFBranchOperatingHourViewModel> GetStoreOperatingHour(long branchId);
        List<FFBranchOperatingHourViewModel> GetStoreOperatingHours(List<long> branchIds);
        List<FFBranchOperatingHour> GetBranchOperatingHour(Expression<Func<FFBranchOperatingHour, bool>> where);
        /// <summary>
        /// Bulk creation takes a list of entities and returns void, so this call hands no generated
        /// ids back.
        /// </summary>
        void CreateBranchOperatingHourBulk(List<FFBranchOperatingHour> models);
        void DeleteBranchOperatingHours(long id);
        List<FFBranchOperatingHourViewModel> GetBranchOperatingHourByBranchId(long branchId);
        List<FFBranchOperatingHourViewModel> GetCompanyBranchOperatingHourList(List<long> branchIDList);

        void SaveFFBranchOperatingHour();
    }
}
