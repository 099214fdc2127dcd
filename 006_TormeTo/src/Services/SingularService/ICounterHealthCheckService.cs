/*
 * Declares the counter health check service: CRUD over CounterHealthCheck rows, on-demand creation
 * and updates from heartbeats, issue tracker syncing, exports, and paged issue and verification
 * tracker listings. Some work is asynchronous, returning Task, beside synchronous forms.
 */
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface ICounterHealthCheckService
    {

        CounterHealthCheck GetCounterHealthCheck(Expression<Func<CounterHealthCheck, bool>> where);

        IEnumerable<CounterHealthCheck> GetAllCounterHealthChecks();

        /// <summary>
        /// Returns a List, while GetAllCounterHealthChecks returns an IEnumerable over the same
        /// type.
        /// </summary>
        List<CounterHealthCheck> GetAllCounterHealthCheck();

        IEnumerable<CounterHealthCheck> GetCounterHealthChecks(Expression<Func<CounterHealthCheck, bool>> where);

        void CreateCounterHealthCheck(CounterHealthCheck model);
        void CreateCounterHealthCheckList(List<CounterHealthCheck> model);

        void UpdateCounterHealthCheck(CounterHealthCheck model);
        string ProcessSystemDetectedIssue(string detectedIssue = null);
        /// <summary>
        /// timezone is a double, so fractional offsets can be expressed; CompanyName may be
        /// omitted.
        /// </summary>
        ExportViewModel ExportIssueTrackerList(List<FFCameraViewModel> RawCounterList, double timezone, string CompanyName = null);
        void UpdateCounterHealthCheckList(List<CounterHealthCheck> model);
        /// <summary>
        /// Asynchronous twin of UpdateCounterHealthCheckList; callers must await the returned Task
        /// to know the update has finished.
        /// </summary>
        System.Threading.Tasks.Task UpdateCounterHealthCheckListAsync(List<CounterHealthCheck> modelList);
        long CreateNewCounterHealthCheck(CounterHealthCheck model);

        void DeleteCounterHealthCheck(CounterHealthCheck model);
        void DeleteCounterHealthChecks(List<CounterHealthCheck> model);
        /// <summary>
        /// Overloads GetCounterHealthChecks, matching on a collection of serial strings instead of
        /// a predicate.
        /// </summary>
        List<CounterHealthCheck> GetCounterHealthChecks(IEnumerable<string> serials);

        void CreateNewCounterHealthCheckOnDemand(FFCamera counter);
        /// <summary>
        /// The current UTC time is passed in rather than read inside, so one timestamp can be
        /// shared across several counters.
        /// </summary>
        void UpdateCounterHealthCheckOnDemand(FFCamera cam, DateTime DateTimeUTCNow, HeartBeatModel HeartBeat);
        void SyncCounterIssueTrackerCategory(CounterHealthCheck chc, long BranchID);
        Task<SyncBranchCounterIssueTrackerResponse> SyncBranchCounterIssueTrackerDetails();
        void ResetAutomatedLEDReplyMessage(long BranchID);

        List<uploadedParamVM> getSelectedCol();
        Task<UploadRemoteToggleCountingSerialListResponse> ProcessRemoteToggleCountingList(RemoteEnabledAndDisabledCountingCounterSerialList RemoteToggleCountingSerialList);

        /// <summary>
        /// TotalCounterCount and TotalPageNumberCount are ref parameters, so totals come back
        /// through them beside the returned page; skipItem defaults to 0, itemPerPage to -1, and
        /// filter to empty.
        /// </summary>
        IssueTrackerViewModel GetIssueTrackerList(ref int TotalCounterCount, ref int TotalPageNumberCount, string filter = "", int skipItem = 0, int itemPerPage = -1, int sort = 0, GetCounterHealthCheckListParamObject IssueTrackerParam = null, String CompanyCode = null, string st = null, double tmz = 0);

        string GetCounterRMAInternalRemark(FFCommission ffCommission = null);

        /// <summary>
        /// Same ref pattern as GetIssueTrackerList: both totals are written back through the ref
        /// arguments.
        /// </summary>
        VerificationTrackerViewModel GetVerificationTrackerList(ref int TotalCounterCount, ref int TotalPageNumberCount, GetVerificationListParamObject VerificationTrackerParam = null);

        CounterOperatingHourViewModel GetCounterOperatingHour(DateTime CounterLocalDateTime, string operatingHourString = null);

        CounterParamStatusViewModel ParseCounterParamStatus(string counterParamStatusString = null);

        List<CounterHealthCheck> DynamicQueryBuilder(List<DynamicQueryObject> filterList);

        /// <summary>
        /// Takes a list of serials identifying which counters' duplicated health check rows to
        /// remove.
        /// </summary>
        void RemoveDuplicatedCounterHealthCheckRow(List<string> serialList);

    }
}
