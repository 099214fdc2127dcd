/*
 * Backs dashboard, scheduling, cross-server sync, health-check remarks and branch-listing
 * operations for the current company, delegating storage to the injected singular services. Most
 * methods first resolve the company from MyHelper.CompanyCode and return ErrorCode.UNKNOWN_ERROR
 * as an int when no company matches, so callers get status codes rather than exceptions. Sync
 * methods act as upserts keyed on a natural identifier (server GUID, company plus reseller code,
 * camera serial or camera ID) and copy incoming fields onto the stored entity. Role strings read
 * from MyHelper ("superadmin", "reseller", "demo", "user", "admin") decide how far a caller may
 * see or edit.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Xml.XPath;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Services;
using Telerik.Reporting.Services.WebApi;
using RestSharp;
using Telerik.Reporting.Cache.File;
using AutoMapper;
using System.Web.Configuration;
using WinSCP;
using System.Data.OleDb;
using System.Transactions;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public List<FFDashboardDetail> GetDashboardDetail(string dashboardName)
        {
            // Looks the dashboard up by name, then takes the five detail rows with the latest
            // DateTimeLastUpdated, newest first; fewer than five rows simply yields a shorter
            // list.
            var dashboard = ffDashboardService.GetFFDashboard(dashboardName);
            var viewModel = ffDashboardDetailService.GetMany(r => r.DashboardId == dashboard.ID).OrderByDescending(o => o.DateTimeLastUpdated).Take(5).ToList();

            return viewModel;
        }

        /// <summary>
        /// Adds one FFEmailReport row for the current company, taking report, branch, user and
        /// email straight from the view model and stamping CreatedDateTime with local server time.
        /// </summary>
        public int AddEmailScheduler(FFEmailReportViewModel emailDetails)
        {
            long companyId;
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company == null)
            {
                return (int)ErrorCode.UNKNOWN_ERROR;
            }
            else
                companyId = company.ID;
            var branchList = ffBranchService.GetAllBranches(companyId, null);
            var branch = ffBranchService.GetBranch(c => c.CompanyId == companyId);


            // CompanyCode comes from the resolved company record, not from the view model, so a
            // report is always filed under the logged-in company.
            var newFFEmailReport = new FFEmailReport
            {
                ReportId = emailDetails.ReportId,
                CreatedDateTime = DateTime.Now,
                CompanyCode = company.CompanyCode,


                BranchId = emailDetails.BranchId,
                BranchName = emailDetails.BranchName,
                UserId = emailDetails.UserId,
                Email = emailDetails.Email
            };


            ffEmailReportService.CreateFFEmailReport(newFFEmailReport);

            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Upsert keyed on ServerGUID: an unknown GUID inserts the whole incoming FFServer, while a
        /// known one only refreshes LastHeartBeat.
        /// </summary>
        public int AddServerIfNotExist(FFServer serverDetails)
        {
            var existFFServer = ffServerService.GetFFServer(s => s.ServerGUID == serverDetails.ServerGUID);
            if (existFFServer == null)
                ffServerService.CreateFFServer(serverDetails);
            else
            {
                // Other fields on serverDetails are ignored for an existing server, so repeated
                // heartbeats never overwrite its stored configuration.
                existFFServer.LastHeartBeat = serverDetails.LastHeartBeat;
                ffServerService.UpdateFFServer(existFFServer);
            }
            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Upsert keyed on the pair of company code and reseller company code; the same company
        /// code under a different reseller produces a separate row.
        /// </summary>
        public int updateCompanyDetailsFromServer(Company companyDetails)
        {
            var existingCompanyDetails = companyService.GetCompanyByCompanyCodeAndResellerCompanyCode(companyDetails.CompanyCode, companyDetails.ResellerCompanyCode);
            if (existingCompanyDetails == null)
                companyService.CreateCompany(companyDetails);
            else
            {
                existingCompanyDetails.CompanyName = companyDetails.CompanyName;
                existingCompanyDetails.UpdatedDateTime = companyDetails.UpdatedDateTime;
                // FensaTix is set to true whenever an existing company is synced, regardless of
                // the incoming value; a newly created company keeps whatever the incoming record
                // carries.
                existingCompanyDetails.FensaTix = true;
                existingCompanyDetails.ShowOutValue = companyDetails.ShowOutValue;
                companyService.UpdateCompany(existingCompanyDetails);
            }
            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Applies camera details pushed from another server, matching on Serial; an unknown serial
        /// is treated as nothing to do and still reports SUCCESS.
        /// </summary>
        public int UpdateCameraDetailsFromOtherServer(FFCamera updateCameraDetails)
        {
            var existingCameraDetails = ffCameraService.GetCamera(s => s.Serial == updateCameraDetails.Serial);
            if (existingCameraDetails == null)
                return (int)ErrorCode.SUCCESS;
            var cameraServer = existingCameraDetails.Server;


            // The stored Server value is lowercased, with null treated as empty, and checked
            // against two host names; if it contains either, the camera is left untouched. For
            // example a stored value in capitals that contains one of them still matches after
            // ToLower and no field is changed.
            if (!(cameraServer ?? "").ToLower().Contains("counter-legacy.example") && !(cameraServer ?? "").ToLower().Contains("portal.counter-vendor.example"))
            {
                existingCameraDetails.BranchCode = updateCameraDetails.BranchCode;
                existingCameraDetails.BranchName = updateCameraDetails.BranchName;
                existingCameraDetails.CameraFirmwareVersion = updateCameraDetails.CameraFirmwareVersion;
                existingCameraDetails.CameraName = updateCameraDetails.CameraName;
                existingCameraDetails.CameraStatus = updateCameraDetails.CameraStatus;
                existingCameraDetails.CompanyCode = updateCameraDetails.CompanyCode;
                existingCameraDetails.DateUpdated = updateCameraDetails.DateUpdated;
                existingCameraDetails.LastHeartBeat = updateCameraDetails.LastHeartBeat;
                existingCameraDetails.ResellerCompanyCode = updateCameraDetails.ResellerCompanyCode;
                // Server is overwritten too, so a later sync for this serial is checked against
                // the newly stored host.
                existingCameraDetails.Server = updateCameraDetails.Server;
                existingCameraDetails.UpdatedDateTime = updateCameraDetails.UpdatedDateTime;
                ffCameraService.UpdateCamera(existingCameraDetails);
            }


            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Copies the counting configuration from another server onto the setting row whose
        /// CameraId matches, field by field, then saves it through UpdateCameraSetting.
        /// </summary>
        public int UpdateCountingSettingFromOtherServer(FFCameraSetting counterSettings)
        {
            var cameraSettingDetails = ffCameraSettingService.GetCameraSetting(w => w.CameraId == counterSettings.CameraId);
            cameraSettingDetails.AutoUpdate = counterSettings.AutoUpdate;
            cameraSettingDetails.BottomLine1Y = counterSettings.BottomLine1Y;
            // CameraId is reassigned to the value it was just matched on, so the row stays tied to
            // the same camera.
            cameraSettingDetails.CameraId = counterSettings.CameraId;
            cameraSettingDetails.ConvexHull = counterSettings.ConvexHull;
            cameraSettingDetails.CustomLine = counterSettings.CustomLine;
            cameraSettingDetails.DataAdjustment = counterSettings.DataAdjustment;
            cameraSettingDetails.Enable = counterSettings.Enable;
            cameraSettingDetails.EngineeringLog = counterSettings.EngineeringLog;
            cameraSettingDetails.FPS = counterSettings.FPS;
            cameraSettingDetails.HeartBeat = counterSettings.HeartBeat;
            cameraSettingDetails.IgnoreLeft = counterSettings.IgnoreLeft;
            cameraSettingDetails.IgnoreRight = counterSettings.IgnoreRight;
            cameraSettingDetails.InvertIn = counterSettings.InvertIn;
            cameraSettingDetails.InLine = counterSettings.InLine;
            cameraSettingDetails.LastUpdatedTimestamp = counterSettings.LastUpdatedTimestamp;
            cameraSettingDetails.LineIn = counterSettings.LineIn;
            cameraSettingDetails.LineOut = counterSettings.LineOut;
            cameraSettingDetails.LiveView = counterSettings.LiveView;
            cameraSettingDetails.LocalNtp = counterSettings.LocalNtp;
            cameraSettingDetails.MinSize = counterSettings.MinSize;
            cameraSettingDetails.Morph = counterSettings.Morph;
            cameraSettingDetails.NetNtp = counterSettings.NetNtp;
            cameraSettingDetails.NtpFlag = counterSettings.NtpFlag;
            cameraSettingDetails.Offset = counterSettings.Offset;
            cameraSettingDetails.Radius = counterSettings.Radius;
            cameraSettingDetails.RebootFlag = counterSettings.RebootFlag;
            cameraSettingDetails.Recording = counterSettings.Recording;
            cameraSettingDetails.ResolutionOption = counterSettings.ResolutionOption;
            cameraSettingDetails.RoiW = counterSettings.RoiW;
            cameraSettingDetails.RoiX = counterSettings.RoiX;
            cameraSettingDetails.RoiY = counterSettings.RoiY;
            cameraSettingDetails.SecondMorph = counterSettings.SecondMorph;
            cameraSettingDetails.Sensitivity = counterSettings.Sensitivity;
            cameraSettingDetails.shopperthreshold = counterSettings.shopperthreshold;
            cameraSettingDetails.ShoulderWidth = counterSettings.ShoulderWidth;
            cameraSettingDetails.SoftEther = counterSettings.SoftEther;
            cameraSettingDetails.TimeZone = counterSettings.TimeZone;
            cameraSettingDetails.TopLine1Y = counterSettings.TopLine1Y;
            cameraSettingDetails.Watershed = counterSettings.Watershed;
            // UpdateSource is taken from the incoming record as well, so the stored row reflects
            // where the last change came from.
            cameraSettingDetails.UpdateSource = counterSettings.UpdateSource;
            cameraSettingDetails.WhiteOptions = counterSettings.WhiteOptions;
            cameraSettingDetails.OutLine = counterSettings.OutLine;
            cameraSettingDetails.wifithreshold = counterSettings.wifithreshold;
            ffCameraSettingService.UpdateCameraSetting(cameraSettingDetails);
            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Builds one EPOS transaction record from an uploaded CSV row and hands it to
        /// UploadCSVData.
        /// </summary>
        public int UploadSalesConversionCSV(FFEPosTransactionDataViewModel csvDetails)
        {
            var getData = new FFEPosTransactionData
            {
                Timestamp = csvDetails.Timestamp,
                TransactionCount = csvDetails.TransactionCount,
                AverageAmount = csvDetails.SalesAmount / csvDetails.TransactionCount,
                SalesAmount = csvDetails.SalesAmount,
                BranchCode = csvDetails.BranchCode
            };
            ffEPosTransactionDataService.UploadCSVData(getData);

            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Creates a new CompanySetting row for the current company holding both export and import
        /// FTP settings, export toggles, dwell-time ranges, date and week preferences and section
        /// switches; no existing row is read or updated here.
        /// </summary>
        public int UpdateFTPSetting(CompanySettingViewModel companySetting)
        {
            long companyId;
            string companyCompanyName;
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company == null)
            {
                return (int)ErrorCode.UNKNOWN_ERROR;
            }
            companyId = company.ID;
            companyCompanyName = company.CompanyName;
            var branchList = ffBranchService.GetAllBranches(companyId, null);
            var branch = ffBranchService.GetBranch(c => c.CompanyId == companyId);

            // CompanyId comes from the resolved company, not from the view model, so the setting
            // is always attached to the logged-in company.
            var ftpSettings = new CompanySetting
            {
                CompanyId = companyId,
                FTPServer = companySetting.FTPServer,
                FTPDirectory = companySetting.FTPDirectory,
                FTPUsername = companySetting.FTPUsername,
                FTPPassword = companySetting.FTPPassword,
                ExportVisitor = companySetting.ExportVisitor,
                ExportOutsideTraffic = companySetting.ExportOutsideTraffic,
                ExportTurnInRate = companySetting.ExportTurnInRate,
                ExportReturningCustomer = companySetting.ExportReturningCustomer,
                ExportCrossShopping = companySetting.ExportCrossShopping,
                ExportDwellTime = companySetting.ExportDwellTime,
                DwellTimeCategoriesMin = companySetting.DwellTimeCategoriesMin,
                DwellTimeCategoriesMax = companySetting.DwellTimeCategoriesMax,
                FirstDayOfWeek = companySetting.FirstDayOfWeek,
                DateFormat = companySetting.DateFormat,
                FinancialWeekDate = companySetting.FinancialWeekDate,
                SectionSalesConversion = companySetting.SectionSalesConversion,
                SectionStaffPlanning = companySetting.SectionStaffPlanning,
                SectionZoneAnalytic = companySetting.SectionZoneAnalytic,
                ExportVisitorOut = companySetting.ExportVisitorOut,
                WeeklyorDaily = companySetting.WeeklyorDaily,
                ImportFTPServer = companySetting.ImportFTPServer,
                ImportFTPDirectory = companySetting.ImportFTPDirectory,
                ImportFTPUsername = companySetting.ImportFTPUsername,
                ImportFTPPassword = companySetting.ImportFTPPassword,
                ImportWeeklyorDaily = companySetting.ImportWeeklyorDaily,
                AutoScheduler = companySetting.AutoScheduler,
                ImportautoScheduler = companySetting.ImportAutoScheduler
            };
            companySettingService.CreateCompanySetting(ftpSettings);

            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Removes the scheduled email reports that match the given address, through the same
        /// DeleteFFEmailReportByEmailAdd call as deleteEmailScheduler.
        /// </summary>
        public int UpdateEmailScheduler(FFEmailReportViewModel emailDetails)
        {
            long companyId;
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company == null)
            {
                return (int)ErrorCode.UNKNOWN_ERROR;
            }
            companyId = company.ID;
            var branchList = ffBranchService.GetAllBranches(companyId, null);
            var branch = ffBranchService.GetBranch(c => c.CompanyId == companyId);
            var email = emailDetails.Email;
            // Deletion is keyed only on the email address, so the report ID and branch in the view
            // model do not narrow which rows are removed.
            ffEmailReportService.DeleteFFEmailReportByEmailAdd(email);


            return (int)ErrorCode.SUCCESS;
        }


        /// <summary>
        /// Deletes scheduled email reports by email address once the current company has been
        /// resolved; the return value is SUCCESS whether or not any row matched.
        /// </summary>
        public int deleteEmailScheduler(FFEmailReportViewModel emailDetails)
        {
            long companyId;
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company == null)
            {
                return (int)ErrorCode.UNKNOWN_ERROR;
            }
            companyId = company.ID;
            var branchList = ffBranchService.GetAllBranches(companyId, null);
            var branch = ffBranchService.GetBranch(c => c.CompanyId == companyId);


            var email = emailDetails.Email;
            ffEmailReportService.DeleteFFEmailReportByEmailAdd(email);
            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Deletes the company settings stored under the current company's ID; this is the
        /// counterpart to the row that UpdateFTPSetting creates.
        /// </summary>
        public int DeleteCompanySetting()
        {
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company == null)
            {
                return (int)ErrorCode.UNKNOWN_ERROR;
            }
            var companyId = company.ID;
            companySettingService.DeleteCompanySettingById(companyId);

            return (int)ErrorCode.SUCCESS;
        }

        /// <summary>
        /// Returns the current company's code, or the UNKNOWN_ERROR code rendered as text when no
        /// company is found, so callers tell the two apart only by comparing against that text.
        /// </summary>
        public string GetCompanyCode(FFEmailReportViewModel result)
        {
            long companyId;
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company == null)
            {
                return ((int)ErrorCode.UNKNOWN_ERROR).ToString();
            }
            companyId = company.ID;
            var branchList = ffBranchService.GetAllBranches(companyId, null);
            var branch = ffBranchService.GetBranch(c => c.CompanyId == companyId);

            return company.CompanyCode;



        }



        /// <summary>
        /// Returns 1 only when the current company has at least one branch and at least one camera
        /// is listed for its company code; otherwise it returns SUCCESS, and UNKNOWN_ERROR when no
        /// company is found.
        /// </summary>
        public int HasBranchOrCounter()
        {
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company == null)
            {
                return (int)ErrorCode.UNKNOWN_ERROR;
            }
            var companyId = company.ID;
            var companyCode = company.CompanyCode;
            var branchList = ffBranchService.GetAllBranches(companyId, null);
            if (branchList.Count() > 0)
            {
                // Cameras are fetched by company code rather than by branch, so the camera check
                // does not depend on which branches were found.
                var camList = ffCameraService.GetAllCameras(companyCode, null);
                if (camList.Count() > 0)
                {
                    return 1;
                }
                else
                {
                    return (int)ErrorCode.SUCCESS;
                }
            }
            else
            {
                return (int)ErrorCode.SUCCESS;
            }
        }

        /// <summary>
        /// Inserts the recent-view record and then saves straight away; without SaveFFRecentView
        /// the created row would not be persisted by this call.
        /// </summary>
        public void CacheRecentView(FFRecentView view)
        {
            ffRecentViewService.CreateFFRecentView(view);
            ffRecentViewService.SaveFFRecentView();
        }

        /*Health Check */
        public Status UpdateHealthCheckUserRemarks(UpdateCameraHCRemarksVM remarks)
        {
            // An empty company code means no logged-in company and is answered with UNAUTHORIZED
            // before any lookup.
            var companyCode = MyHelper.CompanyCode;

            if (companyCode == "")
                return Status.UNAUTHORIZED;
            // Demo accounts are refused before the camera is loaded, so they cannot add remarks.
            if (MyHelper.Role == "demo")
                return Status.COUNTER_DEMO_ACCOUNT_UNABLE_ADD_REMARKS;

            FFCamera camera = null;

            // Superadmins may edit any camera by ID; other roles only find the camera when it also
            // belongs to their company code, so a foreign camera comes back as COUNTER_NOT_FOUND.
            if (MyHelper.Role == "superadmin")
                camera = ffCameraService.GetCamera(c => c.ID == remarks.ID);
            else
                camera = ffCameraService.GetCamera(c => c.ID == remarks.ID && c.CompanyCode == companyCode);

            if (camera == null)
                return Status.COUNTER_NOT_FOUND;

            // The remark and health-check status are written inside a ReadCommitted
            // TransactionScope; the update commits only if scope.Complete() is reached.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {

                try
                {
                    camera.UserRemarks = remarks.Remarks;
                    camera.HealthCheckStatus = remarks.HealthCheckStatus;
                    ffCameraService.UpdateCamera(camera);
                    scope.Complete();
                }
                catch (Exception)
                {
                    // Leaving the scope without Complete rolls the camera update back, and the
                    // caller gets COUNTER_ADD_REMARKS_FAILED instead of the exception.
                    scope.Dispose();
                    return Status.COUNTER_ADD_REMARKS_FAILED;
                }
            }

            return Status.OK;

        }

        /// <summary>
        /// Sets a comment on a camera, a branch or both; an ID of zero means that target is not
        /// given, so zero for both changes nothing and still returns OK.
        /// </summary>
        public Status UpdateStatisticComment(StatisticComment data)
        {
            var companyCode = MyHelper.CompanyCode;

            if (companyCode == "")
                return Status.UNAUTHORIZED;
            if (MyHelper.Role == "demo")
                return Status.COUNTER_DEMO_ACCOUNT_UNABLE_ADD_REMARKS;

            if (data.cameraid != 0)
            {
                FFCamera camera = null;

                // Camera access follows the same rule as health-check remarks: superadmins by ID
                // alone, other roles filtered by company code inside the query.
                if (MyHelper.Role == "superadmin")
                    camera = ffCameraService.GetCamera(c => c.ID == data.cameraid);
                else
                    camera = ffCameraService.GetCamera(c => c.ID == data.cameraid && c.CompanyCode == companyCode);

                if (camera == null)
                    return Status.COUNTER_NOT_FOUND;

                // The camera comment is committed in its own scope before the branch part runs, so
                // an error returned from the branch part leaves the camera comment already saved.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
                {
                    try
                    {
                        camera.Comment = data.comment;
                        ffCameraService.UpdateCamera(camera);
                        scope.Complete();
                    }
                    catch (Exception)
                    {
                        scope.Dispose();
                        return Status.COUNTER_ADD_REMARKS_FAILED;
                    }
                }

            }
            if (data.branchid != 0)
            {
                FFBranch branch = null;

                if (MyHelper.Role == "superadmin")
                {
                    branch = ffBranchService.GetBranch(c => c.ID == data.branchid);
                }
                else
                {
                    // For non-superadmins the branch is loaded by ID and its company is compared
                    // afterwards, so a branch of another company yields UNAUTHORIZED rather than
                    // COUNTER_NOT_FOUND.
                    branch = ffBranchService.GetBranch(c => c.ID == data.branchid);
                    if (branch != null && branch.Company.CompanyCode != companyCode)
                        return Status.UNAUTHORIZED;
                }

                if (branch == null)
                    return Status.COUNTER_NOT_FOUND;


                // The branch comment gets a separate ReadCommitted scope, committed only when
                // UpdateBranch completes without throwing.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
                {
                    try
                    {
                        branch.Comment = data.comment;
                        ffBranchService.UpdateBranch(branch);
                        scope.Complete();
                    }
                    catch (Exception)
                    {
                        scope.Dispose();
                        return Status.COUNTER_ADD_REMARKS_FAILED;
                    }

                }
            }


            return Status.OK;

        }




        /// <summary>
        /// Chooses the visible branches by role, counts each branch's video and wifi counters, and
        /// returns the list sorted by branch name then branch code, or null when no branch list
        /// applies to the role.
        /// </summary>
        public List<BranchInfoViewModel> GetBranchListWithCounterCount()
        {

            List<FFBranch> branchList = null;
            List<BranchInfoViewModel> branchInfoList = null;
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            var user = userService.GetUser(MyHelper.UserName);
            // The user's branch access is mapped to UserAccessVM up front; only the "user" role
            // reads it, as the filter for GetAllBranches.
            var userAccess = Mapper.Map<UserAccessVM>(user.FFBranchAccess);

            if (MyHelper.Role == "superadmin")
            {
                // Superadmins see all branches with no company filter.
                branchList = ffBranchService.GetAllBranches().ToList();
            }
            else if (MyHelper.Role == "reseller")
            {
                // Resellers see every branch that holds one of their cameras (cameras with
                // BranchId above zero) plus all branches of their own company; the ID list can
                // hold the same ID more than once before GetBranches resolves it.
                var camList = ffCameraService.GetCameraListByResellerCompanyCode(MyHelper.CompanyCode);
                var branchIDList = new List<long>();
                foreach (FFCamera cam in camList)
                {
                    if (cam.BranchId > 0)
                    {
                        var refinedBranch = ffBranchService.GetBranch(w => w.ID == cam.BranchId);
                        branchIDList.Add(refinedBranch.ID);
                    }
                }

                var companyDefaultBranch = companyService.GetCompany(MyHelper.CompanyCode);
                var companyDefaultBranchList = ffBranchService.GetAllBranches(companyDefaultBranch.ID, null).ToList();
                foreach (FFBranch branch in companyDefaultBranchList)
                {
                    branchIDList.Add(branch.ID);
                }


                branchList = ffBranchService.GetBranches(branchIDList);


            }
            else if (MyHelper.Role == "demo")
            {
                var branchIDList = new List<long>();

                // Demo accounts always see a fixed set of three branch IDs, whatever company they
                // belong to.
                branchIDList.Add(227);
                branchIDList.Add(228);
                branchIDList.Add(229);

                branchList = ffBranchService.GetBranches(branchIDList);
            }
            else if (MyHelper.Role == "user")
            {
                // A user with no granted branch codes gets a null list, which makes the method
                // return null instead of an empty list.
                if (userAccess.branchCodes.Count > 0)
                {
                    branchList = ffBranchService.GetAllBranches(company.ID, userAccess).OrderBy(w => w.BranchName).ToList();
                }
                else
                {
                    branchList = null;
                }
            }
            else if (MyHelper.Role == "admin")
            {
                // Admins see all branches of their own company; a role matching none of these
                // strings leaves branchList null and the method returns null.
                branchList = ffBranchService.GetAllBranches(company.ID, null).OrderBy(w => w.BranchName).ToList();
            }

            // Get branch's camera
            if (branchList != null)
            {
                branchInfoList = new List<BranchInfoViewModel>();

                // All cameras for the chosen branches are fetched in one query using the branch ID
                // list, then grouped in memory per branch, avoiding one query per branch.
                List<long> branchList2 = branchList.Select(b => b.ID).ToList();
                var camList = ffCameraService.GetCameras(c => branchList2.Contains(c.BranchId)).ToList();
                foreach (var branch in branchList)
                {
                    var bi = new BranchInfoViewModel();
                    bi.Branch = branch;
                    var cams = camList.Where(c => c.BranchId == branch.ID).ToList();
                    // Cameras whose CounterCameraType is exactly "Pi" count as video counters and
                    // all others as wifi; a branch with three cameras, two of them "Pi", gets
                    // VideoCounterCount 2 and WifiCounterCount 1.
                    bi.VideoCounterCount = cams.Count(c => c.CounterCameraType == "Pi");
                    bi.WifiCounterCount = cams.Count(c => c.CounterCameraType != "Pi");
                    branchInfoList.Add(bi);

                }
                // The final sort by name, then code, applies to every role, including roles whose
                // lists were already ordered by name, so branches sharing a name come out in a
                // stable code order.
                var branchInfoListFinal = branchInfoList.OrderBy(b => b.Branch.BranchName).ThenBy(b => b.Branch.BranchCode).ToList();
                return branchInfoListFinal;
            }
            else
            {
                branchInfoList = null;
                return branchInfoList;
            }
        }






    }
}
