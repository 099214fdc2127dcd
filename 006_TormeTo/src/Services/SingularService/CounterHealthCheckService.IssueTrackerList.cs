/*
 * Builds one page of the issue-tracker view of counter health checks for the caller's role, then
 * adds per-company and per-site statistics and issue-status flags to each row. The method first
 * works out whether the caller is a client, a reseller or an administrator. From that it picks a
 * scoped list of health-check records, which is then cut down to serials that exist in the camera
 * table. A repository query returns the current page, with optional text search, and fills the two
 * ref totals. Grouped summaries, built from the client's cameras or from the scoped list, are
 * looked up per row while projecting into FFCameraViewModel, and a final pass copies the newest
 * branch-level issue category and comment onto each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.ViewModel;
using MongoDB.Bson;
using TormeTo.Helper;
using System.Transactions;
using AutoMapper;
using System.DirectoryServices;
using System.Data;
using System.Globalization;
using System.Data.Common;
using LinqKit;
using System.Resources;
using System.Reflection;

namespace TormeTo.Services.SingularService
{
    public partial class CounterHealthCheckService : ICounterHealthCheckService
    {
        /// <summary>
        /// Returns an IssueTrackerViewModel holding one page of counter rows plus page and counter
        /// totals. TotalCounterCount and TotalPageNumberCount go by ref to the repository and are
        /// copied into the result, so their final values are whatever that call leaves.
        /// IssueTrackerParam must be non-null, because IsReseller, ServerCompanySite and the
        /// thresholds are read from it unguarded; a null value ends in the NullReferenceException
        /// handler with the result still unsuccessful. tmz is an hour offset added to heartbeat
        /// strings, st is a case-insensitive search term, and CompanyCode names the client company
        /// whose cameras are loaded.
        /// </summary>
        public IssueTrackerViewModel GetIssueTrackerList(
            ref int TotalCounterCount, 
            ref int TotalPageNumberCount, 
            string filter = "", 
            int skipItem = 0, 
            int itemPerPage = -1, 
            int sort = 0, 
            GetCounterHealthCheckListParamObject IssueTrackerParam = null, 
            string CompanyCode = null,
            string st = null,
            double tmz = 0
        )
        {
            // Created before the try block so that the same object is returned on every path.
            // IsSuccessful only becomes true at the end of the try, and ErrorMessage is only set
            // by the general exception handler.
            IssueTrackerViewModel result = new IssueTrackerViewModel();

            try
            {
                // A caller counts as a client when the request is not flagged as a reseller, the
                // session carries a company code, and the role is anything but superadmin. For
                // example, an admin with a company code and IsReseller false is a client, while a
                // superadmin with the same settings falls through to the reseller or administrator
                // branches below.
                bool IsClient = !IssueTrackerParam.IsReseller && !string.IsNullOrEmpty(MyHelper.CompanyCode) && MyHelper.Role != "superadmin" ? true : false;
                bool isUser = false;
                if (IsClient)
                {
                    // Within a client, only the role "user" is narrowed further. Such callers see
                    // just the branches granted to them through the user-access service, while any
                    // other client role sees every branch of the company.
                    isUser = !string.IsNullOrEmpty(MyHelper.CompanyCode) && MyHelper.Role == "user" ? true : false;
                }

                // Optional scope chosen by the caller. Its ServerGUID, CompanyID and BranchID
                // decide which of the cascading health-check queries below runs; a zero ID or
                // empty GUID leaves that level unnarrowed.
                var ServerCompanySite = IssueTrackerParam.ServerCompanySite;
                // Per-company offline threshold in hours. Where a company has an hcHourThreshold
                // above zero, it replaces the 24-hour default both in the client offline counts
                // and in the IsOnline minutes passed per row. For example, a threshold of 6 makes
                // a client counter offline after 6 hours and gives IsOnline 360 minutes, while 0
                // or a missing setting falls back to 24 hours and 1440 minutes.
                var counterOfflineThreshold = companySettingService.GetAllCompanySettings().Select(s => new { s.CompanyId, s.hcHourThreshold }).ToList();
                int hourDiffdefault = 24;
                // Fixed 24-hour cut-off, independent of any company threshold, used by the
                // has-offline site flags, the non-client offline counts and the FFC-side to-action
                // filters. A heartbeat 25 hours old is before this value and counts as offline;
                // one 23 hours old does not.
                DateTime LastOnlineTimeFrame = DateTime.UtcNow.AddHours(hourDiffdefault * -1);
                DateTime currentDateTime = DateTime.UtcNow;
                // 8 JULY 2018
                DateTime NewRecentHealthCheckReleaseDateTime = new DateTime(2018, 07, 08, 0, 0, 0); 
                // Final rows returned in result.CounterList; filled only by the projection, after
                // all lookups have been built.
                List<FFCameraViewModel> CounterHealthCheckList = new List<FFCameraViewModel>();
                // All qualifying cameras of the client company, enriched from health-check
                // records. It is used only on the client path, where it is the source of every
                // company and site summary, so those summaries cover the whole company rather than
                // the current page.
                List<FFCameraViewModel> FFCameraList = new List<FFCameraViewModel>();
                List<FFVerificationStudyReport> VerificationReportList = new List<FFVerificationStudyReport>();
                List<CounterHealthCheck> CounterHealthCheckListForClient = new List<CounterHealthCheck>();
                // Serials of the client's cameras. It stays empty for non-clients, and every query
                // that filters on it sits inside a client branch.
                List<string> SerialList = new List<string>();
                List<long> FFCameraIDList = new List<long>();
                // Left as a blank Company for non-clients. On the client path its ID is stamped
                // onto every camera, so all client groupings by CompanyID share that single value.
                Company ClientCompany = new Company();
                // Loaded only for client users. UserAccessBranchIDList then holds the BranchId of
                // each granted entry, and for everyone else it stays an empty list, so the
                // Contains filters never see null.
                User UserModel = isUser ? userService.GetUser(MyHelper.UserName) : null;
                List<long> UserAccessBranchIDList = UserModel != null ? ffUserAccessService.GetAllUserGrantedList(UserModel.ID).Select(s => s.BranchId).ToList() : new List<long>();
                if (IsClient)
                {
                    // The company is looked up by the CompanyCode argument, and the same argument
                    // filters the cameras, so the CompanyID stamped on each camera is that
                    // company's ID.
                    ClientCompany = companyService.GetCompany(CompanyCode);
                    // A camera qualifies when it belongs to the company, has a non-zero BranchId
                    // and a serial, and its lower-cased serial does not contain "fake". For a
                    // client user the BranchId must also be in the granted list, so a user granted
                    // branches 3 and 7 sees only cameras at those two branches.
                    FFCameraList = !isUser ? Mapper.Map<List<FFCameraViewModel>>(ffCameraService.GetCameras(w => w.CompanyCode == CompanyCode && w.BranchId != 0 && w.Serial != null && !w.Serial.ToLower().Contains("fake")).ToList()) : Mapper.Map<List<FFCameraViewModel>>(ffCameraService.GetCameras(w => w.CompanyCode == CompanyCode && w.BranchId != 0 && w.Serial != null && !w.Serial.ToLower().Contains("fake") && UserAccessBranchIDList.Contains(w.BranchId)).ToList());
                    // IDs feed the verification-report query and serials feed the health-check
                    // queries; both lists hold one entry per camera, duplicates included.
                    FFCameraIDList = FFCameraList.Select(s => s.ID).ToList();
                    SerialList = FFCameraList.Select(s => s.Serial).ToList();
                    // Verification reports for all camera IDs are fetched in one query and matched
                    // to each camera in memory below, instead of being queried once per camera.
                    VerificationReportList = ffVerificationStudyReportService.GetVerificationStudyReports(w => FFCameraIDList.Contains(w.FFCameraId)).ToList();
                    // Health-check records for the same serials, again limited to granted branches
                    // for users; these feed the per-camera merge in the loop that follows.
                    CounterHealthCheckListForClient = !isUser ? GetCounterHealthChecks(w => SerialList.Contains(w.Serial)).ToList() : GetCounterHealthChecks(w => SerialList.Contains(w.Serial) && UserAccessBranchIDList.Contains(w.BranchID)).ToList();

                    // Copies health-check state onto each client camera in place. Find takes the
                    // first record with the camera's serial, so when several records share a
                    // serial only that first one is used. When none exists, LastHeartBeat and the
                    // issue fields keep the camera's own values and Verification_StartDateTime
                    // falls back to Utility.DefaultDateTime().
                    FFCameraList.ForEach(x =>
                    {
                        // Get CounterHealthCheckListForClient
                        CounterHealthCheck curCounterHC = CounterHealthCheckListForClient.Find(f => f.Serial == x.Serial);

                        // Get VerificationReportList
                        List<FFVerificationStudyReport> curVerificationReportList = VerificationReportList.Where(w => w.FFCameraId == x.ID).OrderByDescending(o => o.Timestamp).ToList();
                        // Reports are ordered newest first by Timestamp, so First is the latest
                        // report for this camera, or null when it has none.
                        FFVerificationStudyReport curVerificationReport = curVerificationReportList.Count > 0 ? curVerificationReportList.First() : null;

                        x.CompanyID = ClientCompany.ID;
                        // Because && binds tighter than the conditional operator, the camera is
                        // verified when a record exists, its UsageType contains "|zone|", a report
                        // exists, and the latest report's time is after AllocationDateTime;
                        // otherwise it falls back to the record's own IsVerified. For example, a
                        // zone counter allocated on day 10 with its latest report on day 12 is
                        // verified even if IsVerified is false, while one whose latest report is
                        // on day 8 needs IsVerified true.
                        x.IsVerified = curCounterHC != null && (curCounterHC.UsageType ?? "").Contains("|zone|") && curVerificationReport != null && Utility.ConvertToDateTime(curVerificationReport.Timestamp) > curCounterHC.AllocationDateTime ? true : !VariableExtension.IsNull(curCounterHC) && curCounterHC.IsVerified ? true : false;
                        x.Verification_StartDateTime = curCounterHC != null ? curCounterHC.Verification_StartDateTime : Utility.DefaultDateTime();
                        // LastHeartBeat is held as a timestamp here, so the record's DateTime is
                        // converted. The client offline grouping, the per-row IsOnline flag and
                        // the heartbeat string later read this converted value back.
                        x.LastHeartBeat = curCounterHC != null ? Utility.ConvertToTimestamp(curCounterHC.LastHeartBeatDateTime) : x.LastHeartBeat;
                        x.CustomerDataIssueCategory = curCounterHC != null ? curCounterHC.CustomerDataIssueCategory : x.CustomerDataIssueCategory;
                        x.CustomerDataIssueComment = curCounterHC != null ? curCounterHC.CustomerDataIssueComment : x.CustomerDataIssueComment;
                        x.CustomerDataIssueCommentTimestamp = curCounterHC != null ? curCounterHC.CustomerDataIssueCommentTimestamp : x.CustomerDataIssueCommentTimestamp;
                        x.FFCDataIssueCategory = curCounterHC != null ? curCounterHC.FFCDataIssueCategory : x.FFCDataIssueCategory;
                        x.FFCDataIssueComment = curCounterHC != null ? curCounterHC.FFCDataIssueComment : x.FFCDataIssueComment;
                        x.FFCDataIssueCommentTimestamp = curCounterHC != null ? curCounterHC.FFCDataIssueCommentTimestamp : x.FFCDataIssueCommentTimestamp;
                    });
                }

                // Scoped list of health-check records that drives the non-client summaries and is
                // passed to the page query. Each branch below chooses it from the caller kind and
                // from how much of ServerCompanySite is filled in.
                List<CounterHealthCheck> CounterHealthCheckList2;
                if (IsClient)
                {
                    // Clients reuse the serial list built above, narrowed to one branch when the
                    // scope names a non-zero BranchID; a CompanyID or ServerGUID in the scope is
                    // not consulted here.
                    CounterHealthCheckList2 = ServerCompanySite != null && ServerCompanySite.BranchID != 0 ? GetCounterHealthChecks(w => w.BranchID == ServerCompanySite.BranchID && SerialList.Contains(w.Serial)).ToList() : GetCounterHealthChecks(w => SerialList.Contains(w.Serial)).ToList();
                }
                else if (IssueTrackerParam.IsReseller && IssueTrackerParam.UserName != "meta")
                {
                    // Resellers (other than request user name "meta") always filter on their
                    // ResellerID, require a serial, and drop records whose company code is null,
                    // "new" or "rma1234" (compared lower-cased). The chain then narrows by scope.
                    // GUID plus company plus branch matches one site, GUID plus company takes
                    // every non-zero branch, and GUID alone takes every non-zero company and
                    // branch on that server. An empty GUID, a null scope, or a branch without a
                    // company falls to the last query, which covers the whole reseller.
                    CounterHealthCheckList2 = ServerCompanySite != null && !string.IsNullOrEmpty(ServerCompanySite.ServerGUID) && ServerCompanySite.CompanyID != 0 && ServerCompanySite.BranchID != 0 ? GetCounterHealthChecks(w => w.ResellerID == IssueTrackerParam.ResellerID &&
                                                                                                                                                                                                                w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                                                                                                                                                w.Serial != null && w.ServerGUID == ServerCompanySite.ServerGUID && w.CompanyID == ServerCompanySite.CompanyID && w.BranchID == ServerCompanySite.BranchID).ToList() :
                                                             ServerCompanySite != null && !string.IsNullOrEmpty(ServerCompanySite.ServerGUID) && ServerCompanySite.CompanyID != 0 && ServerCompanySite.BranchID == 0 ? 
                                                                GetCounterHealthChecks(w => w.ResellerID == IssueTrackerParam.ResellerID &&
                                                                                            w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                            w.Serial != null && w.ServerGUID == ServerCompanySite.ServerGUID && w.CompanyID == ServerCompanySite.CompanyID && w.BranchID != 0).ToList() :
                                                             ServerCompanySite != null && !string.IsNullOrEmpty(ServerCompanySite.ServerGUID) && ServerCompanySite.CompanyID == 0 && ServerCompanySite.BranchID == 0 ?
                                                                GetCounterHealthChecks(w => w.ResellerID == IssueTrackerParam.ResellerID &&
                                                                                            w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                            w.Serial != null && w.ServerGUID == ServerCompanySite.ServerGUID && w.CompanyID != 0 && w.BranchID != 0).ToList() : 
                                                                GetCounterHealthChecks(w => w.ResellerID == IssueTrackerParam.ResellerID && 
                                                                                            w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                            w.Serial != null && w.CompanyID != 0 && w.BranchID != 0).ToList();
                }
                else
                {
                    // Callers whose session or request user name is "meta" get the same scope
                    // cascade as resellers but without the ResellerID filter, so records from
                    // every reseller are eligible.
                    if (MyHelper.UserName == "meta" || IssueTrackerParam.UserName == "meta")
                    {
                        // The final fallback here applies when ServerCompanySite is null, has an
                        // empty ServerGUID, or names a branch without a company. It additionally
                        // requires a non-null ServerGUID and non-zero CompanyID and BranchID on
                        // each record.
                        CounterHealthCheckList2 = ServerCompanySite != null && !string.IsNullOrEmpty(ServerCompanySite.ServerGUID) && ServerCompanySite.CompanyID != 0 && ServerCompanySite.BranchID != 0 ? GetCounterHealthChecks(w =>
                                                                                                                                                                                                                w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                                                                                                                                                w.Serial != null && w.ServerGUID == ServerCompanySite.ServerGUID && w.CompanyID == ServerCompanySite.CompanyID && w.BranchID == ServerCompanySite.BranchID).ToList() :
                                                                                                                                                             ServerCompanySite != null && !string.IsNullOrEmpty(ServerCompanySite.ServerGUID) && ServerCompanySite.CompanyID != 0 && ServerCompanySite.BranchID == 0 ?
                                                                                                                                                                GetCounterHealthChecks(w =>
                                                                                                                                                                                            w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                                                                                                                            w.Serial != null && w.ServerGUID == ServerCompanySite.ServerGUID && w.CompanyID == ServerCompanySite.CompanyID && w.BranchID != 0).ToList() :
                                                                                                                                                             ServerCompanySite != null && !string.IsNullOrEmpty(ServerCompanySite.ServerGUID) && ServerCompanySite.CompanyID == 0 && ServerCompanySite.BranchID == 0 ?
                                                                                                                                                                GetCounterHealthChecks(w =>
                                                                                                                                                                                            w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                                                                                                                            w.Serial != null && w.ServerGUID == ServerCompanySite.ServerGUID && w.CompanyID != 0 && w.BranchID != 0).ToList() :
                                                                                                                                                                GetCounterHealthChecks(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).ToList();
                    }
                    else
                    {
                        // Other administrators are scoped by company and branch only, and
                        // ServerGUID matters only in the last query, which requires it to be
                        // non-null. For example, CompanyID 5 with BranchID 0 returns all non-zero
                        // branches of company 5, while a null scope, or BranchID 2 with CompanyID
                        // 0, returns every qualifying record.
                        CounterHealthCheckList2 = ServerCompanySite != null && ServerCompanySite.CompanyID != 0 && ServerCompanySite.BranchID != 0 ? 
                                                                                                                GetCounterHealthChecks(w => 
                                                                                                                                            w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                                                                            w.Serial != null && w.CompanyID == ServerCompanySite.CompanyID && w.BranchID == ServerCompanySite.BranchID).ToList() :
                                                 ServerCompanySite != null && ServerCompanySite.CompanyID != 0 && ServerCompanySite.BranchID == 0 ?
                                                          GetCounterHealthChecks(w =>
                                                                                      w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                      w.Serial != null && w.CompanyID == ServerCompanySite.CompanyID && w.BranchID != 0).ToList() :
                                                 ServerCompanySite != null && ServerCompanySite.CompanyID == 0 && ServerCompanySite.BranchID == 0 ?
                                                          GetCounterHealthChecks(w =>
                                                                                      w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                      w.Serial != null && w.CompanyID != 0 && w.BranchID != 0).ToList() :
                                                          GetCounterHealthChecks(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).ToList();
                    }
                }

                // The health-check serials are checked against the camera table in one query. Only
                // ID and Serial are kept from each camera, since the projection needs just an
                // ID-by-serial lookup.
                List<string> TmpCounterHealthCheckSerialList = CounterHealthCheckList2.Select(s => s.Serial).ToList();
                List<FFCamera> TmpFFCameraList = ffCameraService.GetCameras(w => TmpCounterHealthCheckSerialList.Contains(w.Serial)).Select(s => new FFCamera() { ID = s.ID, Serial = s.Serial }).ToList();
                List<string> FFCameraListSerialList = TmpFFCameraList.Select(s => s.Serial).ToList();

                List<string> NotInFFCameraTableCounterSerialList = CounterHealthCheckList2.Where(w => !FFCameraListSerialList.Contains(w.Serial)).Select(s => s.Serial).ToList();
                // Built from the fetched cameras, so it holds the serials that appear both in the
                // health-check list and in the camera table; a serial shared by several cameras
                // appears once per camera.
                List<string> InFFCameraTableCounterSerialList = TmpFFCameraList.Where(w => TmpCounterHealthCheckSerialList.Contains(w.Serial)).Select(s => s.Serial).ToList();
                // From here on, the scoped list holds only records whose serial has a camera row.
                // A health-check record without a matching camera is therefore dropped from every
                // non-client summary and, through the page filter below, from the returned rows.
                CounterHealthCheckList2 = CounterHealthCheckList2.Where(w => InFFCameraTableCounterSerialList.Contains(w.Serial)).ToList();


                // The page of rows returned by the repository. Every branch below passes the same
                // paging arguments, sort, scoped list and IssueTrackerParam. The branches differ
                // only in the predicate and in the boolean flag, which is true for searches and
                // false otherwise.
                List<FFCameraViewModel> TmpCounterHealthCheckList = new List<FFCameraViewModel>();
                

                // The search term is lower-cased once, and each candidate field is lower-cased
                // before Contains, so matching ignores case. Null fields are treated as empty, so
                // they never match a non-empty term. A null or empty st skips searching entirely.
                st = !string.IsNullOrEmpty(st) ? st.ToLower() : "";
                if (st != "")
                {
                    if (IsClient)
                    {
                        // Client search is limited to the client's serials and matches the term in
                        // any of twelve text columns. For example, st "north" matches a BranchName
                        // "North Mall" or a CameraName "northgate-1".
                        TmpCounterHealthCheckList = counterHealthCheckRepository.GetIssueTrackerList(w => SerialList.Contains(w.Serial) && 
                        (
                            (w.CompanyCode ?? "").ToLower().Contains(st) ||
                            (w.CompanyName ?? "").ToLower().Contains(st) ||
                            (w.BranchCode ?? "").ToLower().Contains(st) ||
                            (w.BranchName ?? "").ToLower().Contains(st) ||
                            (w.CustomerDataIssueCategory ?? "").ToLower().Contains(st) ||
                            (w.FFCDataIssueCategory ?? "").ToLower().Contains(st) ||
                            (w.FFCDataIssueComment ?? "").ToLower().Contains(st) ||
                            (w.CameraName ?? "").ToLower().Contains(st) ||
                            (w.Serial ?? "").ToLower().Contains(st) ||
                            (w.CompanySerial ?? "").ToLower().Contains(st) ||
                            (w.Server ?? "").ToLower().Contains(st) ||
                            (w.CameraFirmwareVersion ?? "").ToLower().Contains(st))
                            , ref TotalCounterCount, ref TotalPageNumberCount, filter, skipItem, itemPerPage, sort,
                            CounterHealthCheckList2, true, IssueTrackerParam).ToList();
                    }
                    else if (IssueTrackerParam.IsReseller && IssueTrackerParam.UserName != "meta")
                    {
                        // Reseller search uses the same twelve columns but scopes by ResellerID.
                        // Its predicate carries no company-code, branch or company conditions of
                        // its own.
                        TmpCounterHealthCheckList = counterHealthCheckRepository.GetIssueTrackerList(w => w.ResellerID == IssueTrackerParam.ResellerID &&
                                                                                                                           ((w.CompanyCode ?? "").ToLower().Contains(st) ||
                        (w.CompanyName ?? "").ToLower().Contains(st) ||
                        (w.BranchCode ?? "").ToLower().Contains(st) ||
                        (w.BranchName ?? "").ToLower().Contains(st) ||
                        (w.CustomerDataIssueCategory ?? "").ToLower().Contains(st) ||
                        (w.FFCDataIssueCategory ?? "").ToLower().Contains(st) ||
                        (w.FFCDataIssueComment ?? "").ToLower().Contains(st) ||
                        (w.CameraName ?? "").ToLower().Contains(st) ||
                        (w.Serial ?? "").ToLower().Contains(st) ||
                        (w.CompanySerial ?? "").ToLower().Contains(st) ||
                        (w.Server ?? "").ToLower().Contains(st) ||
                        (w.CameraFirmwareVersion ?? "").ToLower().Contains(st))
                        , ref TotalCounterCount, ref TotalPageNumberCount, filter, skipItem, itemPerPage, sort,
                        CounterHealthCheckList2, true, IssueTrackerParam).ToList();
                    }
                    else
                    {
                        // Every other non-client caller uses this search. It excludes the "new"
                        // and "rma1234" company codes and rows with zero IDs, a null serial or a
                        // null ServerGUID. It also matches ProactiveInternalNote, so internal
                        // notes are searchable only in this branch.
                        TmpCounterHealthCheckList = counterHealthCheckRepository.GetIssueTrackerList(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0 && ((w.CompanyCode ?? "").ToLower().Contains(st) ||
                        (w.CompanyName ?? "").ToLower().Contains(st) ||
                        (w.BranchCode ?? "").ToLower().Contains(st) ||
                        (w.BranchName ?? "").ToLower().Contains(st) ||
                        (w.CustomerDataIssueCategory ?? "").ToLower().Contains(st) ||
                        (w.FFCDataIssueCategory ?? "").ToLower().Contains(st) ||
                        (w.FFCDataIssueComment ?? "").ToLower().Contains(st) ||
                        (w.CameraName ?? "").ToLower().Contains(st) ||
                        (w.Serial ?? "").ToLower().Contains(st) ||
                        (w.CompanySerial ?? "").ToLower().Contains(st) ||
                        (w.Server ?? "").ToLower().Contains(st) ||
                        (w.CameraFirmwareVersion ?? "").ToLower().Contains(st) ||
                        (w.ProactiveInternalNote ?? "").ToLower().Contains(st))
                        , ref TotalCounterCount, ref TotalPageNumberCount, filter, skipItem, itemPerPage, sort,
                        CounterHealthCheckList2, true, IssueTrackerParam).ToList();
                    }
                }
                else
                {
                    // Without a search term the same three caller kinds apply, each keeping only
                    // rows with non-zero BranchID and CompanyID; clients still match on their own
                    // serials.
                    if (IsClient)
                    {                                
                        TmpCounterHealthCheckList = counterHealthCheckRepository.GetIssueTrackerList(w => SerialList.Contains(w.Serial) && w.BranchID != 0 && w.CompanyID != 0,
                            ref TotalCounterCount, ref TotalPageNumberCount, filter, skipItem, itemPerPage, sort,
                            CounterHealthCheckList2, false, IssueTrackerParam).ToList();
                    }
                    else if (IssueTrackerParam.IsReseller && IssueTrackerParam.UserName != "meta")
                    {
                        // Reseller rows need only their ResellerID and non-zero IDs in this
                        // predicate, while the scoped list passed alongside carries the
                        // company-code exclusions applied earlier.
                        TmpCounterHealthCheckList = counterHealthCheckRepository.GetIssueTrackerList(w => w.ResellerID == IssueTrackerParam.ResellerID &&
                                                                                                                           w.BranchID != 0 && w.CompanyID != 0,
                            ref TotalCounterCount, ref TotalPageNumberCount, filter, skipItem, itemPerPage, sort,
                            CounterHealthCheckList2, false, IssueTrackerParam).ToList();
                    }
                    else
                    {
                        // The administrator predicate repeats the exclusions used for the scoped
                        // list, so rows with a "new" or "rma1234" company code, a null serial or a
                        // null ServerGUID do not reach the page through it.
                        TmpCounterHealthCheckList = counterHealthCheckRepository.GetIssueTrackerList(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" &&
                                                                                                    w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0,
                            ref TotalCounterCount, ref TotalPageNumberCount, filter, skipItem, itemPerPage, sort,
                            CounterHealthCheckList2, false, IssueTrackerParam).ToList();
                    }
                }



                // Lookup tables read per row during the projection. On the client path they are
                // keyed by CompanyID (plus BranchID for site-level lists) and built from every
                // client camera. On other paths they are also keyed by ServerGUID and built from
                // the scoped list, so the same company under two servers gives two separate
                // entries.
                List<ServerCompanySiteCounterGroup> GroupedCompanyCounterList = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanyOfflineCounterList = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanyUnverifiedCounterList = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList_Counter = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList_Unverified = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList_HasOffline = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList_ExpectedSLADate = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList_TotalRaisedIssue = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList_FensaTixToAction = new List<ServerCompanySiteCounterGroup>();
                List<ServerCompanySiteCounterGroup> GroupedCompanySiteList_CustomerToAction = new List<ServerCompanySiteCounterGroup>();
                 
                

                if (IsClient)
                {
                    // Counter count per company. With one stamped CompanyID this is just the
                    // number of client cameras; for example, 40 cameras give one entry with
                    // CounterCount 40.
                    GroupedCompanyCounterList = FFCameraList.GroupBy(g => new { g.CompanyID }).Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, CounterCount = s.Count() }).OrderBy(o => o.CompanyID).ToList();
                    // A camera is offline when its LastHeartBeat is older than the company's
                    // hcHourThreshold hours, or older than 24 hours when the company has no
                    // setting or a threshold of zero or less. For example, a threshold of 48
                    // counts a camera last seen 30 hours ago as online, while the default would
                    // count it as offline.
                    GroupedCompanyOfflineCounterList = FFCameraList.Where(w => Utility.ConvertToDateTime(w.LastHeartBeat) < DateTime.UtcNow.AddHours(
                                                                                                                                                        counterOfflineThreshold.Find(f => f.CompanyId == w.CompanyID) != null ? 
                                                                                                                                                            counterOfflineThreshold.Find(f => f.CompanyId == w.CompanyID).hcHourThreshold > 0 ? 
                                                                                                                                                                counterOfflineThreshold.Find(f => f.CompanyId == w.CompanyID).hcHourThreshold * -1 : 
                                                                                                                                                            -24 : 
                                                                                                                                                        -24)).
                                                   GroupBy(g => new { g.CompanyID }).
                                                   Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, CounterCount = s.Count() }).OrderBy(o => o.CompanyID).ToList();
                    // Counts unverified counters whose CounterCameraType, lower-cased, is exactly
                    // "3dpi" or "pi"; other camera types never add to this count, whatever their
                    // IsVerified value.
                    GroupedCompanyUnverifiedCounterList = FFCameraList.Where(w => (w.CounterCameraType.ToLower() == "3dpi" || w.CounterCameraType.ToLower() == "pi") && !w.IsVerified).
                                                                        GroupBy(g => new { g.CompanyID }).
                                                                        Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, CounterCount = s.Count() }).OrderBy(o => o.CompanyID).ToList();
                    // SiteCount is the number of distinct BranchId values per company; for
                    // example, cameras at branches 1, 1, 2 and 5 give 3.
                    GroupedCompanySiteList = FFCameraList.GroupBy(g => new { g.CompanyID }).Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchId).Distinct().Count() }).OrderBy(o => o.CompanyID).ToList();
                    // Per branch, CounterCount counts distinct serials, so two camera rows with
                    // the same serial at one branch count once.
                    GroupedCompanySiteList_Counter = FFCameraList.GroupBy(g => new { g.CompanyID, g.BranchId }).Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, BranchID = s.FirstOrDefault().BranchId, CounterCount = s.Select(v => v.Serial).Distinct().Count() }).OrderBy(o => o.CompanyID).ToList();
                    // A site is verified only when none of its counters is unverified; a single
                    // unverified counter makes IsSiteVerified false for every row of that branch.
                    GroupedCompanySiteList_Unverified = FFCameraList.GroupBy(g => new { g.CompanyID, g.BranchId }).Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, BranchID = s.FirstOrDefault().BranchId, IsSiteVerified = s.Any(a => !a.IsVerified) ? false : true }).OrderBy(o => o.CompanyID).ToList();
                    // Uses the fixed 24-hour cut-off rather than the company threshold. A site can
                    // therefore be flagged as having an offline counter even when the company
                    // offline count uses a longer threshold.
                    GroupedCompanySiteList_HasOffline = FFCameraList.GroupBy(g => new { g.CompanyID, g.BranchId }).Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, BranchID = s.FirstOrDefault().BranchId, IsSiteHasOfflineCounter = s.Any(a => Utility.ConvertToDateTime(a.LastHeartBeat) < LastOnlineTimeFrame) ? true : false }).OrderBy(o => o.CompanyID).ToList();
                    // Sorting by Verification_StartDateTime descending before grouping puts the
                    // latest start time first in each branch group, since grouping keeps the
                    // source order. That time later becomes the base of ExpectedSLADateTime.
                    GroupedCompanySiteList_ExpectedSLADate = FFCameraList.OrderBy(o => o.CompanyID).
                                                                                                            ThenBy(o => o.BranchId).
                                                                                                            ThenByDescending(o => o.Verification_StartDateTime).
                                                                                                            GroupBy(g => new { g.CompanyID, g.BranchId }).
                                                                                                            Select(s => new ServerCompanySiteCounterGroup()
                                                                                                            {
                                                                                                                CompanyID = s.FirstOrDefault().CompanyID,
                                                                                                                BranchID = s.FirstOrDefault().BranchId,
                                                                                                                ExpectedSLADateTime = s.FirstOrDefault().Verification_StartDateTime
                                                                                                            }).ToList();
                    // Counts distinct branches per company with at least one raised customer
                    // issue, meaning a CustomerDataIssueCategory containing "NOT ACCURATE",
                    // "MISSING DATA", "SALES CONVERSION ISSUE" or "OTHERS". Matching is
                    // case-sensitive. The trailing non-empty test binds only to the "OTHERS"
                    // clause, because && groups before ||.
                    GroupedCompanySiteList_TotalRaisedIssue = FFCameraList.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchId != 0 && w.Serial != null && w.CompanyID != 0 &&
                                                                                                ((w.CustomerDataIssueCategory ?? "").Contains("NOT ACCURATE") ||
                                                                                                (w.CustomerDataIssueCategory ?? "").Contains("MISSING DATA") ||
                                                                                                (w.CustomerDataIssueCategory ?? "").Contains("SALES CONVERSION ISSUE") ||
                                                                                                (w.CustomerDataIssueCategory ?? "").Contains("OTHERS") && !string.IsNullOrEmpty(w.CustomerDataIssueCategory))).
                                                                                          GroupBy(g => new { g.CompanyID }).
                                                                                          Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchId).Distinct().Count() }).ToList();
                    // Counts distinct branches whose counters were heard from within 24 hours and
                    // that wait on the FFC side. That is when the customer commented after FFC on
                    // a case not containing "CLOSE CASE", when FFC is marked "FFC INVESTIGATING",
                    // or when FFC has not categorised the customer's issue at all. For example, a
                    // customer comment at time 200 and an FFC comment at 150, with customer
                    // category "MISSING DATA", qualifies.
                    GroupedCompanySiteList_FensaTixToAction = FFCameraList.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchId != 0 && w.Serial != null && w.CompanyID != 0 &&
                                                                                                    Utility.ConvertToDateTime(w.LastHeartBeat) >= LastOnlineTimeFrame &&
                                                                                                   (w.FFCDataIssueCommentTimestamp < w.CustomerDataIssueCommentTimestamp && !string.IsNullOrEmpty(w.CustomerDataIssueCategory) &&
                            !(w.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE") || !string.IsNullOrEmpty(w.CustomerDataIssueCategory) && (w.FFCDataIssueCategory ?? "").Contains("FFC INVESTIGATING") ||
                            !string.IsNullOrEmpty(w.CustomerDataIssueCategory) && string.IsNullOrEmpty(w.FFCDataIssueCategory))).
                                                                                        GroupBy(g => new { g.CompanyID }).
                                                                                        Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchId).Distinct().Count() }).ToList();
                    // Counts distinct branches waiting on the customer. That is when FFC has a
                    // category, commented after the customer, is not "FFC INVESTIGATING", and the
                    // customer's category lacks "CLOSE CASE"; or when FFC commented later on a
                    // counter with no customer category. Unlike the FFC-side count, there is no
                    // heartbeat condition here.
                    GroupedCompanySiteList_CustomerToAction = FFCameraList.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchId != 0 && w.Serial != null && w.CompanyID != 0 && 
                                                                                                (!string.IsNullOrEmpty(w.FFCDataIssueCategory) &&
                            w.FFCDataIssueCommentTimestamp > w.CustomerDataIssueCommentTimestamp &&
                            !(w.FFCDataIssueCategory ?? "").Contains("FFC INVESTIGATING") &&
                            !(w.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE") ||
                            !string.IsNullOrEmpty(w.FFCDataIssueCategory) && string.IsNullOrEmpty(w.CustomerDataIssueCategory) && w.FFCDataIssueCommentTimestamp > w.CustomerDataIssueCommentTimestamp)).
                                                                                            GroupBy(g => new { g.CompanyID }).
                                                                                            Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchId).Distinct().Count() }).ToList();
                }
                else
                {

                    // The non-client summaries mirror the client ones but start from the scoped
                    // list and repeat its exclusions. They group by ServerGUID as well as
                    // CompanyID, so per-row lookups must match on server and company, and on
                    // branch for site lists.
                    GroupedCompanyCounterList = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).
                                                                                            GroupBy(g => new { g.ServerGUID, g.CompanyID }).
                                                                                            Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, CounterCount = s.Count() }).OrderBy(o => o.ServerGUID).ThenBy(o => o.CompanyID).ToList();
                    // Non-client offline counts use the fixed 24-hour cut-off against
                    // LastHeartBeatDateTime; the per-company threshold applies only on the client
                    // path and in the per-row IsOnline flag.
                    GroupedCompanyOfflineCounterList = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0 &&
                                                                                                w.LastHeartBeatDateTime < LastOnlineTimeFrame).
                                                                    GroupBy(g => new { g.ServerGUID, g.CompanyID }).
                                                                    Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, CounterCount = s.Count() }).OrderBy(o => o.ServerGUID).ThenBy(o => o.CompanyID).ToList();
                    GroupedCompanyUnverifiedCounterList = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0 &&
                                                                                                (w.CounterCameraType.ToLower() == "3dpi" || w.CounterCameraType.ToLower() == "pi") && !w.IsVerified).
                                                                                    GroupBy(g => new { g.ServerGUID, g.CompanyID }).
                                                                                    Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, CounterCount = s.Count() }).OrderBy(o => o.ServerGUID).ThenBy(o => o.CompanyID).ToList();
                    GroupedCompanySiteList = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).
                                                                                GroupBy(g => new { g.ServerGUID, g.CompanyID }).
                                                                                Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchID).Distinct().Count() }).OrderBy(o => o.ServerGUID).ThenBy(o => o.CompanyID).ToList();

                    // Site-level groups use the three-part key. A per-row lookup that does not
                    // match ServerGUID, CompanyID and BranchId together finds nothing and falls
                    // back to the default value.
                    GroupedCompanySiteList_Counter = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).
                                                                                GroupBy(g => new { g.ServerGUID, g.CompanyID, g.BranchID }).
                                                                                Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, BranchID = s.FirstOrDefault().BranchID, CounterCount = s.Select(v => v.Serial).Distinct().Count() }).OrderBy(o => o.CompanyID).ToList();
                    GroupedCompanySiteList_Unverified = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).
                                                                                GroupBy(g => new { g.ServerGUID, g.CompanyID, g.BranchID }).
                                                                                Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, BranchID = s.FirstOrDefault().BranchID, IsSiteVerified = s.Any(a => !a.IsVerified) ? false : true }).OrderBy(o => o.ServerGUID).ThenBy(o => o.CompanyID).ToList();
                    // As on the client path, a single counter older than the 24-hour cut-off flags
                    // the whole server-company-branch site as having an offline counter.
                    GroupedCompanySiteList_HasOffline = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).
                                                                                GroupBy(g => new { g.ServerGUID, g.CompanyID, g.BranchID }).
                                                                                Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, BranchID = s.FirstOrDefault().BranchID, IsSiteHasOfflineCounter = s.Any(a => a.LastHeartBeatDateTime < LastOnlineTimeFrame) ? true : false }).OrderBy(o => o.CompanyID).ToList();
                    // Sorted so that within each server, company and branch group the latest
                    // Verification_StartDateTime comes first, matching the client ordering above.
                    GroupedCompanySiteList_ExpectedSLADate = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0).
                                                                                            OrderBy(o => o.ServerGUID).
                                                                                            ThenBy(o => o.CompanyID).
                                                                                            ThenBy(o => o.BranchID).
                                                                                            ThenByDescending(o => o.Verification_StartDateTime).
                                                                                            GroupBy(g => new { g.ServerGUID, g.CompanyID, g.BranchID }).
                                                                                            Select(s => new ServerCompanySiteCounterGroup()
                                                                                            {
                                                                                                ServerGUID = s.FirstOrDefault().ServerGUID,
                                                                                                CompanyID = s.FirstOrDefault().CompanyID,
                                                                                                BranchID = s.FirstOrDefault().BranchID,
                                                                                                ExpectedSLADateTime = s.FirstOrDefault().Verification_StartDateTime
                                                                                            }).ToList();
                    GroupedCompanySiteList_TotalRaisedIssue = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0 && 
                                                                                            ((w.CustomerDataIssueCategory ?? "").Contains("NOT ACCURATE") ||
                                                                                            (w.CustomerDataIssueCategory ?? "").Contains("MISSING DATA") ||
                                                                                            (w.CustomerDataIssueCategory ?? "").Contains("SALES CONVERSION ISSUE") ||
                                                                                            (w.CustomerDataIssueCategory ?? "").Contains("OTHERS") && !string.IsNullOrEmpty(w.CustomerDataIssueCategory))).
                                                                                        GroupBy(g => new { g.ServerGUID, g.CompanyID }).
                                                                                        Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchID).Distinct().Count() }).ToList();
                    // Same FFC-side rule as on the client path, evaluated on the health-check
                    // fields, with the heartbeat test made directly on LastHeartBeatDateTime
                    // instead of on a converted timestamp.
                    GroupedCompanySiteList_FensaTixToAction = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0 && 
                                                                                            w.LastHeartBeatDateTime >= LastOnlineTimeFrame && (
                                                                                            w.FFCDataIssueCommentTimestamp < w.CustomerDataIssueCommentTimestamp && !string.IsNullOrEmpty(w.CustomerDataIssueCategory) &&
                            !(w.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE") || !string.IsNullOrEmpty(w.CustomerDataIssueCategory) && (w.FFCDataIssueCategory ?? "").Contains("FFC INVESTIGATING") ||
                            !string.IsNullOrEmpty(w.CustomerDataIssueCategory) && string.IsNullOrEmpty(w.FFCDataIssueCategory))).
                                                                                        GroupBy(g => new { g.ServerGUID, g.CompanyID }).
                                                                                        Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchID).Distinct().Count() }).ToList();
                    // Same customer-side rule as on the client path, again with no heartbeat
                    // condition and with distinct branches counted per server and company.
                    GroupedCompanySiteList_CustomerToAction = CounterHealthCheckList2.Where(w => w.CompanyCode != null && w.CompanyCode.ToLower() != "new" && w.CompanyCode.ToLower() != "rma1234" && w.BranchID != 0 && w.Serial != null && w.ServerGUID != null && w.CompanyID != 0 &&
                                                                                                (!string.IsNullOrEmpty(w.FFCDataIssueCategory) &&
                            w.FFCDataIssueCommentTimestamp > w.CustomerDataIssueCommentTimestamp &&
                            !(w.FFCDataIssueCategory ?? "").Contains("FFC INVESTIGATING") &&
                            !(w.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE") ||
                            !string.IsNullOrEmpty(w.FFCDataIssueCategory) && string.IsNullOrEmpty(w.CustomerDataIssueCategory) && w.FFCDataIssueCommentTimestamp > w.CustomerDataIssueCommentTimestamp)).
                                                                                            GroupBy(g => new { g.ServerGUID, g.CompanyID }).
                                                                                            Select(s => new ServerCompanySiteCounterGroup() { ServerGUID = s.FirstOrDefault().ServerGUID, CompanyID = s.FirstOrDefault().CompanyID, SiteCount = s.Select(v => v.BranchID).Distinct().Count() }).ToList();
                }

                // Commission records are fetched only for non-clients and only for serials on the
                // current page. Each row's RMAInternalRemarkString is built from the first record
                // with its serial, or from null when none exists; client rows get an empty remark.
                List<FFCommission> FFCommissionList = new List<FFCommission>();
                if (!IsClient)
                {
                    List<string> CounterSerialList = TmpCounterHealthCheckList.Select(s => s.Serial).ToList();
                    FFCommissionList = ffCommissionService.GetFFCommissions(w => CounterSerialList.Contains(w.Serial)).ToList();
                }

                // Builds the output rows from the page, keeping only serials found in the camera
                // table. ID comes from the camera table by serial, or 0 if no camera matches. Null
                // text fields become empty strings, and CompanySerial is also emptied when it
                // holds the literal text "null" in any case. Times are formatted "yyyy-MMM-dd
                // HH:mm" in the invariant culture, so month names do not vary with server locale.
                CounterHealthCheckList = TmpCounterHealthCheckList.Where(w => InFFCameraTableCounterSerialList.Contains(w.Serial)).Select(s => new FFCameraViewModel()
                {
                    ID = TmpFFCameraList.Find(f => f.Serial == s.Serial) != null ? TmpFFCameraList.Find(f => f.Serial == s.Serial).ID : 0,
                    ResellerCompanyCode = s.ResellerCompanyCode == null ? "" : s.ResellerCompanyCode,
                    CompanyID = s.CompanyID,
                    CompanyCode = s.CompanyCode == null ? "" : s.CompanyCode,
                    CompanyName = s.CompanyName == null ? "" : s.CompanyName,
                    BranchId = s.BranchId,
                    BranchCode = s.BranchCode == null ? "" : s.BranchCode,
                    BranchName = s.BranchName == null ? "" : s.BranchName,
                    Serial = s.Serial,
                    CompanySerial = s.CompanySerial == null || s.CompanySerial.ToLower() == "null" ? "" : s.CompanySerial,
                    CameraName = s.CameraName == null ? "" : s.CameraName,
                    Server = s.Server == null ? "" : s.Server,
                    CameraFirmwareVersion = s.CameraFirmwareVersion == null ? "" : s.CameraFirmwareVersion,
                    CustomerLEDLights = s.CounterLED,
                    CustomerDataIssueCategory = s.CustomerDataIssueCategory != null ? s.CustomerDataIssueCategory : "",
                    CustomerDataIssueComment = s.CustomerDataIssueComment != null ? s.CustomerDataIssueComment : "",
                    CustomerDataIssueCommentTimestamp = s.CustomerDataIssueCommentTimestamp,
                    CustomerDataIssueCommentDateTimeString = Utility.ConvertToDateTime(s.CustomerDataIssueCommentTimestamp).ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture),
                    CustomerRemark = s.HCuserRemark == null ? "" : s.HCuserRemark,
                    FFCDataIssueCategory = s.FFCDataIssueCategory == null ? "" : s.FFCDataIssueCategory,
                    FFCDataIssueComment = s.FFCDataIssueComment == null ? "" : s.FFCDataIssueComment,
                    FFCDataIssueCommentTimestamp = s.FFCDataIssueCommentTimestamp,
                    FFCDataIssueCommentDateTimeString = Utility.ConvertToDateTime(s.FFCDataIssueCommentTimestamp).ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture),
                    IsCustomerFeedbackRecentlyUpdated = !string.IsNullOrEmpty(s.CustomerDataIssueCategory) && s.CustomerDataIssueCommentTimestamp > s.FFCDataIssueCommentTimestamp ? true : false,
                    IsFFCFeedbackRecentlyUpdated = !string.IsNullOrEmpty(s.FFCDataIssueCategory) && s.FFCDataIssueCommentTimestamp > s.CustomerDataIssueCommentTimestamp ? true : false,
                    DataIssueSupportProgress = (s.FFCDataIssueCategory ?? "").Contains("CLOSE CASE") && !(s.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE") && !string.IsNullOrEmpty(s.CustomerDataIssueCategory) && s.CustomerDataIssueCommentTimestamp > s.FFCDataIssueCommentTimestamp || 
                                                !string.IsNullOrEmpty(s.CustomerDataIssueCategory) && (string.IsNullOrEmpty(s.FFCDataIssueCategory) || (s.FFCDataIssueCategory ?? "").Contains("FFC INVESTIGATING")) ? 
                                                    1 :
                                                    s.CustomerDataIssueCommentTimestamp <= s.FFCDataIssueCommentTimestamp ? (!(s.FFCDataIssueCategory ?? "").Contains("CLOSE CASE") || (s.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE")) && (!(s.FFCDataIssueCategory ?? "").Contains("CLOSE CASE") || !string.IsNullOrEmpty(s.CustomerDataIssueCategory)) &&
                                                        !(s.FFCDataIssueCategory ?? "").Contains("IT TO RESOLVE") &&
                                                        !(s.FFCDataIssueCategory ?? "").Contains("OPERATION TO RESOLVE") &&
                                                        !(s.FFCDataIssueCategory ?? "").Contains("CANNOT IMPROVE FURTHER") &&
                                                        !(s.FFCDataIssueCategory ?? "").Contains("SITE VISIT REQUIRED") ? 0 : 2 : 1,
                    HCAction = s.HCAction,
                    IsOnline = Utility.IsCounterOnline(IsClient ? (FFCameraList.Find(f => f.Serial == s.Serial)).LastHeartBeat : Utility.ConvertToTimestamp(s.LastHeartBeatDateTime),
                    counterOfflineThreshold.Find(f => f.CompanyId == s.CompanyID)?.hcHourThreshold > 0 ? counterOfflineThreshold.Find(f => f.CompanyId == s.CompanyID).hcHourThreshold * 60 : 1440),
                    ServerGUID = s.ServerGUID,
                    CompanyCountersCount = !IsClient ? GroupedCompanyCounterList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID) != null ? GroupedCompanyCounterList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID).CounterCount : 0 :
                                                      GroupedCompanyCounterList.Find(f => f.CompanyID == s.CompanyID) != null ? GroupedCompanyCounterList.Find(f => f.CompanyID == s.CompanyID).CounterCount : 0,
                    CompanySitesCount = !IsClient ? GroupedCompanySiteList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID).SiteCount : 0 :
                                                     GroupedCompanySiteList.Find(f => f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList.Find(f => f.CompanyID == s.CompanyID).SiteCount : 0,
                    CompanyOfflineCounterCount = !IsClient ? GroupedCompanyOfflineCounterList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID) != null ? GroupedCompanyOfflineCounterList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID).CounterCount : 0 :
                                                              GroupedCompanyOfflineCounterList.Find(f => f.CompanyID == s.CompanyID) != null ? GroupedCompanyOfflineCounterList.Find(f => f.CompanyID == s.CompanyID).CounterCount : 0,
                    CompanyUnverifiedCounterCount = !IsClient ? GroupedCompanyUnverifiedCounterList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID) != null ? GroupedCompanyUnverifiedCounterList.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID).CounterCount : 0 :
                                                                GroupedCompanyUnverifiedCounterList.Find(f => f.CompanyID == s.CompanyID) != null ? GroupedCompanyUnverifiedCounterList.Find(f => f.CompanyID == s.CompanyID).CounterCount : 0,
                    LastHeartBeatDateTimeString = !IsClient || FFCameraList.Find(f => f.Serial == s.Serial) == null ? (
                                                        IsClient ? Utility.ConvertToDateTime(0).AddHours(tmz).ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture)
                                                                 : s.LastHeartBeatDateTime.AddHours(tmz).ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture))
                                                 : Utility.ConvertToDateTime((FFCameraList.Find(f => f.Serial == s.Serial)).LastHeartBeat).AddHours(tmz).ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture),
                    IsSiteHasOfflineCounter = !IsClient && GroupedCompanySiteList_HasOffline.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null ?
                                                                                    GroupedCompanySiteList_HasOffline.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteHasOfflineCounter :
                                                 IsClient && GroupedCompanySiteList_HasOffline.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null ?
                                                                                    GroupedCompanySiteList_HasOffline.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteHasOfflineCounter : false,
                    ReportSendStatus = s.ReportSendStatus,
                    FTPExportStatus = s.FTPExportStatus,
                    SalesConversionAggregationStatus = !string.IsNullOrEmpty(s.SalesConversionAggregationStatusString) && s.SalesConversionAggregationStatusString != "0/0" ? ffEPosTransactionDataService.ParseSalesConversionAggregationStatus(s.SalesConversionAggregationStatusString) : null,
                    AutomatedCounterLEDReply = string.IsNullOrEmpty(s.AutomatedCounterLEDReply) ? "" : s.AutomatedCounterLEDReply,
                    CounterCount = IsClient && GroupedCompanySiteList_Counter.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null ? GroupedCompanySiteList_Counter.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).CounterCount :
                                   !IsClient && GroupedCompanySiteList_Counter.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null ?
                                                                                            GroupedCompanySiteList_Counter.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).CounterCount : 0,
                    IsSiteVerified = IsClient && GroupedCompanySiteList_Unverified.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null ?
                                                                                            GroupedCompanySiteList_Unverified.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteVerified :
                                     !IsClient && GroupedCompanySiteList_Unverified.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null ?
                                                                                            GroupedCompanySiteList_Unverified.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteVerified : false,
                    SiteVerifiedDateTimeString = s.SiteVerifiedDateTime.ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture),
                    ExpectedSLADateTime = IsClient && GroupedCompanySiteList_Unverified.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null &&
                                                        !GroupedCompanySiteList_Unverified.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteVerified && 
                                                        GroupedCompanySiteList_HasOffline.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null && !GroupedCompanySiteList_HasOffline.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteHasOfflineCounter &&
                                                        GroupedCompanySiteList_ExpectedSLADate.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null &&
                                                        GroupedCompanySiteList_ExpectedSLADate.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).ExpectedSLADateTime != Utility.DefaultDateTime() ? 
                                                                    GroupedCompanySiteList_ExpectedSLADate.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).ExpectedSLADateTime.AddDays(7) : 
                                 !IsClient && GroupedCompanySiteList_Unverified.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null &&
                                                        !GroupedCompanySiteList_Unverified.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteVerified &&
                                                        GroupedCompanySiteList_HasOffline.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null && !GroupedCompanySiteList_HasOffline.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteHasOfflineCounter &&
                                                        GroupedCompanySiteList_ExpectedSLADate.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null &&
                                                        GroupedCompanySiteList_ExpectedSLADate.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).ExpectedSLADateTime != Utility.DefaultDateTime() ?
                                                                GroupedCompanySiteList_ExpectedSLADate.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).ExpectedSLADateTime.AddDays(7) 
                                                                : Utility.DefaultDateTime(),
                    TotalRaisedIssueSiteCount = !IsClient ? GroupedCompanySiteList_TotalRaisedIssue.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList_TotalRaisedIssue.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID).SiteCount : 0 :
                                                     GroupedCompanySiteList_TotalRaisedIssue.Find(f => f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList_TotalRaisedIssue.Find(f => f.CompanyID == s.CompanyID).SiteCount : 0,
                    FensaTixToActionSiteCount = !IsClient ? GroupedCompanySiteList_FensaTixToAction.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList_FensaTixToAction.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID).SiteCount : 0 :
                                                     GroupedCompanySiteList_FensaTixToAction.Find(f => f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList_FensaTixToAction.Find(f => f.CompanyID == s.CompanyID).SiteCount : 0,
                    CustomerToActionSiteCount = !IsClient ? GroupedCompanySiteList_CustomerToAction.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList_CustomerToAction.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID).SiteCount : 0 :
                                                     GroupedCompanySiteList_CustomerToAction.Find(f => f.CompanyID == s.CompanyID) != null ? GroupedCompanySiteList_CustomerToAction.Find(f => f.CompanyID == s.CompanyID).SiteCount : 0,
                    IsCounterDisabled = s.IsCounterDisabled,
                    UsageType = s.UsageType,
                    AllocationDateTime = s.AllocationDateTime,
                    AllocationDateTimeString = s.AllocationDateTime >= new DateTime(2000, 1, 1) ? s.AllocationDateTime.ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture)
                                                                                                : "-",
                    CounterVerifiedDateTimeString = s.CounterVerifiedDateTime >= new DateTime(2000, 1, 1) ? s.CounterVerifiedDateTime.ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture)
                                                                                                : "-",
                    IsVerified = s.IsVerified && s.AllocationDateTime <= s.CounterVerifiedDateTime ? true : false,
                    Reverify = s.Reverify,
                    Verification_StartDateTime = s.Verification_StartDateTime,
                    Verification_StartDateTimeString = s.Verification_StartDateTime >= new DateTime(2000, 1, 1) ? s.Verification_StartDateTime.ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture) : "-",
                    CounterWarrantyExpiryDateTime = s.CounterWarrantyExpiryDateTime,
                    CounterWarrantyExpiryDateTimeString = s.CounterWarrantyExpiryDateTime >= new DateTime(2000, 1, 1) ? s.CounterWarrantyExpiryDateTime.ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture) : "-",
                    CounterWarrantyExpired = (s.CounterWarrantyExpiryDateTime > new DateTime(2000, 1, 1) && s.CounterWarrantyExpiryDateTime < DateTime.UtcNow)? 1: 
                                                    (s.CounterWarrantyExpiryDateTime > new DateTime(2000, 1, 1) && s.CounterWarrantyExpiryDateTime > DateTime.UtcNow)? 0 :
                                                        s.CounterWarrantyExpiryDateTime < new DateTime(2000, 1, 1) ? -1 : 0,
                    MissingHourlyDataCount = s.MissingHourlyDataCount,
                    MissingHourlyDataCountString = s.MissingHourlyDataCount > IssueTrackerParam.MissingCounterHourlyDataThreshold ? "Missing data (" + s.MissingHourlyDataCount + ")" : "",
                    MissingWiFiHourlyDataCount = s.MissingWiFiHourlyDataCount,
                    MissingWiFiHourlyDataCountString = s.MissingWiFiHourlyDataCount > IssueTrackerParam.MissingCounterWiFiHourlyDataThreshold ? "Missing WIFI (" + s.MissingWiFiHourlyDataCount + ")" : "",
                    CounterStorageSize = s.CounterStorageSize,
                    CounterLowStorageSizeString = IsClient && s.CounterStorageSize != 0 && s.CounterMemorySize != 0 && 
                                                    Utility.ConvertToDateTime(s.LastHeartBeat) > NewRecentHealthCheckReleaseDateTime && 
                                                        s.CounterStorageSize / 1000000 < IssueTrackerParam.LowCounterStorageThreshold ? 
                                                        "Low storage (" + (s.CounterStorageSize / 1000000) + "MB)" : 
                                  !IsClient && s.CounterStorageSize != 0 && s.CounterMemorySize != 0 && 
                                  s.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime && s.CounterStorageSize / 1000000 < IssueTrackerParam.LowCounterStorageThreshold ? 
                                                        "Low storage (" + (s.CounterStorageSize / 1000000) + "MB)" : "",
                    CounterMemorySize = s.CounterMemorySize,
                    CounterLowMemorySizeString = IsClient && s.CounterStorageSize != 0 && s.CounterMemorySize != 0 && 
                                        Utility.ConvertToDateTime(s.LastHeartBeat) > NewRecentHealthCheckReleaseDateTime && 
                                                        s.CounterMemorySize * 0.000128 < IssueTrackerParam.LowCounterMemorySizeThreshold ? 
                                                        "Low memory (" + (s.CounterMemorySize * 0.000128) + "MB)" : 
                                  !IsClient && s.CounterStorageSize != 0 && s.CounterMemorySize != 0 &&
                                  s.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime && s.CounterMemorySize * 0.000128 < IssueTrackerParam.LowCounterMemorySizeThreshold ? 
                                                        "Low memory (" + (s.CounterMemorySize * 0.000128) + "MB)" : "",
                    CameraNotDetected = s.CameraNotDetected,
                    CameraNotDetectedString = s.CameraNotDetected ? "Camera not detected" : "",
                    RaspicamNotRunning = s.RaspicamNotRunning,
                    RaspicamNotRunningString = s.RaspicamNotRunning ? "Raspicam not running" : "",
                    RebootCount = s.RebootCount,
                    FrequentRebootString = s.RebootCount > IssueTrackerParam.FrequentRebootCountThreshold ? "Frequent reboot (" + s.RebootCount + ")" : "",
                    Temperature = s.Temperature,
                    HighTemperatureString = s.Temperature > IssueTrackerParam.HighTemperatureThreshold ? "High temperature (" + s.Temperature + "°C)" : "",
                    FloorSpaceCountString = s.floorSpaceCount > IssueTrackerParam.FloorSpaceDetectionThreshold ? "Floor space count (" + s.floorSpaceCount + ")" : "",
                    HumanDetectCountString = s.humanDetectCount > IssueTrackerParam.HumanDetectionThreshold ? "Human Detect count (" + s.humanDetectCount + ")" : "",
                    ObjectCountString = s.objectCount > IssueTrackerParam.ObjectDetectionThreshold ? "Object count (" + s.objectCount + ")" : "",
                    CounterDiscrepancyPercentage = s.CounterDiscrepancyPercentage,
                    CounterDiscrepancyPercentageString = (!IsClient && (!s.IsVerified || !s.IsOnline || s.CounterDiscrepancyPercentage == 0) || IsClient && (!s.IsVerified || !s.IsOnline || s.CounterDiscrepancyPercentage == 0)) ? "" : "Counter Discrepancy (" + s.CounterDiscrepancyPercentage + "%)",
                    SiteDiscrepancyPercentage = s.SiteDiscrepancyPercentage,
                    SiteDiscrepancyPercentageString = (!IsClient && (GroupedCompanySiteList_Unverified.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) == null ||
                        !GroupedCompanySiteList_Unverified.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteVerified ||
                        (GroupedCompanySiteList_HasOffline.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null && GroupedCompanySiteList_HasOffline.Find(f => f.ServerGUID == s.ServerGUID && f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteHasOfflineCounter ||
                        s.SiteDiscrepancyPercentage == 0)) ||
                        IsClient && (GroupedCompanySiteList_Unverified.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) == null ||
                        !GroupedCompanySiteList_Unverified.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteVerified ||
                        (GroupedCompanySiteList_HasOffline.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId) != null && GroupedCompanySiteList_HasOffline.Find(f => f.CompanyID == s.CompanyID && f.BranchID == s.BranchId).IsSiteHasOfflineCounter || s.SiteDiscrepancyPercentage == 0)))
                        ? ""
                        : "Site Discrepancy (" + s.SiteDiscrepancyPercentage + "%)",
                    SalesConversion = s.SalesConversion,
                    SalesConversionIssueString = (s.SalesConversion == 0 || s.SalesConversion >= IssueTrackerParam.SalesConversionThresholdMin) && s.SalesConversion <= IssueTrackerParam.SalesConversionThresholdMax ? "" : "Sales Conversion (" + s.SalesConversion + "%)",
                    ProactiveSupportLine = s.ProactiveSupportLine,
                    ProactiveSupportPersonName = s.ProactiveSupportPersonName == null ? "" : s.ProactiveSupportPersonName,
                    ProactiveSupportReason = s.ProactiveSupportReason == null ? "" : s.ProactiveSupportReason,
                    ProactiveInternalNote = s.ProactiveInternalNote == null ? "" : s.ProactiveInternalNote,
                    ProactiveLineUpdateDateTimeString = s.ProactiveLineUpdateDateTime <= new DateTime(2000, 1, 1) ? "-" : s.ProactiveLineUpdateDateTime.ToString("yyyy-MMM-dd HH:mm", CultureInfo.InvariantCulture),
                    SupportSLADayCount = s.FFCDataIssueCommentTimestamp != 0 && s.CustomerDataIssueCommentTimestamp != 0 && (s.FFCDataIssueCategory ?? "").Contains("CLOSE CASE") && s.FFCDataIssueCommentTimestamp > s.CustomerDataIssueCommentTimestamp ?
                                            Math.Round((Utility.ConvertToDateTime(s.FFCDataIssueCommentTimestamp) - Utility.ConvertToDateTime(s.CustomerDataIssueCommentTimestamp)).TotalDays, 0) : 0,
                    IssueTrackerFollowUpStatus = s.IssueTrackerFollowUpStatus,
                    IssueTrackerFollowUpDateString = s.IssueTrackerFollowUpDate <= new DateTime(2000, 1, 1) ? "" : s.IssueTrackerFollowUpDate.ToString("yyyy-MMM-dd", CultureInfo.InvariantCulture),
                    RMAStage = s.RMAStage,
                    RMAExternalRemark = !string.IsNullOrEmpty(s.RMAExternalRemark) ? s.RMAExternalRemark : "",
                    RMAOpen = s.RMAOpen,
                    RMAInternalRemarkString = !IsClient ? GetCounterRMAInternalRemark(FFCommissionList.Find(f => f.Serial == s.Serial)) : ""
                }).ToList();

                // Replaces each row's issue category and comment with the newest ones among page
                // rows that share its ServerGUID and BranchId, so every counter at a site shows
                // the site's latest issue. Only rows on the current page take part. The timestamps
                // and the flags derived from them in the projection stay per counter.
                CounterHealthCheckList.ForEach(f =>
                {
                    // The category comes from the row with the latest customer comment timestamp
                    // among rows that have a category. For example, counters at one branch with
                    // "MISSING DATA" at 100 and "NOT ACCURATE" at 300 both end up showing "NOT
                    // ACCURATE". When no row at the branch has a category, the result is an empty
                    // string.
                    f.CustomerDataIssueCategory = TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId && !string.IsNullOrEmpty(w.CustomerDataIssueCategory)).OrderByDescending(o => !string.IsNullOrEmpty(o.CustomerDataIssueCategory)).ThenByDescending(o => o.CustomerDataIssueCommentTimestamp).ToList().Count() > 0 &&
                                                                 TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId && !string.IsNullOrEmpty(w.CustomerDataIssueCategory)).OrderByDescending(o => !string.IsNullOrEmpty(o.CustomerDataIssueCategory)).ThenByDescending(o => o.CustomerDataIssueCommentTimestamp).ToList().First().CustomerDataIssueCategory != null ?
                                                                 TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId && !string.IsNullOrEmpty(w.CustomerDataIssueCategory)).OrderByDescending(o => !string.IsNullOrEmpty(o.CustomerDataIssueCategory)).ThenByDescending(o => o.CustomerDataIssueCommentTimestamp).ToList().First().CustomerDataIssueCategory : "";
                    // The comment sorts rows with a category first and then by timestamp, so it
                    // normally comes from the same row as the category. When no row at the branch
                    // has a category, it comes from the row with the highest customer comment
                    // timestamp, and can be non-empty while the category is empty.
                    f.CustomerDataIssueComment = TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId).OrderByDescending(o => !string.IsNullOrEmpty(o.CustomerDataIssueCategory)).ThenByDescending(o => o.CustomerDataIssueCommentTimestamp).ToList().Count() > 0 &&
                                                                 TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId).OrderByDescending(o => !string.IsNullOrEmpty(o.CustomerDataIssueCategory)).ThenByDescending(o => o.CustomerDataIssueCommentTimestamp).ToList().First().CustomerDataIssueComment != null ?
                                                                 TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId).OrderByDescending(o => !string.IsNullOrEmpty(o.CustomerDataIssueCategory)).ThenByDescending(o => o.CustomerDataIssueCommentTimestamp).ToList().First().CustomerDataIssueComment : "";

                    // The FFC category and comment follow the same two rules, using the FFC fields
                    // and FFCDataIssueCommentTimestamp.
                    f.FFCDataIssueCategory = TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId && !string.IsNullOrEmpty(w.FFCDataIssueCategory)).OrderByDescending(o => !string.IsNullOrEmpty(o.FFCDataIssueCategory)).ThenByDescending(o => o.FFCDataIssueCommentTimestamp).ToList().Count() > 0 &&
                                                             TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId && !string.IsNullOrEmpty(w.FFCDataIssueCategory)).OrderByDescending(o => !string.IsNullOrEmpty(o.FFCDataIssueCategory)).ThenByDescending(o => o.FFCDataIssueCommentTimestamp).ToList().First().FFCDataIssueCategory != null ?
                                                             TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId && !string.IsNullOrEmpty(w.FFCDataIssueCategory)).OrderByDescending(o => !string.IsNullOrEmpty(o.FFCDataIssueCategory)).ThenByDescending(o => o.FFCDataIssueCommentTimestamp).ToList().First().FFCDataIssueCategory : "";
                    f.FFCDataIssueComment = TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId).OrderByDescending(o => !string.IsNullOrEmpty(o.FFCDataIssueCategory)).ThenByDescending(o => o.FFCDataIssueCommentTimestamp).ToList().Count() > 0 &&
                                                             TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId).OrderByDescending(o => !string.IsNullOrEmpty(o.FFCDataIssueCategory)).ThenByDescending(o => o.FFCDataIssueCommentTimestamp).ToList().First().FFCDataIssueComment != null ?
                                                             TmpCounterHealthCheckList.Where(w => w.ServerGUID == f.ServerGUID && w.BranchId == f.BranchId).OrderByDescending(o => !string.IsNullOrEmpty(o.FFCDataIssueCategory)).ThenByDescending(o => o.FFCDataIssueCommentTimestamp).ToList().First().FFCDataIssueComment : "";

                    // Rendered as a date with no time; rows left at Utility.DefaultDateTime() by
                    // the projection show "-".
                    f.ExpectedSLADateTimeString = f.ExpectedSLADateTime != Utility.DefaultDateTime() ? f.ExpectedSLADateTime.ToString("yyyy-MMM-dd", CultureInfo.InvariantCulture) : "-";
                });

                List<Pages> pages = PageAccessHelper.GetPages;
                // A superadmin always gets access to the data-integrity viewer. An admin or user
                // gets it only when the page list contains the "DataIntegrityReportViewer" action
                // with AdminDefault or UserDefault set, matching the role. A null or empty page
                // list grants nothing to admins and users.
                bool IsAllowedToAccessDataIntegrity = MyHelper.Role == "superadmin" || (MyHelper.Role == "admin" && pages != null && pages.Count > 0 && pages.Find(f => f.ActionName == "DataIntegrityReportViewer" && f.AdminDefault == true) != null) ||
                                                                                        (MyHelper.Role == "user" && pages != null && pages.Count > 0 && pages.Find(f => f.ActionName == "DataIntegrityReportViewer" && f.UserDefault == true) != null) ? true : false;


                result.CounterList = CounterHealthCheckList;
                // The totals come from the ref arguments after the repository call, so the
                // caller's variables and the result carry the same values.
                result.TotalPageNumberCount = TotalPageNumberCount;
                result.TotalCounterCount = TotalCounterCount;
                result.IsAllowedToAccessDataIntegrity = IsAllowedToAccessDataIntegrity;
                // The tuner list is loaded only for a superadmin whose session user name is
                // "meta". It keeps entries with a non-empty TunerName, sorted by name and carrying
                // only the name; every other caller gets null.
                result.TunerList = MyHelper.Role == "superadmin" && MyHelper.UserName == "meta" ? verificationTunerService.GetVerificationTuners(w => !string.IsNullOrEmpty(w.TunerName)).OrderBy(o => o.TunerName).Select(s => new VerificationTuner() { TunerName = s.TunerName }).ToList() : null;
                // Set last, so an exception thrown anywhere above leaves it unset.
                result.IsSuccessful = true;
            }
            catch (NullReferenceException ex)
            {
                var t = ex.GetType();
            }
            catch (Exception e)
            {
                // Any exception other than NullReferenceException is logged and its processed
                // details are put in ErrorMessage, and the result is then returned as it stands.
                Utility.WriteExceptionLog(e);
                result.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }

            return result;
        }
    }
}
