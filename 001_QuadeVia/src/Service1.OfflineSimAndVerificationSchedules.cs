/*
 * Fetches per-camera data from a central server and mirrors it into two local stores.
 * GetOfflineSimSettings posts the serials of allocated cameras, downloads a .db file and a
 * verification result file for each returned setting, and then inserts or updates one
 * OfflineSimSettings row per serial through SQLService. GetVerificationSchedules reads every
 * camera over a SqlConnection and posts their serials for schedules. It sets each camera's
 * RecordingType, clears pending FFVideoSchedules rows and then inserts or updates one row per
 * returned schedule. Both methods log through Utility.LogWriter with code 3 for progress, 1 when
 * they finish and 0 when an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using QuadeVia.Service;
using Newtonsoft.Json;
using RestSharp;
using System.ServiceProcess;
using System.Linq;
using System.Text;
using System.Threading;
using QuadeVia.VariableExtension;
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Security.Policy;
using System.Web;
using System.Net.Http.Headers;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        protected void GetOfflineSimSettings()
        {
            #region local data

            // Create a new instance of the exception
            var e = new ExceptionVM();

            // Starts empty so that, if the camera query throws, the outer catch runs and no
            // request is made.
            List<CameraVM> cameraList = new List<CameraVM>();
            // Starts as an empty response rather than null, so the write phase below sees no
            // result and logs the "no data" branch when the fetch fails or is skipped.
            var counterSimSetting = new OfflineSimSettingResponse(); // object get back from central

            #endregion
            try
            {
                // Opens the fetch-phase log before any work; e collects text across the later log
                // calls of this phase.
                Utility.LogWriter("Verification-get-offline-sim-setting", 3, e);

                #region directory part

                // RCCPPATH is joined with no separator, so it must already end with one; the same
                // folder is rebuilt as simSettingFolder in the write loop.
                var directory = RCCPPATH + @"Fensatix\OfflineSimSetting";

                // Created before any download, because DownloadFile cannot write into a missing
                // folder.
                Utility.CreateMultipleDirectoryIfNotExists(directory);

                #endregion

                #region get list

                // Only cameras with a non-zero branchID and a CompanyCode other than 'new' are
                // sent, unlike GetVerificationSchedules, which reads every camera.
                cameraList = SQLService.GetListFromRCCPQuery<CameraVM>(
                    "SELECT ID, Serial FROM FFCameras where branchID != 0 and CompanyCode !='new';");

                // With no matching cameras no request is sent, counterSimSetting stays empty, and
                // the write phase logs that nothing was returned.
                if (cameraList.Count() > 0)
                {
                    // The inner try keeps a failed request from reaching the outer catch; either
                    // way execution continues into the write phase with whatever counterSimSetting
                    // holds.
                    try
                    {
                        // Create a custom WebClient with the desired timeout and use it
                        using (var wc = new ExtendedWebClient(WebClientTimeout))
                        {
                            // Prepare your web service URL and headers
                            var webServiceUrl = centralServerUrl + "api/Action/GetOfflineSimSettingSB?trigger=superbug";
                            // The body is a JSON array of serial strings, e.g. ["S1","S2"], so the
                            // content type is JSON and the encoding is UTF-8.
                            wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                            wc.Encoding = Encoding.UTF8;

                            // Call the WebService and get the result
                            var data = wc.UploadString(webServiceUrl,
                                JsonConvert.SerializeObject(cameraList.Select(s => s.Serial).ToList())); // string list
                            // A literal "null" body deserializes to null, which the guard before
                            // the write phase handles.
                            counterSimSetting = JsonConvert.DeserializeObject<OfflineSimSettingResponse>(data); // object get back from central

                            // Log the result
                            e.Message += Utility.ConvertModelToString(counterSimSetting);
                            // Logged with code 1 even though the writing has not happened yet; the
                            // write phase has its own log entry.
                            Utility.LogWriter("Verification-get-offline-sim-setting", 1, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This may log the initial empty object if the upload or deserialization
                        // threw before assignment.
                        e.Message += Utility.ConvertModelToString(counterSimSetting);
                        e.Message += Utility.ProcessExceptionDetails(ex);
                        Utility.LogWriter("Verification-get-offline-sim-setting", 0, e);
                    }
                }
                else
                {
                    // Logged as a normal finish (code 1), not as a failure.
                    e.Message += "\nNo allocated counter found in client server";
                    Utility.LogWriter("Verification-get-offline-sim-setting", 1, e);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Reached for failures in directory creation or the camera query; the write phase
                // below still runs afterward.
                e.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter("Verification-get-offline-sim-setting", 0, e);
            }

            // Create a new instance of the exception
            var ex2 = new ExceptionVM();
            // A separate ExceptionVM keeps the write-phase log apart from the fetch-phase text in
            // e.
            Utility.LogWriter("Verification-write-offline-sim-setting", 3, ex2);
            #region if return data is not null

            // Writing needs a non-null response with at least one result; any other case goes to
            // the else branch.
            if (counterSimSetting != null && counterSimSetting.result != null && counterSimSetting.result.Count > 0)
            {
                #region write to local sqlite

                // Holds every item processed so far, successful or not, so each progress log shows
                // the whole run up to that point.
                var listOffCounter = new List<OfflineSimSetting>();

                // Get the downloaded file, ensure it is a database
                foreach (var eachSimSet in counterSimSetting.result)
                {
                    // Each setting has its own try, so a failed download or write for one serial
                    // is stored in its ErrorMessage and the loop goes on.
                    try
                    {
                        // A new client is made per setting, with the class-level timeout applied
                        // before any download.
                        using (var wc = new WebClientWithTimeouts())
                        {
                            // The client with the required timeouts to download the file
                            wc.Timeout = timeout;

                            // ServicePointManager.SecurityProtocol is process-wide, so this also
                            // affects other connections made later in the process.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                                   | SecurityProtocolType.Tls11
                                                                   | SecurityProtocolType.Tls12;

                            // The trailing separator matters, because the serial is appended
                            // directly to form the file name, e.g. serial ABC becomes
                            // ...\OfflineSimSetting\ABC.db.
                            var simSettingFolder = $@"{RCCPPATH}Fensatix\OfflineSimSetting\";
                            var simSettingFile = $@"{simSettingFolder}{eachSimSet.Serial}.db";
                            // Throws before the download when IsPathInsideFolder rejects the
                            // combined path; the catch then records the error for this serial
                            // only.
                            if (!IsPathInsideFolder(simSettingFolder, simSettingFile))
                            {
                                throw new IOException("Offline sim setting file path is outside its folder: " + eachSimSet.Serial);
                            }

                            // DownloadFile replaces an existing file of the same name, so the
                            // settings database is refreshed on every run.
                            wc.DownloadFile($@"{centralServerUrl}api/Action/DownloadOfflineSimSettingSB?trigger=superbug&serial={eachSimSet.Serial}", simSettingFile);

                            // Download post verification result
                            var postVerificationResultPath = RCCPPATH + @"OfflineSimVerificationResult\";
                            // The result folder is created here rather than up front, so it only
                            // exists once a setting has actually been returned.
                            Utility.CreateMultipleDirectoryIfNotExists(postVerificationResultPath);
                            // The file name comes from central and is checked the same way as the
                            // serial before it is used in any path.
                            if (!IsPathInsideFolder(postVerificationResultPath, postVerificationResultPath + eachSimSet.VerificationResultFileName))
                            {
                                throw new IOException("Verification result file path is outside its folder: " + eachSimSet.VerificationResultFileName);
                            }
                            // A result file that already exists is kept and not downloaded again.
                            if (!File.Exists(postVerificationResultPath + eachSimSet.VerificationResultFileName))
                            {
                                wc.DownloadFile(
                                    centralServerUrl + "api/Action/DownloadVerificationResult?trigger=superbug&fileName=" + Uri.EscapeDataString(eachSimSet.VerificationResultFileName),
                                    postVerificationResultPath + eachSimSet.VerificationResultFileName);
                            }
                        }

                        // Check if the record already exists
                        var parameters = new Dictionary<string, object> { { "@Serial", eachSimSet.Serial } };
                        // Any value other than 1 is taken to mean no row exists for this serial.
                        var existingRecord = SQLService.GetFirstObjectFromRCCPQuery<int>($@"SELECT 1 FROM OfflineSimSettings WHERE Serial = @Serial", parameters);

                        // Insert or update based on existence
                        var query = "";
                        // Rows are matched by Serial alone, so there is at most one row per serial
                        // and a repeated serial updates that row.
                        if (existingRecord != 1) //doesn't exist either local table with different status // different with daily counter sim due to serial uniqueness
                        {
                            query = "INSERT INTO OfflineSimSettings (Serial, IsDownloaded, LastUpdateDate, LastAccessedDate, SBStatus, GenerateVerificationReport, VerificationRemark, VerificationResultFileName) ";
                            // New rows start with IsDownloaded 0, LastAccessedDate null and
                            // SBStatus 3.
                            query += "VALUES (@Serial, 0, @DateNow, null, 3, @GenerateVerificationReport, @VerificationRemark, @VerificationResultFileName)";
                        }
                        else
                        {
                            // The update resets isDownloaded to 0 and SBStatus to 3, the same
                            // state the insert sets, so a refreshed setting looks new to whatever
                            // reads these columns.
                            query = @"UPDATE OfflineSimSettings SET ";
                            query += " isDownloaded = 0,";
                            query += " SBStatus = 3,";
                            query += " LastUpdateDate = @DateNow,";
                            query += " GenerateVerificationReport = @GenerateVerificationReport,";
                            query += " VerificationRemark = @VerificationRemark,";
                            query += " VerificationResultFileName = @VerificationResultFileName";
                            query += " WHERE Serial = @Serial";
                        }

                        // The parameters are rebuilt for the write; a null remark or file name is
                        // stored as an empty string instead of NULL.
                        parameters = new Dictionary<string, object>
                        {
                            { "@Serial", eachSimSet.Serial },
                            { "@DateNow", DateTime.UtcNow },
                            { "@GenerateVerificationReport", eachSimSet.GenerateVerificationReport },
                            { "@VerificationRemark", eachSimSet.VerificationRemark ?? "" },
                            { "@VerificationResultFileName", eachSimSet.VerificationResultFileName ?? "" }

                        };

                        // Runs after both downloads, so a failed download means no row is written
                        // or changed for that serial.
                        SQLService.ExecuteRCCPNonQuery(query, parameters);

                        // Set only when both downloads and the database write have succeeded.
                        eachSimSet.ProcessSuccessful = true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is recorded on the item itself and travels into the logged
                        // list instead of stopping the loop.
                        eachSimSet.ErrorMessage = Utility.ProcessExceptionDetails(ex);
                    }
                    // Added after the try/catch, so failed items are logged too.
                    listOffCounter.Add(eachSimSet);
                    // The message is replaced, not appended, each time; the last code-3 entry and
                    // the final code-1 entry both hold the full list.
                    ex2.Message = Utility.ConvertModelToString(listOffCounter);
                    Utility.LogWriter("Verification-write-offline-sim-setting", 3, ex2);
                }
                // The final summary reuses the last list text built in the loop.
                Utility.LogWriter("Verification-write-offline-sim-setting", 1, ex2);

                #endregion
            }
            else
            {
                // Also logs the response object, which may be null or have an empty result.
                ex2.Message += "No offline sim setting data returned from central server\n" + Utility.ConvertModelToString(counterSimSetting);
                Utility.LogWriter("Verification-write-offline-sim-setting", 1, ex2);
            }

            #endregion
        }


        /// <summary>
        /// Unlike the offline sim method, any failure here, including a failed request, ends the
        /// whole method in its single catch.
        /// </summary>
        protected void GetVerificationSchedules()
        {
            var _event = "GetVerificationSchedules";
            var e = new ExceptionVM();
            try
            {
                #region get data for verification schedule

                var cameraList = new List<CameraVM>();
                var resultScheduleData = new VerificationVideoScheduleResponse();
                // Uses connectionString directly with SqlClient, not SQLService, and reads every
                // camera with no branch or company filter.
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    var command = new SqlCommand("SELECT ID, Serial FROM FFCameras", connection);
                    command.CommandTimeout = SQLCommandTimeout;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var camera = new CameraVM();
                            // ID must be a bigint column; a NULL Serial makes GetString throw,
                            // which ends the method through the outer catch.
                            camera.ID = reader.GetInt64(0);
                            camera.Serial = reader.GetString(1);
                            cameraList.Add(camera);
                        }
                    }
                    connection.Close();
                }

                // With no cameras, nothing is requested or changed and only the final code-1 log
                // is written.
                if (cameraList.Count() > 0)
                {
                    var cameraVerificationFile = new List<VerificationVideoScheduleVM>();
                    var noVideoList = new List<CameraVM>();

                    using (var wc = new WebClientWithTimeouts())
                    {
                        // The client with the required timeouts to download the file
                        wc.Timeout = timeout;

                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                               | SecurityProtocolType.Tls11
                                                               | SecurityProtocolType.Tls12;

                        // Unlike the offline sim fetch, a failure from this request is not caught
                        // locally and skips every database change below.
                        Utility.LogWriter("GetVerificationSchedules-GetScheduleSB", 3, e);

                        var webServiceUrl = centralServerUrl + "api/Action/GetScheduleSB?trigger=superbug";

                        wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                        wc.Encoding = Encoding.UTF8;

                        // The same JSON array of serials as the offline sim request, sent to the
                        // schedule endpoint.
                        var data = wc.UploadString(webServiceUrl, JsonConvert.SerializeObject(cameraList.Select(s => s.Serial).ToList())); // string list

                        // A null response or a null result makes the GroupBy below throw before
                        // any database change is made.
                        resultScheduleData = JsonConvert.DeserializeObject<VerificationVideoScheduleResponse>(data); // object get back from central
                        e.Message += Utility.ConvertModelToString(resultScheduleData);
                        Utility.LogWriter("GetVerificationSchedules-GetScheduleSB", 3, e);

                        // Picks the highest of 3, 2, 1 among a serial's schedules, else 0; e.g.
                        // schedules with isDepthMap 1 and 3 give 3, and only 0 or 5 give 0.
                        cameraVerificationFile = resultScheduleData.result.GroupBy(
                          g => g.Serial,
                          (key, g) =>
                            new VerificationVideoScheduleVM()
                            {
                                Serial = key,
                                isDepthMap = g.Any(w => w.isDepthMap == 3)
                                    ? 3
                                    : g.Any(w => w.isDepthMap == 2) ? 2
                                    : g.Any(w => w.isDepthMap == 1) ? 1
                                    : 0
                            }).ToList();

                        // A left anti-join that keeps cameras with no schedule in the response;
                        // e.g. cameras A, B, C with schedules only for A give B and C.
                        noVideoList = cameraList.GroupJoin(
                                        cameraVerificationFile,
                                        firstItem => firstItem.Serial,
                                        secondItem => secondItem.Serial,
                                        (firstItem, pp) => new { firstItem, pp })
                            .SelectMany(
                                x => x.pp.DefaultIfEmpty(),
                                (x, secondItem) => new { x.firstItem, secondItem })
                            .Where(x => x.secondItem == null)
                            .Select(x => x.firstItem).ToList();

                        // Both lists are appended to e, so each later log entry repeats everything
                        // logged before it.
                        e.Message += "\n\n";
                        e.Message += "cameraList: \n" + Utility.ConvertModelToString(cameraVerificationFile);
                        Utility.LogWriter("GetVerificationSchedules-GetScheduleSB", 3, e);

                        e.Message += "\n\n";
                        e.Message += "noVideoList: \n" + Utility.ConvertModelToString(noVideoList);
                        Utility.LogWriter("GetVerificationSchedules-GetScheduleSB", 3, e);
                    }

                    #region remove instead of update the unnecessary records

                    // For cameras that have schedules, this sets the recording type and then
                    // clears their pending rows so the loop below can recreate them from central
                    // data.
                    foreach (var cam in cameraVerificationFile)
                    {
                        // Expects every serial returned by central to be in cameraList; Find
                        // returns null otherwise and the .ID access throws into the outer catch.
                        long camID = cameraList.Find(w => w.Serial == cam.Serial).ID;

                        using (var conn = new SqlConnection(connectionString))
                        {
                            conn.Open();

                            // RecordingType takes the grouped isDepthMap value computed above, not
                            // the value of any single schedule.
                            using (SqlCommand command = new SqlCommand("UPDATE FFCameraSettings SET RecordingType = @isDepthMap WHERE CameraId = @CameraId", conn))
                            {
                                command.CommandTimeout = SQLCommandTimeout;
                                command.Parameters.AddWithValue("@isDepthMap", cam.isDepthMap);
                                command.Parameters.AddWithValue("@CameraId", camID);
                                command.ExecuteNonQuery();
                            }

                            // Only rows with Status 1, SBSTATUS 1 and VideoScheduleRetrivalStatus
                            // 0 are removed, so rows whose retrieval has started stay in place.
                            using (SqlCommand command = new SqlCommand("DELETE FROM FFVideoSchedules WHERE FFCameraID = @CameraId AND Status = 1 AND SBSTATUS = 1 AND VideoScheduleRetrivalStatus = 0", conn))
                            {
                                command.CommandTimeout = SQLCommandTimeout;
                                command.Parameters.AddWithValue("@CameraId", camID);
                                command.ExecuteNonQuery();
                            }
                            conn.Close();
                        }
                    }

                    // Cameras absent from the response lose their Status 1, SBSTATUS 1 rows
                    // whatever their retrieval status.
                    foreach (var cam in noVideoList)
                    {
                        using (var conn = new SqlConnection(connectionString))
                        {
                            conn.Open();
                            // This delete has no VideoScheduleRetrivalStatus condition, unlike the
                            // one for cameras that still have schedules.
                            using (SqlCommand command = new SqlCommand("DELETE FROM FFVideoSchedules WHERE FFCameraID = @CameraId AND Status = 1 AND SBSTATUS = 1", conn))
                            {
                                command.CommandTimeout = SQLCommandTimeout;
                                command.Parameters.AddWithValue("@CameraId", cam.ID);
                                command.ExecuteNonQuery();
                            }
                            conn.Close();
                        }
                    }

                    #endregion

                    // Runs after the deletes, so rows removed above are missing at the existence
                    // check and get inserted again.
                    foreach (var schedule in resultScheduleData.result)
                    {
                        // The same lookup as above; a serial not in cameraList gives a null cam
                        // and the next line throws.
                        var cam = cameraList.Find(w => w.Serial == schedule.Serial);

                        e.Message += "\n\n";
                        e.Message += "checking schedule existence for " + cam.Serial;
                        e.Message += "\n";

                        using (var conn = new SqlConnection(connectionString))
                        {
                            conn.Open();

                            // A schedule is identified by camera ID and ScheduleDateTime together.
                            SqlCommand command = new SqlCommand("SELECT 1 FROM FFVideoSchedules WHERE FFCameraId = @CameraId AND ScheduleDateTime = @ScheduleDateTime", conn);
                            command.CommandTimeout = SQLCommandTimeout;
                            command.Parameters.AddWithValue("@CameraId", cam.ID);
                            command.Parameters.AddWithValue("@ScheduleDateTime", schedule.ScheduleDateTime);
                            // ExecuteScalar returns null when no row matches, and
                            // Convert.ToInt32(null) gives 0, so 1 means the row exists.
                            int scheduleExists = Convert.ToInt32(command.ExecuteScalar());

                            // e.g. central Status 4 gives SBStatus 6 and keeps central's file
                            // name; any other status gives SBStatus 1 and an empty file name.
                            int SBStatus = schedule.Status == 4 ? 6 : 1;    // 1: not to download anymore, 6: file unavailable, ingest the data (central to FFLive)
                            string filename = schedule.Status == 4 ? schedule.FileName : "";    // in case of randomization issue, ensure that the filename shows properly

                            //AccuracyIn, AccuracyOut, VerifyBy remained as null from get schedule
                            //so that personnel are not compelled to confirm the schedule

                            var verifiedBy = schedule.VerifyBy.IsNullOrEmpty() ? "" : schedule.VerifyBy;
                            // Runs after SBStatus and filename are computed, which only look at
                            // status 4, so turning 0 into 1 does not change them.
                            schedule.Status = schedule.Status == 0 ? 1 : schedule.Status;

                            // Inserts run for new schedules and for those deleted earlier in this
                            // method.
                            if (scheduleExists != 1)
                            {
                                // Each insert or update adds a line to e, which is logged after
                                // each schedule.
                                e.Message += "insert schedule: " + cam.Serial + " | time: " + schedule.ScheduleDateTime.ToString("yyyy-MM-dd HH:mm");

                                // CompanyCode and OverallComment are written as NULL, and
                                // Timestamp, Progress and VerificationStudyTimestamp as 0.
                                using (SqlCommand commandInsert = new SqlCommand("INSERT INTO FFVideoSchedules " +
                                    "(FFCameraId,ScheduleDateTime,Duration,SessionKey,Timestamp,Progress,Status,VerificationStudyTimestamp,SystemCountIn,SystemCountOut,ManualCountIn,ManualCountOut,AccuracyIn,AccuracyOut,VerifyBy,CompanyCode,OverallComment,FileName,SBStatus,RecordingType,RowCreatedDateTime) " +
                                    "VALUES (@CameraId, @ScheduleDateTime, @Duration, '00000000-0000-0000-0000-000000000000', 0, 0, @Status, 0, @SystemCountIn, @SystemCountOut, @ManualCountIn, @ManualCountOut, @AccuracyIn, @AccuracyOut, @VerifyBy, NULL, NULL, @FileName, @SBStatus, @RecordingType, @DateTimeUTCNow)",
                                    conn))
                                {
                                    commandInsert.CommandTimeout = SQLCommandTimeout;
                                    commandInsert.Parameters.AddWithValue("@CameraId", cam.ID);
                                    commandInsert.Parameters.AddWithValue("@Status", schedule.Status);
                                    commandInsert.Parameters.AddWithValue("@ScheduleDateTime", schedule.ScheduleDateTime);
                                    commandInsert.Parameters.AddWithValue("@Duration", schedule.Duration);
                                    commandInsert.Parameters.AddWithValue("@RecordingType", schedule.isDepthMap);
                                    commandInsert.Parameters.AddWithValue("@SBStatus", SBStatus);
                                    commandInsert.Parameters.AddWithValue("@FileName", filename);
                                    commandInsert.Parameters.AddWithValue("@DateTimeUTCNow", DateTime.UtcNow);
                                    commandInsert.Parameters.AddWithValue("@SystemCountIn", schedule.SystemCountIn);
                                    commandInsert.Parameters.AddWithValue("@SystemCountOut", schedule.SystemCountOut);
                                    commandInsert.Parameters.AddWithValue("@ManualCountIn", schedule.ManualCountIn);
                                    commandInsert.Parameters.AddWithValue("@ManualCountOut", schedule.ManualCountOut);
                                    commandInsert.Parameters.AddWithValue("@AccuracyIn", schedule.AccuracyIn);
                                    commandInsert.Parameters.AddWithValue("@AccuracyOut", schedule.AccuracyOut);
                                    commandInsert.Parameters.AddWithValue("@VerifyBy", verifiedBy);
                                    commandInsert.ExecuteNonQuery();
                                    commandInsert.Dispose();
                                }
                            }
                            else if (scheduleExists == 1 && schedule.Status != 1)
                            {
                                // Because status 0 has been turned into 1, an existing row is only
                                // overwritten when central reports a status other than 0 or 1.
                                e.Message += "update schedule: " + cam.Serial + " | time: " + schedule.ScheduleDateTime.ToString("yyyy-MM-dd HH:mm");

                                string commandUpdateQuery = "";
                                commandUpdateQuery += "UPDATE FFVideoSchedules SET ";
                                commandUpdateQuery += "Duration = @Duration, ";
                                commandUpdateQuery += "Status = @Status, ";
                                commandUpdateQuery += "SystemCountIn = @SystemIn, ";
                                commandUpdateQuery += "SystemCountOut = @SystemOut, ";
                                commandUpdateQuery += "AccuracyIn = @AccuracyIn, ";
                                commandUpdateQuery += "AccuracyOut = @AccuracyOut, ";
                                commandUpdateQuery += "ManualCountIn = @ManualIn, ";
                                commandUpdateQuery += "ManualCountOut = @ManualOut, ";
                                commandUpdateQuery += "VerifyBy = @VerifyBy, ";
                                commandUpdateQuery += "SBStatus = @SbStatus, ";
                                commandUpdateQuery += "FileName = @FileName, ";
                                commandUpdateQuery += "RecordingType = @RecordingType, ";
                                // RowCreatedDateTime is reset on update, and the retrieval status
                                // is set to 2 with the current UTC time.
                                commandUpdateQuery += "RowCreatedDateTime = @DateTimeUTCNow, ";
                                commandUpdateQuery += "VideoScheduleRetrivalStatus = 2, ";
                                commandUpdateQuery += "VideoScheduleRetrievalDateTime = @DateTimeUTCNow ";
                                commandUpdateQuery += "WHERE FFCameraId = @CameraId AND ScheduleDateTime = @ScheduleDateTime";

                                SqlCommand commandUpdate = new SqlCommand(commandUpdateQuery, conn);
                                commandUpdate.Parameters.AddWithValue("@Duration", schedule.Duration);
                                commandUpdate.Parameters.AddWithValue("@Status", schedule.Status);
                                commandUpdate.Parameters.AddWithValue("@SystemIn", schedule.SystemCountIn);
                                commandUpdate.Parameters.AddWithValue("@SystemOut", schedule.SystemCountOut);
                                commandUpdate.Parameters.AddWithValue("@ManualIn", schedule.ManualCountIn);
                                commandUpdate.Parameters.AddWithValue("@ManualOut", schedule.ManualCountOut);
                                commandUpdate.Parameters.AddWithValue("@AccuracyIn", schedule.AccuracyIn);
                                commandUpdate.Parameters.AddWithValue("@AccuracyOut", schedule.AccuracyOut);
                                commandUpdate.Parameters.AddWithValue("@VerifyBy", verifiedBy);
                                commandUpdate.Parameters.AddWithValue("@FileName", filename);
                                commandUpdate.Parameters.AddWithValue("@SbStatus", SBStatus);
                                commandUpdate.Parameters.AddWithValue("@RecordingType", schedule.isDepthMap);
                                commandUpdate.Parameters.AddWithValue("@DateTimeUTCNow", DateTime.UtcNow);

                                // These two parameters match the key that was used for the
                                // existence check.
                                commandUpdate.Parameters.AddWithValue("@CameraId", cam.ID);
                                commandUpdate.Parameters.AddWithValue("@ScheduleDateTime", schedule.ScheduleDateTime);
                                commandUpdate.ExecuteNonQuery();
                                // Close the connection for the current iteration
                                conn.Close();
                            }
                            // The command and connection are closed here on every path, including
                            // the insert and update paths.
                            command.Dispose();
                            conn.Close();
                        }
                        // Logged once per schedule, and the message grows with each iteration.
                        Utility.LogWriter("GetVerificationSchedules-GetScheduleSB", 3, e);
                    }
                }

                #endregion

                // Reached only when nothing threw, including the run where there were no cameras.
                Utility.LogWriter("GetVerificationSchedules-GetScheduleSB", 1, e);
            }
            catch (Exception ex)
            {
                // Logged with code 0, so partial database changes from earlier iterations stay in
                // place.
                e.Message += ex.GetExceptionDetails();
                Utility.LogWriter("GetVerificationSchedules-GetScheduleSB", 0, e);
            }
        }

    }
}
