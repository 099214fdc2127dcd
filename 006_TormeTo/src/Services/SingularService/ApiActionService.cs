/*
 * Runs create, read, update and delete for API actions through a repository and a shared unit of
 * work, and runs background maintenance jobs on the server's disk. Each create, update and delete
 * commits at once through SaveApiAction. The cleanup, report and live-view jobs each start on
 * Task.Factory.StartNew and report their outcome as a bool or a response object. Most of their
 * failures are caught instead of thrown. ProcessCounterHeartBeatData is the one async method: it
 * merges incoming counter heartbeats into stored cameras and health checks, then saves both lists
 * through their own services.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;

using System.IO;


namespace TormeTo.Services.SingularService
{
    public class ApiActionService : IApiActionService
    {
        private readonly IApiActionRepository apiActionRepository;
        private readonly IFFCameraService ffCameraService;
        private readonly ICounterHealthCheckService counterHealthCheckService;

        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Physical root of the running web application, read once when the service is built;
        /// ProcessCompiledCounterLiveView falls back to it when the file server root passed in is
        /// an empty string.
        /// </summary>
        private String RCCPPATH = System.Web.HttpRuntime.AppDomainAppPath;
        public ApiActionService(IApiActionRepository apiActionRepository,
            IFFCameraService ffCameraService,
            ICounterHealthCheckService counterHealthCheckService,
            IUnitOfWork unitOfWork)
        {
            this.apiActionRepository = apiActionRepository;
            this.ffCameraService = ffCameraService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.unitOfWork = unitOfWork;
        }

        public ApiAction GetAction(Expression<Func<ApiAction, bool>> where)
        {
            return apiActionRepository.Get(where);
        }

        public IEnumerable<ApiAction> GetActions(Expression<Func<ApiAction, bool>> where)
        {
            return apiActionRepository.GetMany(where);
        }

        /// <summary>
        /// Returns unread actions whose schedule's camera has a CounterCameraType other than "Pi";
        /// GetUnreadActionsPi covers the "Pi" cameras instead, narrowed further by company code and
        /// camera name.
        /// </summary>
        public IEnumerable<ApiAction> GetUnreadActions()
        {
            return apiActionRepository.GetMany(w => w.isRead == false && w.FFVideoSchedule.FFCamera.CounterCameraType != "Pi");
        }

        public IEnumerable<ApiAction> GetUnreadActionsPi(string companyCode, string cameraName)
        {
            return apiActionRepository.GetMany(w => w.isRead == false && w.FFVideoSchedule.CompanyCode == companyCode && w.FFVideoSchedule.FFCamera.CameraName == cameraName && w.FFVideoSchedule.FFCamera.CounterCameraType == "Pi");
        }
        /// <summary>
        /// Create, update and delete each commit immediately through SaveApiAction, so every call
        /// ends in its own unit of work commit.
        /// </summary>
        public void CreateAction(ApiAction model)
        {
            apiActionRepository.Add(model);
            SaveApiAction();
        }

        public void UpdateAction(ApiAction model)
        {
            apiActionRepository.Update(model);
            SaveApiAction();
        }

        public void DeleteAction(Expression<Func<ApiAction, bool>> where)
        {
            apiActionRepository.Delete(where);
            SaveApiAction();
        }

        public void SaveApiAction()
        {
            unitOfWork.Commit();
        }

        //Clear RCCP IIS Log
        public Task<bool> CleanRCCPIISLog()
        {
            // Deletes old IIS logs under the logs folder of the application root. The task returns
            // true only when that folder exists and no file operation throws; a missing folder
            // returns false without any error.
            var task = Task.Factory.StartNew(() =>
            {
                bool isSuccessful = false;
                try
                {
                    var rootIIS = Helper.Utility.Root() + @"logs\";
                    if (Directory.Exists(rootIIS))
                    {
                        var w3sDirectoryList = Directory.EnumerateDirectories(rootIIS, "W3SVC*");
                        foreach (var tmpDirectory in w3sDirectoryList)
                        {
                            var directoryInfo = new DirectoryInfo(tmpDirectory);
                            // Sorting newest first and then skipping three keeps the three most
                            // recently written logs in each W3SVC folder. With five logs, the two
                            // oldest are deleted; a folder with three or fewer logs is left
                            // untouched.
                            var oldestFiles = directoryInfo.GetFiles("*.log", SearchOption.TopDirectoryOnly)
                            .OrderByDescending(o => o.LastWriteTime).Skip(3).ToList();
                            foreach (var tmpFile in oldestFiles)
                            {
                                File.Delete(tmpFile.FullName);
                            }
                        }
                        isSuccessful = true;
                    }
                }
                catch (Exception)
                {

                }
                return isSuccessful;
            });
            return task;
        }

        //Clean leftover language pack if for some reason the installation fail and still has leftover zip file or folder
        //Any zip file/folder that's older than 1 day
        public Task<bool> CleanLeftoverLanguageLib()
        {
            // Handles two locations in turn: leftover zip files in the transfer backup folder,
            // then leftover folders in the language backup folder. A missing location is skipped.
            // Any exception is logged and the task returns false.
            var task = Task.Factory.StartNew(() =>
            {
                bool isSuccessful = false;
                try
                {
                    //ZIP file
                    var leftoverZipLocation = Helper.Utility.Root() + @"RccpBackup\Transfer\LanguageBackup\";
                    if (Directory.Exists(leftoverZipLocation))
                    {
                        var zipDirectory = new DirectoryInfo(leftoverZipLocation);
                        // Only items whose last UTC write is more than one full day old are
                        // removed. A zip written 25 hours ago (1.04 days) is deleted; one written
                        // 23 hours ago is kept.
                        var zipFiles = zipDirectory.GetFiles("*.zip", SearchOption.TopDirectoryOnly)
                            .OrderByDescending(o => o.LastWriteTime).ToList();
                        var dirDeleteNo = 0;
                        foreach (var tmpFile in zipFiles)
                        {
                            //Any zip file that's more than 1day need to be delete
                            if (!((DateTime.UtcNow - tmpFile.LastWriteTimeUtc).TotalDays > 1))
                                continue;

                            var resp = Helper.Utility.DeleteFileIfExists(tmpFile.FullName);
                            if (resp.IsSuccessful)
                            {
                                dirDeleteNo++;
                            }
                        }
                    }

                    //Folder
                    var leftOverFilesLocation = Helper.Utility.Root() + @"LanguageBackup\";
                    if (Directory.Exists(leftOverFilesLocation))
                    {
                        var zipDirectory = new DirectoryInfo(leftOverFilesLocation);
                        // Folders are judged by the same more-than-one-day rule as the zips, and
                        // each is removed together with its contents through DeleteDirectory.
                        var directories = zipDirectory.GetDirectories()
                            .OrderBy(o => o.LastWriteTime).ToList();
                        var dirDeleteNo = 0;
                        foreach (var tmpFile in directories)
                        {
                            //Any folder that's more than 1day need to be delete
                            if (!((DateTime.UtcNow - tmpFile.LastWriteTimeUtc).TotalDays > 1))
                                continue;

                            var isDeleted = Helper.Utility.DeleteDirectory(tmpFile);
                            if (isDeleted)
                            {
                                dirDeleteNo++;
                            }
                        }
                    }
                    // Reached once both locations have been walked, even if some single deletes
                    // reported failure.
                    isSuccessful = true;
                }
                catch (Exception ex)
                {
                    Helper.Utility.WriteExceptionLog(ex);
                }
                return isSuccessful;
            });
            return task;
        }

        /// <summary>
        /// Renders one DataIntegrityReport PDF for each non-null branch, covering the previous
        /// local day, and returns the written paths. The first exception stops the loop. Paths
        /// already written stay in the list, IsSuccessful stays false and the exception details are
        /// appended to ErrorMessage.
        /// </summary>
        public Task<GenerateDataIntegrityReportResponse> ProcessDataIntegrityReportGeneration(List<FFBranch> BranchIDList, ServerIdentification thisServer)
        {
            var task = Task.Factory.StartNew(() =>
            {
                var processResult = new GenerateDataIntegrityReportResponse();
                processResult.GeneratedReportPathList = new List<string>();
                try
                {
                    foreach (FFBranch tmpbranch in BranchIDList)
                    {
                        var companyBranch = tmpbranch;

                        if (companyBranch != null)
                        {
                            var trs = new Telerik.Reporting.TypeReportSource();
                            trs.TypeName = typeof(DataIntegrityReport).AssemblyQualifiedName;

                            string dateFormat = "dateFirst";
                            // The branch offset is stored with a "tmz" prefix, which is stripped
                            // before parsing; an empty or null offset means UTC. For example,
                            // "tmz8" gives 8 hours.
                            var offset = !string.IsNullOrEmpty(companyBranch.Offset) ?
                                Convert.ToDouble(companyBranch.Offset.Replace("tmz", "")) : 0.0;

                            // Shifts UTC to branch local time, then goes back one day. At 20:00
                            // UTC with offset 8, local time is 04:00 the next day, so the report
                            // covers the current UTC day. The date is passed as dd/MM/yyyy,
                            // together with dateFormat "dateFirst".
                            var startDateLocal = DateTime.UtcNow.AddHours(offset).AddDays(-1);
                            var dateValue = startDateLocal.ToString("dd/MM/yyyy");

                            trs.Parameters.Add("Date", dateValue);
                            trs.Parameters.Add("dateFormat", dateFormat);
                            trs.Parameters.Add("CompanyCode", companyBranch.Company.CompanyCode);
                            trs.Parameters.Add("CompanyName", companyBranch.Company.CompanyName);
                            trs.Parameters.Add("BranchID", companyBranch.ID.ToString());
                            trs.Parameters.Add("Stores", companyBranch.BranchName);

                            var reportProcessing = new Hashtable();
                            var reportProcessor = new Telerik.Reporting.Processing.ReportProcessor();
                            // Rendering happens in memory; DocumentBytes holds the whole PDF that
                            // is written to disk below.
                            var rrr1 = reportProcessor.RenderReport("PDF", trs, reportProcessing);

                            var filePath = Helper.Utility.Root() + @"RemoteReportGeneration\DataIntegrityReport\";
                            Helper.Utility.CreateMultipleDirectoryIfNotExists(filePath);

                            // The file name is the server GUID plus the branch ID. A rerun for the
                            // same branch deletes the earlier PDF first and then writes the new
                            // one in its place.
                            string path = filePath + thisServer.GUID + "-" + companyBranch.ID.ToString() + ".pdf";

                            Helper.Utility.DeleteFileIfExists(path);
                            using (var fs = new FileStream(path, FileMode.Create))
                            {
                                fs.Write(rrr1.DocumentBytes, 0, rrr1.DocumentBytes.Length);
                                fs.Flush();
                                fs.Close();
                            }
                            processResult.GeneratedReportPathList.Add(path);
                        }
                    }
                    processResult.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    processResult.ErrorMessage += Helper.Utility.ProcessExceptionDetails(ex);
                }
                return processResult;
            });
            return task;
        }

        /// <summary>
        /// Merges heartbeat data posted for a batch of counters into stored cameras and their
        /// health check rows. Only stored cameras with a non-empty serial that appears in the batch
        /// are visited; counters unknown to the database are ignored. Returns false if any lookup
        /// or save throws.
        /// </summary>
        public async Task<Boolean> ProcessCounterHeartBeatData(List<FFCameraViewModel> CounterList)
        {
            try
            {

                //Getting relevant counter list from DB and Counter Health Check
                List<string> counterSerials = CounterList.Select(s => s.Serial).ToList();
                var countersInServerList = ffCameraService.GetCameras(w => counterSerials.Contains(w.Serial) && (!string.IsNullOrEmpty(w.Serial))).ToList();

                //Overwrite source counter list with new data
                List<FFCamera> counterToUpdate = new List<FFCamera>();
                List<CounterHealthCheck> counterHealthCheckToUpdate = new List<CounterHealthCheck>();

                var counterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerials.Contains(w.Serial)).ToList();
                for (var i = 0; i < countersInServerList.Count; i++)
                {

                    //Our counter
                    var tmpSerial = countersInServerList[i].Serial;
                    // Find takes the first entry with this serial, so when a serial appears twice
                    // in the batch, only its first record is used.
                    var tmpOurCounter = CounterList.Find(f => f.Serial == tmpSerial);
                    // A camera is overwritten only when the incoming heartbeat is not older than
                    // the stored one and the counter's reported server contains neither of the two
                    // host names checked here. The server is compared lower-cased, with null
                    // treated as empty. An older heartbeat leaves the stored row as it is.
                    if (null != tmpOurCounter && tmpOurCounter.LastHeartBeat >= countersInServerList[i].LastHeartBeat
                        && !(tmpOurCounter.Server ?? "").ToLower().Contains("legacyhost.example")
                        && !(tmpOurCounter.Server ?? "").ToLower().Contains("portal.vendorcloud.example"))
                    {
                        //Update counter
                        var tmpCounter = countersInServerList[i];
                        tmpCounter.ID = tmpCounter.ID;
                        tmpCounter.BranchCode = tmpOurCounter.BranchCode;
                        tmpCounter.BranchName = tmpOurCounter.BranchName;
                        tmpCounter.CameraFirmwareVersion = tmpOurCounter.CameraFirmwareVersion;
                        tmpCounter.CameraName = tmpOurCounter.CameraName;
                        tmpCounter.CameraStatus = tmpOurCounter.CameraStatus;
                        tmpCounter.CompanyCode = tmpOurCounter.CompanyCode;
                        tmpCounter.DateUpdated = tmpOurCounter.DateUpdated;
                        tmpCounter.LastHeartBeat = tmpOurCounter.LastHeartBeat;
                        tmpCounter.Server = tmpOurCounter.Server;
                        tmpCounter.UpdatedDateTime = tmpOurCounter.UpdatedDateTime;
                        counterToUpdate.Add(tmpCounter);
                    }

                    //Update health check
                    var tmpCounterHealthCheck = counterHealthCheckList.Find(f => f.Serial == tmpSerial);
                    // The health check row follows the same rule, but compares against its own
                    // LastHeartBeat. So it can update even when the camera row did not, and the
                    // other way round.
                    if (null != tmpCounterHealthCheck && null != tmpOurCounter && tmpOurCounter.LastHeartBeat >= tmpCounterHealthCheck.LastHeartBeat
                        && !(tmpOurCounter.Server ?? "").ToLower().Contains("legacyhost.example")
                        && !(tmpOurCounter.Server ?? "").ToLower().Contains("portal.vendorcloud.example"))
                    {
                        tmpCounterHealthCheck.ID = tmpCounterHealthCheck.ID;
                        tmpCounterHealthCheck.LastHeartBeatDateTime = Helper.Utility.ConvertToDateTime(tmpOurCounter.LastHeartBeat);
                        // Local time is the heartbeat converted to a DateTime plus the hour offset
                        // derived from the branch time zone.
                        tmpCounterHealthCheck.CounterLocalDateTime = Helper.Utility.ConvertToDateTime(tmpOurCounter.LastHeartBeat)
                            .AddHours(Helper.Utility.GetTimeZoneByOffset(tmpOurCounter.BranchTimeZone));
                        tmpCounterHealthCheck.IsCounterDisabled = tmpOurCounter.IsDisabled;
                        counterHealthCheckToUpdate.Add(tmpCounterHealthCheck);
                    }
                }

                // Cameras are saved before health checks. If the camera save throws, the health
                // checks are not saved and the method returns false.
                await ffCameraService.UpdateCameraListAsync(counterToUpdate);
                await counterHealthCheckService.UpdateCounterHealthCheckListAsync(counterHealthCheckToUpdate);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Extracts a compiled live-view zip into a fresh GUID-named working folder, then copies
        /// its top-level files into the final live-view folder. Both folders are created before the
        /// try block, so a failure there faults the task instead of returning false.
        /// </summary>
        public Task<bool> ProcessCompiledCounterLiveView(string CompiledZIPFilePath, string FileServerProjectRoot = "")
        {
            var task = Task.Factory.StartNew(() =>
            {
                bool isSuccessful = false;
                string genericFileServerRoot = FileServerProjectRoot == "" ? RCCPPATH : FileServerProjectRoot;
                var tmpWorkingZIPFolder = genericFileServerRoot + Helper.Utility.GetDirectoryLocation("CounterLiveView") + Guid.NewGuid().ToString() + @"\";
                string destinationDirectory = genericFileServerRoot + Helper.Utility.GetDirectoryLocation("CounterLiveViewFinal");

                Helper.Utility.CreateMultipleDirectoryIfNotExists(tmpWorkingZIPFolder);
                Helper.Utility.CreateMultipleDirectoryIfNotExists(destinationDirectory);
                DirectoryInfo destinationBackupInfo = new DirectoryInfo(destinationDirectory);
                try
                {
                    isSuccessful = Helper.Utility.UnZip(CompiledZIPFilePath, tmpWorkingZIPFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    if (isSuccessful)
                    {
                        var directoryInfo = new DirectoryInfo(tmpWorkingZIPFolder);
                        var files = directoryInfo.GetFiles();
                        foreach (var tmpFile in files)
                        {
                            string destinationFile = destinationDirectory + tmpFile.Name;
                            if (File.Exists(destinationFile))
                            {
                                var destinationFileInfo = new FileInfo(destinationFile);
                                // An existing destination file is replaced only when the extracted
                                // file has a later creation time; files not yet present are always
                                // copied. Subfolders inside the zip are not copied.
                                if (tmpFile.CreationTimeUtc > destinationFileInfo.CreationTimeUtc)
                                {
                                    Helper.Utility.copyFileIfExist(tmpFile.FullName, destinationDirectory, tmpFile.Name);
                                }
                            }
                            else//new
                            {
                                Helper.Utility.copyFileIfExist(tmpFile.FullName, destinationDirectory, tmpFile.Name);
                            }
                        }
                        isSuccessful = true;
                    }
                }
                catch (Exception)
                {
                    isSuccessful = false;
                }
                finally
                {
                    // The working folder is removed in every case, after success or failure, so
                    // each call leaves only the final folder behind.
                    var tmpDirectoryInfo = new DirectoryInfo(tmpWorkingZIPFolder);
                    Helper.Utility.DeleteDirectory(tmpDirectoryInfo);
                }
                return isSuccessful;
            });
            return task;
        }

        /// <summary>
        /// Deletes one file from the language backup folder by name and returns whether the delete
        /// succeeded.
        /// </summary>
        public Task<bool> DeleteLanguageBackupFile(string backupFileName)
        {
            var task = Task.Factory.StartNew(() =>
            {
                var isSuccessful = false;
                try
                {
                    var languageBackupFolder = Path.GetFullPath(Helper.Utility.Root() + @"RCCPBackup\Transfer\LanguageBackup\");
                    var oldLanguageBackupFilePath = Path.GetFullPath(languageBackupFolder + backupFileName);
                    // Both paths are fully resolved first; the target must then lie under the
                    // backup folder and be longer than the folder path. A name such as "..\x.zip"
                    // resolves outside the folder, and an empty name resolves to the folder
                    // itself; both return false without deleting anything.
                    if (oldLanguageBackupFilePath.StartsWith(languageBackupFolder, StringComparison.OrdinalIgnoreCase)
                        && oldLanguageBackupFilePath.Length > languageBackupFolder.Length)
                    {
                        var response = Helper.Utility.DeleteFileIfExists(oldLanguageBackupFilePath);
                        isSuccessful = response.IsSuccessful;
                    }
                }
                catch (Exception)
                {
                    isSuccessful = false;
                }
                return isSuccessful;
            });
            return task;
        }
    }
}
