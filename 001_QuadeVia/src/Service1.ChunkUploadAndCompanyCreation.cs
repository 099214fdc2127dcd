/*
 * Runs background jobs of the Windows service that talk to a local web API and a central server
 * over HTTP. CheckUploadSpeedTest cuts a sample slice from a file, uploads it, and appends the
 * timing to a text log. CompanyCreationRequest and ResendVerificationEmail share one relay
 * pattern: they pull pending requests from the central server keyed by the service GUID, post them
 * to a local endpoint, then post the local results back to the central update endpoint.
 * ChunkUploadFile has the local API split a file into chunks and uploads them one at a time to the
 * central server. It keeps progress in a text file so an interrupted run can resume, then requests
 * a merge after the last segment. TriggerModuleUpdaterToRun reads a config from the local API and,
 * only on the designated server, fires module-updater requests at each listed host.
 */
using QuadeVia.ViewModel;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using File = System.IO.File;
using System.Web.Script.Serialization;


namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Uploads at most the first 1 MB of uploadPath to the URL in result and records how long
        /// the upload took; every failure inside the try is logged rather than rethrown.
        /// </summary>
        public void CheckUploadSpeedTest(string result, string uploadPath)
        {
            string methodName = "CheckUploadSpeedTest";
            ExceptionVM exLog = new ExceptionVM
            {
                Message = "",
                StackTrace = "",
                ExtraInformation = ""
            };
            // Sample chunks go to a fixed subfolder under RCCPPATH. The directory is created
            // before the try, so a failure here reaches the caller instead of being logged.
            string chunkDirectory = RCCPPATH + "Superbug\\TmpChunkDirectory\\SBChunkSpeedTest\\";
            Utility.CreateMultipleDirectoryIfNotExists(chunkDirectory);
            // mb is the size label used in the speed formula and the log text; it is not derived
            // from the bytes actually read.
            int mb = 1;
            try
            {
                Utility.LogWriter(methodName, 3, exLog);

                string fileName = Path.GetFileName(uploadPath);
                string chunkText = "";
                // Upper bound on the bytes copied into the sample chunk; the inner loop below
                // reads in 1024-byte pieces until this many bytes are copied or the source ends.
                const int chunkSize = 1 * 1048576; // 1 MB
                var buffer = new byte[1024];
                
                using (FileStream fs = new FileStream(uploadPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    int chunkCount = 0;
                    if (fs.Length < chunkSize)
                    {
                        chunkCount = 1;
                    }
                    else
                    {
                        float tmp = (float)fs.Length / (float)chunkSize;
                        chunkCount = (int)Math.Ceiling(tmp);
                    }

                    int counter = 0;
                    // The loop body ends with break, so only one pass runs: the first chunk is
                    // written as "<name>.part_1.chunk" and the rest of the source is never read.
                    while (fs.Position < fs.Length)
                    {
                        if (counter == 0)
                        {
                            chunkText = $"{fileName}.part_{1.ToString()}.{"chunk"}";
                            chunkText = Path.Combine(chunkDirectory, chunkText);

                            using (FileStream stream = new FileStream(chunkText, FileMode.Create))
                            {
                                int remaining = chunkSize, bytesRead;
                                // Math.Min keeps the last read from going past chunkSize, and a
                                // zero-byte read ends the copy early for sources shorter than 1
                                // MB. For example, a 300 KB source yields a 300 KB chunk.
                                while (remaining > 0 && (bytesRead = fs.Read(buffer, 0, Math.Min(remaining, 1024))) > 0)
                                {
                                    stream.Write(buffer, 0, bytesRead);
                                    remaining -= bytesRead;
                                }
                            }
                            exLog.ExtraInformation = exLog.ExtraInformation + chunkText + "\n";
                        }
                        counter++;
                        break;
                    }
                }
                exLog.ExtraInformation = exLog.ExtraInformation + chunkText + "\n";

                exLog.ExtraInformation += "Start Web Client.\n";
                Utility.LogWriter(methodName, 3, exLog);
                using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                {
                    // ServicePointManager.SecurityProtocol is process-wide, so this assignment
                    // enables TLS 1.0 to 1.2 for every later connection in the service, not only
                    // this client.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = Encoding.UTF8;
                    DateTime started = DateTime.Now;
                    Stopwatch sw = Stopwatch.StartNew();

                    // The stopwatch brackets only UploadFile, so the time spent creating the chunk
                    // file is not counted in the measured speed.
                    byte[] response = wc.UploadFile(result, chunkText);
                    sw.Stop();
                    // Speed is mb*1024 divided by elapsed seconds, with the divisor floored at
                    // 0.001 s to avoid division by zero. For example, a 2.5 s upload of the 1 MB
                    // label gives 1024 / 2.5 = 409.6, written out as Kbps.
                    decimal speed = (decimal)((mb * 1024) / Math.Max(sw.Elapsed.TotalSeconds, 0.001));
                    // Duration uses Elapsed.Seconds, the whole-seconds component of the TimeSpan,
                    // while the speed above uses TotalSeconds, so a 61.4 s upload prints as 1
                    // second.
                    string txtToWrite = $"Uploading {mb.ToString()} MB File Speed Test\nDate & Time: {(DateTime.Now).ToString()}\nDuration: {(sw.Elapsed.Seconds).ToString()} Seconds\nSpeed: {speed} Kbps\nFile Location: {chunkDirectory}{chunkText}\n\n";
                    Utility.ContinueWriteToFile("SpeedTest-Push-Verification-Video", txtToWrite, "txt");

                    exLog.ExtraInformation += txtToWrite;

                    Utility.LogWriter(methodName, 1, exLog);
                }
            }
            catch (Exception ex)
            {
                // A null StackTrace is replaced with an empty string so the log record always
                // carries a non-null value.
                exLog.Message = ex.Message;
                exLog.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                Utility.LogWriter(methodName, 0, exLog);
            }
        }
        /// <summary>
        /// Relays pending company-creation requests: it fetches them from the central server,
        /// registers them through the local API, and reports the local results back to the central
        /// server. Exceptions are logged with details from Utility.ProcessExceptionDetails.
        /// </summary>
        protected void CompanyCreationRequest()
        {
            string methodName = "CompanyCreationRequest";
            ExceptionVM exLog = new ExceptionVM();
            try
            {
                Utility.LogWriter(methodName, 3, exLog);

                var newCompanyList = new List<CompanyCreationRequestVM>();

                //Download Request
                using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    // The service's identification GUID selects which pending requests the central
                    // server returns.
                    string apiURL = centralServerUrl + "/Api/Action/GetCompanyCreationRequest?sID=" + identification.GUID;
                    string response = wc.DownloadString(apiURL);
                    newCompanyList = JsonConvert.DeserializeObject<List<CompanyCreationRequestVM>>(response);

                    exLog.ExtraInformation = "API: " + apiURL + "\n";
                    exLog.ExtraInformation = exLog.ExtraInformation + "CompanyCreationRequestResponse: " + response + "\n";
                }
                Utility.LogWriter(methodName, 3, exLog);
                // An empty list from the central server skips both POST calls, so the method then
                // only writes its final log entry.
                if (newCompanyList.Count() > 0)
                {
                    var table = new List<CompanyCreationRequestVM>();
                    //Post Request
                    using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                        wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                        wc.Encoding = Encoding.UTF8;
                        // The whole downloaded list is sent in one request, and the local
                        // endpoint's reply is parsed as the same request type for the update call.
                        string apiURL = localUrl + "/api/action/superBugMassRegisterNewCompany";
                        string response = wc.UploadString(apiURL, "POST", Utility.Serialize(newCompanyList));
                        table = JsonConvert.DeserializeObject<List<CompanyCreationRequestVM>>(response);

                        // ExtraInformation is reassigned rather than appended at each stage, so
                        // every log entry shows only the most recent API call and response.
                        exLog.ExtraInformation = "API: " + apiURL + "\n";
                        exLog.ExtraInformation = exLog.ExtraInformation + "Company Creation Response: " + response + "\n";
                        Utility.LogWriter(methodName, 3, exLog);

                        // The central server is updated only when the local endpoint returns at
                        // least one record; the same WebClient, headers and encoding are reused
                        // for this second POST.
                        if (table.Count() > 0)
                        {
                            wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                            wc.Encoding = Encoding.UTF8;
                            string updateApiURL = centralServerUrl + "/api/action/UpdateListOfCompanyCreationRequest";
                            string updateResponse = wc.UploadString(updateApiURL, "POST", Utility.Serialize(table));

                            exLog.ExtraInformation = "API: " + updateApiURL + "\n";
                            exLog.ExtraInformation = exLog.ExtraInformation + "Update Status Code: " + updateResponse + "\n";
                        }
                    }
                }

                Utility.LogWriter(methodName, 1, exLog);
            }
            catch (Exception ex)
            {
                exLog.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(methodName, 0, exLog);
            }
        }
        /// <summary>
        /// Follows the same three-step relay as CompanyCreationRequest, but it pulls
        /// resend-verification requests and posts them to the local ResendVerifyMail endpoint.
        /// </summary>
        protected void ResendVerificationEmail()
        {
            string methodName = "ResendVerificationEmail";
            ExceptionVM exLog = new ExceptionVM();
            try
            {
                Utility.LogWriter(methodName, 3, exLog);

                var newCompanyList = new List<CompanyCreationRequestVM>();

                //Download Request
                using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    // The service GUID again scopes which pending resend requests are returned.
                    string apiURL = centralServerUrl + "/Api/Action/GetResendVerificationEmailRequest?sID=" + identification.GUID;
                    string response = wc.DownloadString(apiURL);
                    newCompanyList = JsonConvert.DeserializeObject<List<CompanyCreationRequestVM>>(response);

                    exLog.ExtraInformation = "API: " + apiURL + "\n";
                    exLog.ExtraInformation = exLog.ExtraInformation + "Response: " + response + "\n";
                }
                Utility.LogWriter(methodName, 3, exLog);
                if (newCompanyList.Count() > 0)
                {
                    var table = new List<CompanyCreationRequestVM>();
                    //Post Request
                    using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                        wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                        wc.Encoding = Encoding.UTF8;
                        // The local endpoint receives the full downloaded list, and its reply
                        // decides whether the central server is updated.
                        string apiURL = localUrl + "/api/action/ResendVerifyMail";
                        string response = wc.UploadString(apiURL, "POST", Utility.Serialize(newCompanyList));
                        table = JsonConvert.DeserializeObject<List<CompanyCreationRequestVM>>(response);

                        exLog.ExtraInformation = "API: " + apiURL + "\n";
                        exLog.ExtraInformation = exLog.ExtraInformation + "Response: " + response + "\n";

                        Utility.LogWriter(methodName, 3, exLog);

                        if (table.Count() > 0)
                        {
                            wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                            wc.Encoding = Encoding.UTF8;
                            // Results go to the same central update endpoint that
                            // CompanyCreationRequest uses, in the same list shape.
                            string updateApiURL = centralServerUrl + "/api/action/UpdateListOfCompanyCreationRequest";
                            string updateResponse = wc.UploadString(updateApiURL, "POST", Utility.Serialize(table));

                            exLog.ExtraInformation = "API: " + updateApiURL + "\n";
                            exLog.ExtraInformation = exLog.ExtraInformation + "Update Status Code: " + updateResponse + "\n";

                        }
                    }
                }

                Utility.LogWriter(methodName, 1, exLog);
            }
            catch (Exception ex)
            {
                exLog.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(methodName, 0, exLog);
            }
        }

        /// <summary>
        /// Uploads SplitChunkFile.SourceFilePath to the central server in segments and returns true
        /// only when the server reports the merge as SUCCESS. A missing or empty source, a split
        /// failure, an upload error or an exception all return false.
        /// </summary>
        private bool ChunkUploadFile(SplitChunkFileVM SplitChunkFile)
        {
            string methodName = "Chunk-Upload-File-" + SplitChunkFile.FolderName;
            bool result = false;
            ExceptionVM exLog = new ExceptionVM
            {
                Message = "",
                StackTrace = "",
                ExtraInformation = ""
            };
            // Chunks and the progress text file share a per-upload folder named by FolderName
            // under the shared temp chunk directory.
            string chunkPath = Utility.SBTmpChunkDirectory + SplitChunkFile.FolderName + "\\";
            // The progress file is named after Type when UseMethodAsChunkTextFileName is set,
            // otherwise after the source file name without its extension. The WriteToFile calls
            // below use the same naming choice so reads and writes hit one file.
            string chunkTextPath = SplitChunkFile.UseMethodAsChunkTextFileName ? chunkPath + SplitChunkFile.Type.Trim() + ".txt" : chunkPath + Path.GetFileNameWithoutExtension(SplitChunkFile.SourceFilePath) + ".txt";
            try
            {
                exLog.ExtraInformation = "Central Server URL = " + centralServerUrl;
                Utility.LogWriter(methodName, 3, exLog);

                //Check if parameter found
                if (File.Exists(SplitChunkFile.SourceFilePath))
                {
                    long file_length = new System.IO.FileInfo(SplitChunkFile.SourceFilePath).Length;
                    // A zero-length source skips all upload work and is logged at level 1, the
                    // same level as the missing-file case below.
                    if (file_length > 0)
                    {
                        string ApiSplitChunkUrl;
                        string SplitChunkJsonResult;

                        // An existing progress file means an earlier run already split the file,
                        // so the split request is skipped and the upload resumes from the saved
                        // state.
                        if (File.Exists(chunkTextPath))
                        {
                            exLog.ExtraInformation = exLog.ExtraInformation + "File Exist: " + chunkTextPath + "\n";
                        }
                        else
                        {
                            exLog.ExtraInformation = exLog.ExtraInformation + "File Not Exist: " + chunkTextPath + "\n";
                            using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                            {
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                                ApiSplitChunkUrl = localUrl + "Api/Action/SplitFileToChunk";
                                wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                                wc.Encoding = Encoding.UTF8;
                                // The local API does the splitting and returns the same model with
                                // Result filled in, which replaces SplitChunkFile for the rest of
                                // the method.
                                SplitChunkJsonResult = wc.UploadString(new Uri(ApiSplitChunkUrl), "POST", Newtonsoft.Json.JsonConvert.SerializeObject(SplitChunkFile));
                                SplitChunkFile = Newtonsoft.Json.JsonConvert.DeserializeObject<SplitChunkFileVM>(SplitChunkJsonResult);
                                wc.Dispose();
                            }
                        }


                        exLog.ExtraInformation += Utility.ConvertModelToString(SplitChunkFile, false);
                        Utility.LogWriter(methodName, 3, exLog);

                        // Upload proceeds if the split just succeeded or a progress file exists
                        // from an earlier run. Otherwise the Result value chooses which failure
                        // message is logged.
                        if (SplitChunkFile.Result == "SUCCESS" || File.Exists(chunkTextPath))
                        {
                            string txtRead = File.ReadAllText(chunkTextPath);
                            exLog.ExtraInformation += "File Name = " + chunkTextPath + "\nChunk Text File Content = " + Utility.ConvertModelToString(txtRead, false);
                            if (!String.IsNullOrEmpty(txtRead))
                            {
                                // A progress file that deserializes to null falls back to a
                                // default model, so the loop below then runs only as far as its
                                // default indexes allow.
                                var fileUploadParamList = (Newtonsoft.Json.JsonConvert.DeserializeObject<FileUploadAPIViewModel>(txtRead) == null) ? new FileUploadAPIViewModel() : Newtonsoft.Json.JsonConvert.DeserializeObject<FileUploadAPIViewModel>(txtRead);
                                string fileName = Path.GetFileName(SplitChunkFile.SourceFilePath);
                                string fileNameStrip = fileName;
                                // Stripping underscores matters for cleanup later: chunk names are
                                // "<prefix>_<media_token>_<index>.chunk", and the delete pattern
                                // is found by splitting the path on '_'. For example, "cam_01.mp4"
                                // becomes "cam01mp4".
                                fileNameStrip = fileNameStrip.Replace("=", "").Replace("+", "").Replace("_", "").Replace("/", "").Replace(".", "");

                                // The loop runs while segments remain, or when a saved FINALIZE
                                // state means every chunk was uploaded but the merge has not yet
                                // completed.
                                while (fileUploadParamList.segment_index < fileUploadParamList.total_segment_index || fileUploadParamList.command == "FINALIZE")
                                {
                                    // Starts at the enum's zero value, which matches none of the
                                    // status checks below. In the FINALIZE case, where no upload
                                    // happens, only the command test lets control reach the merge
                                    // branch.
                                    var httpStatusCodeFlag = new HttpStatusCode();
                                    if (fileUploadParamList.command != "FINALIZE")
                                    {
                                        Utility.LogWriter(methodName, 3, exLog);
                                        // The index is advanced before the upload, so the stored
                                        // segment_index is always the number of the last chunk
                                        // sent; a saved state of 3 resumes by uploading chunk 4.
                                        fileUploadParamList.segment_index++;
                                        string chunkFileName = "";
                                        // Chunks named with a serial use it in place of the
                                        // stripped file name; the split step must have produced
                                        // files under the same name.
                                        if (string.IsNullOrEmpty(fileUploadParamList.serial))
                                        {
                                            chunkFileName = fileNameStrip + "_" + fileUploadParamList.media_token + "_" + fileUploadParamList.segment_index + ".chunk";
                                        }
                                        else
                                        {
                                            chunkFileName = fileUploadParamList.serial + "_" + fileUploadParamList.media_token + "_" + fileUploadParamList.segment_index + ".chunk";
                                        }
                                        string uploadChunkFilePath = chunkPath + chunkFileName;
                                        // The chunk's MD5 travels in the query string so the
                                        // server can check each segment, with the upload type
                                        // passed as Method.
                                        string fileMD5Client = MD5Generator(uploadChunkFilePath);

                                        string command = (fileUploadParamList.segment_index == fileUploadParamList.total_segment_index) ? "FINALIZE" : "APPEND";

                                        string apiUploadChunkUrl = centralServerUrl + "Api/Action/UploadChunkFile?MD5=" + fileMD5Client + "&Method=" + fileUploadParamList.type;


                                        // Each chunk is posted as multipart form data whose form
                                        // field name is the chunk file name, using
                                        // Service1.WebClientTimeout rather than the timeout field
                                        // used by the WebClient calls.
                                        var client = new RestSharp.RestClient(apiUploadChunkUrl);
                                        var request = new RestSharp.RestRequest(RestSharp.Method.POST);
                                        request.AlwaysMultipartFormData = true;
                                        request.Timeout = Service1.WebClientTimeout;
                                        request.AddHeader("Content-Type", "multipart/form-data");
                                        request.AddFile(chunkFileName, uploadChunkFilePath);

                                        RestSharp.IRestResponse ApiResponse = client.Execute(request);
                                        httpStatusCodeFlag = ApiResponse.StatusCode;
                                    }

                                    // On a 200 response the updated state is written back to the
                                    // progress file before the next pass, so a crash between
                                    // chunks loses at most the segment in flight.
                                    if (httpStatusCodeFlag == HttpStatusCode.OK || fileUploadParamList.command == "FINALIZE")
                                    {
                                        string chunkFileName = "";
                                        if (string.IsNullOrEmpty(fileUploadParamList.serial))
                                        {
                                            chunkFileName = fileNameStrip + "_" + fileUploadParamList.media_token + "_" + fileUploadParamList.segment_index + ".chunk";
                                        }
                                        else
                                        {
                                            chunkFileName = fileUploadParamList.serial + "_" + fileUploadParamList.media_token + "_" + fileUploadParamList.segment_index + ".chunk";
                                        }
                                        string uploadChunkFilePath = chunkPath + chunkFileName;
                                        exLog.ExtraInformation = exLog.ExtraInformation + "Chunk File Name = " + chunkFileName;
                                        // With segments still remaining, the saved command is
                                        // APPEND, and the loop condition sends control to the next
                                        // chunk.
                                        if (fileUploadParamList.segment_index < fileUploadParamList.total_segment_index)
                                        {
                                            exLog.ExtraInformation += "Segment Index is lesser";
                                            fileUploadParamList.command = "APPEND";
                                            if (SplitChunkFile.UseMethodAsChunkTextFileName)
                                            {
                                                Utility.WriteToFile(SplitChunkFile.Type, Utility.ConvertModelToString(fileUploadParamList, false), "txt", chunkPath);
                                            }
                                            else
                                            {
                                                Utility.WriteToFile(Path.GetFileNameWithoutExtension(SplitChunkFile.SourceFilePath), Utility.ConvertModelToString(fileUploadParamList, false), "txt", chunkPath);
                                            }

                                        }
                                        else if (fileUploadParamList.segment_index == fileUploadParamList.total_segment_index)
                                        {
                                            // After the last chunk the state is saved as FINALIZE
                                            // before the merge call, so if the merge throws or
                                            // fails, a later run goes straight to the merge
                                            // without uploading chunks again.
                                            exLog.ExtraInformation += "Segment Index is equal";
                                            fileUploadParamList.command = "FINALIZE";
                                            if (SplitChunkFile.UseMethodAsChunkTextFileName)
                                            {
                                                Utility.WriteToFile(SplitChunkFile.Type, Utility.ConvertModelToString(fileUploadParamList, false), "txt", chunkPath);
                                            }
                                            else
                                            {
                                                Utility.WriteToFile(Path.GetFileNameWithoutExtension(SplitChunkFile.SourceFilePath), Utility.ConvertModelToString(fileUploadParamList, false), "txt", chunkPath);
                                            }

                                            using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                                            {
                                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                                                // The merge URL carries the MD5 of the whole source
                                                // file along with Type and the server GUID, so the
                                                // server can check the reassembled file.
                                                string fileMD5Server = MD5Generator(SplitChunkFile.SourceFilePath);
                                                string MergeChunkUrl = centralServerUrl + "Api/Action/MergeChunkFile?FileMD5=" + fileMD5Server + "&Type=" + SplitChunkFile.Type + "&sID=" + SplitChunkFile.ServerGUID;
                                                exLog.ExtraInformation += MergeChunkUrl;
                                                wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                                                wc.Encoding = Encoding.UTF8;
                                                // overwrite fileUploadParamList - START
                                                string JsonResult = wc.UploadString(new Uri(MergeChunkUrl), "POST", new JavaScriptSerializer().Serialize(fileUploadParamList).ToString());
                                                // The merge reply replaces the local state. The loop
                                                // then stops unless the returned object still has
                                                // segments below the total or a FINALIZE command.
                                                fileUploadParamList = Newtonsoft.Json.JsonConvert.DeserializeObject<FileUploadAPIViewModel>(JsonResult);
                                                wc.Dispose();
                                                // overwrite fileUploadParamList - END
                                            }
                                            // Only a SUCCESS command from the merge sets result to
                                            // true and removes the local chunk files.
                                            if (fileUploadParamList.command == "SUCCESS")
                                            {
                                                //Delete chunk files in tmp folder after merged
                                                exLog.ExtraInformation += "Merge Completed: " + fileUploadParamList.file_name + fileUploadParamList.media_type + "\n";
                                                // Splitting the chunk path on '_' and keeping the
                                                // first two parts gives
                                                // "<folder><prefix>_<media_token>". Its file name
                                                // plus "*" matches every chunk of this upload. This
                                                // relies on the part of the path before the prefix
                                                // containing no underscore.
                                                string[] fileNameArray = uploadChunkFilePath.Split('_');
                                                string chunkFile = fileNameArray[0] + "_" + fileNameArray[1];
                                                string filesToDelete = Path.GetFileName(chunkFile) + "*";
                                                string[] filesToDeleteArray = Directory.GetFiles(Path.GetDirectoryName(chunkPath), filesToDelete);
                                                exLog.ExtraInformation = exLog.ExtraInformation + "Files List to delete = " + Utility.ConvertModelToString(filesToDeleteArray, false);
                                                exLog.ExtraInformation = exLog.ExtraInformation + "\nChunk Text File to delete = " + chunkTextPath;
                                                foreach (var clearTxt in filesToDeleteArray)
                                                {
                                                    Utility.DeleteFileIfExists(clearTxt);
                                                }
                                                //clear remaining text file
                                                string[] checkRemainingFileArray = Directory.GetFiles(Path.GetDirectoryName(chunkPath), filesToDelete);
                                                // The progress file is deleted only once no matching
                                                // chunk remains, so a partial delete leaves the
                                                // resume state in place.
                                                if (checkRemainingFileArray.Length == 0)
                                                {
                                                    Utility.DeleteFileIfExists(chunkTextPath);
                                                }

                                                Utility.LogWriter(methodName, 1, exLog);
                                                result = true;
                                            }
                                            else
                                            {
                                                exLog.ExtraInformation += "Merge Failed: " + fileUploadParamList.file_name + fileUploadParamList.media_type + "\n";
                                                Utility.LogWriter(methodName, 0, exLog);
                                            }
                                        }
                                        else
                                        {
                                            // An index past the total is stored as UNKNOWN, which
                                            // ends the loop because neither loop condition then
                                            // holds.
                                            fileUploadParamList.command = "UNKNOWN";
                                            if (SplitChunkFile.UseMethodAsChunkTextFileName)
                                            {
                                                Utility.WriteToFile(SplitChunkFile.Type, Utility.ConvertModelToString(fileUploadParamList, false), "txt", chunkPath);
                                            }
                                            else
                                            {
                                                Utility.WriteToFile(Path.GetFileNameWithoutExtension(SplitChunkFile.SourceFilePath), Utility.ConvertModelToString(fileUploadParamList, false), "txt", chunkPath);
                                            }

                                        }
                                    }
                                    else if (httpStatusCodeFlag == HttpStatusCode.BadRequest)
                                    {
                                        // Rolling the index back keeps the in-memory state aligned
                                        // with the progress file, which still holds the last
                                        // successful segment, so the next call retries this chunk.
                                        fileUploadParamList.segment_index--;
                                        exLog.ExtraInformation += "No file uploaded.\n";
                                        break;
                                    }
                                    else if (httpStatusCodeFlag == HttpStatusCode.InternalServerError)
                                    {
                                        // A server error is handled like a bad request: the index
                                        // is undone and the loop exits, with no progress file
                                        // write.
                                        fileUploadParamList.segment_index--;
                                        exLog.ExtraInformation += "Catch Exception hit in RCCP Upload Chunk.\n";
                                        break;
                                    }
                                    else
                                    {
                                        // Any other status, including the zero value returned when
                                        // no response arrived, also undoes the index and ends this
                                        // attempt.
                                        fileUploadParamList.segment_index--;
                                        exLog.ExtraInformation += "No status code found for Upload Chunk.\n";
                                        break;
                                    }

                                }
                            }
                            else
                            {
                                // An empty progress file aborts the upload without deleting it, so
                                // every later call fails in the same way until the file is
                                // removed.
                                exLog.ExtraInformation += "Chunk Text File no content. \n";
                                Utility.LogWriter(methodName, 0, exLog);
                            }
                        }
                        else if (SplitChunkFile.Result == "FAILED")
                        {
                            // A FAILED split with no progress file means the local API could not
                            // produce chunks.
                            exLog.ExtraInformation += "Failed in Split File Catch Exception\n";
                            Utility.LogWriter(methodName, 0, exLog);
                        }
                        else
                        {
                            // Any other split result, such as null from an unreadable reply, is
                            // logged together with whether the progress file exists.
                            exLog.ExtraInformation = exLog.ExtraInformation + "Split Chunk File Result: " + SplitChunkFile.Result+ " \nChunk Text File Exist: "+ File.Exists(chunkTextPath) + "\n";
                            Utility.LogWriter(methodName, 0, exLog);
                        }

                    }
                    else
                    {
                        exLog.ExtraInformation = exLog.ExtraInformation + "File length = " + file_length.ToString() + ". File might be corrupted.";
                        Utility.LogWriter(methodName, 1, exLog);
                    }

                }
                else
                {
                    exLog.ExtraInformation = exLog.ExtraInformation + "Source File not found. " + SplitChunkFile.SourceFilePath;
                    Utility.LogWriter(methodName, 1, exLog);
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the HTTP calls, MD5 hashing or file access end the upload with
                // result still false; saved progress is kept for the next attempt.
                exLog.Message = ex.Message;
                exLog.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                Utility.LogWriter(methodName, 0, exLog);
            }
            return result;
        }
        /// <summary>
        /// Writes a log entry, downloads a fixed template page into SBLogDir as app_offline.html,
        /// then logs again.
        /// </summary>
        private void TestModuleList()
        {
            ExceptionVM exLog = new ExceptionVM
            {
                ExtraInformation = ""
            };

            exLog.ExtraInformation += "Test\n";
            Utility.LogWriter("test", 3, exLog);

            DownloadFileFromURL("http://transfer.example/Template/app_offline.html", SBLogDir + "app_offline.html", false, false, "");

            exLog.ExtraInformation += "Test\n";
            Utility.LogWriter("test", 1, exLog);

        }
        /// <summary>
        /// Static method that fetches the module-updater config from the local API and, only when
        /// this machine's site IP matches the configured trigger address, asks each listed server
        /// to run its module updater. It logs through NewLogWriter rather than LogWriter.
        /// </summary>
        public static void TriggerModuleUpdaterToRun()
        {
            string methodName = "Trigger-ModuleUpdater-Run";
            ExceptionVM exLog = new ExceptionVM
            {
                Message = "",
                StackTrace = "",
                ExtraInformation = ""
            };

            try
            {
                exLog.ExtraInformation += "Start ModuleUpdater: \n";
                Utility.NewLogWriter(methodName, 3, exLog);

                ModuleUpdaterConfigVM moduleUpdaterConfig = null;
                
                using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = Encoding.UTF8;
                    string apiURL = localUrl + "/Api/Action/GetModuleUpdaterConfig";
                    string response = wc.DownloadString(apiURL);
                    // When the reply deserializes to null, the server check is skipped and only
                    // the final log entry is written.
                    moduleUpdaterConfig = response != null ? JsonConvert.DeserializeObject<ModuleUpdaterConfigVM>(response) : null;
                }

                if(moduleUpdaterConfig != null)
                {
                    exLog.ExtraInformation += "Config exist. \n";
                    // The comparison is an exact string match against
                    // Utility.GetRetailCamModuleSiteIPAddress, so any difference in address format
                    // counts as not being the trigger server.
                    if (moduleUpdaterConfig.TriggerModuleUpdaterServerAddress == Utility.GetRetailCamModuleSiteIPAddress())
                    {
                        moduleUpdaterConfig.ToTriggerModuleUpdaterURL.ForEach(x =>
                        {
                            string URL = x.IsSecure ? "https://" : "http://";
                            URL += x.ServerAddress;
                            URL = (x.PortNumber == 80 || x.PortNumber == 443) ? URL + "/" : URL + ":" + x.PortNumber + "/";
                            string apiURL = URL + "/Api/Action/ModuleUpdater";
                            using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout })
                            {
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                                wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                                wc.Encoding = Encoding.UTF8;
                                // DownloadStringAsync starts the request and returns at once, so
                                // the log line below records only that a call was issued, not its
                                // result.
                                wc.DownloadStringAsync(new Uri(apiURL));
                            }
                            exLog.ExtraInformation += "Call to " + apiURL + "\n";
                        });
                    }
                    else
                    {
                        exLog.ExtraInformation += "this server is not trigger Module Updater Server. Trigger Server is" + moduleUpdaterConfig.TriggerModuleUpdaterServerAddress + "\n";
                    }
                }

                // This success line is logged even when the config was null or this server was not
                // the trigger server.
                exLog.ExtraInformation += "ModuleUpdater run successfully.\n";
                Utility.NewLogWriter(methodName, 1, exLog);
            }
            catch (Exception ex)
            {
                exLog.Message = ex.Message;
                exLog.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                Utility.NewLogWriter(methodName, 3, exLog);
            }
        }
        #region Auto Generated Code

        /// <summary>
        /// Standard component cleanup: the designer container is disposed only on an explicit
        /// Dispose call, then the ServiceBase cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "QuadeVia";
        }

        #endregion
    }
}
