/*
 * Keeps a central table of branch records tagged by server, with read, write and delete calls that
 * all commit through the unit of work's BulkCommit. GenerateAllActiveBranchListFile gathers this
 * server's non-deleted branches and joins in their company, IT settings, operating hours, cameras
 * and latest verification reports. It flattens each branch into one AllServerBranch and writes the
 * list as a timestamped text file. ProcessClientServerBranchList takes such a list and reconciles
 * the stored rows carrying the same ServerGUID. It inserts new branches, updates known ones, and
 * deletes rows for branches that are gone plus extra rows that repeat a BranchID. Both long
 * operations run their synchronous body on a pool task and await it.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public class AllServerBranchService : IAllServerBranchService
    {
        /// <summary>
        /// The only store this class reads or writes AllServerBranch rows through; every method
        /// below that touches those rows goes through it.
        /// </summary>
        private readonly IAllServerBranchRepository allServerBranchRepository;
        /// <summary>
        /// The branch, operating-hour, company, IT-setting, server-identity, camera and
        /// verification-report services here are used only to build the branch list file.
        /// </summary>
        private readonly IFFBranchOperatingHourService ffBranchOperatingHourService;
        private readonly ICompanyService companyService;
        private readonly IFFBranchService ffBranchService;
        private readonly IITSettingService itSettingService;
        private readonly IServerIdentificationService serverIdentificationService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFVerificationStudyReportService ffVideoStudyReportService;
        /// <summary>
        /// Shared commit point: every create, update and delete path ends in BulkCommit, so each
        /// call commits its own change immediately.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        public AllServerBranchService(IAllServerBranchRepository allServerBranchRepository, IFFBranchOperatingHourService ffBranchOperatingHourService,
                                     ICompanyService companyService, IFFBranchService ffBranchService, IITSettingService itSettingService,
                                     IServerIdentificationService serverIdentificationService, IFFCameraService ffCameraService,
                                     IFFVerificationStudyReportService ffVideoStudyReportService,
                                     IUnitOfWork unitOfWork)
        {
            this.allServerBranchRepository = allServerBranchRepository;
            this.ffBranchOperatingHourService = ffBranchOperatingHourService;
            this.companyService = companyService;
            this.ffBranchService = ffBranchService;
            this.itSettingService = itSettingService;
            this.serverIdentificationService = serverIdentificationService;
            this.ffCameraService = ffCameraService;
            this.ffVideoStudyReportService = ffVideoStudyReportService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns a single row for the predicate, as the repository's Get resolves it.
        /// </summary>
        public AllServerBranch GetAllServerBranch(Expression<Func<AllServerBranch, bool>> where)
        {
            return allServerBranchRepository.Get(where);
        }

        public AllServerBranch GetAllServerBranch(long id)
        {
            return allServerBranchRepository.GetById(id);
        }

        public IEnumerable<AllServerBranch> GetAllServerBranches()
        {
            return allServerBranchRepository.GetAll();
        }

        /// <summary>
        /// Filters by primary key; an empty id list matches no row and gives an empty list.
        /// </summary>
        public List<AllServerBranch> GetAllServerBranchs(List<long> ids)
        {
            return allServerBranchRepository.GetMany(b => ids.Contains(b.ID)).ToList();
        }

        public IEnumerable<AllServerBranch> GetAllServerBranchs(Expression<Func<AllServerBranch, bool>> where)
        {
            return allServerBranchRepository.GetMany(where);
        }
        /// <summary>
        /// Stages the row, then commits at once through SaveAllServerBranch.
        /// </summary>
        public void CreateAllServerBranch(AllServerBranch model)
        {
            allServerBranchRepository.Add(model);
            SaveAllServerBranch();
        }
        /// <summary>
        /// Bulk insert followed by a direct BulkCommit, the same commit SaveAllServerBranch
        /// performs.
        /// </summary>
        public void CreateAllServerBranchList(List<AllServerBranch> model)
        {
            allServerBranchRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }
        /// <summary>
        /// The ID is read only after the commit, so any key the store assigns on insert is what
        /// gets returned.
        /// </summary>
        public long CreateNewAllServerBranch(AllServerBranch model)
        {
            allServerBranchRepository.Add(model);
            SaveAllServerBranch();
            return model.ID;
        }

        public void UpdateAllServerBranch(AllServerBranch model)
        {
            allServerBranchRepository.Update(model);
            SaveAllServerBranch();
        }

        /// <summary>
        /// Bulk update then commit; ProcessClientServerBranchList uses this for branches already
        /// known to the central table.
        /// </summary>
        public void UpdateAllServerBranchList(List<AllServerBranch> model)
        {
            allServerBranchRepository.BulkUpdate(model);
            SaveAllServerBranch();
        }

        /// <summary>
        /// Same steps as UpdateAllServerBranch, but also returns the row's ID for the caller.
        /// </summary>
        public long UpdateSite(AllServerBranch model)
        {
            allServerBranchRepository.Update(model);
            SaveAllServerBranch();
            return model.ID;
        }

        public void DeleteAllServerBranch(AllServerBranch model)
        {
            allServerBranchRepository.Delete(model);
            SaveAllServerBranch();
        }

        /// <summary>
        /// Bulk delete then commit; the reconcile step calls this twice, once for vanished branches
        /// and once for duplicate rows.
        /// </summary>
        public void DeleteAllServerBranchs(List<AllServerBranch> model)
        {
            allServerBranchRepository.BulkDelete(model);
            SaveAllServerBranch();
        }

        /// <summary>
        /// Commits through the unit of work; the single-row writes above all finish here.
        /// </summary>
        public void SaveAllServerBranch()
        {
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Passes the predicate straight to GetMany; any company filter must come from the caller's
        /// predicate.
        /// </summary>
        public IEnumerable<AllServerBranch> GetAllAllServerBranchsByCompanyId(Expression<Func<AllServerBranch, bool>> where)
        {
            return allServerBranchRepository.GetMany(where);
        }

        /// <summary>
        /// Builds one AllServerBranch per live branch and writes them all to one file. It returns
        /// the file path with IsSuccessful true. There is no try/catch, so a failure reaches the
        /// caller as an exception from the await, not as a false flag.
        /// </summary>
        public async Task<GenerateAllActiveBranchListFileResponse> GenerateAllActiveBranchListFile()
        {
            // The body is fully synchronous; StartNew moves it onto a pool thread so the await
            // does not block the caller's thread.
            var ClientServerBranchListFileGenerationTask = Task.Factory.StartNew(() =>
            {
                GenerateAllActiveBranchListFileResponse generateClientServerBranchListFileResponse = new GenerateAllActiveBranchListFileResponse();
                //1. Get all branch list

                List<AllServerBranch> allServerBranchList = new List<AllServerBranch>();

                // Keeps branches with a non-zero ID whose IsDeleted is anything other than true.
                List<FFBranch> branchList = ffBranchService.GetBranches(w => w.ID != 0 && w.IsDeleted != true).ToList();//All Branch

                // These branch IDs scope both the operating-hour query and the camera query below.
                List<long> branchIDList = branchList.Select(s => s.ID).ToList();

                //2. Get all operating hour
                List<FFBranchOperatingHourViewModel> branchOpHour = ffBranchOperatingHourService.GetStoreOperatingHours(branchIDList).ToList();

                //3. Get all company
                List<long> companyIDList = branchList.Select(s => s.CompanyId).ToList();
                // The company ID list can repeat a company shared by several branches; Contains
                // treats repeats as one match.
                List<Company> companyList = companyService.GetMany(w => companyIDList.Contains(w.ID)).ToList();

                //4. Get all iT setting
                List<string> keyCodeList = branchList.Select(s => s.KeyCode).ToList();
                // IT settings are linked to branches by KeyCode, not by branch ID, and one KeyCode
                // can have several settings.
                List<ITSetting> itSettingList = itSettingService.GetITSettings(w => keyCodeList.Contains(w.KeyCode)).ToList();

                //5. Get server identity
                ServerIdentification serverIdentification = serverIdentificationService.GetAllServerIdentifications().First();

                //6. Get all active counter list
                List<FFCamera> cameraList = ffCameraService.GetCameras(w => branchIDList.Contains(w.BranchId)).ToList();
                //No serial means new camera, not supposed to be existed here.
                cameraList = cameraList.Where(w => w.Serial != null && w.Serial != "").ToList();
                // Only cameras that survived the serial filter are passed to the verification
                // report query.
                List<long> cameraListID = new List<long>();//List of camera, used for ff video verification list query
                cameraListID = cameraList.Select(s => s.ID).ToList();
                //7. Get all ff video verification record -- this is the verfified camera
                List<FFVerificationStudyReportVM> verifiedCameraList = ffVideoStudyReportService.GetVerificationReportListByCameraIDList(cameraListID).OrderByDescending(o => o.Timestamp).GroupBy(g => g.FFCameraId).Select(s => new FFVerificationStudyReportVM
                {
                    FFCameraId = s.FirstOrDefault().FFCameraId,
                    CompanyCode = s.FirstOrDefault().CompanyCode,
                    ID = s.FirstOrDefault().ID,
                    Timestamp = s.FirstOrDefault().Timestamp,
                    ReportDateTime = Utility.ConvertToDateTime(s.FirstOrDefault().Timestamp),
                    CreatedBy = s.FirstOrDefault().CreatedBy,
                    NoOfLog = s.FirstOrDefault().NoOfLog,
                    OverallAccuracyIn = s.FirstOrDefault().OverallAccuracyIn,
                    OverallAccuracyOut = s.FirstOrDefault().OverallAccuracyOut,
                    OverallSampleSizeIn = s.FirstOrDefault().OverallSampleSizeIn,
                    OverallSampleSizeOut = s.FirstOrDefault().OverallSampleSizeOut,
                    VerifiedBy = s.FirstOrDefault().CreatedBy
                }).ToList();

                // Both strings are declared once outside the loop; result is reset to "" for each
                // branch before the operating hours are built.
                string result; string jsonItemsNotEscaped;
                foreach (FFBranch branch in branchList)
                {
                    AllServerBranch model = new AllServerBranch();
                    // When no company matches branch.CompanyId, name and code fall back to ""
                    // rather than throwing on a null.
                    model.CompanyName = companyList.Find(f => f.ID == branch.CompanyId) == null ? "" : companyList.Find(f => f.ID == branch.CompanyId).CompanyName;
                    model.CompanyCode = companyList.Find(f => f.ID == branch.CompanyId) == null ? "" : companyList.Find(f => f.ID == branch.CompanyId).CompanyCode;
                    model.CompanyID = branch.CompanyId;
                    // Server address, name and GUID come from this server, so they are the same on
                    // every row of the file.
                    model.ServerAddress = Utility.RCCPURL();
                    model.ServerName = serverIdentification.ServerName;
                    model.BranchID = branch.ID;
                    model.BranchName = branch.BranchName;
                    model.BranchCode = branch.BranchCode;
                    model.Country = branch.Country;
                    model.Timezone = branch.Timezone;
                    model.Offset = branch.Offset;
                    model.Latitude = branch.Latitude;
                    model.Longitude = branch.Longitude;
                    model.KeyCode = branch.KeyCode;
                    // ServerGUID is the key ProcessClientServerBranchList later uses to scope
                    // which central rows belong to one server.
                    model.ServerGUID = serverIdentification.GUID;
                    //site IT setting
                    List<ITSetting> branchITSettingList = itSettingList.Where(w => w.KeyCode == branch.KeyCode).ToList();
                    // IsStaticIP is taken from the first IT setting with this KeyCode only; if
                    // there are none, it is false.
                    model.IsStaticIP = itSettingList.Find(f => f.KeyCode == branch.KeyCode) == null ? false : itSettingList.Find(f => f.KeyCode == branch.KeyCode).IsStaticIP;
                    // Counts as configured when at least one IT setting shares the branch's
                    // KeyCode.
                    model.IsITSettingConfigured = (branchITSettingList.Count == 0) ? false : true;
                    model.ITSettingIP = "";
                    if (model.IsStaticIP)
                    {
                        string ITSettingAddress = "";
                        foreach (ITSetting itSetting in branchITSettingList)
                        {
                            string portDisplay = (itSetting.Port == 0) ? "" : ":" + itSetting.Port;
                            ITSettingAddress += itSetting.IP + portDisplay + "\n";
                        }
                        model.ITSettingIP = ITSettingAddress;
                    }
                    //site operation hour
                    List<FFBranchOperatingHourViewModel> curBranchOpHourList = branchOpHour.Where(w => w.BranchId == branch.ID).ToList();
                    // The number of IT settings with this KeyCode, the same count as
                    // branchITSettingList.Count.
                    model.EstimatedCounters = itSettingList.Where(w => w.KeyCode == branch.KeyCode).ToList().Count;
                    result = "";
                    // Hours are sorted by Day and encoded as "day|HH:mm-HH:mm|" or "day|Off|" per
                    // entry. For example, day 1 from 09:00 to 18:00 with day 7 off gives
                    // "1|09:00-18:00|7|Off|". A branch with no entries gets the text "Operating
                    // hour not set".
                    if (curBranchOpHourList.Count != 0)
                    {
                        curBranchOpHourList = curBranchOpHourList.OrderBy(o => o.Day).ToList();
                        foreach (FFBranchOperatingHourViewModel item in curBranchOpHourList)
                        {
                            // HH gives the 24-hour clock, so 6 pm is written 18:00.
                            string st = item.StartTime.ToString("HH:mm");
                            string et = item.EndTime.ToString("HH:mm");
                            int intday = item.Day;
                            string dayoff = item.isDayOff ? "Off" : "";
                            //OFF
                            if (item.isDayOff)
                            {
                                result += intday.ToString() + "|" + dayoff + "|";
                            }
                            else
                            {
                                result += intday.ToString() + "|" + st + "-" + et + "|";
                            }
                        }
                    }
                    else
                    {
                        result = "Operating hour not set";
                    }
                    model.OperatingHour = result;
                    //counter list per site
                    List<FFCamera> installedCounterList = cameraList.Where(w => w.BranchId == branch.ID).ToList();
                    // Each camera with a serial adds one line to each of three parallel lists:
                    // serial, internal address and external address. Line k of each list refers to
                    // the same camera.
                    if (installedCounterList.Count != 0)
                    {
                        string consoleOutput = "";
                        string IPAddress = "";
                        string ExternalIPAdress = "";
                        foreach (FFCamera counter in installedCounterList)
                        {
                            string companySerialDisplay = (counter.CompanySerial == null) ? "" : " (" + counter.CompanySerial + ")";
                            // The verified list holds the newest report per camera, because
                            // reports were sorted by Timestamp descending before grouping by
                            // FFCameraId. A camera counts as verified when it has any report.
                            // Serial "A1" with company serial "C9" and a report gives "A1 (C9) -
                            // verified".
                            string verifiedStatusDisplay = (verifiedCameraList.Find(f => f.FFCameraId == counter.ID) == null) ? " - unverified" : " - verified";
                            //serial(companycode) - verified status
                            string counterData = counter.Serial + companySerialDisplay + verifiedStatusDisplay;
                            consoleOutput += counterData + "\n";
                            // A null port is left off; otherwise ":" and the port follow the
                            // address, and the same rule applies to the external port.
                            string portDisplay = (counter.Port == null) ? "" : ":" + counter.Port;
                            IPAddress += counter.IP + portDisplay + "\n";
                            string externalportDisplay = (counter.ExternalPort == null) ? "" : ":" + counter.ExternalPort;
                            ExternalIPAdress += counter.ExternalIP + externalportDisplay + "\n";
                        }
                        model.InstalledCounterSerial = consoleOutput;
                        // InstalledCounterCount is set only here, so branches with no cameras keep
                        // the value a new AllServerBranch starts with.
                        model.InstalledCounterCount = installedCounterList.Count;
                        model.InstalledCounterIP = IPAddress;
                        model.InstalledCounterExternalIP = ExternalIPAdress;
                    }
                    else
                    {
                        // "-" marks that no camera exists, as distinct from an empty string.
                        model.InstalledCounterSerial = "-";
                        model.InstalledCounterIP = "-";
                        model.InstalledCounterExternalIP = "-";
                    }
                    // The branch's own upload window is used only when both ends are non-null and
                    // non-empty; otherwise the whole window defaults to 00:00–23:55.
                    if (branch.VideoUploadStartTime != null && branch.VideoUploadEndTime != null && branch.VideoUploadStartTime != "" && branch.VideoUploadEndTime != "")
                    {
                        model.VideoUploadStartTime = branch.VideoUploadStartTime;
                        model.VideoUploadEndTime = branch.VideoUploadEndTime;
                    }
                    else
                    {
                        model.VideoUploadStartTime = "00:00";
                        model.VideoUploadEndTime = "23:55";
                    }
                    allServerBranchList.Add(model);
                }
                // Serializes the whole branch list in one call, with the flag passed as false; the
                // name says the output is not escaped.
                jsonItemsNotEscaped = Utility.ConvertModelToString(allServerBranchList, false);
                // The file name is the UTC time to the second, so two runs within the same second
                // produce the same name.
                string fileName = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
                // Written as a .txt file under the BranchList folder below Utility.Root(); the
                // returned path is reported back to the caller.
                string filePath = Utility.WriteToFile(fileName, jsonItemsNotEscaped, "txt", Utility.Root() + "BranchList\\");
                generateClientServerBranchListFileResponse.BranchListFilePath = filePath;
                generateClientServerBranchListFileResponse.IsSuccessful = true;
                return generateClientServerBranchListFileResponse;
            });
            return await ClientServerBranchListFileGenerationTask;
        }

        /// <summary>
        /// Reconciles the central rows for one server against a list that server sent. Any
        /// exception is caught and returned as ErrorMessage with IsSuccessful left unset, rather
        /// than being thrown.
        /// </summary>
        public async Task<UploadClientServerBranchListResponse> ProcessClientServerBranchList(List<AllServerBranch> ClientServerBranchList)
        {
            var uploadBranchListTask = Task.Factory.StartNew(() =>
            {
                UploadClientServerBranchListResponse generateClientServerBranchListFileResponse = new UploadClientServerBranchListResponse();
                try
                {
                    // The server is identified from the first entry alone, so every entry is
                    // expected to carry the same GUID. An empty list makes First throw, which
                    // lands in the catch below.
                    string thisServerGUID = ClientServerBranchList.First().ServerGUID;

                    List<long> ClientServerBranchIDList = ClientServerBranchList.Select(s => s.BranchID).ToList();
                    // Only central rows with this server's GUID are considered, so other servers'
                    // branches are never inserted, updated or removed here.
                    List<AllServerBranch> CentralServerBranchList = GetAllServerBranchs(w => w.ServerGUID == thisServerGUID).ToList();
                    List<long> CentralServerBranchIDList = CentralServerBranchList.Select(s => s.BranchID).ToList();
                    // Client branches whose BranchID has no central row yet are inserted as they
                    // arrive.
                    List<AllServerBranch> toBeInsertToCentralDBBranch = ClientServerBranchList.Where(w => !CentralServerBranchIDList.Contains(w.BranchID)).ToList();
                    // This can hold several central rows for one BranchID; the duplicates are
                    // split off after the copy below.
                    List<AllServerBranch> toBeUpdateToCentralDBBranch = CentralServerBranchList.Where(w => ClientServerBranchIDList.Contains(w.BranchID)).ToList();
                    // Every descriptive field is copied from the first client entry with the same
                    // BranchID. ID, BranchID and ServerGUID are not copied, so the central row
                    // keeps its identity.
                    toBeUpdateToCentralDBBranch.ForEach(x =>
                    {
                        x.CompanyName = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).CompanyName;
                        x.CompanyCode = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).CompanyCode;
                        x.ServerAddress = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).ServerAddress;
                        x.ServerName = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).ServerName;
                        x.BranchName = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).BranchName;
                        x.BranchCode = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).BranchCode;
                        x.OperatingHour = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).OperatingHour;
                        x.Region = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).Region;
                        x.Country = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).Country;
                        x.Timezone = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).Timezone;
                        x.Offset = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).Offset;
                        x.Latitude = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).Latitude;
                        x.Longitude = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).Longitude;
                        x.IsStaticIP = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).IsStaticIP;
                        x.IsITSettingConfigured = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).IsITSettingConfigured;
                        x.KeyCode = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).KeyCode;
                        x.EstimatedCounters = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).EstimatedCounters;
                        x.InstalledCounterSerial = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).InstalledCounterSerial;
                        x.InstalledCounterCount = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).InstalledCounterCount;
                        x.ITSettingIP = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).ITSettingIP;
                        x.InstalledCounterIP = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).InstalledCounterIP;
                        x.InstalledCounterExternalIP = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).InstalledCounterExternalIP;
                        x.VideoUploadEndTime = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).VideoUploadEndTime;
                        x.VideoUploadStartTime = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).VideoUploadStartTime;
                        x.CompanyID = ClientServerBranchList.Find(f => f.BranchID == x.BranchID).CompanyID;
                    });
                    //Get all id of records in Central DB, and get the min ID by branch ID
                    //This is to ensure there is no duplicated BranchID in the Central DB
                    List<long> groupedSiteIdList = toBeUpdateToCentralDBBranch.GroupBy(g => g.BranchID).Select(s => s.Min(q => q.ID)).ToList();
                    List<AllServerBranch> toBeRemovedDuplicatedSite = toBeUpdateToCentralDBBranch.Where(w => !groupedSiteIdList.Contains(w.ID)).ToList();
                    toBeUpdateToCentralDBBranch = toBeUpdateToCentralDBBranch.Where(w => groupedSiteIdList.Contains(w.ID)).ToList();

                    //Remove all branch in Central DB (with the same ServerGUID) but not present in Client DB 
                    List<long> ToBeRemovedDuplicatedSiteRowIdList = toBeRemovedDuplicatedSite.Select(s => s.ID).ToList();
                    // Deletes central rows whose BranchID the client no longer reports, leaving
                    // out rows already queued as duplicates.
                    List<AllServerBranch> ToBeRemovedBranch = CentralServerBranchList.Where(w => !ClientServerBranchIDList.Contains(w.BranchID) && !ToBeRemovedDuplicatedSiteRowIdList.Contains(w.ID)).ToList();
                    // Insert, update, delete-missing and delete-duplicates each commit on their
                    // own. If a later step throws, the earlier steps stay committed and the error
                    // comes back in ErrorMessage.
                    CreateAllServerBranchList(toBeInsertToCentralDBBranch);
                    UpdateAllServerBranchList(toBeUpdateToCentralDBBranch);
                    DeleteAllServerBranchs(ToBeRemovedBranch);
                    DeleteAllServerBranchs(toBeRemovedDuplicatedSite);
                    generateClientServerBranchListFileResponse.IsSuccessful = true;
                }
                catch (Exception e)
                {
                    // The exception is turned into the message text by
                    // Utility.ProcessExceptionDetails.
                    generateClientServerBranchListFileResponse.ErrorMessage = Utility.ProcessExceptionDetails(e);
                }
                return generateClientServerBranchListFileResponse;
            });
            return await uploadBranchListTask;
        }
    }
}
