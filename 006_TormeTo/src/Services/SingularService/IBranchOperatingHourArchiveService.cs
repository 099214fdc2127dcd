/*
 * Declares a bulk insert and a predicate query over FFBranchOperatingHourArchive records. It also
 * declares FFBranchOperatingHourViewModel lookups for one branch ID or a List of them.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IBranchOperatingHourArchiveService
    {
        void BulkInsert(IEnumerable<FFBranchOperatingHourArchive> archive);

        List<FFBranchOperatingHourViewModel> GetBranchOperatingHourVM(long BranchID);

        IEnumerable<FFBranchOperatingHourArchive> GetMany(Expression<Func<FFBranchOperatingHourArchive, bool>> where);

        /// <summary>
        /// This overload takes a List&lt;long&gt; where the other takes a single long; both return
        /// the same view model list type.
        /// </summary>
        List<FFBranchOperatingHourViewModel> GetBranchOperatingHourVM(List<long> BranchIDs);
    }
}
