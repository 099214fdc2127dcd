/*
 * Serves HTTP endpoints for counters and remote servers. A counter allocation handshake binds a
 * decoded camera serial to the branch matched by a key code. Two endpoints record an update ZIP's
 * file name and MD5, one in a table and one in a text file. Other endpoints list backup ZIPs and
 * update packages found under RCCPPATH folders or read from the camera-version and soft-patch
 * services, and query company creation requests by server GUID. All methods share the controller's
 * service instances and the RCCPPATH root. The release lists for the "cfw" and "csp" package types
 * come from a pipe-separated status string stored on each server record, which is initialised on
 * first read.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using log4net;
using System.Data.Entity.Validation;
using System.IO;
using System.Web.UI;
using System.Drawing.Imaging;
using System.Linq.Expressions;
using TormeTo.Services;
using TormeTo.Services.SingularService;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using System.Transactions;
using MongoDB.Bson;
using MongoDB.Driver;
using System.Diagnostics;
using System.Security.Principal;
using FluentFTP;
using System.Windows.Forms;
using Ionic.Zlib;
using WinSCP;
using Telerik.Reporting.Services.WebApi;
using System.Data;
using System.Data.SqlClient;
using Ionic.Zip;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Web.Hosting;
using System.Web.Http.Results;
using Microsoft.Win32;
using QRCoder;
using TormeTo.Services.CompositeService;
using HttpResponse = System.Web.HttpResponse;
using NameValueCollection = System.Collections.Specialized.NameValueCollection;
using System.Security.Cryptography;
namespace TormeTo.Controllers
{
    public partial class ActionController : ApiController
    {
        /// <summary>
        /// Answers counters with a JSON string whose short keys carry the outcome: o is success, m
        /// is a message, and c, b, n carry codes and names. There are four outcomes. A null or
        /// empty k gives "Invalid installation code". With allocation set and an IT setting that
        /// enables CounterReplace, the reply is plain "OK". With allocation set otherwise, it tries
        /// to add the counter. Without allocation, it returns the branch name, the branch code and
        /// the allocation time. Any exception becomes o=false with the exception message.
        /// </summary>
        [System.Web.Http.HttpGet]
        public ContentResult CounterSelfAllocator([FromUri] string cs, string k = "", string cn = "", bool allocation = false)
        {
            JavaScriptSerializer constructor = new JavaScriptSerializer();
            FFBranch ffBranch = new FFBranch();
            FFCamera ffCamera = new FFCamera();
            string jsonString = "";
            // The serial is decoded once, and the decoded value is used for the camera lookup, the
            // health-check lookup and the new counter record, so all three refer to the same
            // serial.
            string newCounterSerial = Utility.DecodeSerial(cs);

            try
            {
                if (k != null && k != "")
                {
                    ITSetting ITSetting = itSettingService.GetITSetting(w => w.KeyCode == k);
                    // The replace shortcut needs all three conditions. If allocation is false,
                    // control goes to the else branch even when the setting enables
                    // CounterReplace, and the branch details are returned instead.
                    if (ITSetting != null && ITSetting.CounterReplace == (int)Enums.CounterReplace.True && allocation)
                    {
                        FFCamera applyTargetFFCamera = ffCameraService.GetCamera(w => w.KeyCode == k);
                        string outputString = applyTargetFFCamera.Serial;
                        return Utility.ReturnContentResult("OK");
                    }
                    else
                    {
                        if (allocation)
                        {
                            // Branch and camera are looked up independently, one by key code and
                            // one by decoded serial, so the error message further down can report
                            // which of the two was missing.
                            ffBranch = ffBranchService.GetBranch(w => w.KeyCode == k);

                            ffCamera = ffCameraService.GetCamera(w => w.Serial == newCounterSerial);
                            // A non-empty cn is required as well. With branch and camera both
                            // found but cn empty, control reaches the else branch, and its nested
                            // conditional yields an empty m.
                            if (ffBranch != null && ffCamera != null && cn != "")
                            {
                                //Initial Counter Parameter
                                AddCounterVM addCounter = new AddCounterVM();
                                addCounter.BranchId = ffBranch.ID;
                                addCounter.CameraName = cn;
                                addCounter.SerialNumber = newCounterSerial;
                               
                                long outputCounterID = 0;
                          
                                // Any existing health-check row for this serial is deleted before
                                // the add is attempted. The deletion stands even when the add
                                // fails, and a fresh row is created only on success.
                                CounterHealthCheck counterHealthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == newCounterSerial);
                                if (counterHealthCheck != null)
                                {
                                    counterHealthCheckService.DeleteCounterHealthCheck(counterHealthCheck);
                                }
                                // The false flag and the AllocationFromCounter source are passed
                                // through to the composite service. The outcome is judged only by
                                // the returned status message, not by outputCounterID.
                                Enums.Status Status = ffCompositeService.AddNewCounterToBranch(addCounter ,out outputCounterID,false,(int)Enums.CounterAllocationSource.AllocationFromCounter);

                                
                                // Success is an exact, case-sensitive match on the message "OK".
                                // Any other text, including an empty string, takes the failure
                                // path.
                                if(Status.Message == "OK")
                                {

                                    counterHealthCheckService.CreateNewCounterHealthCheckOnDemand(ffCamera);

                                    // Company code, branch code and branch name are read from the
                                    // camera entity that was loaded before the add.
                                    var re = new { o = true, m = "", c = ffCamera.CompanyCode, b = ffCamera.BranchCode, n = ffCamera.BranchName };
                                    
                               
                                    jsonString = constructor.Serialize(re);       
                                    // Stage 1 of the installation module runs after the JSON is
                                    // built but before it is returned. If that call throws, the
                                    // catch block replies o=false even though the counter was
                                    // already added.
                                    InstallationCompleteModule(ffCamera, (int)Enums.InstallationStage.Stage1, null);

                                    return Utility.ReturnContentResult(jsonString);
                                }
                                // On a failed add, the service's message goes back in m, and the
                                // camera row is marked "Allocate Failed" so the failure stays
                                // recorded on the device.
                                var re2 = new { o = false, m = Status.Message, c = "Allocate Failed" };
                                ffCamera.AllocateStatus = "Allocate Failed";
                                ffCameraService.UpdateCamera(ffCamera);

                                jsonString = constructor.Serialize(re2);
                                return Utility.ReturnContentResult(jsonString);

                            }
                            else //error handling, kill previous allocate out, this allocate no good either
                            {
                                // The message is chosen by the nested conditional. For example, if
                                // the branch is found but the camera is not, m is "Counter not
                                // found". If neither is found, the message names both.
                                var re = new { o = false, m = (ffBranch == null && ffCamera == null) ? "Site (invalid installation code), and counter not found" : (ffBranch == null && ffCamera != null) ? "Site not found, invalid installation code" : (ffBranch != null && ffCamera == null) ? "Counter not found" : "", c = "Allocate Failed" };
                                // The "Allocate Failed" status is persisted only when there is a
                                // camera row to hold it.
                                if (ffCamera != null)
                                {
                                    ffCamera.AllocateStatus = "Allocate Failed";
                                    ffCameraService.UpdateCamera(ffCamera);
                                }

                                jsonString = constructor.Serialize(re);
                                return Utility.ReturnContentResult(jsonString);
                            }

                        }
                        else
                        {
                            // On the non-allocation path, a key with no matching branch makes the
                            // BranchName access throw, and the catch block returns its message
                            // with o=false.
                            ffBranch = ffBranchService.GetBranch(w => w.KeyCode == k);

                            // t is CounterAllocationTime converted to an int. n and c are the
                            // branch name and branch code the counter can display before it
                            // confirms allocation.
                            var re = new { t = Convert.ToInt32(CounterAllocationTime), o = true, n = ffBranch.BranchName, c = ffBranch.BranchCode };
                            jsonString = constructor.Serialize(re);
                            return Utility.ReturnContentResult(jsonString);
                        }
                    }
                }
                // This point is reached only when k is null or empty, because every path inside
                // the key check returns.
                var re1 = new { o = false, m = "Invalid installation code" };


                jsonString = constructor.Serialize(re1);
                return Utility.ReturnContentResult(jsonString);
            }
            catch (Exception e)
            {
                // The exception text goes back to the caller in m, with c empty, in the same JSON
                // shape as the other failures.
                var re2 = new { o = false, m = e.Message, c = "" };

                jsonString = constructor.Serialize(re2);
                return Utility.ReturnContentResult(jsonString);
            }

        }
        /// <summary>
        /// Stores one row per distinct ZIP file name, holding the MD5 and the UTC upload time. The
        /// existing-row lookup runs before the argument checks, so a repeated name is reported as a
        /// duplicate and the table is left unchanged. Every branch returns a text status instead of
        /// throwing.
        /// </summary>
        [System.Web.Http.HttpGet]
        public string UpdateFFCCPUpdateZIPDetails(string fileName = "", string md5 = "")
        {
            try
            { 
              FFCCPUpdateZIPDetail ffConceptType = new FFCCPUpdateZIPDetail();
              ffConceptType = ffccpUpdateZIPDetailService.GetFFCCPUpdateZIPDetail(w => w.FileName == fileName);

              // A row is created only when both arguments are non-empty and no row has this
              // FileName. For example, fileName "a.zip" with an empty md5 and no existing row gets
              // the "Empty filename and md5" reply, even though only md5 is empty.
              if (fileName!="" && md5!="" && ffConceptType== null)
              {
                FFCCPUpdateZIPDetail ffccpCCPUpdateZIPDetail = new FFCCPUpdateZIPDetail();
                ffccpCCPUpdateZIPDetail.FileName=fileName;
                ffccpCCPUpdateZIPDetail.MD5=md5;
                ffccpCCPUpdateZIPDetail.UploadedDateTime=DateTime.UtcNow;
                ffccpUpdateZIPDetailService.CreateFFCCPUpdateZIPDetail(ffccpCCPUpdateZIPDetail);
                
                  // The reply has an HTML line break embedded in it.
                  return fileName + "(" + md5 + ")" + "<br /> updated";
              }
              else if (ffConceptType != null)
              {
                return "Same file name: " + fileName + " found in database, database not updated"; }
              else {
                return "Empty filename and md5, database not updated";
              }
            }
            catch (Exception ee)
            {
                // A failure returns the exception's stack trace text as the response body.
                return ee.StackTrace;
            }

        }

        /// <summary>
        /// Keeps only the latest SB update ZIP's name and MD5. They are serialised into a
        /// LatestSBUpdateZIPDetails text file under the "ffccpsbupdatezip" directory. Each valid
        /// call replaces the previous content, with no duplicate check.
        /// </summary>
        [System.Web.Http.HttpGet]
        public string UpdateFFCCPSBUpdateZIPDetails(string fileName = "", string md5 = "")
        {
            try
            {
                if (fileName != "" && md5 != "")
                {
                    UpdateFFCCPSBUpdateZIPVM ffccpsbUpdateZIPOBJ = new UpdateFFCCPSBUpdateZIPVM();
                    ffccpsbUpdateZIPOBJ.FileName = fileName;
                    ffccpsbUpdateZIPOBJ.MD5 = md5;
                    // The existing file is deleted before writing. The deletion path must match
                    // the directory and the name passed to WriteToFile, which gets the name
                    // without an extension and the "txt" type separately.
                    if (File.Exists(Utility.Root() + Utility.GetDirectoryLocation("ffccpsbupdatezip", "", "") + @"LatestSBUpdateZIPDetails" + ".txt"))
                    {
                        File.Delete(Utility.Root() + Utility.GetDirectoryLocation("ffccpsbupdatezip", "", "") + @"LatestSBUpdateZIPDetails" + ".txt");
                    }
                    Utility.WriteToFile("LatestSBUpdateZIPDetails", Utility.ConvertModelToString(ffccpsbUpdateZIPOBJ, false), "txt", Utility.Root() + Utility.GetDirectoryLocation("ffccpsbupdatezip", "", ""));

                    return fileName + "(" + md5 + ")" + "<br /> updated";
                }
                else
                {
                    // This reply text is the same as the table-based endpoint's, although this
                    // method writes a file.
                    return "Empty filename and md5, database not updated";
                }
            }
            catch (Exception ee)
            {
                return ee.StackTrace;
            }

        }

        /// <summary>
        /// Lists every ZIP in RCCPPATH\RccpBackup\DBBackup\&lt;sUID&gt;\ together with an MD5
        /// computed from the file's contents on each call. It returns null rather than an empty
        /// list in three cases: the folder resolves outside the backup root, the folder does not
        /// exist, or it holds no ZIP.
        /// </summary>
        [System.Web.Http.HttpGet]
        public List<FFCCPBackupVM> GetCentralServerBackupFileList(string sUID, string trigger = "")
        {
            string backupRoot = RCCPPATH + "RccpBackup\\DBBackup\\";
            string backupPath = backupRoot + sUID + "\\";
            // sUID is joined into the path directly, so the resolved path is checked against the
            // root first. For example, sUID "..\x" resolves to RccpBackup\x, which does not start
            // with the DBBackup root, so the method returns null.
            if (IsPathInsideFolder(backupPath, backupRoot) && Directory.Exists(backupPath))
            {
                DirectoryInfo dir = new DirectoryInfo(backupPath);
                FileInfo[] backupFiles = dir.GetFiles("*.ZIP");
                if (backupFiles.Length != 0)
                {
                    List<FFCCPBackupVM> backupList = new List<FFCCPBackupVM>();
                    foreach (FileInfo fi in backupFiles)
                    {
                        FFCCPBackupVM backupItem = new FFCCPBackupVM();
                        backupItem.backupFileName = fi.Name;
                        // Each file is hashed in full on every request, so the response time grows
                        // with the total size of the backups.
                        backupItem.md5 = Utility.MD5Generator(fi.FullName);
                        backupList.Add(backupItem);
                    }
                    return backupList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Normalises both paths with Path.GetFullPath, then does a case-insensitive prefix
        /// comparison. Any exception from resolution, such as malformed characters, yields false.
        /// The caller's root ends with a backslash, so the separator is part of the prefix, and a
        /// sibling such as DBBackup2 does not match.
        /// </summary>
        private static bool IsPathInsideFolder(string path, string folder)
        {
            try
            {
                string fullFolder = Path.GetFullPath(folder);
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// GET variant. It picks a folder by fileType and builds version entries. dir starts at the
        /// ControlPanelDir app setting and is replaced only for "", "sb", "pa" and "cfw". Any other
        /// fileType lists that folder but matches no case in the second switch, so it returns an
        /// empty list.
        /// </summary>
        [System.Web.Http.HttpGet]
        public List<FFCCPVersionVM> GetServerLatestVersion(int clientServerFFCCPVersion = 0, string fileType = "")
        {
            DirectoryInfo dir = new DirectoryInfo(ConfigurationManager.AppSettings["ControlPanelDir"]);
            switch (fileType)
            {
                case "":
                    dir = new DirectoryInfo(RCCPPATH+"\\RccpBackup\\Update_Archive\\");
                    break;
                case "sb":
                    dir = new DirectoryInfo(RCCPPATH+"\\RccpBackup\\Update_Archive_QuadeVia\\");
                    break;
                case "pa":
                    dir = new DirectoryInfo(RCCPPATH+"\\RccpBackup\\Update_Archive_Predictive_Analytic\\");
                    break;
                case "cfw":
                    dir = new DirectoryInfo(RCCPPATH+"\\Fensatix\\UpdatePi\\");
                    break;
            }
            // GetFiles throws if the chosen folder does not exist, because this variant does not
            // create it.
            FileInfo[] FFCCPUpdateInfo = dir.GetFiles("*.ZIP");

            string CCPVersion = "";
            int LatestZipNum = 0;
            bool DownloadUpdateZip = false;
            List<FFCCPVersionVM> FFCCPVersionList = new List<FFCCPVersionVM>();
            switch (fileType)
            {
                case "":
                    // An empty update folder yields a list with one default entry, not an empty
                    // list.
                    if (FFCCPUpdateInfo.Length == 0)
                    {
                        FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                        FFCCPVersionList.Add(tempFFCCPVersionVM);
                    }
                    else
                    {
                        foreach (FileInfo fi in FFCCPUpdateInfo)
                        {
                            string fileName = fi.Name;
                            // Every file whose name contains Update_Archive is added, in
                            // enumeration order, with no newest-only filtering. The number is the
                            // third underscore-separated token. For example,
                            // "Update_Archive_12_A.ZIP" gives 12. A third token that is not all
                            // digits makes Convert.ToInt32 throw, and nothing here catches it.
                            if (fileName.Contains("Update_Archive"))
                            {
                                int currentRCCPZipNum = Convert.ToInt32((fileName.Split(new Char[] { '_' }))[2]);

                                CCPVersion = fileName;
                                LatestZipNum = currentRCCPZipNum;
                                DownloadUpdateZip = true;
                                FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                                tempFFCCPVersionVM.ZIPFileName = CCPVersion;
                                tempFFCCPVersionVM.versionNumber = LatestZipNum;
                                tempFFCCPVersionVM.DownloadUpdateZip = DownloadUpdateZip;
                                FFCCPVersionList.Add(tempFFCCPVersionVM);
                            }
                        }
                    }               
                    break;
                case "sb":             
                    foreach (FileInfo fi in FFCCPUpdateInfo)
                    {
                        string fileName = fi.Name;
                        if (fileName.Contains("Update_Archive_QuadeVia"))
                        {
                            // The number is the fifth underscore-separated token. An entry is
                            // added only when its number exceeds every earlier one, so the list
                            // rises in discovery order. For example, numbers met in the order 3,
                            // 5, 4, 8 produce entries 3, 5 and 8.
                            int currentRCCPZipNum = Convert.ToInt32((fileName.Split(new Char[] { '_' }))[4]);

                            if (currentRCCPZipNum > LatestZipNum)
                            {
                                CCPVersion = fileName;
                                LatestZipNum = currentRCCPZipNum;
                                DownloadUpdateZip = true;
                                FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                                tempFFCCPVersionVM.ZIPFileName = CCPVersion;
                                tempFFCCPVersionVM.versionNumber = LatestZipNum;
                                tempFFCCPVersionVM.DownloadUpdateZip = DownloadUpdateZip;
                                FFCCPVersionList.Add(tempFFCCPVersionVM);
                            }
                        }
                    }                    
                    break;
                case "pa":
                    foreach (FileInfo fi in FFCCPUpdateInfo)
                    {
                        string fileName = fi.Name;

                        if (fileName.Contains("Update_Archive_Predictive_Analytic"))
                        {
                            // Uses the same rising-maximum rule as the "sb" branch, but reads the
                            // sixth underscore-separated token, because the prefix has one more
                            // word.
                            int currentRCCPZipNum = Convert.ToInt32((fileName.Split(new Char[] { '_' }))[5]);

                            if (currentRCCPZipNum > LatestZipNum)
                            {
                                CCPVersion = fileName;
                                LatestZipNum = currentRCCPZipNum;
                                DownloadUpdateZip = true;
                                FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                                tempFFCCPVersionVM.ZIPFileName = CCPVersion;
                                tempFFCCPVersionVM.versionNumber = LatestZipNum;
                                tempFFCCPVersionVM.DownloadUpdateZip = DownloadUpdateZip;
                                FFCCPVersionList.Add(tempFFCCPVersionVM);
                            }
                        }
                    }
                    break;
                case "cfw":
                    // For firmware, the folder listing is ignored, and every camera version from
                    // the service is returned with no per-server release filtering.
                    List<FFCameraVersion> firmwareVersionResult = new List<FFCameraVersion>();
                    firmwareVersionResult = ffCameraVersionService.GetAllCameraVersion().ToList();
                    foreach (var firmwareItem in firmwareVersionResult)
                    {
                        FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                        tempFFCCPVersionVM.ZIPFileName = firmwareItem.FileName;
                        tempFFCCPVersionVM.ZIPFileLocation = firmwareItem.FileLocation;
                        tempFFCCPVersionVM.MD5 = firmwareItem.MD5;
                        tempFFCCPVersionVM.ReleaseDate = firmwareItem.ReleaseDate;
                        tempFFCCPVersionVM.Version = firmwareItem.Version;
                        tempFFCCPVersionVM.CameraType = firmwareItem.CameraType;
                        tempFFCCPVersionVM.BaseVersion = firmwareItem.BaseVersion;
                        tempFFCCPVersionVM.BuiltNumber = firmwareItem.BuiltNumber;
                        FFCCPVersionList.Add(tempFFCCPVersionVM);
                    }
                    break;
            }


            return FFCCPVersionList;

        }
       
        /// <summary>
        /// POST variant exposed under the same action name. It creates the chosen folder if it is
        /// missing and adds a "csp" soft-patch type. For "cfw" and "csp" it merges in the
        /// per-server release status of the server whose GUID is sID. Any fileType not listed falls
        /// to the Update_Archive folder.
        /// </summary>
        [System.Web.Http.HttpPost, System.Web.Http.ActionName("GetServerLatestVersion")]
        public List<FFCCPVersionVM> GetServerLatestVersion2(int clientServerFFCCPVersion = 0, string fileType = "", string sID = "")
        {
            DirectoryInfo dir = new DirectoryInfo(RCCPPATH);
            string firmwarePath = "";
            switch (fileType)
            {
                case "sb":
                    firmwarePath = RCCPPATH+"RccpBackup\\Update_Archive_QuadeVia\\";
                    break;
                case "pa":
                    firmwarePath = RCCPPATH+"RccpBackup\\Update_Archive_Predictive_Analytic\\";
                    break;
                case "cfw":
                    firmwarePath = RCCPPATH+"Fensatix\\UpdatePi\\";
                    break;
                case "csp":
                    firmwarePath = RCCPPATH+"Fensatix\\UpdatePi\\patches\\";
                    break;
                default:
                    // Only the default path puts a backslash between RCCPPATH and RccpBackup,
                    // while the other cases join them directly.
                    firmwarePath = RCCPPATH+"\\RccpBackup\\Update_Archive\\";
                    break;

            }
            // Creating the folder first keeps GetFiles from throwing on a server where the folder
            // does not yet exist.
            Utility.CreateMultipleDirectoryIfNotExists(firmwarePath);
            dir = new DirectoryInfo(firmwarePath);
            FileInfo[] FFCCPUpdateInfo = dir.GetFiles("*.ZIP");

            string CCPVersion = "";
            int LatestZipNum = 0;
            bool DownloadUpdateZip = false;
            List<FFCCPVersionVM> FFCCPVersionList = new List<FFCCPVersionVM>();
            // The placeholder server object is replaced only when sID is supplied.
            FFServer sourceServer = new FFServer();
            switch (fileType)
            {
                case "sb":
                    foreach (FileInfo fi in FFCCPUpdateInfo)
                    {
                        string fileName = fi.Name;
                        if (fileName.Contains("Update_Archive_QuadeVia"))
                        {
                            int currentRCCPZipNum = Convert.ToInt32((fileName.Split(new Char[] { '_' }))[4]);
                            if (currentRCCPZipNum > LatestZipNum)
                            {
                                CCPVersion = fileName;
                                LatestZipNum = currentRCCPZipNum;
                                DownloadUpdateZip = true;
                                FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                                tempFFCCPVersionVM.ZIPFileName = CCPVersion;
                                tempFFCCPVersionVM.versionNumber = LatestZipNum;
                                tempFFCCPVersionVM.DownloadUpdateZip = DownloadUpdateZip;
                                FFCCPVersionList.Add(tempFFCCPVersionVM);
                            }
                        }
                    }
                    break;
                case "pa":
                    foreach (FileInfo fi in FFCCPUpdateInfo)
                    {
                        string fileName = fi.Name;
                        if (fileName.Contains("Update_Archive_Predictive_Analytic"))
                        {
                            int currentRCCPZipNum = Convert.ToInt32((fileName.Split(new Char[] { '_' }))[5]);
                            if (currentRCCPZipNum > LatestZipNum)
                            {
                                CCPVersion = fileName;
                                LatestZipNum = currentRCCPZipNum;
                                DownloadUpdateZip = true;
                                FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                                tempFFCCPVersionVM.ZIPFileName = CCPVersion;
                                tempFFCCPVersionVM.versionNumber = LatestZipNum;
                                tempFFCCPVersionVM.DownloadUpdateZip = DownloadUpdateZip;
                                FFCCPVersionList.Add(tempFFCCPVersionVM);
                            }
                        }
                    }
                    break;
                case "cfw":
                    bool OrderFlag = false;
                    var existingStatus = new List<CounterFirmwareViewModel>();

                    // Without sID, OrderFlag stays false, so every firmware entry gets
                    // ReleasedForServer 0 and Active false.
                    if (!string.IsNullOrEmpty(sID))
                    {
                        sourceServer = ffServerService.GetFFServer(w => w.ServerGUID == sID);

                        // An empty status is initialised by the composite service and saved before
                        // it is parsed, so later calls read the stored string.
                        if (string.IsNullOrEmpty(sourceServer.FirmwareReleaseStatus))
                        {
                            sourceServer.FirmwareReleaseStatus = ffCompositeService.InitiateCounterFirmwareDistributionControl();
                            ffServerService.UpdateFFServer(sourceServer);
                        }
                        OrderFlag = true;
                        var list1 = new List<string>();
                        // The status string has the form "name:value|name:value". For example,
                        // "fw1.zip:1|fw2.zip:0|" gives fw1.zip the value 1 and fw2.zip the value
                        // 0, and the trailing empty piece is skipped. A non-empty piece without a
                        // colon, or with a non-integer value, throws here.
                        list1 = sourceServer.FirmwareReleaseStatus.Split('|').ToList();
                        foreach (string w in list1)
                        {
                            if (!string.IsNullOrEmpty(w))
                            {
                                int statusValue = 0;
                                statusValue = Convert.ToInt32(w.Split(':')[1]);
                                var tempStatus = new CounterFirmwareViewModel();
                                tempStatus.FileName = w.Split(':')[0];
                                tempStatus.ReleasedForServer = statusValue;
                                existingStatus.Add(tempStatus);
                            }
                        }
                    }
                  
                    List<FFCameraVersion> firmwareVersionResult = new List<FFCameraVersion>();
                    firmwareVersionResult = ffCameraVersionService.GetAllCameraVersion().ToList();
                    foreach (FFCameraVersion firmwareItem in firmwareVersionResult)
                    {
                        FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                        tempFFCCPVersionVM.ZIPFileName = firmwareItem.FileName;
                        tempFFCCPVersionVM.DownloadUpdateZip = true;
                        tempFFCCPVersionVM.ZIPFileLocation = firmwareItem.FileLocation;
                        tempFFCCPVersionVM.MD5 = firmwareItem.MD5;
                        tempFFCCPVersionVM.ReleaseDate = firmwareItem.ReleaseDate;
                        tempFFCCPVersionVM.Version = firmwareItem.Version;
                        tempFFCCPVersionVM.CameraType = firmwareItem.CameraType;
                        tempFFCCPVersionVM.Description = firmwareItem.Description;
                        tempFFCCPVersionVM.Downgrade = firmwareItem.Downgrade;
                        tempFFCCPVersionVM.Password = firmwareItem.Password;
                        tempFFCCPVersionVM.CameraType = firmwareItem.CameraType;
                        // The value comes from the first status entry whose FileName matches, and
                        // it is 0 when none matches.
                        tempFFCCPVersionVM.ReleasedForServer = OrderFlag && existingStatus.Find(w => w.FileName == firmwareItem.FileName) != null ? existingStatus.Find(w => w.FileName == firmwareItem.FileName).ReleasedForServer : 0;
                        // Active is true only for the value 1. For example, a status piece
                        // "fw2.zip:2" gives ReleasedForServer 2 but Active false.
                        tempFFCCPVersionVM.Active = tempFFCCPVersionVM.ReleasedForServer == 1 ? true : false;
                        tempFFCCPVersionVM.BaseVersion = firmwareItem.BaseVersion;
                        tempFFCCPVersionVM.BuiltNumber = firmwareItem.BuiltNumber;
                        FFCCPVersionList.Add(tempFFCCPVersionVM);
                    }
                    break;
                case "csp":
                    bool OrderFlag2 = false;
                    var existingStatus2 = new List<CounterSoftPatchViewModel>();
                    if (!string.IsNullOrEmpty(sID))
                    {
                        sourceServer = ffServerService.GetFFServer(w => w.ServerGUID == sID);

                        if (string.IsNullOrEmpty(sourceServer.CounterSoftPatchReleaseStatus))
                        {
                            sourceServer.CounterSoftPatchReleaseStatus = ffCompositeService.InitiateCounterSoftPatchDistributionControl();
                            ffServerService.UpdateFFServer(sourceServer);
                        }
                        OrderFlag2 = true;
                        var list1 = new List<string>();
                        // Empty pieces are already removed by the Where clause. Otherwise the
                        // parsing follows the same "name:value|" format as the firmware case.
                        list1 = sourceServer.CounterSoftPatchReleaseStatus.Split('|').Where(w => !string.IsNullOrEmpty(w)).ToList();
                        foreach (string w in list1)
                        {
                            if (!string.IsNullOrEmpty(w))
                            {
                                int statusValue = 0;
                                statusValue = Convert.ToInt32(w.Split(':')[1]);
                                var tempStatus = new CounterSoftPatchViewModel();
                                tempStatus.FileName = w.Split(':')[0];
                                tempStatus.ReleasedForServer = statusValue;
                                existingStatus2.Add(tempStatus);
                            }
                        }
                    }
                    var softPatchResult = new List<SoftPatch>();
                    softPatchResult = SoftPatchService.GetAllSoftPatch().ToList();
                    foreach (SoftPatch softPatchItem in softPatchResult)
                    {
                        FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                        tempFFCCPVersionVM.ZIPFileName = softPatchItem.FileName;
                        tempFFCCPVersionVM.DownloadUpdateZip = true;
                        tempFFCCPVersionVM.ZIPFileLocation = softPatchItem.FileLocation;
                        tempFFCCPVersionVM.MD5 = softPatchItem.MD5;
                        tempFFCCPVersionVM.ReleaseDate = softPatchItem.ReleaseDate;
                        tempFFCCPVersionVM.Version = softPatchItem.PatchVersion;
                        tempFFCCPVersionVM.Description = softPatchItem.Description;
                        tempFFCCPVersionVM.Password = softPatchItem.Password;
                        tempFFCCPVersionVM.cameraVersionBuiltNumber = softPatchItem.cameraVersionBuiltNumber;
                        // A patch missing from the server's status string, or any patch when sID
                        // is empty, is reported with ReleasedForServer 0 and as inactive.
                        tempFFCCPVersionVM.ReleasedForServer = OrderFlag2 && existingStatus2.Find(w => w.FileName == softPatchItem.FileName) != null ? existingStatus2.Find(w => w.FileName == softPatchItem.FileName).ReleasedForServer : 0;
                        tempFFCCPVersionVM.Active = tempFFCCPVersionVM.ReleasedForServer == 1 ? true : false;
                        tempFFCCPVersionVM.BuiltNumber = softPatchItem.BuiltNumber;
                        tempFFCCPVersionVM.isReboot = softPatchItem.isReboot;
                        FFCCPVersionList.Add(tempFFCCPVersionVM);
                    }
                    break;
                default:
                    // Reached for "" and for any unrecognised fileType. It uses the same
                    // add-every-file rule and the same single-default-entry result as the GET
                    // variant.
                    if (FFCCPUpdateInfo.Length == 0)
                    {
                        FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                        FFCCPVersionList.Add(tempFFCCPVersionVM);
                    }
                    else
                    {
                        foreach (FileInfo fi in FFCCPUpdateInfo)
                        {
                            string fileName = fi.Name;
                            if (fileName.Contains("Update_Archive"))
                            {
                                int currentRCCPZipNum = Convert.ToInt32((fileName.Split(new Char[] { '_' }))[2]);

                                CCPVersion = fileName;
                                LatestZipNum = currentRCCPZipNum;
                                DownloadUpdateZip = true;
                                FFCCPVersionVM tempFFCCPVersionVM = new FFCCPVersionVM();
                                tempFFCCPVersionVM.ZIPFileName = CCPVersion;
                                tempFFCCPVersionVM.versionNumber = LatestZipNum;
                                tempFFCCPVersionVM.DownloadUpdateZip = DownloadUpdateZip;
                                FFCCPVersionList.Add(tempFFCCPVersionVM);
                            }
                        }
                    }
                    break;
            }
           

            return FFCCPVersionList;

        }

        [System.Web.Http.HttpGet]
        public List<CompanyCreationRequest> GetCompanyCreationRequest(string sID)
        {
            // A request qualifies only if it belongs to this server GUID and has a non-zero
            // OdooPartnerId or ResellerId. Company name, email, user name and display name must
            // all be non-empty. It must also be confirmed, not yet created, and not a reseller
            // account.
            List<CompanyCreationRequest> returnCompanyCreationRequest = companyCreationRequestService.GetMany(w => w.ServerGuid == sID && (w.OdooPartnerId != 0 || w.ResellerId != 0) && !string.IsNullOrEmpty(w.CompanyName) && !string.IsNullOrEmpty(w.UserEmailAddress) && !string.IsNullOrEmpty(w.UserName) && !string.IsNullOrEmpty(w.UserDisplayName) && w.IsCreated == false && w.IsResellerAccount == false && w.IsDetailsConfirmed == true).ToList();
            return returnCompanyCreationRequest;
        }

        [System.Web.Http.HttpGet]
        public List<CompanyCreationRequest> GetResendVerificationEmailRequest(string sID)
        {
            // Selects created, confirmed, non-reseller requests for this server that are still
            // flagged for a new activation email.
            List<CompanyCreationRequest> returnCompanyCreationRequest = companyCreationRequestService.GetMany(w => w.ServerGuid == sID && w.IsCreated == true && w.IsResellerAccount == false && w.ShouldResendActivationEmail == true  && w.IsDetailsConfirmed == true).ToList();
            return returnCompanyCreationRequest;
        }

        [System.Web.Http.HttpPost]
        [System.Web.Http.AllowAnonymous]
        public List<CompanyCreationRequest> ResendVerifyMail([System.Web.Http.FromBody]List<CompanyCreationRequest> CompanyCreationList)
        {

            // Sends one verification mail per posted request, using its email and user name, with
            // the flag set to true. A missing body leaves the list null, so ForEach throws.
            CompanyCreationList.ForEach(c =>
            {

                long outputAccountID = accountService.sendVerifyMail(c.UserEmailAddress, c.UserName, true);

                // The resend flag is cleared only on the posted objects, and nothing is saved
                // here. The caller receives the list back and holds the updated flags.
                if (!outputAccountID.IsNull()) //means successfull sent
                {
                    c.ShouldResendActivationEmail = false;

                }

            });
            return CompanyCreationList;

        }
    }


   

}
