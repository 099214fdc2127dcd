/*
 * Keeps a local copy of the offline simulator up to date from a remote archive, and builds the
 * server, company and branch lists behind role-dependent selectors. The lists come from injected
 * services held in fields (company, branch, user access, server identification, server and counter
 * health check services). Some filters read the ambient MyHelper.Role and MyHelper.CompanyCode
 * instead of parameters. In most methods the role string decides which source is queried and which
 * lists reach the caller. The lists are grouped or de-duplicated by GUID or ID and sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.IO;

using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.ViewModel;
using log4net;
using Microsoft.Ajax.Utilities;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns true only if every step finishes without throwing. Any failure in directory
        /// creation, download, file read or Convert.ToInt32 is caught and the method returns false.
        /// It always downloads the two marker files first: one naming the latest archive and one
        /// holding its numeric version. It then installs from scratch when the executable is
        /// missing, or otherwise compares version numbers and updates.
        /// </summary>
        public bool CheckOfflineSimProgramExist()
        {
            bool result = false;

            try
            {
                // Whether this executable exists decides between a first install and a version
                // comparison.
                String BackupPath = RCCPPATH + "RccpBackup\\OfflineSimulator\\offlineSimulator.exe";
                String ExtractLocation = RCCPPATH + "RccpBackup\\OfflineSimulator\\";

                // The extraction folder is created up front because it is passed as the target of
                // the archive download below.
                if (!Directory.Exists(ExtractLocation))
                {
                    Directory.CreateDirectory(ExtractLocation);
                }

                // Holds the downloaded marker files. They are overwritten on each call, so they
                // always reflect the latest remote state.
                String BackupTempDirectory = RCCPPATH + "RccpBackup\\Tools\\TmpDownload\\";

                if (!Directory.Exists(BackupTempDirectory))
                {
                    Directory.CreateDirectory(BackupTempDirectory);
                }

                String SourceLocationCheckLatest = "http://transfer.simulator-downloads.example/Program/OfflineSimulator/latest_OfflineSimulator.txt";
                Utility.DownloadFileFromURL(SourceLocationCheckLatest, BackupTempDirectory + "latest_OfflineSimulator.txt");

                // Only "\r\n" pairs are stripped so the archive name can be put into a URL. A lone
                // "\n" would stay in the name.
                string CurrentLatestVersion = File.ReadAllText(BackupTempDirectory + "latest_OfflineSimulator.txt").Replace("\r\n", string.Empty);

                String SourceLocationCheck = "http://transfer.simulator-downloads.example/Program/OfflineSimulator/version_OfflineSimulator.txt";
                // This file must contain a plain integer, because it is parsed with
                // Convert.ToInt32 in the update branch.
                Utility.DownloadFileFromURL(SourceLocationCheck, BackupTempDirectory + "version_OfflineSimulator.txt");

                if (!File.Exists(BackupPath))
                {
                    // First install. Backslashes are turned into forward slashes so
                    // Path.GetFileName takes the last segment as the local file name; for example
                    // "builds\\Sim_5" becomes "Sim_5.ZIP".
                    string SourceLocation = "http://transfer.simulator-downloads.example/Program/OfflineSimulator/Update_Archive_OfflineSimulator/" + CurrentLatestVersion + ".ZIP";
                    Utility.DownloadFileFromURL(SourceLocation, BackupTempDirectory + Path.GetFileName(CurrentLatestVersion.Replace('\\', '/')) + ".ZIP", true, true, ExtractLocation);
                }
                else
                {
                    String CurrentVersion = ExtractLocation + "version_OfflineSimulator.txt";
                    // A missing local version file counts as version 1. For example, no local file
                    // and a remote value of 3 gives 1 < 3, so an update is downloaded.
                    int CurrentOfflineSimProgramVersion = !File.Exists(CurrentVersion) ? 1 : Convert.ToInt32(File.ReadAllText(CurrentVersion));

                    // Non-numeric text in either version file throws FormatException, which is
                    // caught, so the method returns false.
                    int LatestVersion = Convert.ToInt32(File.ReadAllText(BackupTempDirectory + "version_OfflineSimulator.txt"));

                    // An equal or higher local version skips the download but still reaches result
                    // = true.
                    if (CurrentOfflineSimProgramVersion < LatestVersion)
                    {
                        string SourceLocation = "http://transfer.simulator-downloads.example/Program/OfflineSimulator/Update_Archive_OfflineSimulator/" + CurrentLatestVersion + ".ZIP";
                        Utility.DownloadFileFromURL(SourceLocation, BackupTempDirectory, true, true, ExtractLocation);
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        /// <summary>
        /// The path is chosen by MyHelper.Role, not by a parameter. companyID is ignored on the
        /// superadmin local path, and serverGuid is used only on the superadmin remote path. An
        /// exception returns whatever list was assigned, normally the empty one.
        /// </summary>
        public List<ServerCompanySiteCounterGroup> GetCompanySiteList(long companyID, String serverGuid = "", bool getLocalServer = true)
        {
            List<ServerCompanySiteCounterGroup> SiteList = new List<ServerCompanySiteCounterGroup>();
            try
            {
                // Super Admin
                if (MyHelper.Role == "superadmin")
                {
                    // The local path lists non-deleted branches of every non-deleted company,
                    // whatever companyID is.
                    if (getLocalServer)
                    {
                        // The company IDs are materialized first so the branch predicate can test
                        // membership with Contains.
                        List<long> CompanyIDList = companyService.GetMany(w => w.IsDeleted == false).Select(s => s.ID).ToList();
                        SiteList = ffBranchService.GetBranches(w => CompanyIDList.Contains(w.CompanyId) && w.IsDeleted == false)
                                                            .Select(s => new ServerCompanySiteCounterGroup
                                                            {
                                                                BranchID = s.ID,
                                                                BranchName = s.BranchName
                                                            })
                                                            .OrderBy(o => o.BranchName)
                                                            .ToList();
                    }
                    else
                    {
                        // Each branch is read from the health-check records of the given server
                        // and company. BranchID 0 is excluded, and grouping by BranchID keeps one
                        // entry per branch, named from its first record.
                        SiteList = counterHealthCheckService.GetCounterHealthChecks(w => w.ServerGUID == serverGuid && w.CompanyID == companyID && w.BranchID != 0)
                                                                    .GroupBy(group => new { BranchID = group.BranchID })
                                                                    .Select(s => new ServerCompanySiteCounterGroup
                                                                    {
                                                                        BranchID = s.FirstOrDefault().BranchID,
                                                                        BranchName = s.FirstOrDefault().BranchName
                                                                    })
                                                                    .OrderBy(o => o.BranchName)
                                                                    .ToList();
                    }
                }
                else
                {
                    // Other roles get the branches of the given company. There is no IsDeleted
                    // filter here, and grouping by ID yields one entry per branch.
                    SiteList = ffBranchService.GetBranches(w => w.CompanyId == companyID)
                                                        .GroupBy(group => new { ID = group.ID })
                                                        .Select(s => new ServerCompanySiteCounterGroup
                                                        {
                                                            BranchID = s.FirstOrDefault().ID,
                                                            BranchName = s.FirstOrDefault().BranchName
                                                        })
                                                        .OrderBy(o => o.BranchName)
                                                        .ToList();
                }
               
            }
            catch (Exception ex)
            {
            }

            return SiteList;
        }
        /// <summary>
        /// Builds three candidate lists (servers, companies and sites). The block at the end then
        /// copies only some of them into the result, chosen by role, UserName, IsReport and
        /// isResellerP. Lists not copied keep whatever the ServerCompanySiteCounterSelector
        /// constructor gives them.
        /// </summary>
        public ServerCompanySiteCounterSelector GetServerCompanySiteCounterList(String CompanyCode, string UserName, string Role, bool IsReport=false, bool isResellerP = false, string resellerId = "")
        {
            
            ServerCompanySiteCounterSelector Result = new ServerCompanySiteCounterSelector();

            // CompanyDB.ID is read only when the company list falls to its last case (roles other
            // than superadmin and reseller) or when the role is admin. UserDB.ID is read whenever
            // the reseller path is not taken.
            Company CompanyDB = companyService.GetCompany(CompanyCode);
            User UserDB = userService.GetUser(UserName);

            // Every server identification, unfiltered. This list goes to superadmins other than
            // "meta", and to report callers outside the superadmin, reseller and resellerAdmin
            // branches.
            List<ServerCompanySiteCounterGroup> ServerList = serverIdentificationService.GetAllServerIdentifications().Select(s => new ServerCompanySiteCounterGroup
            {
                ServerGUID = s.GUID,
                ServerCompanyCode = s.CompanyCode
            }).ToList();

            List<ServerCompanySiteCounterGroup> ResellerServerList = new List<ServerCompanySiteCounterGroup>();
            List<ServerCompanySiteCounterGroup> CompanyList = new List<ServerCompanySiteCounterGroup>();
            List<ServerCompanySiteCounterGroup> SiteList = new List<ServerCompanySiteCounterGroup>();

            if (isResellerP && Role == "resellerAdmin")
            {
                // Reseller-admin path: health-check records for resellerId, excluding one fixed
                // company code, CompanyID 0, and empty ServerGUID or ResellerCompanyCode.
                // DistinctBy keeps the first record per ServerGUID. CompanyList and SiteList stay
                // empty on this path.
                ResellerServerList = counterHealthCheckService.GetCounterHealthChecks(chc => chc.CompanyCode.Equals("RMA1234") == false && chc.ResellerID.Equals(resellerId) && chc.CompanyID != 0 && !string.IsNullOrEmpty(chc.ServerGUID) && !string.IsNullOrEmpty(chc.ResellerCompanyCode))
                                                                                                                                .DistinctBy(x=>x.ServerGUID)
                                                                                                                                .Select(s => new ServerCompanySiteCounterGroup
                                                                                                                                {
                                                                                                                                    ServerGUID = s.ServerGUID,
                                                                                                                                    ServerCompanyCode = s.ResellerCompanyCode.ToUpper()
                                                                                                                                })
                                                                                                                                .OrderBy(o => o.ServerCompanyCode)
                                                                                                                                .ToList();
            }
            else
            {
                // Report callers reuse the full identification list. Otherwise servers come from
                // ffServerService, with the reseller code upper-cased before sorting.
                ResellerServerList = IsReport ? ServerList : ffServerService.GetServerList().Select(s => new ServerCompanySiteCounterGroup
                {
                    ServerGUID = s.ServerGUID,
                    ServerCompanyCode = s.ResellerCompanyCode.ToUpper()
                }).OrderBy(o => o.ServerCompanyCode).ToList();

                // The cascade gives superadmins other than "meta" all non-deleted companies with
                // ID other than 0, and superadmin "meta" an empty list. Resellers get companies
                // whose ResellerCompanyCode equals MyHelper.CompanyCode, which is not the
                // CompanyCode parameter. Every other role gets only its own company.
                CompanyList = UserName != "meta" && Role == "superadmin" ? companyService.GetMany(w => w.IsDeleted == false && w.ID != 0).Select(s => new ServerCompanySiteCounterGroup
                {
                    CompanyName = s.CompanyName,
                    CompanyID = s.ID
                }).OrderBy(o => o.CompanyName).ToList() :
                                 Role == "superadmin" ? new List<ServerCompanySiteCounterGroup>() :
                                 Role == "reseller" ? companyService.GetMany(w => w.IsDeleted == false && w.ResellerCompanyCode == MyHelper.CompanyCode).Select(s => new ServerCompanySiteCounterGroup
                                 {
                                     CompanyName = s.CompanyName,
                                     CompanyID = s.ID
                                 }).OrderBy(o => o.CompanyName).ToList() :
                                 companyService.GetMany(w => w.IsDeleted == false && w.ID == CompanyDB.ID).Select(s => new ServerCompanySiteCounterGroup
                                 {
                                     CompanyName = s.CompanyName,
                                     CompanyID = s.ID
                                 }).OrderBy(o => o.CompanyName).ToList();

                // Computed for every role on this path, though only the "user" case below reads
                // it.
                List<long> UserAccessedBranchID = ffUserAccessService.GetAllUserGrantedList(UserDB.ID).Select(s => s.BranchId).ToList();
                // Superadmins get no sites and admins get all branches of their company. Users get
                // their granted branches except ID 0, and any other role gets an empty list.
                SiteList = Role == "superadmin" ? new List<ServerCompanySiteCounterGroup>() :
                                       Role == "admin" ? ffBranchService.GetBranches(w => w.CompanyId == CompanyDB.ID).Select(s => new ServerCompanySiteCounterGroup
                                       {
                                           BranchName = s.BranchName,
                                           BranchID = s.ID,
                                           Timezone = s.Timezone,
                                           Offset = s.Offset
                                       }).OrderBy(o => o.BranchName).ToList() :
                                       Role == "user" ? ffBranchService.GetBranches(w => UserAccessedBranchID.Contains(w.ID) && w.ID != 0).Select(s => new ServerCompanySiteCounterGroup
                                       {
                                           BranchName = s.BranchName,
                                           BranchID = s.ID,
                                           Timezone = s.Timezone,
                                           Offset = s.Offset
                                       }).OrderBy(o => o.BranchName).ToList() : new List<ServerCompanySiteCounterGroup>();
            }

            // For example, a reseller named "meta" gets ResellerServerList. A superadmin with any
            // other name gets the full ServerList, and any other reseller gets only CompanyList.
            if ((Role == "superadmin" || Role == "reseller"))
            {
                if (UserName == "meta")
                {
                    Result.ServerList = ResellerServerList;
                }
                else if (Role == "superadmin" && UserName != "meta")
                {
                    Result.ServerList = ServerList;
                }
                else
                {
                    Result.CompanyList = CompanyList;
                }
            }
            else if (Role == "resellerAdmin" & isResellerP)
            {
                Result.ServerList = ResellerServerList;
            }
            else
            {
                // Report callers get every server. Outside reports only admins get a company list,
                // while SiteList is set for every role reaching this branch.
                if (IsReport)
                {
                    Result.ServerList = ServerList;
                }
                else
                {
                    if (Role == "admin")
                    {
                        Result.CompanyList = CompanyList;
                    }
                }

                Result.SiteList = SiteList;
            }
            
            return Result;
        }
        /// <summary>
        /// Without the reseller flag, the source depends on this server: a central server reads
        /// allServerCompanyService, and any other server, or a null identification, reads health
        /// checks. Both exclude CompanyID 0 and group by CompanyID so each company appears once,
        /// taken from its first record.
        /// </summary>
        public List<ServerCompanySiteCounterGroup> GetServerCompany(String serverGUID, string resellerId = "", bool isResellerP = false)
        {
            List<ServerCompanySiteCounterGroup> CompanyList = new List<ServerCompanySiteCounterGroup>();
            if (isResellerP == false)
            {
                ServerIdentification CurrentServerIdentification = serverIdentificationService.ThisServer();

                if (VariableExtension.IsNull(CurrentServerIdentification) == false && CurrentServerIdentification.IsCentralServer())
                {
                    CompanyList = allServerCompanyService.GetMany(w => w.ServerGUID == serverGUID && w.CompanyID != 0)
                                                         .GroupBy(group => new { CompanyID = group.CompanyID })
                                                         .Select(s => new ServerCompanySiteCounterGroup
                                                         {
                                                             CompanyID = s.FirstOrDefault().CompanyID,
                                                             CompanyCode = s.FirstOrDefault().CompanyCode,
                                                             CompanyName = s.FirstOrDefault().CompanyName
                                                         })
                                                         .OrderBy(o => o.CompanyName).ToList();
                }
                else
                {

                    CompanyList = counterHealthCheckService.GetCounterHealthChecks(w => w.ServerGUID == serverGUID && w.CompanyID != 0)
                                                        .GroupBy(group => new { CompanyID = group.CompanyID })
                                                        .Select(s => new ServerCompanySiteCounterGroup
                                                        {
                                                            CompanyID = s.FirstOrDefault().CompanyID,
                                                            CompanyCode = s.FirstOrDefault().CompanyCode,
                                                            CompanyName = s.FirstOrDefault().CompanyName
                                                        })
                                                        .OrderBy(o => o.CompanyName).ToList();
                }
            }
            else
            {
                // Reseller path: health checks for the server and resellerId, excluding the same
                // fixed company code as the selector. DistinctBy keeps the first record per
                // CompanyID.
                CompanyList = counterHealthCheckService.GetCounterHealthChecks(chc => chc.ServerGUID == serverGUID && chc.CompanyID != 0 && chc.CompanyID != 0 && chc.CompanyCode.Equals("RMA1234") == false && chc.ResellerID.Equals(resellerId))
                                                                                                                                .DistinctBy(x=>x.CompanyID)
                                                                                                                                .Select(s => new ServerCompanySiteCounterGroup
                                                                                                                                {
                                                                                                                                    CompanyID = s.CompanyID,
                                                                                                                                    CompanyCode = s.CompanyCode,
                                                                                                                                    CompanyName = s.CompanyName
                                                                                                                                })
                                                                                                                                .OrderBy(o => o.CompanyName).ToList();
            }
           
            return CompanyList;
        }

        /// <summary>
        /// The returned FFBranch objects carry only ID and BranchName, and every other property
        /// keeps its default. The filter matches through the Company navigation property and skips
        /// deleted branches.
        /// </summary>
        public List<FFBranch> GetBranchNameList(String companyCode)
        {
            return ffBranchService.GetBranches(where => where.Company.CompanyCode == companyCode && where.IsDeleted == false).Select(s => new FFBranch { ID = s.ID, BranchName = s.BranchName }).ToList();
        }
    }
}
