/*
 * Holds several composite-service operations. It picks a reseller ID for a counter from
 * commission, server and reseller lists, and sweeps the Fensatix video folder against the video
 * schedule. It also reads company control-panel settings, lists cameras and branch locations, and
 * merges usage types into a counter's health-check record before syncing its queue-counting flag.
 * These methods keep no state of their own between calls and work only through the injected
 * services and repositories. ProcessUpdateCounterData calls UpdateExistingUsageTypeList once for
 * each usage type shown on the counter detail page.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using PushSharp.Core;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.MongoModels;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Chooses the reseller ID to record for a counter, which is identified either by a
        /// health-check entry or by a camera view model. The health-check entry takes precedence
        /// whenever it is given. The commission lookup below picks one of three routes, and each
        /// route falls back to originalResellerID when its own lookup finds nothing.
        /// </summary>
        public string GetCounterResellerID(List<FFServer> FFServerList, List<FFCommission> FFCommissionList, List<ResellerViewModel> ResellerList, string originalResellerID, CounterHealthCheck counterHealthCheckEntry = null, FFCameraViewModel FFCameraViewModelEntry = null, CounterHealthCheck tmpCounterFromClientServer = null)
        {
            var newResellerID = "";
            // The commission lookup yields -1 when the commission list is non-empty but has no row
            // for the entry's serial. It yields that row's odoo_partner_id when a row exists, and
            // 0 when the list is empty or neither entry is given. Example: the list holds serial
            // "A" with partner 7; a health-check serial "A" gives 7, while serial "B" gives -1.
            var tmpOdooPartnerID = FFCommissionList.Count != 0 && !counterHealthCheckEntry.IsNull() && FFCommissionList.Find(f => f.Serial == counterHealthCheckEntry.Serial) == null ? -1 : FFCommissionList.Count != 0 && !counterHealthCheckEntry.IsNull() && FFCommissionList.Find(f => f.Serial == counterHealthCheckEntry.Serial) != null ? FFCommissionList.Find(f => f.Serial == counterHealthCheckEntry.Serial).odoo_partner_id : FFCommissionList.Count != 0 && !FFCameraViewModelEntry.IsNull() && FFCommissionList.Find(f => f.Serial == FFCameraViewModelEntry.Serial) == null ? -1 : FFCommissionList.Count != 0 && !FFCameraViewModelEntry.IsNull() && FFCommissionList.Find(f => f.Serial == FFCameraViewModelEntry.Serial) != null ? FFCommissionList.Find(f => f.Serial == FFCameraViewModelEntry.Serial).odoo_partner_id : 0;

            // The route for 0 takes the ResellerID of the server whose ServerGUID matches the
            // entry. A commission row whose odoo_partner_id is itself 0 also lands here.
            if (tmpOdooPartnerID == 0 && ResellerList.Count != 0)
            {
                newResellerID = !counterHealthCheckEntry.IsNull() && FFServerList.Find(f => f.ServerGUID == counterHealthCheckEntry.ServerGUID) != null ? FFServerList.Find(f => f.ServerGUID == counterHealthCheckEntry.ServerGUID).ResellerID : !FFCameraViewModelEntry.IsNull() && FFServerList.Find(f => f.ServerGUID == FFCameraViewModelEntry.ServerGUID) != null ? FFServerList.Find(f => f.ServerGUID == FFCameraViewModelEntry.ServerGUID).ResellerID : originalResellerID;
            }
            else if (tmpOdooPartnerID != -1 && ResellerList.Count != 0)
            {
                // Any other partner ID except -1 is mapped to the reseller with the same
                // OdooPartnerID, and that reseller's ID is returned as text. Example: partner 7
                // with a reseller {OdooPartnerID 7, ID 42} yields "42".
                newResellerID = ResellerList.Find(f => f.OdooPartnerID == tmpOdooPartnerID) != null ? ResellerList.Find(f => f.OdooPartnerID == tmpOdooPartnerID).ID.ToString() : originalResellerID;
            }
            else
            {
                // This route runs for -1, or whenever ResellerList is empty. The first choice is
                // the entry's own ResellerID when its serial has no commission row. Next, for an
                // entry with no ResellerID but non-zero branch and company IDs, the matching
                // server's ResellerID is used; for a health check those IDs come from a non-null
                // tmpCounterFromClientServer. Otherwise originalResellerID is returned.
                newResellerID = !counterHealthCheckEntry.IsNull() && counterHealthCheckEntry.ResellerID != null && !FFCommissionList.Any(f => f.Serial == counterHealthCheckEntry.Serial) ? counterHealthCheckEntry.ResellerID : !FFCameraViewModelEntry.IsNull() && FFCameraViewModelEntry.ResellerID != null && !FFCommissionList.Any(f => f.Serial == FFCameraViewModelEntry.Serial) ? FFCameraViewModelEntry.ResellerID : !counterHealthCheckEntry.IsNull() && counterHealthCheckEntry.ResellerID == null && !tmpCounterFromClientServer.IsNull() && tmpCounterFromClientServer.BranchID != 0 && tmpCounterFromClientServer.CompanyID != 0 && FFServerList.Find(f => f.ServerGUID == counterHealthCheckEntry.ServerGUID) != null ? FFServerList.Find(f => f.ServerGUID == counterHealthCheckEntry.ServerGUID).ResellerID : !FFCameraViewModelEntry.IsNull() && FFCameraViewModelEntry.ResellerID == null && FFCameraViewModelEntry.BranchId != 0 && FFCameraViewModelEntry.CompanyID != 0 && FFServerList.Find(f => f.ServerGUID == FFCameraViewModelEntry.ServerGUID) != null ? FFServerList.Find(f => f.ServerGUID == FFCameraViewModelEntry.ServerGUID).ResellerID : originalResellerID;
            }

            return newResellerID;
        }

        /// <summary>
        /// Sorts the top-level .mp4 files in the Fensatix folder by whether their base name appears
        /// in the video schedule, moves the unscheduled ones with their .jpg and .txt companions
        /// into a holding folder, deletes that folder, and reports counts and byte totals.
        /// </summary>
        public FensaTixVerificationVideoList DeleteNotInFFVideoScheduleTableVideos()
        {

            // FVList collects totals across the scan, move and sizing passes below.
            FensaTixVerificationVideoList FVList = new FensaTixVerificationVideoList();

            // Only schedule rows with a non-empty FileName count. Each name is compared with a
            // video's base name, so schedule entry "abc" matches "abc.mp4"; List.Contains compares
            // ordinally and is case-sensitive.
            List<string> InVideoScheduleTableFileNameList = ffVideoScheduleService.GetVideoScheduleList(w => !string.IsNullOrEmpty(w.FileName)).Select(s => s.FileName).ToList();

            var CurrentDirectory = RCCPPATH + "Fensatix\\";

            DirectoryInfo di = new DirectoryInfo(CurrentDirectory);
            //Enumerate one directory
            FileInfo[] files = di.GetFiles("*.mp4", SearchOption.TopDirectoryOnly);

            List<VerificationVideoFileVideoModel> TotalVerificationVideo = new List<VerificationVideoFileVideoModel>();

            foreach (FileInfo file in files) {
                VerificationVideoFileVideoModel FVV = new VerificationVideoFileVideoModel();

                var FileNameWithoutExtension = Path.GetFileNameWithoutExtension(file.FullName);
                FVV.FileNameWithoutExtension = FileNameWithoutExtension;
                FVV.VideoFileName = file.Name;
                FVV.VideoFilePath = file.FullName;
                if (File.Exists(file.FullName))
                {
                    FileInfo new_video_size = new FileInfo(file.FullName);
                    FVV.VideoFileSize = new_video_size.Length;
                    // AllFileSize adds up the video plus any .txt and .jpg files with the same
                    // base name, whether or not the video is scheduled.
                    FVList.AllFileSize = FVList.AllFileSize + new_video_size.Length;
                }

                var TmpLogTxtFileName = FileNameWithoutExtension + ".txt";
                FVV.LogTextFileName = TmpLogTxtFileName;
                FVV.LogTextFilePath = CurrentDirectory + TmpLogTxtFileName;
                // Companion files are optional. When one is missing, its size stays at the model
                // default and nothing is added to the total.
                if (File.Exists(CurrentDirectory + TmpLogTxtFileName))
                {
                    FileInfo new_log_txt_size = new FileInfo(CurrentDirectory + TmpLogTxtFileName);
                    FVV.LogTextFileSize = new_log_txt_size.Length;
                    FVList.AllFileSize = FVList.AllFileSize + new_log_txt_size.Length;
                }

                // The thumbnail name is built from the video's base name, for example "abc.jpg",
                // matching the move and size steps below.
                var TmpLogJpgFileName = FileNameWithoutExtension + ".jpg";
                FVV.VideoThumbnailFileName = TmpLogJpgFileName;
                FVV.VideoThumbnailFilePath = CurrentDirectory + TmpLogJpgFileName;
                if (File.Exists(CurrentDirectory + TmpLogJpgFileName))
                {
                    FileInfo new_jpg_size = new FileInfo(CurrentDirectory + TmpLogJpgFileName);
                    FVV.LogTextFileSize = new_jpg_size.Length;
                    FVList.AllFileSize = FVList.AllFileSize + new_jpg_size.Length;
                }

                TotalVerificationVideo.Add(FVV);
            }

            // These are base names without extension, in directory enumeration order.
            FVList.AllFensatixVideoList = TotalVerificationVideo.Select(s => s.FileNameWithoutExtension).ToList();

            var AllOfMatchingFileNameList = TotalVerificationVideo.Where(w => InVideoScheduleTableFileNameList.Contains(w.FileNameWithoutExtension)).Select(s => s.FileNameWithoutExtension).ToList();
            FVList.InFFVideoScheduleTable = AllOfMatchingFileNameList;

            // This list and the matching list split the scanned videos exactly, so each base name
            // lands in one of them.
            var AllOfNotInVideoScheduleTableFileNameList = TotalVerificationVideo.Where(w => !InVideoScheduleTableFileNameList.Contains(w.FileNameWithoutExtension)).Select(s => s.FileNameWithoutExtension).ToList();
            FVList.NotInFFVideoScheduleTable = AllOfNotInVideoScheduleTableFileNameList;

            if (AllOfNotInVideoScheduleTableFileNameList.Count != 0)
            {
                // The holding folder sits under Utility.Root() and is created if needed before any
                // file is moved into it.
                var SuspectVerificationVideoPath = Utility.Root() + "SuspectUselessVerificationVideo\\";
                Utility.CreateMultipleDirectoryIfNotExists(SuspectVerificationVideoPath);
                foreach (var unregistered_schedule_video in AllOfNotInVideoScheduleTableFileNameList)
                {
                    var tmpVideoFilePath = CurrentDirectory + unregistered_schedule_video + ".mp4";
                    // Each file is sized before it is moved, so NotInScheduleTableFileSize totals
                    // what is sent to the holding folder. A missing file is skipped without error.
                    // File.Move throws if the destination already exists, and nothing here catches
                    // it, so the exception reaches the caller.
                    if (File.Exists(tmpVideoFilePath))
                    {
                        FileInfo new_size1 = new FileInfo(tmpVideoFilePath);
                        FVList.NotInScheduleTableFileSize = FVList.NotInScheduleTableFileSize + new_size1.Length;

                        String file2 = SuspectVerificationVideoPath + unregistered_schedule_video + ".mp4";
                        File.Move(tmpVideoFilePath, file2);
                    }
                    var tmpCoverImagePath = CurrentDirectory + unregistered_schedule_video + ".jpg";
                    if (File.Exists(tmpCoverImagePath))
                    {
                        FileInfo new_size2 = new FileInfo(tmpCoverImagePath);
                        FVList.NotInScheduleTableFileSize = FVList.NotInScheduleTableFileSize + new_size2.Length;
                        var SuspectCoverImage = SuspectVerificationVideoPath + unregistered_schedule_video + ".jpg";
                        File.Move(tmpCoverImagePath, SuspectCoverImage);
                    }
                    var tmpLogfilePath = CurrentDirectory + unregistered_schedule_video + ".txt";
                    if (File.Exists(tmpLogfilePath))
                    {
                        FileInfo new_size = new FileInfo(tmpLogfilePath);
                        FVList.NotInScheduleTableFileSize = FVList.NotInScheduleTableFileSize + new_size.Length;

                        String file2 = SuspectVerificationVideoPath + unregistered_schedule_video + ".txt";
                        File.Move(tmpLogfilePath, file2);
                    }
                }

                // The folder is deleted only after every unscheduled set has been moved, so a
                // single deletion covers all of them.
                Utility.DeleteDirectory(new DirectoryInfo(SuspectVerificationVideoPath));
            }

            // Scheduled videos stay where they are; this pass only adds their sizes, and their
            // companions' sizes, to InScheduleTableFileSize.
            if (AllOfMatchingFileNameList.Count != 0)
            {
                foreach (var matched_incheduletable_video in AllOfMatchingFileNameList)
                {
                    var tmpVideoFilePath = CurrentDirectory + matched_incheduletable_video + ".mp4";
                    if (File.Exists(tmpVideoFilePath))
                    {
                        FileInfo new_size1 = new FileInfo(tmpVideoFilePath);
                        FVList.InScheduleTableFileSize = FVList.InScheduleTableFileSize + new_size1.Length;
                    }

                    var tmpCoverImagePath = CurrentDirectory + matched_incheduletable_video + ".jpg";
                    if (File.Exists(tmpCoverImagePath))
                    {
                        FileInfo new_size2 = new FileInfo(tmpCoverImagePath);
                        FVList.InScheduleTableFileSize = FVList.InScheduleTableFileSize + new_size2.Length;
                    }
                    
                    var tmpLogTxtFilePath = CurrentDirectory + matched_incheduletable_video + ".txt";
                    if (File.Exists(tmpLogTxtFilePath))
                    {
                        FileInfo new_size = new FileInfo(tmpLogTxtFilePath);
                        FVList.InScheduleTableFileSize = FVList.InScheduleTableFileSize + new_size.Length;
                    }
                }
            }

            // The counts are set last, and AllFensatixVideoCount always equals the sum of the
            // other two.
            FVList.AllFensatixVideoCount = TotalVerificationVideo.Count;
            FVList.InFFVideoScheduleTableCount = AllOfMatchingFileNameList.Count;
            FVList.NotInFFVideoScheduleTableCount = AllOfNotInVideoScheduleTableFileNameList.Count;

            return FVList;
        }

        /// <summary>
        /// Returns the settings rows for one company as view models carrying FTP details, export
        /// flags, dwell-time bounds and date preferences.
        /// </summary>
        public List<CompanySettingViewModel> GetControlPanelSettingData(long companyId)
        {

            List<CompanySettingViewModel> CmyStgVMList = companySettingService.GetCompanySettingData(companyId).Select(s => new CompanySettingViewModel {

                CompanyId = s.CompanyId,
                FTPServer = s.FTPServer,
                FTPDirectory = s.FTPDirectory,
                FTPUsername = s.FTPUsername,
                FTPPassword = s.FTPPassword,
                ExportVisitor = s.ExportVisitor,
                ExportOutsideTraffic = s.ExportOutsideTraffic,
                ExportTurnInRate = s.ExportTurnInRate,
                ExportDwellTime = s.ExportDwellTime,
                ExportReturningCustomer = s.ExportReturningCustomer,
                ExportCrossShopping = s.ExportCrossShopping,
                DwellTimeCategoriesMax = s.DwellTimeCategoriesMax,
                DwellTimeCategoriesMin = s.DwellTimeCategoriesMin,
                FirstDayOfWeek = s.FirstDayOfWeek,
                DateFormat = s.DateFormat,
                FinancialWeekDate = s.FinancialWeekDate
            }
            ).ToList();
            // The second pass builds new view models field by field, so callers get objects
            // separate from the projected list. A new settings field has to be added to both
            // initializers to reach the result.
            List<CompanySettingViewModel> CloneCmyStgVMList = new List<CompanySettingViewModel>();

            foreach (CompanySettingViewModel f in CmyStgVMList) {
                CompanySettingViewModel tmpCmyStgVM = new CompanySettingViewModel
                {
                    CompanyId = f.CompanyId,
                    FTPServer = f.FTPServer,
                    FTPDirectory = f.FTPDirectory,
                    FTPUsername = f.FTPUsername,
                    FTPPassword = f.FTPPassword,
                    ExportVisitor = f.ExportVisitor,
                    ExportOutsideTraffic = f.ExportOutsideTraffic,
                    ExportTurnInRate = f.ExportTurnInRate,
                    ExportDwellTime = f.ExportDwellTime,
                    ExportReturningCustomer = f.ExportReturningCustomer,
                    ExportCrossShopping = f.ExportCrossShopping,
                    DwellTimeCategoriesMax = f.DwellTimeCategoriesMax,
                    DwellTimeCategoriesMin = f.DwellTimeCategoriesMin,
                    FirstDayOfWeek = f.FirstDayOfWeek,
                    DateFormat = f.DateFormat,
                    FinancialWeekDate = f.FinancialWeekDate
                };
                CloneCmyStgVMList.Add(tmpCmyStgVM);
            }

            return CloneCmyStgVMList;
        }

        public List<FFCamera> GetAllCamerasByBranchId(long branchId)
        {
            // Returns every camera whose BranchId equals the argument, with no further filtering.
            return ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
        }
        /// <summary>
        /// Returns branch map data for the given company, or for the company found through
        /// MyHelper.CompanyCode when none is passed. If that lookup returns null, the list stays
        /// empty. countryAbbr becomes the lower-cased abbreviation of the first branch that has
        /// one, and keeps its initial value otherwise.
        /// </summary>
        public List<BranchMapDataViewModel> GetBranchLocationInfo(out string countryAbbr, Company passedCompany)
        {
            List<BranchMapDataViewModel> locationList = new List<BranchMapDataViewModel>();
            countryAbbr = "asd";

            Company currentCompany = new Company();

            if (passedCompany == null)
                currentCompany = companyService.GetCompany(MyHelper.CompanyCode);
            else
            {
                currentCompany = passedCompany;
            }

            if (currentCompany != null)
                locationList = ffBranchRepository.GetBranchLocationDetails(currentCompany.ID);

            if (locationList.Count != 0)
                if (locationList.FindAll(b => b.CountryAbbr != null).Count != 0)
                    countryAbbr = locationList.FindAll(b => b.CountryAbbr != null).First().CountryAbbr.ToLower();
            return locationList;
        }
        /// <summary>
        /// Works like the overload above but for an explicit set of branch IDs. countryAbbr
        /// defaults to "gb" when no returned branch carries an abbreviation.
        /// </summary>
        public List<BranchMapDataViewModel> GetBranchLocationInfo(List<long> bids, out string countryAbbr)
        {
            List<BranchMapDataViewModel> locationList = new List<BranchMapDataViewModel>();
            countryAbbr = "gb";

            locationList = ffBranchRepository.GetBranchLocationDetails(bids);

            if (locationList.Count != 0)
                if (locationList.FindAll(b => b.CountryAbbr != null).Count != 0)
                    countryAbbr = locationList.FindAll(b => b.CountryAbbr != null).First().CountryAbbr.ToLower();
            return locationList;
        }

        /// <summary>
        /// Adds or removes one usage type depending on whether it appears in the changed list, then
        /// drops duplicates. Example: existing ["queue","entry"], changed ["entry"], type "queue"
        /// gives ["entry"]. The passed list is modified in place before a new distinct list is
        /// returned.
        /// </summary>
        public List<string> UpdateExistingUsageTypeList(List<string> ChangedUsageType, string UsageType, List<string> ExistingUsageTypeList) 
        {
            if (ChangedUsageType.Contains(UsageType))
            {
                ExistingUsageTypeList.Add(UsageType);
            }
            else
            {
                ExistingUsageTypeList.Remove(UsageType);
            }

            // Distinct removes the duplicate created when a type already present is added again.
            ExistingUsageTypeList = ExistingUsageTypeList.Distinct().ToList();
            return ExistingUsageTypeList;
        }

        /// <summary>
        /// Applies a counter-detail edit in two stages. The first switch merges usage types into
        /// the stored health-check record, and the second saves it and syncs the camera's
        /// queue-counting flag. Only the "UsageType-CounterDetail" type is handled. With any other
        /// Type, or a serial that has no health-check record, the response comes back with
        /// IsSuccessful never set.
        /// </summary>
        public UpdateCounterDataResponse ProcessUpdateCounterData(UpdateCounterDataParam DataPayload)
        {
            UpdateCounterDataResponse bep = new UpdateCounterDataResponse();

            try
            {
                FFCamera counter = new FFCamera();

                CounterHealthCheck counterHealthCheck = new CounterHealthCheck();

                switch (DataPayload.Type)
                {
                    case "UsageType-CounterDetail":
                        counterHealthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == DataPayload.CounterHealthCheck.Serial);

                        if (counterHealthCheck != null)
                        {
                            // The stored usage type is pipe-delimited. Empty segments from leading
                            // or trailing pipes are dropped, so "|queue|entry|" becomes
                            // ["queue","entry"].
                            List<string> CurrentUsageTypeList = string.IsNullOrEmpty(counterHealthCheck.UsageType) ? new List<string>() : counterHealthCheck.UsageType.Split('|').Distinct().Where(x => !string.IsNullOrEmpty(x)).ToList();

                            List<string> DetectedUsageTypeDataChanged = DataPayload.CounterHealthCheck.UsageType.Split('|').Where(w => !string.IsNullOrEmpty(w)).ToList();

                            // Only types listed on the detail page are added or removed; stored
                            // types outside that list pass through unchanged.
                            List<string> CounterDetailPageUsageTypeList = DataPayload.CounterDetailPageUsageTypeList;

                            foreach (var counterDetailUsageType in CounterDetailPageUsageTypeList)
                            {
                                CurrentUsageTypeList = UpdateExistingUsageTypeList(DetectedUsageTypeDataChanged, counterDetailUsageType, CurrentUsageTypeList);
                            }

                            // The list is rejoined with a pipe at each end, so ["queue","entry"]
                            // becomes "|queue|entry|" and an empty list becomes "||".
                            var combinedUsageType = "|" + string.Join("|", CurrentUsageTypeList) + "|";

                            counterHealthCheck.UsageType = combinedUsageType;
                        }
                        break;
                }

                switch (DataPayload.Type)
                {
                    case "UsageType-CounterDetail":
                        if (counterHealthCheck != null)
                        {
                            counterHealthCheckService.UpdateCounterHealthCheck(counterHealthCheck);

                            // The camera is matched to the health check by serial, ignoring letter
                            // case.
                            var counterID = ffCameraService.GetCamera(w => w.Serial.ToLower().Equals(counterHealthCheck.Serial.ToLower())).ID;

                            FFCameraSetting cameraSettings = ffCameraSettingService.GetCameraSetting(w => w.CameraId == counterID);

                            // QueueCountingStart becomes true when the joined usage string
                            // contains "queue" in any letter case. This is a substring check, so
                            // any type name containing it counts.
                            cameraSettings.QueueCountingStart = counterHealthCheck.UsageType.ToLower().Contains("queue");

                            ffCameraSettingService.UpdateCameraSetting(cameraSettings);

                            bep.IsSuccessful = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception stops processing. The response carries the processed message, and
                // the exception is logged with the payload. Updates already saved before the
                // failure remain saved.
                bep.ErrorMessage = Utility.ProcessExceptionDetails(ex);

                Utility.WriteExceptionLog(ex, DataPayload);
            }
            return bep;
        }

        public void UpdateAllVideoStatusToDefault(long cameraId)
        {
            // Passes the camera ID straight to the repository method of the same name.
            ffVideoScheduleRepository.UpdateAllVideoStatusToDefault(cameraId);
        }

    }
}
