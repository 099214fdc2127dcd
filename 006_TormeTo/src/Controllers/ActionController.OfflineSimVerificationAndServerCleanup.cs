/*
 * Serves Web API actions for an offline-sim counter workflow and for server housekeeping. When
 * UpdateParamStatus receives an Uploaded status and the stored OfflineSimSetting asks for a
 * report, it calls GenerateVerificationReportFromOfflineSim. That method unzips an uploaded
 * verification result, merges its hourly counts into FFVideoSchedule rows, moves matching videos
 * and snapshots, and creates a verification summary report. IsWithinFolder checks every path built
 * from a caller-supplied file name before it is used. processResx rebuilds .resx files from a
 * spreadsheet, and cleanServerSpace deletes generated files older than fixed ages.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Resources;
using FluentFTP;
using System.Web;
using System.Web.Http;


namespace TormeTo.Controllers
{
    public partial class ActionController : ApiController
    {
        /// <summary>
        /// Rebuilds each .resx file in the Resources folder from the Language sheet of
        /// ModifiedLanguage.xlsx. Each resource file is rewritten completely and holds only the
        /// keys whose column for that file's language is non-blank, so a key absent from the sheet
        /// disappears from the file. Nothing is returned, and exceptions inside the outer try are
        /// swallowed.
        /// </summary>
        [HttpGet]
        public void processResx()
        {
            // The Resources folder is found by cutting FensaTix just before its first
            // case-insensitive occurrence of fensatix. If that text is absent, IndexOf gives -1
            // and Substring throws; because this runs before the try, that exception leaves the
            // action.
            List<string> resouceFileLocation = Directory.EnumerateFiles(FensaTix.Substring(0, FensaTix.ToLower().IndexOf("fensatix")) + @"\Resources\")
                .Where(w=>w.EndsWith(".resx"))
                .ToList();
            try
            {
                string ExcelLoc = FensaTix + @"\GeneratedLanguageFile\ModifiedLanguage.xlsx";
                // EPPlus opens the workbook when the file exists and otherwise starts an empty
                // package. The package is not saved in this method, so adding the Language sheet
                // below only lets reading go ahead on an empty sheet.
                using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(ExcelLoc)))
                {
                    OfficeOpenXml.ExcelWorksheet worksheet = package.Workbook.Worksheets["Language"];
                    if (worksheet == null)
                        worksheet = package.Workbook.Worksheets.Add("Language");
                    // Rows are read from 1 downward until column A is blank. The blank row is
                    // still appended to uL before the loop stops, so the list always ends with one
                    // entry whose Key is empty; an empty sheet yields exactly that one entry.
                    int row = 1;
                    bool continueLoop = true;
                    List<userLanguage> uL = new List<userLanguage>();
                    while (continueLoop)
                    {
                        string keyValue = worksheet.Cells["A" + row.ToString()].Value != null ? worksheet.Cells["A" + row.ToString()].Value.ToString() : "";
                        // An empty cell becomes an empty string rather than null, so the IsBlank
                        // checks further down never see a null value.
                        uL.Add(new userLanguage()
                        {
                            Key = worksheet.Cells["A" + row.ToString()].Value != null ? worksheet.Cells["A" + row.ToString()].Value.ToString() : "",
                            en = worksheet.Cells["B" + row.ToString()].Value != null ? worksheet.Cells["B" + row.ToString()].Value.ToString() : "",
                            de = worksheet.Cells["C" + row.ToString()].Value != null ? worksheet.Cells["C" + row.ToString()].Value.ToString() : "",
                            es = worksheet.Cells["D" + row.ToString()].Value != null ? worksheet.Cells["D" + row.ToString()].Value.ToString() : "",
                            fa = worksheet.Cells["E" + row.ToString()].Value != null ? worksheet.Cells["E" + row.ToString()].Value.ToString() : "",
                            fr = worksheet.Cells["F" + row.ToString()].Value != null ? worksheet.Cells["F" + row.ToString()].Value.ToString() : "",
                            it = worksheet.Cells["H" + row.ToString()].Value != null ? worksheet.Cells["H" + row.ToString()].Value.ToString() : "",
                            ms = worksheet.Cells["I" + row.ToString()].Value != null ? worksheet.Cells["I" + row.ToString()].Value.ToString() : "",
                            nl = worksheet.Cells["J" + row.ToString()].Value != null ? worksheet.Cells["J" + row.ToString()].Value.ToString() : "",
                            TW = worksheet.Cells["K" + row.ToString()].Value != null ? worksheet.Cells["K" + row.ToString()].Value.ToString() : "",
                            zh = worksheet.Cells["L" + row.ToString()].Value != null ? worksheet.Cells["L" + row.ToString()].Value.ToString() : "",
                            kr = worksheet.Cells["M" + row.ToString()].Value != null ? worksheet.Cells["M" + row.ToString()].Value.ToString() : ""
                        });
                        row++;
                        if (keyValue.IsBlank())
                            continueLoop = false;
                    }

                    try
                    {
                        // An exception while writing any one file ends this loop and is swallowed,
                        // so the remaining resource files are left as they were.
                        foreach (string sgl in resouceFileLocation)
                        {
                            // Creating the writer from a file name targets that path, and Generate
                            // writes the whole collected set, replacing what the file held before.
                            ResXResourceWriter rw = new ResXResourceWriter(sgl);
                            foreach(userLanguage l in uL)
                            {
                                // The language is taken from the two characters just before .resx;
                                // for example, Strings.de.resx gives de, so only the l.de values
                                // are added to it. A file whose two characters match no branch is
                                // still generated, but with no entries.
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "ge" && !l.en.IsBlank())
                                    rw.AddResource(l.Key, l.en);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "de" && !l.de.IsBlank())
                                    rw.AddResource(l.Key, l.de);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "es" && !l.es.IsBlank())
                                    rw.AddResource(l.Key, l.es);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "fa" && !l.fa.IsBlank())
                                    rw.AddResource(l.Key, l.fa);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "fr" && !l.fr.IsBlank())
                                    rw.AddResource(l.Key, l.fr);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "it" && !l.it.IsBlank())
                                    rw.AddResource(l.Key, l.it);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "ms" && !l.ms.IsBlank())
                                    rw.AddResource(l.Key, l.ms);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "nl" && !l.nl.IsBlank())
                                    rw.AddResource(l.Key, l.nl);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "TW" && !l.TW.IsBlank())
                                    rw.AddResource(l.Key, l.TW);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "zh" && !l.zh.IsBlank())
                                    rw.AddResource(l.Key, l.zh);
                                if (sgl.Substring(sgl.IndexOf(".resx") - 2, 2) == "kr" && !l.kr.IsBlank())
                                    rw.AddResource(l.Key, l.kr);
                            }
                            // Generate must run before Close so that the collected resources
                            // actually reach the file.
                            rw.Generate();
                            rw.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Records the outcome of applying counter parameters for the counter with the given
        /// encoded serial. A health-check row is created on demand when the counter has none.
        /// Statuses other than Uploaded or Failed leave CounterParamStatus unchanged, but the row
        /// is still saved. Errors are logged and not rethrown, so the caller receives no failure
        /// signal.
        /// </summary>
        [HttpPost]
        [ActionName("UpdateParamStatus")]
        public void UpdateParamStatus([FromUri]string serial, string status = "", string appliedOfflineSimSettingFile = "")
        {
            try
            {
                var decoded = Utility.DecodeSerial(serial);
                var counterHealthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == decoded);
                // When no row exists, one is created from the camera record and then read back by
                // serial, so the rest of the method edits the stored row.
                if (counterHealthCheck == null)
                {
                    FFCamera camera = ffCameraService.GetCamera(w => w.Serial == decoded);
                    counterHealthCheckService.CreateNewCounterHealthCheckOnDemand(camera);
                    counterHealthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == decoded);
                }
                if (status == "Uploaded")
                {
                    // The stored status has the form flag|state|UTC time. It is replaced with a
                    // fresh Uploaded entry when GetTunedStatus returns null and the counter is not
                    // reverifying, or when a parsed status is in some other state. An existing
                    // Uploaded status keeps its original time, as does a reverifying counter with
                    // no parsed status.
                    var tunedStatus = CounterVerificationService.GetTunedStatus(counterHealthCheck.CounterParamStatus, "yyyy-MM-dd HH:mm");
                    counterHealthCheck.CounterParamStatus = (tunedStatus == null && !CounterVerificationService.IsReverifying(counterHealthCheck)) ? "1|Uploaded|" + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") :
                        (tunedStatus != null && tunedStatus.Status != "Uploaded") ? "1|Uploaded|" + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") :
                        counterHealthCheck.CounterParamStatus;

                    OfflineSimSetting osSetting = offlineSimSettingService.GetOfflineSimSetting(w => w.Serial == decoded);
                    // A missing OfflineSimSetting is allowed here; every later use checks IsNull
                    // first.
                    if(!osSetting.IsNull())
                    {
                        osSetting.IsDownloaded = true;
                        osSetting.SBStatus = 1;
                    }

                    // A value of 1 requests a verification report and 2 marks it as done, so once
                    // this succeeds a later Uploaded call skips the block. Passing true as the
                    // helper flag makes the generator take the branch that builds a new summary
                    // report and returns its ID.
                    if (!osSetting.IsNull() && osSetting.GenerateVerificationReport == 1)
                    {
                        var verificationResult = GenerateVerificationReportFromOfflineSim(osSetting.VerificationResultFileName, "FFC", true);
                        if (verificationResult.IsSuccessful)
                        {
                            // The verified report's timestamp, accuracy and sample sizes are
                            // copied onto the health check, which is saved at the end of the
                            // method.
                            FFVerificationStudyReport report = ffVerificationStudyReportService.VerifyStudyReport(verificationResult.VerificationID);
                            counterHealthCheck.IsVerified = true;
                            counterHealthCheck.CounterVerifiedDateTime = report.Timestamp.ConvertToDateTime();
                            counterHealthCheck.OverallAccuracyIn = report.OverallAccuracyIn;
                            counterHealthCheck.OverallAccuracyOut = report.OverallAccuracyOut;
                            counterHealthCheck.OverallSampleSizeIn = report.OverallSampleSizeIn;
                            counterHealthCheck.OverallSampleSizeOut = report.OverallSampleSizeOut;
                            osSetting.GenerateVerificationReport = 2;
                        }
                    }

                    if (!osSetting.IsNull())
                    {
                        offlineSimSettingService.UpdateOfflineSimSetting(osSetting);
                    }

                    // The applied settings file name comes from the caller, so the file is deleted
                    // only when its path resolves inside RecompiledOfflineSimSettingFile; a name
                    // such as ..\x.cfg is ignored.
                    string recompiledSettingFolder = Utility.Root() + "RecompiledOfflineSimSettingFile\\";
                    string recompiledSettingFile = recompiledSettingFolder + appliedOfflineSimSettingFile;
                    if (!string.IsNullOrEmpty(appliedOfflineSimSettingFile) && IsWithinFolder(recompiledSettingFolder, recompiledSettingFile))
                        if (File.Exists(recompiledSettingFile))
                            Utility.DeleteFileIfExists(recompiledSettingFile);
                }
                else if (status == "Failed")
                {
                    // A failure gets flag 0 and the current UTC time, replacing whatever status
                    // was stored before.
                    counterHealthCheck.CounterParamStatus = "0|Failed|" + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                }
                // Reached for every status, including unknown ones, so a newly created
                // health-check row is always persisted.
                counterHealthCheckService.UpdateCounterHealthCheck(counterHealthCheck);
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex);
            }
        }

        /// <summary>
        /// Returns the server companies as an MVC JsonResult. When the composite call reports
        /// failure, Data stays unset and no error status is filled in; only an exception sets
        /// status code 500 and the exception details.
        /// </summary>
        [HttpGet]
        [ActionName("AllServerCompanies")]
        public System.Web.Mvc.JsonResult AllServerCompanies()
        {
            APIRequestResponse response = new APIRequestResponse();
            try
            {
                var res = ffCompositeService.GetAllServerCompanies();
                if (res.IsSuccessful)
                {
                    response.Data = res.data;
                }
            }
            catch (Exception ex)
            {
                response.statusCode = (int)HttpStatusCode.InternalServerError;
                response.errorMessage = ex.GetExceptionDetails();
            }
            return response.ToJsonResult();
        }

        /// <summary>
        /// Turns an uploaded offline-sim verification archive into verification data for its
        /// counter. The zip named by fileName in OfflineSimVerificationResult under Utility.Root()
        /// is copied and extracted to a new folder, and verificationResult.txt is read. Each listed
        /// video is matched to an hourly FFVideoSchedule for the counter or added as a new one,
        /// matching mp4 and jpg files are moved into the Fensatix folder, and a summary report is
        /// created. If the archive is absent, the method tries to download it and calls itself
        /// again. Errors are logged and appended to ErrorMessage.
        /// </summary>
        [HttpGet]
        [ActionName("GenerateVerificationReportFromOfflineSim")]
        public GenerateVerificationFromOfflineSimResponse GenerateVerificationReportFromOfflineSim([FromUri]string fileName, string trigger = "", bool isTriggerFromOfflineSimHelper = false)
        {
            GenerateVerificationFromOfflineSimResponse response = new GenerateVerificationFromOfflineSimResponse();
            try
            {
                string VerificationResultFolderPath = Utility.Root() + "OfflineSimVerificationResult\\";
                Utility.CreateMultipleDirectoryIfNotExists(VerificationResultFolderPath);
                string uploadedFilePath = VerificationResultFolderPath + fileName;
                // The file name comes from the query string, so a name that resolves outside the
                // result folder is refused before any file is touched.
                if (!IsWithinFolder(VerificationResultFolderPath, uploadedFilePath))
                {
                    throw new Exception("Invalid file name: " + fileName);
                }
                var fi = new FileInfo(uploadedFilePath);
                if (File.Exists(uploadedFilePath))
                {
                    // Each run extracts into its own folder, named by the UTC time to the second
                    // plus a seven-character GUID fragment, so separate runs do not extract over
                    // each other.
                    string extractedFolderName = DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "-" + Utility.GUIDGenerator(7) + @"\";
                    string extractedFolderPath = VerificationResultFolderPath + extractedFolderName;
                    var directory = new DirectoryInfo(extractedFolderPath);
                    //copy the zip file to another destination and try to extract from there to prevent unable to extract in the current destination, resulting in unable to delete it and
                    //the next upload will reference to the old content, and result in verification always using old counter verification report, unless server is restarted.
                    //copy file to another folder first and extract from there
                    String tempArchiveFileLocation = VerificationResultFolderPath + fileName.Replace(".zip", "") + Utility.GUIDGenerator(10) + ".zip";
                    File.Copy(uploadedFilePath, tempArchiveFileLocation); //copy to another destination
                    // If unzipping fails, the response is returned with IsSuccessful unset and no
                    // error message.
                    bool isSuccessfulUnZip = Utility.UnZip(tempArchiveFileLocation, extractedFolderPath);
                    if (isSuccessfulUnZip)
                    {
                        string verificationResultFile = extractedFolderPath + "verificationResult.txt";
                        if (File.Exists(verificationResultFile))
                        {
                            string json = File.ReadAllText(verificationResultFile);
                            OfflineSimVerificationResultVM uploadedVerificationResult = JsonConvert.DeserializeObject<OfflineSimVerificationResultVM>(json);
                            // A missing or unknown serial throws here, and the outer catch turns
                            // it into a logged error message.
                            if (String.IsNullOrEmpty(uploadedVerificationResult.CounterSerial))
                            {
                                throw new Exception("Counter serial is not found");
                            }
                            var counter = ffCameraService.GetCamera(w => w.Serial == uploadedVerificationResult.CounterSerial);
                            if (counter == null)
                            {
                                throw new Exception("Counter serial is not valid");
                            }

                            //create videoSchedules if any and update system count
                            #region update SC
                            List<DateTime> hourList = new List<DateTime>();
                            if (uploadedVerificationResult != null && uploadedVerificationResult.VideoList.Count > 0)
                            {
                                // Existing schedules for the counter are truncated to the hour,
                                // for example 14:37:12 becomes 14:00:00, and those hours are
                                // collected so uploaded items can be matched by hour. The
                                // truncated times remain on the entities that are later passed to
                                // UpdateVideoScheduleList.
                                var ffVideoScheduleList = ffVideoScheduleService.GetVideoScheduleList(w => w.FFCameraId == counter.ID).ToList();
                                List<FFVideoSchedule> relevantVideoSchedule = new List<FFVideoSchedule>();
                                foreach (FFVideoSchedule ffV in ffVideoScheduleList)
                                {
                                    var tmpVideoScheduleTimeDb = new DateTime(ffV.ScheduleDateTime.Year, ffV.ScheduleDateTime.Month, ffV.ScheduleDateTime.Day, ffV.ScheduleDateTime.Hour, 0, 0);
                                    ffV.ScheduleDateTime = tmpVideoScheduleTimeDb;
                                    hourList.Add(tmpVideoScheduleTimeDb);
                                }


                                List<FFVideoSchedule> videoSchedulesToAdd = new List<FFVideoSchedule>();
                                VerificationReport model = new VerificationReport();
                                List<long> ids = new List<long>();
                                foreach (var item in uploadedVerificationResult.VideoList)
                                {
                                    // These expected names use the serial, company code, camera
                                    // name and the item's original time to the second. They are
                                    // built before the item is truncated and are used only to
                                    // recognise the uploaded files.
                                    String mp4Name = counter.Serial + "_" + counter.CompanyCode + "_" + counter.CameraName + "_" + item.ScheduleDateTime.ToString("dd-MM-yyyy HH-mm-ss") + ".mp4";
                                    String jpgName = counter.Serial + "_" + counter.CompanyCode + "_" + counter.CameraName + "_" + item.ScheduleDateTime.ToString("dd-MM-yyyy HH-mm-ss") + ".jpg";

                                    // Truncating the item to the hour makes it comparable with
                                    // hourList. When that hour is already scheduled, Find returns
                                    // the first schedule with that hour, and that schedule is the
                                    // one updated.
                                    var tmpVideoScheduleTime = new DateTime(item.ScheduleDateTime.Year, item.ScheduleDateTime.Month, item.ScheduleDateTime.Day, item.ScheduleDateTime.Hour, 0, 0);
                                    item.ScheduleDateTime = tmpVideoScheduleTime;
                                    if (hourList.Contains(tmpVideoScheduleTime))
                                    {
                                        FFVideoSchedule videoScheduletoUpdate = ffVideoScheduleList.Find(f => f.ScheduleDateTime == tmpVideoScheduleTime);
                                        videoScheduletoUpdate.SystemCountIn = item.SystemCountIn;
                                        videoScheduletoUpdate.SystemCountOut = item.SystemCountOut;
                                        videoScheduletoUpdate.ManualCountIn = item.ManualCountIn;
                                        videoScheduletoUpdate.ManualCountOut = item.ManualCountOut;
                                        videoScheduletoUpdate.AccuracyIn = item.AccuracyIn;
                                        videoScheduletoUpdate.AccuracyOut = item.AccuracyOut;
                                        videoScheduletoUpdate.Status = (int)VideoUploadStatusEnum.Verified;
                                        videoScheduletoUpdate.VerifyBy = !String.IsNullOrEmpty(uploadedVerificationResult.VerifyBy) ? uploadedVerificationResult.VerifyBy : "FensaTix";
                                        videoScheduletoUpdate.FileName = counter.CompanyCode + "_"
                                                + counter.CameraName + "_"
                                                + counter.Serial + "_"
                                                + tmpVideoScheduleTime.ToString("dd-MM-yyyy HH-mm-ss");
                                        videoScheduletoUpdate.RecordingType = (int)RecordingTypeEnum.None;
                                        videoScheduletoUpdate.SBStatus = 1;
                                        videoScheduletoUpdate.OverallComment = "";

                                        // Updated schedules are added to the report only when the
                                        // upload asks for one, while newly created schedules are
                                        // always included on the helper branch.
                                        if (uploadedVerificationResult.GenerateVerificationReport == 1)
                                        {
                                            relevantVideoSchedule.Add(videoScheduletoUpdate);
                                        }
                                    }
                                    else //create video schedule
                                    {
                                        // A new schedule stores the item's hour, a Duration of 30,
                                        // the counter's ID and company code, and the creation time
                                        // as a timestamp.
                                        FFVideoSchedule newVideoSchedule = new FFVideoSchedule();

                                        newVideoSchedule.ScheduleDateTime = item.ScheduleDateTime;
                                        newVideoSchedule.SystemCountIn = item.SystemCountIn;
                                        newVideoSchedule.SystemCountOut = item.SystemCountOut;
                                        newVideoSchedule.ManualCountIn = item.ManualCountIn;
                                        newVideoSchedule.ManualCountOut = item.ManualCountOut;
                                        newVideoSchedule.AccuracyIn = item.AccuracyIn;
                                        newVideoSchedule.AccuracyOut = item.AccuracyOut;
                                        newVideoSchedule.Status = (int)VideoUploadStatusEnum.Verified;
                                        newVideoSchedule.VerifyBy = !String.IsNullOrEmpty(uploadedVerificationResult.VerifyBy) ? uploadedVerificationResult.VerifyBy : "FensaTix";
                                        newVideoSchedule.FileName = counter.CompanyCode + "_"
                                                + counter.CameraName + "_"
                                                + counter.Serial + "_"
                                                + tmpVideoScheduleTime.ToString("dd-MM-yyyy HH-mm-ss");
                                        newVideoSchedule.RecordingType = (int)RecordingTypeEnum.None;
                                        newVideoSchedule.SBStatus = 1;
                                        newVideoSchedule.OverallComment = "";
                                        newVideoSchedule.Duration = 30;
                                        newVideoSchedule.FFCameraId = counter.ID;
                                        newVideoSchedule.CompanyCode = counter.CompanyCode;
                                        newVideoSchedule.Timestamp = Utility.ConvertToTimestamp(DateTime.UtcNow);

                                        videoSchedulesToAdd.Add(newVideoSchedule);
                                    }

                                    //move with video at same dir
                                    foreach (FileInfo fileToMove in directory.GetFiles("*.mp4", SearchOption.TopDirectoryOnly))
                                    {

                                        // The name is split on underscores; a name with fewer than
                                        // three parts makes index 2 throw, which ends the whole
                                        // run through the outer catch.
                                        String serialFromUploaded = fileToMove.Name.Split('_')[0];
                                        String companyCodeFromUploaded = fileToMove.Name.Split('_')[2];

                                        // Because && binds tighter than ||, a file matches either
                                        // by exact name ignoring case, or when its first and third
                                        // parts both appear in the expected name and its text from
                                        // the last underscore onward (time and extension) is
                                        // equal.
                                        if (fileToMove.Name.ToLower() == mp4Name.ToLower() || mp4Name.ToLower().Contains(serialFromUploaded) && mp4Name.ToLower().Contains(companyCodeFromUploaded)
                                            && fileToMove.Name.Substring(fileToMove.Name.LastIndexOf('_')).ToLower() == mp4Name.Substring(mp4Name.LastIndexOf('_')).ToLower())
                                        {
                                            // A moved file is renamed to company code, camera
                                            // name, serial and the hourly time, replacing any
                                            // existing file of that name. Its base name is
                                            // appended to model.Filenames followed by |, and once
                                            // moved it no longer shows up in scans for later
                                            // items.
                                            String mp4NameWithExportDict = counter.CompanyCode + "_" + counter.CameraName + "_" + counter.Serial + "_" + tmpVideoScheduleTime.ToString("dd-MM-yyyy HH-mm-ss") + ".mp4";
                                            String FensaTixMp4File = Utility.Root() + "Fensatix\\" + mp4NameWithExportDict;
                                            Utility.DeleteIfExist(FensaTixMp4File);
                                            fileToMove.MoveTo(FensaTixMp4File);
                                            model.Filenames = model.Filenames + mp4NameWithExportDict.Replace(".mp4", "") + "|";
                                        }
                                    }

                                    // Snapshots follow the same matching and renaming, but their
                                    // names are not added to model.Filenames.
                                    foreach (FileInfo fileToMove in directory.GetFiles("*.jpg", SearchOption.TopDirectoryOnly))
                                    {
                                        String serialFromUploaded = fileToMove.Name.Split('_')[0];
                                        String companyCodeFromUploaded = fileToMove.Name.Split('_')[2];
                                        if (fileToMove.Name.ToLower() == jpgName.ToLower() || mp4Name.ToLower().Contains(serialFromUploaded) && mp4Name.ToLower().Contains(companyCodeFromUploaded)
                                            && fileToMove.Name.Substring(fileToMove.Name.LastIndexOf('_')).ToLower() == jpgName.Substring(jpgName.LastIndexOf('_')).ToLower())
                                        {
                                            var FensaTixJpgFile = Utility.Root() + "Fensatix\\" + counter.CompanyCode + "_" + counter.CameraName + "_" + counter.Serial + "_" + tmpVideoScheduleTime.ToString("dd-MM-yyyy HH-mm-ss") + ".jpg";
                                            Utility.DeleteIfExist(FensaTixJpgFile);
                                            fileToMove.MoveTo(FensaTixJpgFile);
                                        }
                                    }
                                }

                                // Updates are saved before the new rows are created, and the
                                // returned IDs of the new rows are needed on the helper branch.
                                ffVideoScheduleService.UpdateVideoScheduleList(ffVideoScheduleList);
                                List<long> createdVideoScheduleIDList = ffVideoScheduleService.CreateVideoSchedulesReturnIDs(videoSchedulesToAdd);
                                //RE-Regenerate New
                                if (isTriggerFromOfflineSimHelper)
                                {
                                    // The ID list combines every newly created schedule with the
                                    // updated schedules that were flagged for the report. Blank
                                    // fields in the upload fall back to FensaTix, new, all and an
                                    // empty remark.
                                    long verificationSummReportlID = 0;
                                    ids.AddRange(createdVideoScheduleIDList);
                                    ids.AddRange(relevantVideoSchedule.Select(s => s.ID).ToList());

                                    if (uploadedVerificationResult.GenerateVerificationReport == 1)
                                    {
                                        VerificationReportViewModel verificationReportCriteria = new VerificationReportViewModel();
                                        verificationReportCriteria.VideoIds = ids.ToArray();
                                        verificationReportCriteria.VerifyBy = !String.IsNullOrEmpty(uploadedVerificationResult.VerifyBy) ? uploadedVerificationResult.VerifyBy : "FensaTix";
                                        verificationReportCriteria.ReportType = !String.IsNullOrEmpty(uploadedVerificationResult.ReportType) ? uploadedVerificationResult.ReportType : "new";
                                        verificationReportCriteria.DataCriteria = !String.IsNullOrEmpty(uploadedVerificationResult.DataCriteria) ? uploadedVerificationResult.DataCriteria : "all";
                                        verificationReportCriteria.Remark = !String.IsNullOrEmpty(uploadedVerificationResult.VerificationRemark) ? uploadedVerificationResult.VerificationRemark : "";
                                        ffCompositeService.CreateVerificationSummaryReport(verificationReportCriteria, out verificationSummReportlID);
                                        // A returned ID of 0 means no report was created;
                                        // otherwise the OfflineSimSetting for this file is set to
                                        // 2 so that it is not generated again.
                                        if (verificationSummReportlID != 0)
                                        {
                                            OfflineSimSetting osToUpdate = offlineSimSettingService.GetOfflineSimSetting(w => w.VerificationResultFileName == fileName);
                                            if (!osToUpdate.IsNull())
                                            {
                                                osToUpdate.GenerateVerificationReport = 2;
                                                offlineSimSettingService.UpdateOfflineSimSetting(osToUpdate);
                                            }
                                        }
                                    }
                                    // VerificationID stays 0 when no report was requested or none
                                    // was created.
                                    response.VerificationID = verificationSummReportlID;
                                }
                                else
                                {
                                    //RE-Regenerate Old
                                    model.CameraId = counter.ID;
                                    model.VerifiedBy = !String.IsNullOrEmpty(uploadedVerificationResult.VerifyBy) ? uploadedVerificationResult.VerifyBy : "FensaTix";
                                    // ReportType and DataCriteria are converted by extension
                                    // methods with no defaults applied here, and model.Filenames
                                    // collected above is passed along with them.
                                    model.ReportType = uploadedVerificationResult.ReportType.ReturnReportTypeInt();
                                    model.ReportDataType = uploadedVerificationResult.DataCriteria.ReturnDataCriteriaInt();
                                    ffCompositeService.CreateVerificationSummaryReportSB(model);
                                }
                                // Success is set only when the upload listed at least one video;
                                // an empty list still reaches the folder deletion below, with
                                // IsSuccessful left false.
                                response.IsSuccessful = true;
                            }
                            #endregion

                            // The extracted folder is removed only on this branch; a missing
                            // verificationResult.txt or an exception leaves it on disk.
                            Utility.DeleteDirectory(directory);

                        }
                        else
                        {
                            response.ErrorMessage += "\nNo verificationResult.txt in extracted folder";
                        }
                    }
                }
                else
                {
                    // With no archive on disk, two remote sources are tried in turn, each writing
                    // to the expected path and each failure ignored; if both succeed, the second
                    // download replaces the first.
                    response.ErrorMessage = response.ErrorMessage + fileName + " not found in " + fi.DirectoryName;
                    using (var wc = new WebClient())
                    {
                        try
                        {
                            wc.DownloadFile("http://verification-files.example/api/Action/DownloadVerificationResult?fileName=" + Uri.EscapeDataString(fileName), uploadedFilePath);
                        }
                        catch { }
                        try
                        {
                            wc.DownloadFile(Utility.GetProjectURL(0) + "api/Action/DownloadVerificationResult?fileName=" + Uri.EscapeDataString(fileName), uploadedFilePath);
                        }
                        catch { }
                        // The nested call uses the default helper flag, so it takes the old-report
                        // branch. Its response is not merged into this one, which keeps the
                        // not-found message.
                        if (File.Exists(uploadedFilePath))
                            GenerateVerificationReportFromOfflineSim(fileName, "");
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex);
                response.ErrorMessage += "\n" + Utility.ProcessExceptionDetails(ex);
            }
            return response;
        }

        /// <summary>
        /// Accepts a multipart form-data upload into a folder named after fileName under
        /// RCCPPATH\OfflineSimVerificationResult, clearing any earlier upload with that name first.
        /// Other content types get 415, and a folder name that resolves outside the base folder
        /// gets 400.
        /// </summary>
        [HttpPost]
        [ActionName("UploadVerificationResult")]
        public Task<HttpResponseMessage> UploadVerificationResult([FromUri]string fileName, string trigger = "")
        {
            if (!Request.Content.IsMimeMultipartContent("form-data"))
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            string folder = RCCPPATH + @"OfflineSimVerificationResult\";

            ffCompositeService.CreateDirIfNotExist(folder);
            string extractedFileLocation = folder + fileName + @"\";
            if (!IsWithinFolder(folder, extractedFileLocation))
            {
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }
            var directory = new DirectoryInfo(extractedFileLocation);
            // Deleting and recreating the folder removes the files of a previous upload, so old
            // content is not read together with the new upload.
            Utility.DeleteDirectory(directory);

            ffCompositeService.CreateDirIfNotExist(extractedFileLocation);
            string uploadFileName = extractedFileLocation + fileName + ".zip";
            Utility.DeleteIfExist(uploadFileName);

            // CustomMultipartFormDataStreamProvider writes the uploaded parts into the folder. The
            // continuation yields null, so no response message is built here.
            var provider = new CustomMultipartFormDataStreamProvider(extractedFileLocation, "");
            var task = Request.Content.ReadAsMultipartAsync(provider).ContinueWith<HttpResponseMessage>(t =>
            {
                return null;
            });
            return task;
        }

        /// <summary>
        /// Deletes generated files older than fixed ages: 10 days through the RCCP generated-file
        /// helper, 30 days under FensaTix\Report, and 7 days in the csv folder beside FensaTix and
        /// in each listed report folder. Age is measured by last write time in local time,
        /// subfolders are searched too, and a file that cannot be deleted is skipped.
        /// </summary>
        [HttpGet]
        public void cleanServerSpace()
        {
            Utility.CleanUpOldFileInSubDirByDays(Utility.RCCPGeneratedFilePath, 10);

            #region === FFC ===
            #region === FFC/Report ===
            // For example, a file written 31 days ago is older than thirtyDays and is deleted,
            // while one written 29 days ago is kept.
            DateTime thirtyDays = DateTime.Now.AddDays(-30);
            string FFCReportPath = FensaTix + "\\Report";
            if (Directory.Exists(FFCReportPath))
            {
                IEnumerable<string> files = Directory.EnumerateFiles(FFCReportPath, "*", SearchOption.AllDirectories);

                foreach (string file in files)
                {
                    DateTime lastAccessTime = File.GetLastWriteTime(file);

                    try
                    {
                        if (lastAccessTime < thirtyDays)
                            File.Delete(file);
                    }
                    catch (Exception)
                    { }
                }
            }
            #endregion
            #region === FFC/ExportExcel ===
            DateTime sevenDays = DateTime.Now.AddDays(-7);
            // The csv path is taken from the text before fensatix in FensaTix, as in processResx.
            // If that text is absent, Substring throws and none of the remaining cleanup runs.
            string FFCExportExcelPath = FensaTix.Substring(0, FensaTix.ToLower().IndexOf("fensatix")) + "csv";
            if (Directory.Exists(FFCExportExcelPath))
            {
                IEnumerable<string> files = Directory.EnumerateFiles(FFCExportExcelPath, "*", SearchOption.AllDirectories);

                foreach (string file in files)
                {
                    DateTime lastAccessTime = File.GetLastWriteTime(file);

                    try
                    {
                        if (lastAccessTime < sevenDays)
                            File.Delete(file);
                    }
                    catch (Exception)
                    { }
                }
            }
            #endregion
            #endregion

            #region === FFS ===
            // Folders in this list that do not exist are skipped by the Directory.Exists check
            // below.
            List<string> PathList = new List<string>();
            PathList.Add(FensaTix + "\\Company Daily Report");
            PathList.Add(FensaTix + "\\Company Daily Sales Conversion Report");
            PathList.Add(FensaTix + "\\Company Effectiveness Report");
            PathList.Add(FensaTix + "\\Company Opening and Closing Report");
            PathList.Add(FensaTix + "\\Company Sales Conversion Report");
            PathList.Add(FensaTix + "\\Company Sales Conversion Summary Report");
            PathList.Add(FensaTix + "\\Company Site Comparison Report");
            PathList.Add(FensaTix + "\\Company Weekly Report");
            PathList.Add(FensaTix + "\\CompanyWide");
            PathList.Add(FensaTix + "\\Store Daily Report");
            PathList.Add(FensaTix + "\\Store Daily Sales Conversion Report");
            PathList.Add(FensaTix + "\\Store Sales Conversion Report");
            PathList.Add(FensaTix + "\\Store Weekly Report");
            PathList.Add(FensaTix + "\\csv");

            PathList.ForEach(f =>
            {
                if (Directory.Exists(f))
                {
                    IEnumerable<string> files = Directory.EnumerateFiles(f, "*", SearchOption.AllDirectories);

                    foreach (string file in files)
                    {
                        DateTime lastAccessTime = File.GetLastWriteTime(file);

                        try
                        {
                            if (lastAccessTime < sevenDays)
                                File.Delete(file);
                        }
                        catch (Exception)
                        { }
                    }
                }
            });


            #endregion
        }

        /// <summary>
        /// Returns whatever the composite service reports about creating the server backup
        /// configuration.
        /// </summary>
        [HttpGet]
        public bool CreateServerBackupConfig()
        {
            bool rtn = ffCompositeService.CreateServerBackupConfig();
            return rtn;
        }

        /// <summary>
        /// Both paths are resolved with Path.GetFullPath, so . and .. segments are collapsed before
        /// they are compared. The base always ends with a separator, so C:\data\out does not accept
        /// C:\data\output\x. An empty base means the current directory.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullBase += Path.DirectorySeparatorChar;
            // Trailing separators are trimmed from the candidate, so a path that resolves to the
            // base folder itself fails the prefix test and is rejected. The comparison ignores
            // case.
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
