/*
 * Builds a data-integrity report of people-counter health checks and returns it as one JSON
 * document. It first selects the health-check rows the caller may see, based on user name and
 * role. It then works out a per-branch online flag and a per-branch verified flag. It projects
 * each counter into a view model carrying those site flags, and uses the result for a per-company
 * summary and four work lists of counters needing attention. Every later list is built from
 * CounterList alone, so the role-based selection is the only place access is decided.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using log4net;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Security.Principal;
using System.Data.SqlClient;
using TormeTo.Helper;
using System.Data;
using MongoDB.Bson.IO;
using MongoDB.Driver;
using TormeTo.Services;
using WinSCP;
using ICSharpCode.SharpZipLib.Zip;
using System.Web.Script.Serialization;
using System.Data.OleDb;
using MongoDB.Bson.Serialization;
using QRCoder;
using Newtonsoft.Json;
using RabbitMQ.Client;
using RestSharp;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// GET endpoint; both parameters are optional and their defaults ("" and 0) are treated as
        /// "not given". Which parameters matter depends on the caller: serverGUID is only read for
        /// the "meta" superadmin, companyID only for superadmins, and admins and other roles ignore
        /// both.
        /// </summary>
        [HttpGet]
        public ContentResult GetCompanyDataIntegrityReport(string serverGUID = "", long companyID = 0)
        {
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            // Lifts the serializer's length limit so a report covering many counters does not make
            // Serialize throw for exceeding the default maximum JSON length.
            oSerializer.MaxJsonLength = int.MaxValue;

            // All four lists start empty, so a caller whose filters match nothing still gets a
            // well-formed report with empty arrays and an empty summary.
            List<Models.CounterHealthCheck> Counters = new List<Models.CounterHealthCheck>();
            List<TormeTo.ViewModel.FFCameraViewModel> BranchIsOnlineList = new List<TormeTo.ViewModel.FFCameraViewModel>();
            List<TormeTo.ViewModel.FFCameraViewModel> BranchIsVerifiedList = new List<TormeTo.ViewModel.FFCameraViewModel>();
            List<TormeTo.ViewModel.FFCameraViewModel> CounterList = new List<TormeTo.ViewModel.FFCameraViewModel>();

            // Only a user named "meta" who also holds the superadmin role takes this path. A
            // "meta" user with any other role falls through to the role checks in the else branch.
            if (MyHelper.UserName == "meta" && MyHelper.Role == "superadmin")
            {
                // Both a server GUID and a company ID are required here. If either is missing,
                // every list stays empty and the response contains only empty collections.
                if (serverGUID != "" && companyID != 0)
                {
                    // Narrows to one company on one server and drops placeholder rows: company
                    // codes "new" or "rma1234" in any letter case, branch 0, company 0, and rows
                    // lacking serial, server GUID or company code. The null check on CompanyCode
                    // comes before ToLower so the comparison never runs on null.
                    Counters = counterHealthCheckService.GetCounterHealthChecks(w => w.ServerGUID == serverGUID
                                                                                    && w.CompanyID == companyID
                                                                                    && (w.CompanyCode != null
                                                                                        && w.CompanyCode.ToLower() != "new"
                                                                                        && w.CompanyCode.ToLower() != "rma1234"
                                                                                        && w.BranchID != 0
                                                                                        && w.Serial != null
                                                                                        && w.ServerGUID != null
                                                                                        && w.CompanyID != 0))
                                                                            .ToList();

                    // Sorting by branch and then by heartbeat ascending, then grouping, makes
                    // FirstOrDefault return the branch's counter with the oldest heartbeat,
                    // because GroupBy keeps source order inside each group. Example: branch 7 with
                    // heartbeats at 08:00 and 12:00 takes its site flag from the 08:00 counter.
                    BranchIsOnlineList = Counters.OrderBy(o => o.BranchID)
                                                .ThenBy(o => o.LastHeartBeatDateTime)
                                                .GroupBy(g => g.BranchID)
                                                .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                                {
                                                    IsSiteOnline = Helper.Utility.IsCounterOnline(Helper.Utility.ConvertToTimestamp(s.FirstOrDefault().LastHeartBeatDateTime), 1440),
                                                    BranchId = s.FirstOrDefault().BranchID
                                                })
                                                .ToList();

                    // Booleans sort false before true, so the first counter in each branch group
                    // is an unverified one whenever the branch has any. A site is therefore marked
                    // verified only when every one of its counters is verified.
                    BranchIsVerifiedList = Counters.OrderBy(o => o.BranchID)
                                                .ThenBy(o => o.IsVerified)
                                                .GroupBy(g => g.BranchID)
                                                .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                                {
                                                    IsSiteVerified = s.FirstOrDefault().IsVerified,
                                                    BranchId = s.FirstOrDefault().BranchID
                                                })
                                                .ToList();

                    // Copies each health-check row into the view model and attaches its branch's
                    // site flags. The three category strings and CompanySerial are normalised from
                    // null to "", which lets the summary call Contains on them without null
                    // checks.
                    CounterList = Counters.OrderBy(o => o.ResellerCompanyCode)
                            .ThenBy(o => o.ServerGUID)
                            .ThenBy(o => o.CompanyName)
                            .ThenBy(o => o.BranchName)
                            .ThenBy(o => o.CameraName)
                            .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                            {
                                ServerGUID = s.ServerGUID,
                                CompanyID = s.CompanyID,
                                CompanyName = s.CompanyName,
                                CompanyCode = s.CompanyCode,
                                BranchCode = s.BranchCode,
                                BranchId = s.BranchID,
                                BranchName = s.BranchName,
                                Serial = s.Serial,
                                CameraName = s.CameraName,
                                ResellerCompanyCode = s.ResellerCompanyCode,
                                CameraFirmwareVersion = s.CameraFirmwareVersion,
                                IsOnline = Helper.Utility.IsCounterOnline(Helper.Utility.ConvertToTimestamp(s.LastHeartBeatDateTime), 1440),
                                IsSiteOnline = (BranchIsOnlineList.Find(f => f.BranchId == s.BranchID) != null ? BranchIsOnlineList.Find(f => f.BranchId == s.BranchID).IsSiteOnline : false),
                                IsVerified = s.IsVerified,
                                IsSiteVerified = (null != BranchIsVerifiedList.Find(f => f.BranchId == s.BranchID) ? BranchIsVerifiedList.Find(f => f.BranchId == s.BranchID).IsSiteVerified : false),
                                CompanySerial = (string.IsNullOrEmpty(s.CompanySerial) ? "" : s.CompanySerial),
                                CustomerDataIssueCategory = (!string.IsNullOrEmpty(s.CustomerDataIssueCategory) ? s.CustomerDataIssueCategory : ""),
                                FFCDataIssueCategory = (!string.IsNullOrEmpty(s.FFCDataIssueCategory) ? s.FFCDataIssueCategory : ""),
                                CounterLED = s.CounterLED,
                                Reverify = s.Reverify,
                                LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                                CounterCameraType = s.CounterCameraType
                            })
                            .ToList();

                    // Second ordering drops CompanyName from the keys. Because OrderBy is a stable
                    // sort, rows tied on reseller, server, branch and camera keep the company-name
                    // order from the first sort.
                    CounterList = CounterList.OrderBy(o => o.ResellerCompanyCode)
                        .ThenBy(o => o.ServerGUID)
                        .ThenBy(o => o.BranchName)
                        .ThenBy(o => o.CameraName)
                        .ToList();
                }
            }
            else
            {
                // Outside the "meta" path, a superadmin sees one company across all servers.
                // companyID 0 matches nothing here, because the filter also demands CompanyID !=
                // 0.
                if (MyHelper.Role == "superadmin")
                {
                    Counters = counterHealthCheckService.GetCounterHealthChecks(w => w.CompanyID == companyID
                                                                                    && (w.CompanyCode != null
                                                                                        && w.CompanyCode.ToLower() != "new"
                                                                                        && w.CompanyCode.ToLower() != "rma1234"
                                                                                        && w.BranchID != 0
                                                                                        && w.Serial != null
                                                                                        && w.ServerGUID != null
                                                                                        && w.CompanyID != 0))
                                                                            .ToList();
                }
                else if (MyHelper.Role == "admin")
                {
                    // Admins are scoped by their own company code rather than the companyID
                    // parameter. Their cameras are looked up first, and only those cameras'
                    // serials are used to fetch health checks.
                    List<TormeTo.Models.FFCamera> Cameras = new List<TormeTo.Models.FFCamera>();
                    Cameras = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode
                                                                && (w.CompanyCode != null
                                                                    && w.CompanyCode.ToLower() != "new"
                                                                    && w.BranchId != 0
                                                                    && w.Serial != null))
                                                                .ToList();

                    // The serial list is the only link between the camera records and the
                    // health-check rows. A company with no qualifying cameras yields an empty
                    // list, so Contains is false for every row and Counters ends up empty.
                    List<string> RawSerialList = Cameras.Select(s => s.Serial).ToList();

                    // Same placeholder exclusions as the other branches, applied on top of the
                    // serial match. A serial that appears in the camera table can still be dropped
                    // here, for example when its health-check row has branch 0 or company code
                    // "rma1234".
                    Counters = counterHealthCheckService.GetCounterHealthChecks(w => RawSerialList.Contains(w.Serial)
                                                                                    && (w.CompanyCode != null
                                                                                        && w.CompanyCode.ToLower() != "new"
                                                                                        && w.CompanyCode.ToLower() != "rma1234"
                                                                                        && w.BranchID != 0
                                                                                        && w.Serial != null
                                                                                        && w.ServerGUID != null
                                                                                        && w.CompanyID != 0))
                                                                            .ToList();
                }
                else
                {
                    List<TormeTo.Models.FFCamera> ffCameras = new List<TormeTo.Models.FFCamera>();
                    // Any other role is limited to the branches granted to this user name. With no
                    // grants the branch list is empty, no camera matches, and the report comes
                    // back empty.
                    List<long> selectedBranchesID = ffUserAccessService.GetThisUserGrantedList(MyHelper.UserName).Select(s => s.BranchId).ToList();
                    // Cameras must belong to the user's company and to one of the granted
                    // branches. Unlike the admin query, branch 0 is not excluded here explicitly,
                    // but the health-check filter below still removes rows with BranchID 0.
                    ffCameras = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode
                                                                    && (w.CompanyCode != null
                                                                        && w.CompanyCode.ToLower() != "new"
                                                                        && selectedBranchesID.Contains(w.BranchId)
                                                                        && w.Serial != null))
                                                            .ToList();

                    List<string> RawSerialList = ffCameras.Select(s => s.Serial).ToList();

                    // Health checks are fetched by the granted cameras' serials, with the same
                    // exclusions used for every role, so all roles see the same kind of row.
                    Counters = counterHealthCheckService.GetCounterHealthChecks(w => RawSerialList.Contains(w.Serial)
                                                                                    && (w.CompanyCode != null
                                                                                        && w.CompanyCode.ToLower() != "new"
                                                                                        && w.CompanyCode.ToLower() != "rma1234"
                                                                                        && w.BranchID != 0
                                                                                        && w.Serial != null
                                                                                        && w.ServerGUID != null
                                                                                        && w.CompanyID != 0))
                                                                            .ToList();

                }

                // Site online flag for the role-scoped rows, derived the same way as on the "meta"
                // path: each branch follows its oldest-heartbeat counter.
                BranchIsOnlineList = Counters.OrderBy(o => o.BranchID)
                                                .ThenBy(o => o.LastHeartBeatDateTime)
                                                .GroupBy(g => g.BranchID)
                                                .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                                {
                                                    IsSiteOnline = Helper.Utility.IsCounterOnline(Helper.Utility.ConvertToTimestamp(s.FirstOrDefault().LastHeartBeatDateTime), 1440),
                                                    BranchId = s.FirstOrDefault().BranchID
                                                })
                                                .ToList();

                // Site verified flag for the role-scoped rows: false if any counter in the branch
                // is unverified.
                BranchIsVerifiedList = Counters.OrderBy(o => o.BranchID)
                                                .ThenBy(o => o.IsVerified)
                                                .GroupBy(g => g.BranchID)
                                                .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                                {
                                                    IsSiteVerified = s.FirstOrDefault().IsVerified,
                                                    BranchId = s.FirstOrDefault().BranchID
                                                })
                                                .ToList();

                // Projection for the role-scoped rows. Every counter's BranchID comes from the
                // same Counters list as the two branch lists, so Find always locates an entry and
                // the false fallback is never reached in practice.
                CounterList = Counters.OrderBy(o => o.ResellerCompanyCode)
                            .ThenBy(o => o.ServerGUID)
                            .ThenBy(o => o.CompanyName)
                            .ThenBy(o => o.BranchName)
                            .ThenBy(o => o.CameraName)
                            .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                            {
                                ServerGUID = s.ServerGUID,
                                CompanyID = s.CompanyID,
                                CompanyName = s.CompanyName,
                                CompanyCode = s.CompanyCode,
                                BranchCode = s.BranchCode,
                                BranchId = s.BranchID,
                                BranchName = s.BranchName,
                                Serial = s.Serial,
                                CameraName = s.CameraName,
                                ResellerCompanyCode = s.ResellerCompanyCode,
                                CameraFirmwareVersion = s.CameraFirmwareVersion,
                                IsOnline = Helper.Utility.IsCounterOnline(Helper.Utility.ConvertToTimestamp(s.LastHeartBeatDateTime), 1440),
                                IsSiteOnline = (BranchIsOnlineList.Find(f => f.BranchId == s.BranchID) != null ? BranchIsOnlineList.Find(f => f.BranchId == s.BranchID).IsSiteOnline : false),
                                IsVerified = s.IsVerified,
                                IsSiteVerified = (null != BranchIsVerifiedList.Find(f => f.BranchId == s.BranchID) ? BranchIsVerifiedList.Find(f => f.BranchId == s.BranchID).IsSiteVerified : false),
                                CompanySerial = (string.IsNullOrEmpty(s.CompanySerial) ? "" : s.CompanySerial),
                                CustomerDataIssueCategory = (!string.IsNullOrEmpty(s.CustomerDataIssueCategory) ? s.CustomerDataIssueCategory : ""),
                                FFCDataIssueCategory = (!string.IsNullOrEmpty(s.FFCDataIssueCategory) ? s.FFCDataIssueCategory : ""),
                                CounterLED = s.CounterLED,
                                Reverify = s.Reverify,
                                LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                                CounterCameraType = s.CounterCameraType
                            })
                            .ToList();

                // Final display order: reseller, server, branch name, then camera name, with
                // company name kept as a tie-breaker from the earlier sort.
                CounterList = CounterList.OrderBy(o => o.ResellerCompanyCode)
                    .ThenBy(o => o.ServerGUID)
                    .ThenBy(o => o.BranchName)
                    .ThenBy(o => o.CameraName)
                    .ToList();
            }

            List<TormeTo.ViewModel.FFCameraViewModel> SummaryList = new List<TormeTo.ViewModel.FFCameraViewModel>();
            // One summary row per company. FirstOrDefault is never null because every group has at
            // least one member. Site counts group by BranchId, and counter counts count rows, so a
            // serial repeated in several rows adds to DataAvailable_CompanyCounterCount but only
            // once to CompanyCountersCount. Site flags are shared by every counter in a branch, so
            // a branch counts as available when its site is both online and verified.
            // AggregatedSiteCount is available sites minus available sites where any counter has a
            // customer category containing NOT ACCURATE, MISSING DATA or SALES CONVERSION ISSUE.
            // Example: 5 available sites, 2 of them with a MISSING DATA counter, gives 3
            // aggregated and 2 with an accuracy issue. Category tests use case-sensitive substring
            // matching.
            SummaryList = CounterList.GroupBy(g => g.CompanyID)
                                        .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                        {
                                            CompanyName = s.FirstOrDefault().CompanyName,
                                            CompanyCode = s.FirstOrDefault().CompanyCode,
                                            CompanySitesCount = s.Select(v => v.BranchId).Distinct().Count(),
                                            DataAvailable_CompanySiteCount = s.Where(w => w.IsSiteOnline == true && w.IsSiteVerified == true).GroupBy(g => g.BranchId).ToList().Count,
                                            DataAvailable_CompanyCounterCount = s.Where(w => w.IsSiteOnline == true && w.IsVerified == true).ToList().Count,

                                            CompanyCountersCount = s.Select(v => v.Serial).Distinct().Count(),

                                            AggregatedSiteCount = s.Where(w => w.IsSiteOnline == true && w.IsSiteVerified == true).GroupBy(g => g.BranchId).ToList().Count
                                                                    - s.Where(w => w.IsSiteOnline == true && w.IsSiteVerified == true && (w.CustomerDataIssueCategory.Contains("NOT ACCURATE") || w.CustomerDataIssueCategory.Contains("MISSING DATA") || w.CustomerDataIssueCategory.Contains("SALES CONVERSION ISSUE"))).GroupBy(g => g.BranchId).ToList().Count,
                                            AggregatedSiteWithAccuracyIssueCount = s.Where(w => w.IsSiteOnline == true && w.IsSiteVerified == true && (w.CustomerDataIssueCategory.Contains("NOT ACCURATE") || w.CustomerDataIssueCategory.Contains("MISSING DATA") || w.CustomerDataIssueCategory.Contains("SALES CONVERSION ISSUE"))).GroupBy(g => g.BranchId).ToList().Count,
                                            NotAggregatedOfflineSiteCount = s.Where(w => w.IsSiteOnline == false).GroupBy(g => g.BranchId).ToList().Count,
                                            NotAggregatedVerifyingSiteCount = s.Where(w => w.IsSiteOnline == true && w.IsSiteVerified == false).GroupBy(g => g.BranchId).ToList().Count,

                                            CompanyDataIntegrity_Offline_DeviceIsWorkingCount = s.Where(w => w.CounterLED == 1).ToList().Count,
                                            CompanyDataIntegrity_Offline_NetworkIssueCount = s.Where(w => w.CounterLED == 2).ToList().Count,
                                            CompanyDataIntegrity_Offline_CableIssueCount = s.Where(w => w.CounterLED == 3).ToList().Count,
                                            CompanyDataIntegrity_Offline_DeviceCannotBootupCount = s.Where(w => w.CounterLED == 4).ToList().Count,
                                            CompanyDataIntegrity_Offline_NotInUseCount = s.Where(w => w.CounterLED == 5).ToList().Count,
                                            CompanyDataIntegrity_Offline_Offline_NoLightCount = s.Where(w => w.CounterLED == 6 && w.IsOnline == false).ToList().Count,

                                            CompanyDataIntegrity_AccuracyIssue_PendingCustomerFeedBackCount = s.Where(w => w.CounterLED == 0 && w.IsOnline == false).ToList().Count,
                                            CompanyDataIntegrity_AccuracyIssue_CustomerToResolveCount = s.Where(w => w.IsSiteOnline == true && (w.FFCDataIssueCategory.Contains("CUSTOMER IT TO RESOLVE") || w.FFCDataIssueCategory.Contains("OPERATION TO RESOLVE")) && !string.IsNullOrEmpty(w.CustomerDataIssueCategory)).ToList().Count,
                                            CompanyDataIntegrity_AccuracyIssue_SiteVisitRequiredCount = s.Where(w => w.IsSiteOnline == true && w.FFCDataIssueCategory.Contains("SITE VISIT REQUIRED") && !string.IsNullOrEmpty(w.CustomerDataIssueCategory)).ToList().Count,
                                            CompanyDataIntegrity_AccuracyIssue_FFCInvestigatingCount = s.Where(w => w.IsSiteOnline == true && w.FFCDataIssueCategory.Contains("FFC INVESTIGATING") && !string.IsNullOrEmpty(w.CustomerDataIssueCategory)).ToList().Count,
                                            CompanyDataIntegrity_AccuracyIssue_CannotImproveFurtherCount = s.Where(w => w.IsSiteOnline == true && w.FFCDataIssueCategory.Contains("CANNOT IMPROVE FURTHER") && !string.IsNullOrEmpty(w.CustomerDataIssueCategory)).ToList().Count,

                                            CompanyDataIntegrity_AccuracyIssue_NotAccurate = s.Where(w => w.IsSiteOnline == true && w.CustomerDataIssueCategory.Contains("NOT ACCURATE") && String.IsNullOrEmpty(w.FFCDataIssueCategory)).ToList().Count,
                                            CompanyDataIntegrity_AccuracyIssue_MissingData = s.Where(w => w.IsSiteOnline == true && w.CustomerDataIssueCategory.Contains("MISSING DATA") && String.IsNullOrEmpty(w.FFCDataIssueCategory)).ToList().Count,
                                            CompanyDataIntegrity_AccuracyIssue_SalesConversionIssue = s.Where(w => w.IsSiteOnline == true && w.CustomerDataIssueCategory.Contains("SALES CONVERSION ISSUE") && String.IsNullOrEmpty(w.FFCDataIssueCategory)).ToList().Count,

                                            CompanyDataIntegrity_Tuning_TuningInProgress = s.Where(w => w.IsOnline == true && w.IsVerified == false && (w.CounterCameraType == "3DPi" || w.CounterCameraType == "3DMax" || w.CounterCameraType == "Pi")).ToList().Count,
                                            CompanyDataIntegrity_Tuning_ReTuningInProgress = s.Where(w => w.IsOnline == true && w.Reverify == "1" && (w.CounterCameraType == "3DPi" || w.CounterCameraType == "3DMax" || w.CounterCameraType == "Pi")).ToList().Count
                                        }).ToList();

            List<TormeTo.ViewModel.FFCameraViewModel> NotOnlineList = new List<TormeTo.ViewModel.FFCameraViewModel>();
            // Lists counters whose own heartbeat is judged offline, independent of the site flag,
            // so a single offline counter at an otherwise online site still appears. CompanySerial
            // is "" after the projection when absent, so the "-" substitute is what gets shown.
            NotOnlineList = CounterList.Where(w => w.IsOnline == false)
                                        .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                        {
                                            Serial = s.Serial,
                                            CompanySerial = (!string.IsNullOrEmpty(s.CompanySerial) ? s.CompanySerial : "-"),
                                            LastHeartBeatDateTimeString = s.LastHeartBeatDateTime.ToString("yyyy-MM-dd HH:mm"),
                                            CustomerDataIssueCategory = s.CustomerDataIssueCategory,
                                            FFCDataIssueCategory = s.FFCDataIssueCategory,
                                            BranchCode = s.BranchCode,
                                            BranchName = s.BranchName
                                        }).ToList();


            List<TormeTo.ViewModel.FFCameraViewModel> PendingCustomerFeedBackList = new List<TormeTo.ViewModel.FFCameraViewModel>();
            // Online counters of the three camera types that have a customer issue category other
            // than exactly "CLOSE CASE". The comparison is exact, so a category that merely
            // contains that text is still listed.
            PendingCustomerFeedBackList = CounterList.Where(w => w.IsOnline == true
                                                                    && string.IsNullOrEmpty(w.CustomerDataIssueCategory) == false
                                                                    && w.CustomerDataIssueCategory != "CLOSE CASE"
                                                                    && (w.CounterCameraType == "3DPi" || w.CounterCameraType == "3DMax" || w.CounterCameraType == "Pi"))
                                                .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                                {
                                                    Serial = s.Serial,
                                                    CompanySerial = (!string.IsNullOrEmpty(s.CompanySerial) ? s.CompanySerial : "-"),
                                                    LastHeartBeatDateTimeString = s.LastHeartBeatDateTime.ToString("yyyy-MM-dd HH:mm"),
                                                    CustomerDataIssueCategory = s.CustomerDataIssueCategory,
                                                    FFCDataIssueCategory = s.FFCDataIssueCategory,
                                                    BranchCode = s.BranchCode,
                                                    BranchName = s.BranchName
                                                }).ToList();

            List<TormeTo.ViewModel.FFCameraViewModel> PendingTuningList = new List<TormeTo.ViewModel.FFCameraViewModel>();
            // Online, unverified counters of the three camera types. This is the row-level version
            // of the TuningInProgress summary count, so its length matches that count for each
            // company.
            PendingTuningList = CounterList.Where(w => w.IsVerified == false
                                                        && w.IsOnline == true
                                                        && (w.CounterCameraType == "3DPi" || w.CounterCameraType == "3DMax" || w.CounterCameraType == "Pi"))
                                                .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                                {
                                                    Serial = s.Serial,
                                                    CompanySerial = (!string.IsNullOrEmpty(s.CompanySerial) ? s.CompanySerial : "-"),
                                                    LastHeartBeatDateTimeString = s.LastHeartBeatDateTime.ToString("yyyy-MM-dd HH:mm"),
                                                    CustomerDataIssueCategory = s.CustomerDataIssueCategory,
                                                    FFCDataIssueCategory = s.FFCDataIssueCategory,
                                                    BranchCode = s.BranchCode,
                                                    BranchName = s.BranchName,
                                                    IsOnline = Helper.Utility.IsCounterOnline(Helper.Utility.ConvertToTimestamp(s.LastHeartBeatDateTime), 1440)
                                                }).ToList();
            // Unlike the tuning list, there is no online filter here, so offline counters flagged
            // Reverify "1" are included. The recomputed IsOnline lets the client tell them apart.
            List<TormeTo.ViewModel.FFCameraViewModel> PendingReTuningList = new List<TormeTo.ViewModel.FFCameraViewModel>();
            PendingReTuningList = CounterList.Where(w => w.Reverify == "1"
                                                        && (w.CounterCameraType == "3DPi" || w.CounterCameraType == "3DMax" || w.CounterCameraType == "Pi"))
                                                .Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                                                {
                                                    Serial = s.Serial,
                                                    CompanySerial = (!string.IsNullOrEmpty(s.CompanySerial) ? s.CompanySerial : "-"),
                                                    LastHeartBeatDateTimeString = s.LastHeartBeatDateTime.ToString("yyyy-MM-dd HH:mm"),
                                                    CustomerDataIssueCategory = s.CustomerDataIssueCategory,
                                                    FFCDataIssueCategory = s.FFCDataIssueCategory,
                                                    BranchCode = s.BranchCode,
                                                    BranchName = s.BranchName,
                                                    IsOnline = Helper.Utility.IsCounterOnline(Helper.Utility.ConvertToTimestamp(s.LastHeartBeatDateTime), 1440)
                                                }).ToList();

            // The anonymous object's property names become the JSON keys, so renaming any of these
            // locals changes the response the client reads.
            var json = new 
            {
                SummaryList = SummaryList,
                CounterList = CounterList,
                NotOnlineList = NotOnlineList,
                PendingCustomerFeedBackList = PendingCustomerFeedBackList,
                PendingTuningList = PendingTuningList,
                PendingReTuningList = PendingReTuningList
            };

            var result = new ContentResult();
            // The response is serialized manually and returned as raw content with a JSON content
            // type, so this GET endpoint's output is governed by the length limit set at the top.
            result.Content = oSerializer.Serialize(json);
            result.ContentType = "application/json";
            return result;
        }
    }
}
