/*
 * Declares queries and changes for FFArea records and a Commit call apart from them. It also
 * declares a settings update from a parent-and-child view model that reports a bool, and a
 * per-branch AreaViewModel lookup.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAreaService
    {
        IEnumerable<FFArea> GetMany(Expression<Func<FFArea, bool>> where);

        FFArea Get(Expression<Func<FFArea, bool>> where);

        void Insert(FFArea area);

        void Update(FFArea area);

        void BulkUpdateArea(List<FFArea> area);

        /// <summary>
        /// Commit is separate from Insert, Update and BulkUpdateArea.
        /// </summary>
        void Commit();

        bool UpdateAreaSettings(FFAreaParentAndChildVMs areas);

        List<AreaViewModel> GetAreaByBranchID(long branchID);
    }
}
