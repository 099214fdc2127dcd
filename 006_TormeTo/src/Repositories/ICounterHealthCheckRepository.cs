/*
 * Declares the data access behind a counter issue tracker and verification tracker, built on
 * CounterHealthCheck entities. The paged list queries hand totals back through ref parameters.
 * Filtering and ordering are offered as a separate step. Several parameterless queries return
 * verification statistics as view models, and list-based bulk update and delete handle writes.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface ICounterHealthCheckRepository : IRepository<CounterHealthCheck> //V2.1 FF-384 Issue Tracker page
    {
        List<CounterHealthCheckViewModel> GetCounterHealthCheckList(Expression<System.Func<CounterHealthCheck, bool>> where);
        /// <summary>
        /// Writes TotalCounterCount and TotalPageNumberCount back through ref, so callers must pass
        /// assigned variables. Unless overridden, filter is empty, skipItem is 0, itemPerPage is -1
        /// and sort is 0. Callers can also supply an already loaded AllCounterHealthCheckList.
        /// </summary>
        List<FFCameraViewModel> GetIssueTrackerList(Expression<System.Func<CounterHealthCheck, bool>> where, ref int TotalCounterCount, ref int TotalPageNumberCount,
                            string filter = "", int skipItem = 0, int itemPerPage = -1, int sort = 0,
                            IEnumerable<CounterHealthCheck> AllCounterHealthCheckList = null, //V2.1 FF-384 Issue Tracker page
                            bool hasSearchTerm = false,
                            GetCounterHealthCheckListParamObject IssueTrackerParam = null
                            ); //V2.1 FF-384 Issue Tracker page
        /// <summary>
        /// Reports the same two totals by ref as the issue tracker query, but returns one
        /// VerificationTrackerViewModel instead of a list.
        /// </summary>
        VerificationTrackerViewModel GetVerificationTrackerList(ref int TotalCounterCount, ref int TotalPageNumberCount, GetVerificationListParamObject VerificationTrackerParam = null);
        List<uploadedParamVM> getSelectedCol(); //FF-386b get user's selected param from inbound param
        void BulkUpdate(List<CounterHealthCheck> data); //V2.3 FF-280
        void BulkDelete(List<CounterHealthCheck> data); //V2.3 FF-280
        /// <summary>
        /// Takes the branch groups, the health-check rows, a sort value, the tracker parameters and
        /// a LastOnlineTimeFrame DateTime, and returns FFCameraViewModel rows.
        /// </summary>
        List<FFCameraViewModel> FilterAndOrderIssueTrackerList(
                                                List<ServerCompanySiteCounterGroup> TmpFilterBranchIDList,
                                                IEnumerable<CounterHealthCheck> AllCounterHealthCheckList,
                                                int sort,
                                                GetCounterHealthCheckListParamObject IssueTrackerParam,
                                                System.DateTime LastOnlineTimeFrame,
                                                bool IsGeneralFilter,
                                                bool HasSearchTerm
            ); //v2.5.3
        /// <summary>
        /// Takes a list of DynamicQueryObject filters and returns the matching CounterHealthCheck
        /// entities.
        /// </summary>
        List<CounterHealthCheck> DynamicQueryBuilder(List<DynamicQueryObject> filterList);
        List<GlobalVerificationViewModel> GetVerificationSLARawData();
        /// <summary>
        /// Returns tunerVerifiedViewModel rows, the same result type as the reverified query below.
        /// </summary>
        List<tunerVerifiedViewModel> GetVerifiedLast7Days();
        List<tunerVerifiedViewModel> GetReverifiedLast7Days();
        List<GlobalVerificationViewModel> GetUncertifiedCounter();
        List<GlobalVerificationViewModel> GetTunersOutstanding();
        /// <summary>
        /// Returns newVerificationReverificationCounterViewModel rows, the same type the
        /// reverification query below uses.
        /// </summary>
        List<newVerificationReverificationCounterViewModel> GetNewVerificationCounterLast14Days();
        List<newVerificationReverificationCounterViewModel> GetNewReverificationCounterLast14Days();
    }
}
