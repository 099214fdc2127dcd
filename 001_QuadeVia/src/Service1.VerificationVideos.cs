/*
 * Moves rows of the FFVideoSchedules table through SBStatus values while exchanging files and
 * results with a central server. PushVerificationVideos uploads local recordings for rows at
 * Status 2 and SBStatus 0 or 1, then sets them to 3. GetVerificationVideoResponse sends the names
 * still at 0, 1 or 3 and writes the results back, either by updating rows to SBStatus 4 or by
 * inserting new rows at 6. GetVerifiedVideoFromCentralServer downloads media for rows at 6 and
 * sets them to 7, and DeleteVerificationVideos only calls the local CleanRecording endpoint. Each
 * method catches its own exceptions and reports through Utility.LogWriter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Text;
using System.Linq;
using System.ServiceProcess;
using Newtonsoft.Json;
using QuadeVia.VariableExtension;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Runs one upload pass. It reads the qualifying schedules into memory, closes that
        /// connection, and then handles each schedule in turn. One exceptionVM is shared by the
        /// whole pass, so ExtraInformation keeps growing across schedules. Each log call therefore
        /// carries the text of earlier schedules unless a step assigns rather than appends.
        /// </summary>
        protected void PushVerificationVideos()
        {
            // Starts with empty strings so the appends and log calls below work before any error
            // is recorded.
            ExceptionVM exceptionVM = new ExceptionVM()
            {
                Message = "",
                StackTrace = "",
                ExtraInformation = "",
            };
            string MethodName = "Verification-push-verification-videos";
            try
            {
                Utility.LogWriter(MethodName, 3, exceptionVM);
                // Clears the OnlineSim and OfflineSim text files under the temporary chunk
                // directory before any upload. These folder names match the FolderName values
                // handed to ChunkUploadFile below.
                Utility.DeleteFileIfExists(Utility.SBTmpChunkDirectory + "OnlineSim\\OnlineSim.txt");
                Utility.DeleteFileIfExists(Utility.SBTmpChunkDirectory + "OfflineSim\\OfflineSim.txt");
                // A successful upload sets SBStatus to 3, which drops the row from this query on
                // later passes. Rows left at 0 or 1, such as those whose file was missing, are
                // picked up again while they stay inside the date window.
                string queryString = @"select ID, [FileName], RecordingType from FFVideoSchedules where [STATUS] = 2 AND (SBSTATUS = 0 OR SBSTATUS = 1) and ScheduleDateTime >= @Date";
                List<VerificationVideoScheduleVM> verificationSchedule = new List<VerificationVideoScheduleVM>();
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(queryString, connection);
                    command.CommandTimeout = SQLCommandTimeout;
                    // Lower bound of the date window. With DAY set to 3, only schedules at or
                    // after three days before the local clock are read.
                    command.Parameters.AddWithValue("@Date", DateTime.Now.AddDays(-DAY));
                    using (SqlDataReader r = command.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            long recordingID = r.GetInt64(0);
                            string fileName = r.GetString(1);
                            int recordingType = r.GetInt32(2);
                            // The serial later comes from the file name itself. IndexOf finds the
                            // first "00000000" run, and rows without one are skipped here and
                            // never uploaded.
                            int indexOf = fileName.IndexOf("00000000");
                            if (indexOf == -1)
                            {
                                continue;
                            }

                            // indexOf is stored so the serial can be cut out later without
                            // searching again.
                            verificationSchedule.Add(new VerificationVideoScheduleVM()
                            {
                                ID = recordingID,
                                FileName = fileName,
                                recordingType = recordingType,
                                indexOf = indexOf
                            });
                        }
                    }
                    // The reader is finished before any upload starts, so no connection stays open
                    // during the long network calls.
                    connection.Close();
                }




                // Each schedule has its own try inside the lambda, so a failed upload is logged
                // and the loop moves on. Work done before that try reports to the outer catch
                // instead, which ends the pass for all remaining schedules.
                verificationSchedule.ForEach(schedule =>
                {
                    
                    // recordingType 3 reads the file as named under Fensatix\OfflineSim with no
                    // extension added. Any other type reads Fensatix\<FileName>.mp4; for example,
                    // FileName "A" with type 1 gives RCCPPATH + "Fensatix\A.mp4".
                    string fp_online = (schedule.recordingType == 3 ? RCCPPATH + "Fensatix\\OfflineSim\\" + schedule.FileName : RCCPPATH + "Fensatix\\" + schedule.FileName + ".mp4");
                    string fp_online_temp = RCCPPATH + "Fensatix\\" + schedule.FileName + ".h264";
                    string filePath = fp_online;
                    if (schedule.recordingType == 3)
                    {

                    }
                    else
                    {
                        // When Restriction is set, schedules that are not type 3 upload the .h264
                        // file of the same name instead. With FileName "A" the path becomes
                        // RCCPPATH + "Fensatix\A.h264".
                        if (Restriction)
                        {
                            filePath = fp_online_temp;
                        }
                    }
                    exceptionVM.ExtraInformation = "Going to Upload: " + filePath;
                    Utility.LogWriter(MethodName, 3, exceptionVM);
                    // A missing file is only reported by the "Going to Upload" log above. The
                    // row's status is untouched, so it is tried again on the next pass.
                    if (System.IO.File.Exists(filePath))
                    {


                        exceptionVM.ExtraInformation = "Uploading: " + filePath;
                        Utility.LogWriter(MethodName, 3, exceptionVM);
                        // Takes 16 characters starting at the match found in the read loop. If
                        // fewer than 16 characters follow it, Substring throws
                        // ArgumentOutOfRangeException. This line sits outside the try below, so
                        // that exception ends the whole pass.
                        string serialNumber = schedule.FileName.Substring(schedule.indexOf, 16);
                        // Five-minute timeout for the processing calls made after each chunk
                        // upload.
                        TimeSpan timeout1 = new TimeSpan(0, 5, 0);
                        // Stays false unless every required server call for this schedule is
                        // accepted; only then is SBStatus set to 3 below.
                        bool uploadSuccess = false;
                        try
                        {
                            exceptionVM.ExtraInformation += "Start Chunk Upload\n";
                            Utility.LogWriter(MethodName, 3, exceptionVM);
                            if (string.IsNullOrEmpty(serialNumber) == false)
                            {


                                if (schedule.recordingType != 3) //online
                                {

                                    // Runs two rounds: mode 0 sends the recording and mode 1 sends
                                    // the .txt file of the same name. fileOKtoSend records whether
                                    // round 0 was accepted. uploadSuccess becomes true only when
                                    // both rounds are: success then success gives true. A failed
                                    // round 0 still runs round 1 but leaves uploadSuccess false.
                                    int mode = 0;
                                    bool fileOKtoSend = false;
                                    while (mode >= 0)
                                    {
                                        // Ends the loop after round 1. The while condition alone
                                        // would not stop it, because mode only grows from 0.
                                        if (mode > 1)//1 == max recorder to upload
                                            break;
                                        if (mode == 1)
                                        {
                                            // filePath is reassigned for round 1. From here on,
                                            // the MD5, the FileName sent to the server and any
                                            // catch message refer to the .txt file.
                                            filePath = RCCPPATH + "Fensatix\\" + schedule.FileName + ".txt";
                                        }

                                        SplitChunkFileVM splitChunkFileVM = new SplitChunkFileVM();
                                        splitChunkFileVM.FolderName = "OnlineSim";
                                        splitChunkFileVM.MaxFileSizeMB = 20;
                                        splitChunkFileVM.SourceFilePath = filePath;
                                        splitChunkFileVM.Type = "OnlineSim";
                                        if (mode == 1)
                                        {
                                            // The text file gets its own Type value, while both
                                            // rounds keep the OnlineSim folder and the 20 MB chunk
                                            // limit.
                                            splitChunkFileVM.Type = "OnlineSimTextFile";
                                        }
                                        splitChunkFileVM.UseMethodAsChunkTextFileName = false;



                                        // A false result skips the processing call, but the round
                                        // still counts. For round 0 this leaves fileOKtoSend
                                        // false, so the schedule cannot succeed in this pass.
                                        bool result = ChunkUploadFile(splitChunkFileVM);
                                        if (result)
                                        {
                                            exceptionVM.ExtraInformation += "Upload Success\n";
                                            Utility.LogWriter(MethodName, 3, exceptionVM);
                                            // The MD5 is computed from the local file after the
                                            // chunk upload. It is sent in the JSON body together
                                            // with the bare file name and the serial.
                                            string md5 = MD5Generator(filePath, "");
                                            ChunkResponse chunkResponse = new ChunkResponse();
                                            var webClient = new WebClientWithTimeouts()
                                            {
                                                Timeout = timeout1,
                                            };
                                            using (WebClient client = webClient)
                                            {
                                                // ServicePointManager.SecurityProtocol is
                                                // process-wide, so this setting applies to every
                                                // later connection in the service, not only to this
                                                // client.
                                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                                                           | SecurityProtocolType.Tls11
                                                                                           | SecurityProtocolType.Tls12;
                                                ProcessChunkFileVM processChunkFileVM = new ProcessChunkFileVM();
                                                processChunkFileVM.FileName = System.IO.Path.GetFileName(filePath);
                                                processChunkFileVM.MD5 = md5;
                                                processChunkFileVM.Serial = serialNumber;

                                                // Both rounds post to the same ProcessOnlineSimSB
                                                // endpoint.
                                                string URL_ProcessChunkFile = centralServerUrl + "Api/Action/ProcessOnlineSimSB";
                                                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                                                client.Encoding = Encoding.UTF8;
                                                exceptionVM.ExtraInformation += "UploadOfflineSimSB: " + URL_ProcessChunkFile + " \n";
                                                Utility.LogWriter(MethodName, 3, exceptionVM);
                                                // A non-success HTTP status makes UploadString throw
                                                // a WebException. A body that is not valid JSON
                                                // makes DeserializeObject throw. Both cases land in
                                                // this schedule's catch below.
                                                var response = client.UploadString(URL_ProcessChunkFile, JsonConvert.SerializeObject(processChunkFileVM));
                                                chunkResponse = JsonConvert.DeserializeObject<ChunkResponse>(response);
                                                exceptionVM.ExtraInformation += "response: " + response + " \n";
                                                Utility.LogWriter(MethodName, 3, exceptionVM);
                                                client.Dispose();
                                            }
                                            // On a rejected call, the server's ErrorMessage is
                                            // appended and logged, and this round's flag keeps its
                                            // earlier value.
                                            if (chunkResponse.IsSuccessful)
                                            {
                                                if (mode == 0)
                                                    fileOKtoSend = true;
                                                else
                                                    uploadSuccess = mode == 1 && fileOKtoSend == true ? true : false;
                                            }
                                            else
                                            {
                                                exceptionVM.ExtraInformation += chunkResponse.ErrorMessage;
                                                Utility.LogWriter(MethodName, 0, exceptionVM);
                                            }
                                        }
                                        mode++;
                                    }

                                }
                                else //offline
                                {

                                    #region check file
                                    using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(filePath))
                                    {
                                        foreach (var entry in archive.Entries)
                                        {
                                        }
                                    }

                                    #endregion

                                    // Type 3 schedules take a single round. The file is
                                    // chunk-uploaded into the OfflineSim folder and then processed
                                    // by the ProcessOfflineSimSB endpoint.
                                    SplitChunkFileVM splitChunkFileVM = new SplitChunkFileVM();
                                    splitChunkFileVM.FolderName = "OfflineSim";
                                    splitChunkFileVM.MaxFileSizeMB = 20;
                                    splitChunkFileVM.SourceFilePath = filePath;
                                    splitChunkFileVM.Type = "OfflineSim";
                                    splitChunkFileVM.UseMethodAsChunkTextFileName = false;//to prevent same text file from join online and offline
                                    bool result = ChunkUploadFile(splitChunkFileVM);

                                    if (result)
                                    {
                                        exceptionVM.ExtraInformation += "Upload Success\n";
                                        Utility.LogWriter(MethodName, 3, exceptionVM);
                                        string md5 = MD5Generator(filePath, "");
                                        ChunkResponse chunkResponse = new ChunkResponse();
                                        var webClient = new WebClientWithTimeouts()
                                        {
                                            Timeout = timeout1,
                                        };
                                        using (WebClient client = webClient)
                                        {
                                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                                                       | SecurityProtocolType.Tls11
                                                                                       | SecurityProtocolType.Tls12;
                                            ProcessChunkFileVM processChunkFileVM = new ProcessChunkFileVM();
                                            processChunkFileVM.FileName = System.IO.Path.GetFileName(filePath);
                                            processChunkFileVM.MD5 = md5;
                                            processChunkFileVM.Serial = serialNumber;

                                            string URL_ProcessChunkFile = centralServerUrl + "Api/Action/ProcessOfflineSimSB";
                                            client.Headers[HttpRequestHeader.ContentType] = "application/json";
                                            client.Encoding = Encoding.UTF8;
                                            exceptionVM.ExtraInformation += "UploadOfflineSimSB: " + URL_ProcessChunkFile + " \n";
                                            Utility.LogWriter(MethodName, 3, exceptionVM);
                                            var response = client.UploadString(URL_ProcessChunkFile, JsonConvert.SerializeObject(processChunkFileVM));
                                            chunkResponse = JsonConvert.DeserializeObject<ChunkResponse>(response);
                                            exceptionVM.ExtraInformation += "response: " + response + " \n";
                                            Utility.LogWriter(MethodName, 3, exceptionVM);
                                            client.Dispose();
                                        }
                                        if (chunkResponse.IsSuccessful)
                                        {
                                            // For type 3, one accepted processing call is enough,
                                            // unlike the two rounds of the other branch.
                                            uploadSuccess = true;
                                        }
                                        else
                                        {
                                            exceptionVM.ExtraInformation += chunkResponse.ErrorMessage;
                                            Utility.LogWriter(MethodName, 0, exceptionVM);
                                        }
                                    }
                                    else
                                    {
                                        // This assigns rather than appends, so it resets
                                        // ExtraInformation and drops the text gathered from
                                        // earlier schedules in the pass.
                                        exceptionVM.ExtraInformation = "File Upload / Merge Failed\n";
                                        Utility.LogWriter(MethodName, 1, exceptionVM);
                                    }

                                }

                                // On success the row moves to SBStatus 3. That removes it from
                                // this method's query and puts it in the set that
                                // GetVerificationVideoResponse reports to the server.
                                if (uploadSuccess)
                                {
                                    // Uses a fresh connection for each successful schedule, since
                                    // the reading connection was already closed.
                                    using (SqlConnection temConnection = new SqlConnection(connectionString))
                                    {
                                        SqlCommand insertCommand = new SqlCommand("UPDATE FFVideoSchedules SET SBStatus = 3 WHERE ID = @ID", temConnection);
                                        temConnection.Open();
                                        insertCommand.CommandTimeout = SQLCommandTimeout;
                                        insertCommand.Parameters.AddWithValue("@ID", schedule.ID);
                                        insertCommand.ExecuteNonQuery();
                                        insertCommand.Dispose();
                                        temConnection.Close();
                                    }
                                    exceptionVM.ExtraInformation += "\nProcess file complete.\n";
                                    // The success message is appended to the text already gathered
                                    // for this and earlier schedules.
                                    Utility.LogWriter(MethodName, 1, exceptionVM);
                                }
                                else
                                {
                                    Utility.LogWriter(MethodName, 0, exceptionVM);
                                }

                            }
                            else
                            {
                                exceptionVM.ExtraInformation += "Serial is null or empty.";
                                Utility.LogWriter(MethodName, 0, exceptionVM);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs this schedule's failure with the path in use at the time, then
                            // lets ForEach continue with the next schedule. Concatenating a null
                            // InnerException adds an empty string.
                            exceptionVM.Message = ex.Message;
                            exceptionVM.StackTrace = ex.StackTrace;
                            exceptionVM.ExtraInformation = ex.InnerException + "\n\nUpload Failed: " + filePath;
                            Utility.LogWriter(MethodName, 0, exceptionVM);
                        }
                    }
                });
                // The closing log carries whatever Message and ExtraInformation the last schedule
                // left in the shared object.
                Utility.LogWriter(MethodName, 1, exceptionVM);
            }
            catch (Exception ex)
            {
                // Reached by failures outside the per-schedule try, such as the database read or
                // the serial Substring. No remaining schedules are processed after this.
                exceptionVM.Message = ex.Message;
                exceptionVM.StackTrace = ex.StackTrace;
                exceptionVM.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
                Utility.LogWriter(MethodName, 0, exceptionVM);
            }
        }
        /// <summary>
        /// Sends a GET to the local CleanRecording endpoint and discards the reply. Any exception,
        /// including a WebException from a non-success status, is logged instead of thrown. It uses
        /// the class-level timeout rather than the five-minute value used for uploads.
        /// </summary>
        protected void DeleteVerificationVideos()
        {
            ExceptionVM exceptionVM = new ExceptionVM()
            {
                Message = "",
                StackTrace = "",
                ExtraInformation = "",
            };
            try
            {
                Utility.LogWriter("Verification-delete-verification-videos", 3, exceptionVM);
                var webClient = new WebClientWithTimeouts()
                {
                    Timeout = timeout,
                };
                using (WebClient client = webClient)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                               | SecurityProtocolType.Tls11
                                                               | SecurityProtocolType.Tls12;
                    string URL = localUrl + "api/Action/CleanRecording?trigger=superbug";
                    string result = client.DownloadString(URL);
                }
                Utility.LogWriter("Verification-delete-verification-videos", 1, exceptionVM);
            }
            catch (Exception ex)
            {
                exceptionVM.Message = ex.Message;
                exceptionVM.StackTrace = ex.StackTrace;
                exceptionVM.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
                Utility.LogWriter("Verification-delete-verification-videos", 0, exceptionVM);
            }
        }
        /// <summary>
        /// Asks the central server for results about every file name this service still tracks,
        /// then writes those results back. recordingQuery and recordingResponse are declared
        /// outside the try so the catch can log the query being prepared and a dump of every item
        /// handled so far.
        /// </summary>
        protected void GetVerificationVideoResponse()
        {
            string MethodName = "GetVerificationVideoResponse";
            ExceptionVM exceptionVM = new ExceptionVM();
            string recordingQuery = "";
            string recordingResponse = "";
            try
            {
                Utility.LogWriter(MethodName, 3, exceptionVM);
                List<string> existingVideo = new List<string>();
                VerificationVideoResponse response = new VerificationVideoResponse();
                using (SqlConnection temConnection = new SqlConnection(connectionString))
                {
                    temConnection.Open();
                    // SBSTATUS 0, 1 and 3 covers both rows not yet uploaded and rows already
                    // uploaded. GROUP BY sends each file name once, even when several rows share
                    // it.
                    SqlCommand command = new SqlCommand("select [FileName] from FFVideoSchedules where (SBSTATUS = 0 OR SBSTATUS = 1 OR SBSTATUS = 3) and [FileName] is not null and [FileName] != '' group by [FileName]", temConnection);
                    command.CommandTimeout = SQLCommandTimeout;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Data is accessible through the DataReader object here.
                        while (reader.Read())
                        {
                            existingVideo.Add(reader.GetString(0));
                        }
                    }

                    temConnection.Close();
                }
                // With no names to ask about, no request is sent and only the closing log is
                // written.
                if (existingVideo.Count() > 0)
                {
                    // The client is built with 1000 * 60 * 5 = 300000. The list of names is posted
                    // as a JSON array of strings to GetVideoScheduleSB.
                    using (var webClient = new ExtendedWebClient(1000 * 60 * 5))
                    {
                        string URL = centralServerUrl + "api/Action/GetVideoScheduleSB?trigger=superbug";
                        webClient.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                        webClient.Encoding = Encoding.UTF8;
                        string DataName = "GetVideoScheduleSB";
                        ExceptionVM exceptionVM_downloadString = new ExceptionVM();
                        // The request gets its own ExceptionVM and log name. It is logged once
                        // before the call and once after, with the posted list, so these entries
                        // stay apart from the method's own log.
                        Utility.LogWriter(DataName, 3, exceptionVM_downloadString);
                        var result = webClient.UploadString(URL, JsonConvert.SerializeObject(existingVideo));
                        exceptionVM_downloadString.ExtraInformation = JsonConvert.SerializeObject(existingVideo);
                        Utility.LogWriter(DataName, 1, exceptionVM_downloadString);
                        response = JsonConvert.DeserializeObject<VerificationVideoResponse>(result);
                    }
                    foreach (VerificationVideoVM HAItem in response.result)
                    {
                        // Reset for each item, so the guard before ExecuteNonQuery and the catch
                        // message reflect only the current item.
                        recordingQuery = "";
                        // AddWithValue with a null value leaves the parameter unsupplied and the
                        // command fails. Null text fields are therefore replaced before they are
                        // bound: an empty comment, and "FensaTix" when no verifier is given.
                        HAItem.OverallComment = string.IsNullOrEmpty(HAItem.OverallComment) ? "" : HAItem.OverallComment;
                        HAItem.VerifyBy = string.IsNullOrEmpty(HAItem.VerifyBy) ? "FensaTix" : HAItem.VerifyBy;
                        // Appended after the null replacements, so the dump shown in the catch
                        // holds the values actually bound.
                        recordingResponse += Utility.ConvertModelToString(HAItem, false);
                        // Placeholder so the Dispose at the end of the loop has an object even on
                        // paths that build no command.
                        SqlCommand updateCommand = new SqlCommand();
                        updateCommand.CommandTimeout = SQLCommandTimeout;
                        // 4 is the value written by the update branch; the insert branch changes
                        // it to 6.
                        int sbStatus = 4;
                        // Items with SBStatus 1 and a CounterSerial become new schedule rows for
                        // the camera that serial maps to. Other items that have a FileName update
                        // existing rows by name. Items matching neither, for example SBStatus 2
                        // with no FileName, write nothing.
                        if (HAItem.SBStatus == 1 && HAItem.CounterSerial != "")
                        {
                            sbStatus = 6;
                            // A cameraID of 0 blocks the insert below.
                            long cameraID = GetCounterIDByCounterSerial(HAItem.CounterSerial);

                            //To resolve the mismatch of schedule timestamps
                            long verificationStudyTimestamp = ConvertToTimestamp(DateTime.UtcNow);

                            using (SqlConnection temConnection = new SqlConnection(connectionString))
                            {
                                temConnection.Open();
                                // Existence check on camera and ScheduleDateTime, so repeated
                                // responses for the same slot insert only one row.
                                SqlCommand checkCommand = new SqlCommand("SELECT 1 FROM FFVideoSchedules WHERE FFCameraId = @CameraId AND ScheduleDateTime = @ScheduleDateTime", temConnection);
                                checkCommand.CommandTimeout = SQLCommandTimeout;
                                checkCommand.Parameters.AddWithValue("@CameraId", cameraID);
                                checkCommand.Parameters.AddWithValue("@ScheduleDateTime", HAItem.ScheduleDateTime);
                                // ExecuteScalar returns null when no row matches, and
                                // Convert.ToInt32(null) is 0, while a match returns 1. So result 0
                                // with cameraID 15 inserts. Result 1, or cameraID 0, leaves
                                // recordingQuery empty, and nothing runs.
                                int result = Convert.ToInt32(checkCommand.ExecuteScalar());
                                checkCommand.Dispose();
                                if (result != 1 && cameraID != 0)
                                {
                                    // The new row takes its counts, status, verifier and file name
                                    // from the server item. It also gets a fixed Duration of 30,
                                    // SBStatus 6, Guid.Empty as SessionKey, and zero Timestamp and
                                    // Progress. SBStatus 6 is what
                                    // GetVerifiedVideoFromCentralServer later selects.
                                    recordingQuery = @"INSERT INTO FFVIDEOSCHEDULES (FFCameraId, ScheduleDateTime, Duration, Status, VerificationStudyTimestamp, SystemCountIn, SystemCountOut, ManualCountIn, ManualCountOut, AccuracyIn, AccuracyOut, VerifyBy, FileName, SBStatus, SessionKey, Timestamp, Progress)  values (@thisVideoScheduleFFCameraId, @videoScheduleDateTime, @Duration, @Status, @VerificationStudyTimestamp, @SystemCountIn, @SystemCountOut, @ManualCountIn, @ManualCountOut, @AccuracyIn, @AccuracyOut, @VerifyBy, @FileName, @SBStatus, @SessionKey, @Timestamp, @Progress)";

                                    updateCommand = new SqlCommand(recordingQuery, temConnection);
                                    updateCommand.Parameters.AddWithValue("@thisVideoScheduleFFCameraId", cameraID);
                                    updateCommand.Parameters.AddWithValue("@videoScheduleDateTime", HAItem.ScheduleDateTime);
                                    updateCommand.Parameters.AddWithValue("@Duration", 30);
                                    updateCommand.Parameters.AddWithValue("@Status", HAItem.Status);
                                    updateCommand.Parameters.AddWithValue("@VerificationStudyTimestamp", verificationStudyTimestamp);
                                    updateCommand.Parameters.AddWithValue("@SystemCountIn", HAItem.SystemCountIn);
                                    updateCommand.Parameters.AddWithValue("@SystemCountOut", HAItem.SystemCountOut);
                                    updateCommand.Parameters.AddWithValue("@ManualCountIn", HAItem.ManualCountIn);
                                    updateCommand.Parameters.AddWithValue("@ManualCountOut", HAItem.ManualCountOut);
                                    updateCommand.Parameters.AddWithValue("@AccuracyIn", HAItem.AccuracyIn);
                                    updateCommand.Parameters.AddWithValue("@AccuracyOut", HAItem.AccuracyOut);
                                    updateCommand.Parameters.AddWithValue("@VerifyBy", HAItem.VerifyBy);
                                    updateCommand.Parameters.AddWithValue("@FileName", HAItem.FileName);
                                    updateCommand.Parameters.AddWithValue("@SBStatus", sbStatus);
                                    updateCommand.Parameters.AddWithValue("@SessionKey", Guid.Empty);
                                    updateCommand.Parameters.AddWithValue("@Timestamp", 0);
                                    updateCommand.Parameters.AddWithValue("@Progress", 0);
                                }


                                if (recordingQuery != "")
                                {
                                    updateCommand.ExecuteNonQuery();
                                }

                                temConnection.Close();
                            }
                        }
                        else if (HAItem.FileName.IsNullOrEmpty() == false)
                        {
                            using (SqlConnection temConnection = new SqlConnection(connectionString))
                            {
                                temConnection.Open();
                                // Updates every row sharing the file name, matching the grouped
                                // names that were sent. Status becomes 3 and SBStatus becomes 4,
                                // which removes these rows from the next request's list.
                                recordingQuery = @"UPDATE FFVideoSchedules SET SBStatus = @SbStatus, OverallComment = @Comment, SystemCountIn = @SystemIn, SystemCountOut = @SystemOut, Status = 3, AccuracyIn = @AccuracyIn, AccuracyOut = @AccuracyOut, ManualCountIn = @ManualIn, ManualCountOut = @ManualOut WHERE Filename = @Filename";

                                updateCommand = new SqlCommand(recordingQuery, temConnection);
                                updateCommand.Parameters.AddWithValue("@SbStatus", sbStatus);
                                updateCommand.Parameters.AddWithValue("@Comment", HAItem.OverallComment);
                                updateCommand.Parameters.AddWithValue("@SystemIn", HAItem.SystemCountIn);
                                updateCommand.Parameters.AddWithValue("@SystemOut", HAItem.SystemCountOut);
                                updateCommand.Parameters.AddWithValue("@AccuracyIn", HAItem.AccuracyIn);
                                updateCommand.Parameters.AddWithValue("@AccuracyOut", HAItem.AccuracyOut);
                                updateCommand.Parameters.AddWithValue("@ManualIn", HAItem.ManualCountIn);
                                updateCommand.Parameters.AddWithValue("@ManualOut", HAItem.ManualCountOut);
                                updateCommand.Parameters.AddWithValue("@Filename", HAItem.FileName);
                                if (recordingQuery != "")
                                {
                                    updateCommand.ExecuteNonQuery();
                                }
                                temConnection.Close();
                            }
                        }

                        updateCommand.Dispose();
                    }
                }

                Utility.LogWriter(MethodName, 1, exceptionVM);
            }
            catch (Exception ex)
            {
                // Appends to a fresh ExceptionVM: the query being built, the error text and all
                // item dumps. recordingQuery is empty when the failure came from the request
                // itself or from an item that built no query.
                exceptionVM.Message += "updateOrInsertQuery: " + recordingQuery + " | " + ex.Message + "\n";
                exceptionVM.Message += recordingResponse;
                exceptionVM.StackTrace = ex.StackTrace;
                exceptionVM.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
                Utility.LogWriter(MethodName, 0, exceptionVM);
            }
        }
        /// <summary>
        /// Downloads the MP4 and JPG for each camera and file name at SBStatus 6 into
        /// RCCPPATH\Fensatix, then marks those rows 7. It reads its connection string from the
        /// DefaultConnection config entry rather than the class field the other methods use.
        /// </summary>
        protected void GetVerifiedVideoFromCentralServer()
        {
            string MethodName = "GetVerifiedVideoFromCentralServer";
            ExceptionVM exceptionVM = new ExceptionVM();
            try
            {
                Utility.LogWriter(MethodName, 3, exceptionVM);
                string connectionStr = Utility.GetConfigConnectionString("DefaultConnection");
                List<VerificationVideoVM> existingVideo = new List<VerificationVideoVM>();

                using (SqlConnection connection = new SqlConnection(connectionStr))
                {
                    //Fetch data from local SQL
                    connection.Open();

                    //Considering multiple recordings in same timeframes only download the first occurrence
                    string queryString = "select ID, [FileName], FFCameraId from FFVideoSchedules where ID in (select min(ID) from FFVideoSchedules where SBStatus = 6 and [FileName] is not null and [FileName] != '' group by FFCameraId, [FileName])";

                    SqlCommand command = new SqlCommand(queryString, connection);
                    command.CommandTimeout = SQLCommandTimeout;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Data is accessible through the DataReader object here.
                        while (reader.Read())
                        {
                            if (reader != null)
                            {
                                // Rows whose file name comes out empty, or whose ID is 0, are not
                                // queued for download.
                                string fileName = reader["FileName"] != null ? reader["FileName"].ToString() : "";
                                long id = reader["ID"] != null ? Convert.ToInt64(reader["ID"].ToString()) : 0;
                                long cameraId = reader["FFCameraId"] != null ? Convert.ToInt64(reader["FFCameraId"].ToString()) : 0;

                                if (fileName != "" && id != 0)
                                {
                                    existingVideo.Add(new VerificationVideoVM()
                                    {
                                        ID = id,
                                        FileName = fileName,
                                        FFCameraId = cameraId
                                    });
                                }
                            }
                        }
                    }
                    connection.Close();
                }

                foreach (VerificationVideoVM FileName in existingVideo)
                {
                    #region Download Fensatix MP4
                    // Files are fetched from centralServerUrl + "Fensatix/" + name with the .mp4
                    // and .jpg extensions. Each is stored under the same name in
                    // RCCPPATH\Fensatix.
                    string URL = centralServerUrl + "Fensatix/" + FileName.FileName + ".mp4";
                    string filePath = RCCPPATH + "Fensatix\\" + FileName.FileName + ".mp4";
                    exceptionVM.Message += "Downloading: " + URL + "\n";
                    // An existing local file is not downloaded again, so a rerun after a partial
                    // pass fetches only what is missing.
                    if (!System.IO.File.Exists(filePath))
                    {
                        DownloadFileFromURL(URL, filePath, false, false, "");
                    }
                    #endregion
                    #region Download Fensatix JPG
                    URL = centralServerUrl + "Fensatix/" + FileName.FileName + ".jpg";
                    filePath = RCCPPATH + "Fensatix\\" + FileName.FileName + ".jpg";
                    exceptionVM.Message += "Downloading: " + URL + "\n";
                    if (!System.IO.File.Exists(filePath))
                    {
                        DownloadFileFromURL(URL, filePath, false, false, "");
                    }
                    #endregion
                    // Message keeps growing over the loop, so each log call repeats all earlier
                    // download lines.
                    Utility.LogWriter(MethodName, 3, exceptionVM);
                    if (FileName.ID != 0)
                    {
                        // This concatenated text is built only for the log line; the update that
                        // actually runs binds its values as parameters.
                        string updateFFVideoScheduleQuery = "update FFVideoSchedules set SBStatus=7 where FFCameraId=" + FileName.FFCameraId.ToString() + " and FileName='" + FileName.FileName + "';";
                        exceptionVM.Message += "UpdateFFVideoScheduleQuery: " + updateFFVideoScheduleQuery + "\n";
                        Utility.LogWriter(MethodName, 3, exceptionVM);
                        using (SqlConnection connection = new SqlConnection(connectionStr))
                        {
                            //update to local
                            connection.Open();
                            // Matches on camera and name rather than ID. If rows 10 and 12 share
                            // camera 5 and a file name, only ID 10 was read above, but this update
                            // moves both rows to 7.
                            string queryString = "update FFVideoSchedules set SBStatus=7 where FFCameraId = @CameraId and FileName= @FileName;";
                            SqlCommand command;

                            command = new SqlCommand(queryString, connection);
                            command.Parameters.AddWithValue("@CameraId", FileName.FFCameraId);
                            command.Parameters.AddWithValue("@FileName", FileName.FileName);
                            command.CommandTimeout = SQLCommandTimeout;
                            // The status update follows both download calls without looking at
                            // their outcome. An exception from either call goes to the outer catch
                            // and stops the remaining videos.
                            command.ExecuteNonQuery();
                            connection.Close();
                        }
                    }
                }
                // The final log appends a dump of the whole queued list after the per-file lines.
                exceptionVM.Message += Utility.ConvertModelToString(existingVideo, false);
                Utility.LogWriter(MethodName, 1, exceptionVM);
            }
            catch (Exception ex)
            {
                // Replaces Message, so the download lines gathered so far are not in the failure
                // log; only the error text and the stack trace are.
                exceptionVM.Message = ex.Message;
                exceptionVM.StackTrace = ex.StackTrace !=null ? ex.StackTrace : "";
                Utility.LogWriter(MethodName, 0, exceptionVM);
            }
        }
    }
}
