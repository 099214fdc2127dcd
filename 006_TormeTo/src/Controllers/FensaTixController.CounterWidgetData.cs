/*
 * Builds the JSON data for a counter widget: the companies, sites and counters the caller may see,
 * chosen by role, plus each counter's online, tuned and verified state. One role branch fills
 * companyList, branchList and branchIDList. Superadmins also get the counters not yet assigned to
 * any site. The shared code after the branches loads the counters of those sites, counts them per
 * site, gathers offline and untuned serials, and returns one page of sites beside the full lists.
 * Any exception yields a 500 JSON body with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Timers;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Security;
using LinqKit;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Counter Widget
        /// <summary>
        /// Takes paging values from the filter and returns JSON rather than a view. Roles other
        /// than superadmin, admin, demo, user or a parent-company role match no branch, so every
        /// list stays empty and TotalResult is 0.
        /// </summary>
        [HttpPost]
        public ContentResult CounterWidgetGetData(CounterManagementListFilter filter)
        {
            // Only the catch block uses this object.
            ApiResponse response = new ApiResponse();
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Raises the serializer's default length limit, so a large company, site and
                // counter payload does not make Serialize throw.
                serializer.MaxJsonLength = Int32.MaxValue;
                ContentResult result = new ContentResult();

                List<CompanyViewModel> companyList = new List<CompanyViewModel>();
                List<FFBranchViewModel> branchList = new List<FFBranchViewModel>();
                List<long> branchIDList = new List<long>();
                List<long> existingBranchIDList = new List<long>();
                List<FFCameraViewModel> counterList = new List<FFCameraViewModel>();
                List<FFCameraViewModel> findCompanyAdminCounterList = new List<FFCameraViewModel>();
                List<FFCamera> counterListModel = new List<FFCamera>();
                List<NewCounterViewModel> onlineCounterList = new List<NewCounterViewModel>();
                List<NewCounterViewModel> offlineCounterList = new List<NewCounterViewModel>();
                // Both lists start empty, so the JSON for a superadmin holds empty arrays rather
                // than nulls when no unallocated counter exists.
                NewUnallocatedCounterListViewModel unallocatedCounterList = new NewUnallocatedCounterListViewModel();
                unallocatedCounterList.OnlineCounters = new List<NewCounterViewModel>();
                unallocatedCounterList.OfflineCounters = new List<NewCounterViewModel>();
                List<FFVerificationStudyReport> verificationReportList = new List<FFVerificationStudyReport>();

                // The user's company and its parent-company check decide the role branch below and
                // the site ordering used for paging.
                var userCompany = companyService.ThisCompany(null);
                var parentCompanyResponse = companyService.CheckParentCompanyResponse(userCompany);

                // The order of the checks matters: superadmin is tested first, and a
                // parent-company caller reaches the second branch unless its role is "user".
                if (MyHelper.Role == "superadmin")
                {
                    // Superadmins see every non-deleted FensaTix company except ID 0. Each one
                    // gets a 1440-minute offline threshold.
                    companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted != true && w.ID != 0).Select(s => new CompanyViewModel
                    {
                        CompanyCode = s.CompanyCode,
                        CompanyName = s.CompanyName,
                        ID = s.ID,
                        IDString = s.ID.ToString(),
                        counterOfflineThresholdMin = 1440
                    }).OrderBy(o => o.CompanyName).ToList();
                    // IDs of the listed companies limit the site query to those companies.
                    List<long> companyIDList = companyList.Select(s => s.ID).ToList();
                    // CompanyCode on the site view model is empty when the site's company is not
                    // in companyList.
                    branchList = ffBranchService.GetBranches(w => companyIDList.Contains(w.CompanyId) && w.ID != 0 && w.IsDeleted != true).Select(s => new FFBranchViewModel
                    {
                        BranchName = s.BranchName,
                        CompanyId = s.CompanyId,
                        ID = s.ID,
                        IDString = s.ID.ToString(),
                        BranchCode = s.BranchCode,
                        CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode
                    }).OrderBy(o => o.BranchName).ThenBy(o => o.BranchCode).ToList();
                    // These site IDs choose which counters the shared code below loads.
                    branchIDList = branchList.Select(s => s.ID).ToList();
                    // Only for one specific user name, the values of two update-control entries
                    // are read as external addresses. Counters reporting from those addresses are
                    // left out of the unallocated list; for every other user the list is empty and
                    // nothing is excluded.
                    List<string> metaAndUKOfficeAddressList = MyHelper.UserName == "meta" ? updateControlService.GetUpdateControls(w => w.Control == "metaoffice.sytes.net" || w.Control == "ukoffice.sytes.net").Select(s => s.Value).ToList() : new List<string>();
                    // Unallocated counters have CompanyCode "New" and BranchId 0, and their camera
                    // type is not "pi" in any letter case. They use a fixed 1440-minute threshold
                    // for online state, and their time string uses the short day-first format.
                    counterList = ffCameraService.GetCameras(w => w.CompanyCode == "New" && w.BranchId == 0 && w.CounterCameraType.ToLower() != "pi" && !metaAndUKOfficeAddressList.Contains(w.ExternalIP)).Select(s => new FFCameraViewModel
                    {
                        CompanySerial = s.CompanySerial == null ? "" : s.CompanySerial,
                        DateUpdated = s.DateUpdated,
                        ExternalIP = s.ExternalIP,
                        ID = s.ID,
                        IsOnline = Utility.IsCounterOnline(s.LastHeartBeat, 1440),
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = Utility.ConvertToDateTime(s.LastHeartBeat),
                        LastHeartBeatDateTimeString = Utility.ConvertToDateTime(s.LastHeartBeat).ToString("dd/MM/yy HH:mm"),
                        ResellerCompanyCode = s.ResellerCompanyCode == null ? "" : s.ResellerCompanyCode,
                        Serial = s.Serial,
                        Server = s.Server,
                        CameraFirmwareVersion = s.CameraFirmwareVersion == null ? "" : s.CameraFirmwareVersion
                    }).OrderByDescending(o => o.LastHeartBeat).ToList();
                    // Online unallocated counters are grouped by server, then company serial, then
                    // oldest heartbeat first.
                    onlineCounterList = counterList.Where(w => w.IsOnline == true).Select(s => new NewCounterViewModel
                    {
                        CeilingHeight = s.CeilingHeight,
                        CompanySerial = s.CompanySerial,
                        ExternalIP = s.ExternalIP,
                        HeartBeatCount = s.HeartBeatCount,
                        ID = s.ID,
                        IsOnline = s.IsOnline,
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                        LastHeartBeatDateTimeString = s.LastHeartBeatDateTimeString,
                        ResellerCompanyCode = s.ResellerCompanyCode,
                        Serial = s.Serial,
                        Server = s.Server,
                        CameraFirmwareVersion = s.CameraFirmwareVersion
                    }).OrderBy(o => o.Server).ThenBy(o => o.CompanySerial).ThenBy(o => o.LastHeartBeatDateTime).ToList();
                    // Offline unallocated counters put the highest HeartBeatCount first, then use
                    // the same server, company serial and heartbeat order as the online list.
                    offlineCounterList = counterList.Where(w => w.IsOnline == false).Select(s => new NewCounterViewModel
                    {
                        CeilingHeight = s.CeilingHeight,
                        CompanySerial = s.CompanySerial,
                        ExternalIP = s.ExternalIP,
                        HeartBeatCount = s.HeartBeatCount,
                        ID = s.ID,
                        IsOnline = s.IsOnline,
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                        LastHeartBeatDateTimeString = s.LastHeartBeatDateTimeString,
                        ResellerCompanyCode = s.ResellerCompanyCode,
                        Serial = s.Serial,
                        Server = s.Server,
                        CameraFirmwareVersion = s.CameraFirmwareVersion
                    }).OrderByDescending(o => o.HeartBeatCount).ThenBy(o => o.Server).ThenBy(o => o.CompanySerial).ThenBy(o => o.LastHeartBeatDateTime).ToList();
                    // Only the superadmin branch fills these; the JSON sends null for this key to
                    // every other role.
                    unallocatedCounterList.OnlineCounters = onlineCounterList;
                    unallocatedCounterList.OfflineCounters = offlineCounterList;
                }
                else if (MyHelper.Role == "admin" || MyHelper.Role == "demo" || (parentCompanyResponse.IsParentCompany && MyHelper.Role != "user"))
                {
                    // A non-parent admin or demo caller sees just their own company; a parent
                    // company sees the child companies from the check.
                    List<Company> childCompanyList = !parentCompanyResponse.IsParentCompany ? new List<Company> { userCompany } : parentCompanyResponse.ChildCompanyList;
                    // counterOfflineThresholdMin is not set here, so counters of these companies
                    // use the view model's default threshold when online state is worked out.
                    companyList = childCompanyList.Select(s => new CompanyViewModel
                    {
                        CompanyCode = s.CompanyCode,
                        CompanyName = s.CompanyName,
                        ID = s.ID,
                        IDString = s.ID.ToString(),
                    }).OrderBy(o => o.CompanyName).ToList();
                    List<long> companyIDList = companyList.Select(s => s.ID).ToList();
                    branchList = ffBranchService.GetBranches(w => companyIDList.Contains(w.CompanyId) && w.ID != 0 && w.IsDeleted != true).Select(s => new FFBranchViewModel
                    {
                        BranchName = s.BranchName,
                        CompanyId = s.CompanyId,
                        ID = s.ID,
                        IDString = s.ID.ToString(),
                        BranchCode = s.BranchCode,
                        CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode
                    }).OrderBy(o => o.BranchName).ThenBy(o => o.BranchCode).ToList();
                    branchIDList = branchList.Select(s => s.ID).ToList();
                }
                else if (MyHelper.Role == "user")
                {
                    // Users see only their own FensaTix company, matched on CompanyCode.
                    companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted != true && w.ID != 0 && w.CompanyCode == MyHelper.CompanyCode).Select(s => new CompanyViewModel
                    {
                        CompanyCode = s.CompanyCode,
                        CompanyName = s.CompanyName,
                        ID = s.ID,
                        IDString = s.ID.ToString(),
                    }).OrderBy(o => o.CompanyName).ToList();
                    List<long> companyIDList = companyList.Select(s => s.ID).ToList();
                    // The user record's ID selects the sites this user was granted.
                    Models.User user = userService.GetUser(MyHelper.UserName);
                    List<FFUserAccess> userAccessedBranchList = ffUserAccessService.GetAllUserGrantedList(user.ID).ToList();
                    List<long> userAccessedBranchIDList = userAccessedBranchList.Select(s => s.BranchId).ToList();
                    // Sites come from the user's grants rather than from companyList, so a granted
                    // site of another company is listed with an empty CompanyCode.
                    branchList = ffBranchService.GetBranches(w => userAccessedBranchIDList.Contains(w.ID) && w.ID != 0 && w.IsDeleted != true).Select(s => new FFBranchViewModel
                    {
                        BranchName = s.BranchName,
                        CompanyId = s.CompanyId,
                        ID = s.ID,
                        IDString = s.ID.ToString(),
                        BranchCode = s.BranchCode,
                        CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode
                    }).OrderBy(o => o.BranchName).ThenBy(o => o.BranchCode).ToList();
                    branchIDList = branchList.Select(s => s.ID).ToList();
                }
                // Loads every counter assigned to any of the listed sites; an empty site list
                // loads none.
                counterListModel = ffCameraService.GetCameras(w => branchIDList.Contains(w.BranchId)).ToList();
                var counterIDList = counterListModel.Select(s => s.ID).ToList();
                // Only non-empty serials go into the health-check lookup, and those checks are
                // fetched once for all counters rather than per counter.
                var counterSerialList = counterListModel.Where(w => !w.Serial.IsNullOrEmpty()).Select(s => s.Serial).ToList();
                var counterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerialList.Contains(w.Serial)).ToList();
                verificationReportList = ffVerificationStudyReportService.GetVerificationReportListByCameraIDList(counterIDList);
                counterList = counterListModel.Select(s => new FFCameraViewModel
                {
                    CompanySerial = s.CompanySerial == null || s.CompanySerial.ToLower() == "null" || s.CompanySerial == "" ? "" : s.CompanySerial,
                    DateUpdated = s.DateUpdated,
                    ExternalIP = s.ExternalIP,
                    ID = s.ID,
                    BranchId = s.BranchId,
                    CameraName = s.CameraName,
                    IDString = s.ID.ToString(),
                    IsOnline = companyList.Find(f => f.CompanyCode == s.CompanyCode) != null ? Utility.IsCounterOnline(s.LastHeartBeat, companyList.Find(f => f.CompanyCode == s.CompanyCode).counterOfflineThresholdMin) : Utility.IsCounterOnline(s.LastHeartBeat, 1440),
                    LastHeartBeat = s.LastHeartBeat,
                    LastHeartBeatDateTime = Utility.ConvertToDateTime(s.LastHeartBeat),
                    LastHeartBeatDateTimeString = Utility.ConvertToDateTime(s.LastHeartBeat).ToString("yyyy-MM-dd HH:mm"),
                    ResellerCompanyCode = s.ResellerCompanyCode,
                    Serial = s.Serial,
                    Server = s.Server,
                    CameraFirmwareVersion = s.CameraFirmwareVersion,
                    IsTuned = verificationReportList.Find(f => f.FFCameraId == s.ID) != null || ffCompositeService.GetCounterTunedStatus(s.Serial, null, counterHealthCheckList),
                    IsVerified = verificationReportList.Find(f => f.FFCameraId == s.ID) != null
                }).OrderBy(o => o.CameraName).ToList();
                // Stores each site's counter count, for example 3 when three loaded counters have
                // that site's BranchId; a site without counters gets 0.
                branchList.ForEach(f => f.SiteCounterount = counterList.Where(w => w.BranchId == f.ID).Count());
                var counterSerials = counterList.Select(s => s.Serial).ToList();
                var counterHealthChecks = counterHealthCheckService.GetCounterHealthChecks(w => counterSerials.Contains(w.Serial) && w.IsCounterDisabled == false).ToList();
                // Serials of offline counters, sent so the client can flag them.
                var offlineCameraSerials = counterList.Where(s => s.IsOnline == false).Select(s => s).Select(s => s.Serial).ToList();
                // Serials of counters that are neither verified nor judged tuned.
                var untunedCameraSerials = counterList.Where(u => u.IsTuned == false).Select(u => u).Select(s => s.Serial).ToList();
                // TotalResult starts at 0 and is set to the full site count further down.
                CounterManagementListPagingViewModel result2 = new CounterManagementListPagingViewModel()
                {
                    Paging = new PagingViewModel.Paging { PageNumber = filter.PageNumber, TotalResult = 0 },
                };

                // The predicate starts as true, and the And keeps only sites with a positive ID.
                Expression<Func<FFBranchViewModel, bool>> whereClause = PredicateBuilder.New<FFBranchViewModel>(true);
                whereClause = whereClause.And(w => w.ID > 0);

                var newList = branchList.Where(whereClause.Compile()).ToList();

                // Superadmins page through sites ordered by company name, then site name; every
                // other role orders by site name. Skip and ItemPerPage come from the filter, so
                // Skip 20 with 10 items per page returns the 21st to 30th site.
                newList = MyHelper.Role == "superadmin" ? newList.AsQueryable().OrderBy(o => o.CompanyName).ThenBy(o => o.BranchName).Skip(filter.Skip).Take(filter.ItemPerPage).ToList() : (MyHelper.Role == "admin" || parentCompanyResponse.IsParentCompany ? newList.AsQueryable().OrderBy(o => o.BranchName).Skip(filter.Skip).Take(filter.ItemPerPage).ToList() : newList.AsQueryable().OrderBy(o => o.BranchName).Skip(filter.Skip).Take(filter.ItemPerPage).ToList());

                var branchIDList2 = newList.Select(s => s.ID).ToList();

                List<FFBranchViewModel> branchSortList = new List<FFBranchViewModel>();
                branchSortList = newList.AsQueryable().OrderBy(o => o.BranchName).Take(filter.ItemPerPage).ToList();

                // The total counts all listed sites, not just the current page, so the client can
                // work out the number of pages.
                result2.Paging.TotalResult = branchList.Count();

                // The full site list puts sites that have counters first, since true sorts above
                // false when ordering descending, then orders by name. The counterList key carries
                // the current page of sites.
                var newResult = new
                {
                    companyList = companyList,
                    branchList = branchList.OrderByDescending(o => o.SiteCounterount != 0).ThenBy(o => o.BranchName).ToList(),
                    unallocatedCounterList = MyHelper.Role == "superadmin" ? unallocatedCounterList : null,
                    offlineCounterList = offlineCameraSerials,
                    notTunedCounterList = untunedCameraSerials,
                    counterList = newList,
                    paging = result2.Paging
                };

                // The anonymous object is written as JSON by hand and returned with an explicit
                // JSON content type.
                result = new ContentResult
                {
                    Content = serializer.Serialize(newResult),
                    ContentType = "application/json"
                };
                return result;
            }
            catch (Exception ex)
            {
                // The 500 status is set on the HTTP response and repeated in the JSON body.
                response.Status = 500;
                // The exception details stay in response.Error; only the status and a fixed
                // message are serialized into the body.
                response.Error = ex.GetExceptionDetails();
                Response.StatusCode = 500;
                return new ContentResult
                {
                    Content = new JavaScriptSerializer().Serialize(new { Status = response.Status, Error = "An error occurred while loading data." }),
                    ContentType = "application/json"
                };
            }
        }
        #endregion
    }
}
