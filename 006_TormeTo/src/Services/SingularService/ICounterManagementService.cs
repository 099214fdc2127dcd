/*
 * Declares counter management queries: branch counters, filtered paged lists, widget counts,
 * branch lists by role and an allocation check by serial, mostly returning MethodResponse.
 */
using TormeTo.Enums;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public interface ICounterManagementService
    {
        MethodResponse GetBranchCounters(long branchid, string branchcode, string serverguid = "");
        MethodResponse GetPagedData(CounterManagementListFilter Filter, List<long> superadmincompanyIDList, string serverGUID, bool isSearch = false);
        /// <summary>
        /// getlist defaults to true and each category flag to false, so callers switch on only the
        /// categories they need.
        /// </summary>
        MethodResponse UpdateWidgetOfflineUntuned(CounterManagementListFilter filter, List<long> superadmincompanyIDList, string serverGUID, bool getlist = true, bool isOffline = false, bool isUntuned = false, bool isRMA = false, bool isOpenTicket = false, bool isSearch = false);
        MethodResponse CounterManagementBranchLists(string role,long companyid=0, bool isGetCompany=false, bool isGetBranch=false);
        Status checkCounterAllocatedOrNot(string counterSerial);
    }
}
