/*
 * Runs the service's background jobs that move data between the local database, a local web API at
 * localUrl and a central server at centralServerUrl: verification report settings and PDFs,
 * verification statuses and thumbnails, video conversions, the branch list, IT settings and
 * counter health checks. Every method builds its own WebClientWithTimeouts, sets
 * ServicePointManager.SecurityProtocol before calling out, and wraps its work in a try/catch that
 * writes to Utility.LogWriter. GetVerificationReports fetches settings from the central server,
 * saves them locally, generates each report PDF and posts it to an accuracy endpoint.
 * PushVerificationReports later uploads PDFs for rows with SBStatus 1 and sets them to 2. The
 * methods share only class fields such as RCCPPATH, timeout, connectionString and the two base
 * URLs.
 */
namespace QuadeVia
{
    using QuadeVia.Service;
    using QuadeVia.ViewModel;
    using Ionic.Zip;
    using Microsoft.CSharp.RuntimeBinder;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading;
    using System.Data.SqlClient;
    using QuadeVia.VariableExtension;
    using System.Net.Mail;
    using System.CodeDom.Compiler;
    using Microsoft.Win32;

    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Reads every camera and every row of FFVerificationStudyReports. When at least one camera
        /// exists, it posts the camera serials to the central GetVerificationReportSettingSB
        /// endpoint and gets back settings carrying a Serial. For each setting it saves the setting
        /// through the local SaveReportSB endpoint, asks the local GeneratePDFSB endpoint to write
        /// the report PDF, and posts the PDF bytes keyed by SBKey to AccuracyTuningCompleteModule.
        /// Each of those three steps has its own try/catch, so a failed step is logged and the next
        /// step still runs.
        /// </summary>
        protected void GetVerificationReports()
        {
            var MethodName = "GetVerificationReports";
            var shortLog = new ExceptionVM();
            try
            {
                Utility.LogWriter(MethodName, 3, shortLog);
                List<CameraVM> cameraRecords = new List<CameraVM>();
                List<VerificationReport> verificationReportRecords = new List<VerificationReport>();
                // Replaced only when the central settings call returns and deserializes without
                // throwing.
                VerificationReportSettingResponse response = new VerificationReportSettingResponse();
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    // Neither query is filtered. The camera list supplies the serials sent out and
                    // the serial-to-ID lookup; the report list is matched to settings by
                    // FFCameraID.
                    SqlCommand soldFFCameraCommand = new SqlCommand("SELECT ID, Serial FROM FFCameras", connection);
                    SqlCommand soldVerificationReportCommand = new SqlCommand("SELECT ID, FFCameraID, FileName, SBKey FROM FFVerificationStudyReports", connection);

                    // The timeout is set on each command separately, so the second command below
                    // needs its own assignment.
                    soldFFCameraCommand.CommandTimeout = Service1.SQLCommandTimeout;

                    using (SqlDataReader reader = soldFFCameraCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            CameraVM camera = new CameraVM();
                            // Ordinals follow the SELECT list: 0 is ID, read as Int64, and 1 is
                            // Serial. A NULL Serial makes GetString throw, which ends the method
                            // in the outer catch.
                            camera.ID = reader.GetInt64(0);
                            camera.Serial = reader.GetString(1);
                            cameraRecords.Add(camera);
                        }
                    }

                    soldVerificationReportCommand.CommandTimeout = Service1.SQLCommandTimeout;

                    using (SqlDataReader reader = soldVerificationReportCommand.ExecuteReader())
                    {
                        VerificationReport report = new VerificationReport();
                        Utility.DataObjectMapper<VerificationReport> mapper = new Utility.DataObjectMapper<VerificationReport>();

                        // Maps every row of the reader into a VerificationReport and replaces the
                        // empty list created above.
                        verificationReportRecords = mapper.MapResultsToObjectList(reader);
                    }
                    // Releases the connection before the HTTP calls start, so no database
                    // connection is held during network waits.
                    connection.Close();
                }

                // With no cameras, nothing is sent anywhere and only the success entry is logged.
                if(cameraRecords.Count() > 0)
                {
                    using (var client = new WebClientWithTimeouts { Timeout = timeout } )
                    {
                        // This property is process-wide, so allowing TLS 1.0, 1.1 and 1.2 here
                        // also affects every later connection made by the service.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        var innerLog = new ExceptionVM();

                        try
                        {
                            var url = centralServerUrl + "api/Action/GetVerificationReportSettingSB?trigger=superbug";
                            client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                            client.Encoding = System.Text.Encoding.UTF8;

                            // The body is a JSON array of serial strings; for example, cameras
                            // with serials A1 and B2 give ["A1","B2"].
                            var data = JsonConvert.SerializeObject(cameraRecords.Select(s => s.Serial).ToList());

                            // innerLog keeps growing, so the entry written after the call holds
                            // both the serial list and the response.
                            innerLog.Message += ("Camera serial list for GetVerificationReportSettingSB:\n" + Utility.ConvertModelToString(data));
                            Utility.LogWriter(MethodName + "-GetVerificationReportSettingSB", 3, innerLog);

                            // UploadString with no method argument sends a POST and blocks until
                            // the reply arrives or the client timeout expires.
                            var resultjson = client.UploadString(url, data);

                            response = JsonConvert.DeserializeObject<VerificationReportSettingResponse>(resultjson);

                            innerLog.Message += ("\n\nGetVerificationReportSettingSB response:\n" + Utility.ConvertModelToString(response));
                            Utility.LogWriter(MethodName + "-GetVerificationReportSettingSB", 1, innerLog);
                        }
                        catch (Exception ex)
                        {
                            innerLog.Message += ex.GetExceptionDetails();
                            Utility.LogWriter(MethodName + "-GetVerificationReportSettingSB", 0, innerLog);
                        }
                    }

                    // Each setting gets its own client and its own logs, so a failure for one
                    // camera leaves the others to run.
                    foreach (var setting in response.result)
                    {
                        using (var client = new WebClientWithTimeouts { Timeout = timeout })
                        {
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            var innerLog = new ExceptionVM();
                            var url = localUrl + "api/Action/SaveReportSB?trigger=superbug";

                            client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                            client.Encoding = System.Text.Encoding.UTF8;

                            // Links the setting back to the local camera by serial. The resulting
                            // ID is sent to SaveReportSB and also used to find the report row
                            // below. This line sits outside the inner try blocks, so a serial with
                            // no local camera ends the whole loop in the outer catch.
                            setting.CameraId = cameraRecords.Find(w => w.Serial == setting.Serial).ID;

                            try
                            {
                                innerLog.Message += "SaveReportSBURL: " + url + "\n";
                                innerLog.Message += Utility.ConvertModelToString(setting);
                                Utility.LogWriter("GetVerificationReports-SaveReportSB", 3, innerLog);
                                // The setting is sent as JSON including the CameraId just set; the
                                // reply is not read.
                                var result = client.UploadString(url, JsonConvert.SerializeObject(setting));
                                Utility.LogWriter("GetVerificationReports-SaveReportSB", 1, innerLog);
                            }
                            catch (Exception ex)
                            {
                                innerLog.Message += ex.GetExceptionDetails();
                                Utility.LogWriter("GetVerificationReports-SaveReportSB", 0, innerLog);
                            }

                            // Find returns the first row whose FFCameraID matches, so when a
                            // camera has several reports only one is processed here.
                            var report = verificationReportRecords.Find(f => f.FFCameraID == setting.CameraId);
                            // Assigned only inside the PDF step. If that step throws before the
                            // assignment, the read in the accuracy step fails and is logged by
                            // that step's own catch.
                            var uploadPath = "";

                            var generatePDFInnerLog = new ExceptionVM();

                            try
                            {
                                Utility.LogWriter("GetVerificationReports-GeneratePDFSB", 3, generatePDFInnerLog);
                                // The path has no extension; the generated file is expected at
                                // this path plus .pdf. For example, FileName R1 gives PDFReport\R1
                                // under RCCPPATH and an upload path ending in PDFReport\R1.pdf.
                                var reportFullPath = RCCPPATH + @"Fensatix\PDFReport\" + report.FileName;
                                var generatePDFUrl = localUrl + "api/Action/GeneratePDFSB?id=" + report.ID.ToString() + "&path=" + reportFullPath;
                                uploadPath = reportFullPath + ".pdf";

                                generatePDFInnerLog.Message += "uploadPath: " + JsonConvert.SerializeObject(reportFullPath);

                                // DownloadString blocks until the local API answers, so the PDF
                                // should be on disk before the accuracy step reads it; the
                                // response body is not used.
                                var generatePDFResponse = client.DownloadString(generatePDFUrl);

                                Utility.LogWriter("GetVerificationReports-GeneratePDFSB", 1, generatePDFInnerLog);
                            }
                            catch(Exception ex)
                            {
                                generatePDFInnerLog.Message += ex.GetExceptionDetails();
                                Utility.LogWriter("GetVerificationReports-GeneratePDFSB", 0, generatePDFInnerLog);
                            }

                            var accuracyInnerLog = new ExceptionVM();
                            try
                            {
                                var accuracyUrl = localUrl + "api/Action/AccuracyTuningCompleteModule";

                                // Creates an empty, typed list of an anonymous type with a Guid
                                // Key and a byte[] Value, so the entry below can be added to it.
                                // The Select never runs because its source is empty.
                                var archives = Enumerable.Empty<object>().Select(r => new { Key = new Guid(), Value = new byte[] { } }).ToList();
                                // Json.NET writes the byte array as a base64 string, so the
                                // payload looks like [{"Key":"<guid>","Value":"<base64>"}].
                                archives.Add(new { Key = report.SBKey, Value = System.IO.File.ReadAllBytes(uploadPath) });

                                var archivesJson = JsonConvert.SerializeObject(archives);

                                // Posts to the local API here, whereas PushVerificationReports
                                // posts the same payload shape to the central server.
                                client.UploadString(accuracyUrl, archivesJson);

                                Utility.LogWriter("GetVerificationReports-AccuracyTuningCompleteModule", 1, accuracyInnerLog);
                            }
                            catch (Exception ex)
                            {
                                accuracyInnerLog.Message += ex.GetExceptionDetails();
                                Utility.LogWriter("GetVerificationReports-AccuracyTuningCompleteModule", 0, accuracyInnerLog);
                            }
                        }
                    }
                }

                // Also reached when inner steps failed, because their exceptions are caught and
                // logged inside the loop.
                Utility.LogWriter(MethodName, 1, shortLog);
            }
            catch (Exception ex)
            {
                shortLog.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(MethodName, 0, shortLog);
            }
        }

        /// <summary>
        /// Starts an asynchronous download of verification statuses from the local
        /// GetVerificationStatuses endpoint, then returns. The completion handler forwards the
        /// whole list to the central InsertCameraVerificationStatuses endpoint and uploads a
        /// thumbnail file for each status that is still Verifying. Because the method returns
        /// before the handler runs, the success entry at the end of the method does not mean the
        /// push happened. One ExceptionVM is shared by the method and the handler, so each log
        /// entry carries whatever Message and StackTrace were last written to it.
        /// </summary>
        protected void PushVerificationStatus()
        {
            VerificationStatusResponse statuses = new VerificationStatusResponse();

            ExceptionVM ex = new ExceptionVM();
            // All three fields start as empty strings rather than null, so the first log entries
            // carry no stale text.
            ex.Message = "";
            ex.StackTrace = "";
            ex.ExtraInformation = "";
            try
            {
                Utility.LogWriter("Verification-push-verification-status", 3, ex);

                using (WebClientWithTimeouts wc = new WebClientWithTimeouts { Timeout = timeout } )
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = Encoding.UTF8;
                    string url = localUrl + "api/Action/GetVerificationStatuses?trigger=superbug";

                    // The handler is attached before the download starts, so the completion event
                    // cannot fire before it is registered.
                    wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler((object sender, DownloadStringCompletedEventArgs serverReturnResult) =>
                    {
                        if (!serverReturnResult.Cancelled && serverReturnResult.Error == null)
                        {
                            // A null Result is treated the same as an empty body and goes to the
                            // empty-response branch.
                            string Result = serverReturnResult.Result != null ? serverReturnResult.Result : "";

                            if (Result != "")
                            {
                                // The list is only forwarded and scanned when it has at least one
                                // entry; an empty list logs nothing further.
                                statuses = JsonConvert.DeserializeObject<VerificationStatusResponse>(Result);
                                if (statuses.result.Count > 0)
                                {
                                    try
                                    {
                                        using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout })
                                        {
                                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                                            string resulturl = centralServerUrl + "api/Action/InsertCameraVerificationStatuses?trigger=superbug";
                                            var data = JsonConvert.SerializeObject(statuses.result);

                                            client.Headers[HttpRequestHeader.ContentType] = "application/json";
                                            client.Encoding = Encoding.UTF8;
                                            // The task returned by UploadStringTaskAsync is not
                                            // awaited, so the post continues after this line, its
                                            // failures do not reach the catch below, and the
                                            // success entry is written as soon as the post has
                                            // started.
                                            client.UploadStringTaskAsync(resulturl, "POST", data);
                                            Utility.LogWriter("Verification-push-verification-status", 1, ex);
                                        }
                                    }
                                    catch(Exception exce)
                                    {
                                        ex.Message = exce.Message;
                                        ex.StackTrace = exce.StackTrace;
                                        Utility.LogWriter("Verification-push-verification-status", 0, ex);
                                    }

                                    // Thumbnails are sent only for statuses equal to
                                    // VerificationStatus.Verifying; the other statuses are covered
                                    // by the bulk post above.
                                    foreach (var status in statuses.result)
                                    {
                                        if (status.VerificationStatus == VerificationStatus.Verifying)
                                        {
                                            try
                                            {
                                                using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout })
                                                {
                                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                                                    // The serial travels in the query string, which is
                                                    // how the central server can link the uploaded
                                                    // thumbnail to a camera.
                                                    string resulturl = centralServerUrl + "api/Action/UploadVerificationThumbnail?serial=" + status.Serial + "&trigger=superbug";

                                                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                                                    wc.Encoding = Encoding.UTF8;

                                                    // WebClient.UploadFile sends the file at
                                                    // ThumbnailPath as a multipart POST and blocks until
                                                    // it finishes; a missing file throws into the
                                                    // per-status catch, and the loop moves on.
                                                    client.UploadFile(resulturl, status.ThumbnailPath);
                                                    Utility.LogWriter("Verification-push-verification-status", 1, ex);
                                                }

                                            }
                                            catch(Exception exce)
                                            {
                                                ex.Message = exce.Message;
                                                ex.StackTrace = exce.StackTrace;
                                                Utility.LogWriter("Verification-push-verification-status", 0, ex);
                                            }
                                            
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ex.ExtraInformation = "GetVerificationStatuses callback empty response";
                                Utility.LogWriter("Verification-push-verification-status", 0, ex);
                            }
                        }
                        else
                        {
                            ex.ExtraInformation = serverReturnResult.Error.ToString();
                            Utility.LogWriter("Verification-push-verification-status", 0, ex);
                        }
                    });

                    // The task is not awaited; the result is handled by the
                    // DownloadStringCompleted handler attached above.
                    wc.DownloadStringTaskAsync(new Uri(url));
                }
                // Logged right after the download starts, before the handler has run.
                Utility.LogWriter("Verification-push-verification-status", 1, ex);
            }
            catch(Exception exceptions)
            {
                ex.Message = exceptions.Message;
                ex.StackTrace = exceptions.StackTrace;
                Utility.LogWriter("Verification-push-verification-status", 0, ex);
            }
        }

        /// <summary>
        /// Uploads generated verification PDFs to the central server. It picks one row per Filename
        /// among reports with SBStatus 1, regenerates a missing PDF through the local GeneratePDFSB
        /// endpoint, and uploads the file when SBKey is not empty. It then sets SBStatus to 2 for
        /// every row with that Filename and posts the PDF bytes to the central
        /// AccuracyTuningCompleteModule. An exception thrown during regeneration or upload is not
        /// caught inside the loop: it ends the loop, is logged once by the outer catch, and the
        /// remaining reports wait for a later run.
        /// </summary>
        protected void PushVerificationReports()
        {
            string MethodName = "PushVerificationReports";
            ExceptionVM ex = new ExceptionVM();
            var allMessages = "";
            try
            {
                Utility.LogWriter(MethodName, 3, ex);

                // The PDF folder must exist before regenerated files are expected to appear in it.
                Utility.CreateMultipleDirectoryIfNotExists(RCCPPATH + @"Fensatix\PDFReport");

                // The subquery keeps the smallest ID per Filename among rows with SBStatus 1, so
                // duplicate rows for one file lead to one upload. For example, IDs 4 and 9 both
                // with Filename R1 yield only ID 4.
                List<VerificationReportVM> result = SQLService.GetListFromRCCPQuery<VerificationReportVM>("select ID, SBKey, Filename from FFVerificationStudyReports where ID in (SELECT min(ID) FROM FFVerificationStudyReports where SBStatus = 1 group by Filename)", null);

                VerificationReportSettingResponse response = new VerificationReportSettingResponse();

                if (result.Count() > 0)
                {
                    ex.Message += "Reports to be pushed: " + Utility.ConvertModelToString(result) + "\n";
                    Utility.LogWriter(MethodName, 3, ex);

                    foreach (var report in result)
                    {
                        var reportFullPath = RCCPPATH + @"Fensatix\PDFReport\" + report.Filename;
                        // SBKey is passed in the query string so the central server can match the
                        // uploaded file to its report.
                        var uploadFullPath = centralServerUrl + "api/Action/UploadVerificationReportSB?key=" + report.SBKey.ToString() + "&trigger=superbug";
                        var accuracyUrl = centralServerUrl + "api/Action/AccuracyTuningCompleteModule";

                        using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout })
                        {
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                            ex.Message += "Get report file: " + reportFullPath + "\n";
                            Utility.LogWriter(MethodName, 3, ex);

                            var checkPath = new ExceptionVM();
                            checkPath.ExtraInformation = reportFullPath;
                            Utility.LogWriter("VerificationUploadPath", 1, checkPath);

                            // Regeneration is attempted only when the .pdf is absent; an existing
                            // file is uploaded as it is.
                            if (!System.IO.File.Exists(reportFullPath + ".pdf"))
                            {
                                ex.Message += "File not found, regenerating: " + reportFullPath + "\n";
                                Utility.LogWriter(MethodName, 3, ex);

                                // Unlike GetVerificationReports, the path sent here already ends
                                // in .pdf.
                                var generatePDFUrl = localUrl + "api/Action/GeneratePDFSB?id=" + report.ID.ToString() + "&path=" + reportFullPath + ".pdf";

                                ex.Message += "GeneratePDFSB URL: " + generatePDFUrl + "\n";
                                Utility.LogWriter(MethodName, 3, ex);

                                // Blocks until the local API replies. The reply is not inspected;
                                // the existence check below decides whether the upload goes ahead.
                                var resultjson = client.DownloadString(generatePDFUrl);
                            }
                        }

                        using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout })
                        {
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                            ex.Message += "UploadVerificationReportSB: " + uploadFullPath + "\n";
                            Utility.LogWriter(MethodName, 3, ex);

                            client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                            client.Encoding = Encoding.UTF8;
                        }

                        var uploadPath = reportFullPath + ".pdf";

                        // If the file is still missing, the report keeps SBStatus 1 and is
                        // selected again on the next run.
                        if (System.IO.File.Exists(uploadPath))
                        {
                            ex.Message += "Trying to call central server URL to push pdf: " + uploadFullPath + "\n";
                            Utility.LogWriter(MethodName, 3, ex);

                            // With an empty key nothing is uploaded and the status is not changed,
                            // so the row is retried on each run.
                            if (report.SBKey != Guid.Empty)
                            {
                                using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout })
                                {
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                                    ex.Message += "Uploading: " + reportFullPath + ".pdf\n";
                                    Utility.LogWriter(MethodName, 3, ex);

                                    // The status update below runs only after UploadFile returns;
                                    // an upload that throws leaves SBStatus at 1.
                                    client.UploadFile(uploadFullPath, reportFullPath + ".pdf");
                                    // Filtering by Filename marks every duplicate row for that
                                    // file, not only the selected ID, so none of them is picked
                                    // again.
                                    var updateQuery = "UPDATE FFVerificationStudyReports SET SBStatus = 2 WHERE Filename = @Filename";

                                    ex.Message += "Execute SQL: " + updateQuery + "\n";
                                    Utility.LogWriter(MethodName, 3, ex);

                                    QuadeVia.Service.SQLService.ExecuteRCCPNonQuery(updateQuery, new Dictionary<string, object>()
                                    {
                                        { "@Filename", report.Filename }
                                    });

                                    // Collects the names of uploaded files so the final success
                                    // entry lists them all.
                                    allMessages += report.Filename;
                                    allMessages += "\n";


                                    //accuracy tuning call after successfully pushing the report
                                    try
                                    {
                                        // Exceptions in this step are discarded, and the status
                                        // has already been set to 2, so a failed accuracy post is
                                        // not retried by later runs.
                                        var archives = Enumerable.Empty<object>().Select(r => new { Key = new Guid(), Value = new byte[] { } }).ToList();
                                        archives.Add(new { Key = report.SBKey, Value = System.IO.File.ReadAllBytes(uploadPath) });

                                        var archivesJson = JsonConvert.SerializeObject(archives);

                                        client.UploadString(accuracyUrl, archivesJson);
                                    }
                                    catch (Exception) { }
                                }

                                
                            }
                            else
                            {
                                ex.Message += "Guid empty, not uploading file: " + reportFullPath + ".pdf\n";
                                Utility.LogWriter(MethodName, 3, ex);
                            }
                        }
                        else
                        {
                            ex.Message += "uploadFullPath not found: " + uploadPath;
                            Utility.LogWriter(MethodName, 3, ex);
                        }
                    }
                }

                // allMessages is appended once at the end, so the success entry holds the step log
                // followed by the uploaded names.
                ex.Message += allMessages;
                Utility.LogWriter(MethodName, 1, ex);
            }
            catch (Exception exceptions)
            {
                ex.Message += Utility.ProcessExceptionDetails(exceptions); 
                Utility.LogWriter(MethodName, 0, ex);
            }
        }

        /// <summary>
        /// Converts recent .h264 recordings listed in VideoConversions into .mp4 files. It uses the
        /// tool at x86Path, or else x64Path, and falls back to the ffmpeg.exe under RCCPPATH when
        /// that tool is absent, times out or leaves the conversion marked failed. A row is set to
        /// Converted = 1 only when a conversion counted as successful and the .mp4 exists. All
        /// per-row progress is appended to one ExceptionVM and logged as it goes.
        /// </summary>
        protected void GetVideoConversion(){
             string MethodName = "GetVideoConversion";

             var ffmpegPath = RCCPPATH + @"Fensatix\Superbug\ffmpeg.exe";

            ExceptionVM ex = new ExceptionVM();
            ex.Message = "";
            ex.StackTrace = "";
            ex.ExtraInformation = "";

            var selectedPath = "";
            try
            {
                Utility.LogWriter(MethodName, 3, ex);

                // When both files exist, x86Path is preferred.
                if (System.IO.File.Exists(x86Path))
                {
                    selectedPath = x86Path;
                }
                else if (System.IO.File.Exists(x64Path))
                {
                    selectedPath = x64Path;
                }

                // The method stops early only when neither converter nor ffmpeg.exe exists. When
                // selectedPath is empty but ffmpeg.exe exists, every row goes straight to the
                // ffmpeg fallback.
                if (string.IsNullOrEmpty(selectedPath))
                {
                    if (!System.IO.File.Exists(ffmpegPath))
                    {
                        ex.Message = "ffmpeg not found";
                        Utility.LogWriter(MethodName, 0, ex);
                        return;
                    }
                }

                // Selects unconverted rows uploaded on or after midnight DAY days ago. For
                // example, with DAY = 2 and a run at 15:00 on day 10, the cutoff is 00:00 on day
                // 8.
                var videoConversionQuery = @"SELECT * FROM VideoConversions where Converted = 0 and UploadedDateTime >= @DateTime";

                Func<SqlDataReader, ResponseVM> verisonConvert = (SqlDataReader reader) =>
                {
                    var response = new ResponseVM();
                    while (reader.Read())
                    {
                        // SELECT * ties these reads to the table's column order: ID as Int64 at 0,
                        // a datetime at 1 and the file name at 2.
                        var id = reader.GetInt64(0);
                        var dateTime = reader.GetDateTime(1);
                        var fileName = reader.GetString(2);

                        // A double quote in the name would end the quoted command-line argument
                        // early, so such rows are skipped and stay Converted = 0.
                        if (fileName.IndexOf('"') >= 0)
                        {
                            ex.Message = ex.Message + "Convert Failed.\n\n";
                            continue;
                        }

                        // The stored name is relative to the folder under RCCPPATH, and the
                        // extensions are appended. For example, clip1 becomes clip1.h264 in and
                        // clip1.mp4 out.
                        var h264FileName = RCCPPATH + @"Fensatix\" + fileName + ".h264";
                        var mp4FileName = RCCPPATH + @"Fensatix\" + fileName + ".mp4";
                        ex.Message += "mp4FileName: " + mp4FileName + "\n";
                        ex.Message += "h264FileName: " + h264FileName + "\n";

                        var convertOkay = true;
                        ex.Message += "Selected Path = " + selectedPath + "\n";
                        if (!string.IsNullOrEmpty(selectedPath))
                        {

                            ex.Message += "Selected Path not string is null or empty\n";
                            
                            var startInfo = new System.Diagnostics.ProcessStartInfo();
                            startInfo.FileName = selectedPath;

                            // Each path is wrapped in double quotes so that paths containing
                            // spaces reach the tool as single arguments.
                            startInfo.Arguments = $@"-add ""{(h264FileName)}"" ""{(mp4FileName)}"" -fps 15";

                            startInfo.UseShellExecute = false;
                            startInfo.CreateNoWindow = true;

                            var process = new Process();

                            process.StartInfo = startInfo;

                            process.Start();

                            // Waits at most 20000 ms. A process that exits in time counts as
                            // success whatever its exit code; the .mp4 existence check below is
                            // the only other confirmation.
                            var exited = process.WaitForExit(20000); // 20sec

                            if (exited == false)
                            {
                                process.Kill();
                                convertOkay = false;
                            }
                        }
                        else
                        {
                            // No primary tool was found, so the row goes to the ffmpeg fallback.
                            convertOkay = false;
                        }


                        // SBPATH is recorded only as extra log information; it plays no part in
                        // the conversion.
                        var executingPath = SBPATH;

                        ex.ExtraInformation = executingPath;

                        Utility.LogWriter(MethodName, 3, ex);


                        // The fallback runs only when the first tool was missing or timed out. If
                        // ffmpeg.exe is also missing, convertOkay stays false and the row is
                        // reported as failed.
                        if (!convertOkay)
                        {
                            ex.Message += "Not Convert OKay " + ffmpegPath + "\n";

                            if (System.IO.File.Exists(ffmpegPath))
                            {
                                ex.Message += "FIle Exist " + ffmpegPath + "\n";

                                var startInfo = new System.Diagnostics.ProcessStartInfo();
                                startInfo.FileName = ffmpegPath;

                                // The input is read as a raw stream at 15 frames per second, the
                                // video is copied without re-encoding (-c:v copy), and the output
                                // is forced into an mp4 container.
                                startInfo.Arguments = $@"-framerate 15 -i ""{(h264FileName)}"" -c:v copy -f mp4 ""{(mp4FileName)}""";

                                startInfo.UseShellExecute = false;
                                startInfo.CreateNoWindow = true;

                                var process = new Process();

                                process.StartInfo = startInfo;

                                process.Start();

                                var exited = process.WaitForExit(20000); // 20sec

                                if (exited == false)
                                {
                                    process.Kill();
                                    convertOkay = false;

                                }
                                else
                                {
                                    // As with the first tool, exiting within the time limit is
                                    // taken as success.
                                    convertOkay = true;

                                }
                                ex.Message += "convertOkay = " + convertOkay.ToString() + "\n";

                                Utility.LogWriter(MethodName, 3, ex);
                            }

                        }

                        // The file check catches a process that exited in time without writing
                        // output.
                        if (convertOkay && System.IO.File.Exists(mp4FileName))
                        {

                            // The row is updated by ID, so only this recording is marked; a failed
                            // row stays at 0 and is retried while it remains inside the date
                            // window.
                            QuadeVia.Service.SQLService.ExecuteRCCPNonQuery("UPDATE VideoConversions SET Converted = 1 WHERE ID = @ID", new Dictionary<string, object>()
                                {
                                    { "@ID", id }
                                });
                            // Restriction suppresses only the success note; the row is still
                            // marked converted.
                            if(!Restriction)
                                ex.Message = ex.Message + "Convert Success.\n\n";
                        }
                        else
                        {
                            ex.Message = ex.Message + "Convert Failed.\n\n";
                        }
                    }
                    // The response always reports success once every row has been read, whatever
                    // the outcome of individual conversions.
                    response.SetSuccess("");
                    return response;
                };

                // The reader function above runs inside this call for the query's result set;
                // .Date truncates the cutoff to midnight.
                QuadeVia.Service.SQLService.GetItemFromRCCPQueryByFunction<ResponseVM>(videoConversionQuery, verisonConvert, new Dictionary<string, object>()
                    {
                        { "@DateTime", DateTime.Now.AddDays(-DAY).Date }
                    });

                Utility.LogWriter(MethodName, 1, ex);
            }
            catch (Exception exceptions)
            {
                // Replaces the accumulated per-row log with the exception message, so the failure
                // entry shows only the exception and not the earlier progress.
                ex.Message = "Most Outside\n\n" + exceptions.Message;
                ex.StackTrace = exceptions.StackTrace;
                ex.ExtraInformation = exceptions.InnerException != null ? exceptions.InnerException.ToString() : "";

                Utility.LogWriter(MethodName, 0, ex);
            }
        }

        /// <summary>
        /// Asks the local API to write a file listing active branches, uploads that file to the
        /// central UploadClientServerBranchList endpoint, then deletes it. When the local API
        /// reports failure, its ErrorMessage is logged. When the reported file does not exist,
        /// nothing is uploaded and no success entry is written. Logs are written under the name
        /// PushClientServerBranchList.
        /// </summary>
        protected void RunServerBranchSync()
        {
            string MethodName = "PushClientServerBranchList";
            ExceptionVM ex = new ExceptionVM();
            try
            {
                Utility.LogWriter(MethodName, 3, ex);
                GenerateAllServerBranchResponse result = new GenerateAllServerBranchResponse();
                using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout } )
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    string url = localUrl + "/Api/Action/GenerateAllActiveBranchListFile";

                    var resultjson = client.DownloadString(url);

                    // The local call returns only a path and a success flag; the file itself is
                    // read from disk below.
                    result = JsonConvert.DeserializeObject<GenerateAllServerBranchResponse>(resultjson);
                }



                if(result.IsSuccessful)
                {
                    UploadClientServerBranchFileResponse finalResult = new UploadClientServerBranchFileResponse();
                    using (WebClientWithTimeouts finalClient = new WebClientWithTimeouts { Timeout = timeout } )
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                        if (System.IO.File.Exists(result.BranchListFilePath))
                        {

                            string finalUrl = centralServerUrl + "Api/Action/UploadClientServerBranchList";
                            finalClient.UploadFile(finalUrl, result.BranchListFilePath);

                            // Deletion follows the upload, so an upload that throws leaves the
                            // file in place and skips the success entry.
                            System.IO.File.Delete(result.BranchListFilePath);
                            Utility.LogWriter(MethodName, 1, ex);
                        }
                    }
                }
                else
                {
                    ex.Message += result.ErrorMessage;
                    Utility.LogWriter(MethodName, 0, ex);
                }

            }
            catch(Exception exceptions)
            {
                ex.Message += Utility.ProcessExceptionDetails(exceptions);
                Utility.LogWriter(MethodName, 0, ex);
            }
        }

        /// <summary>
        /// upload IT Setting to Central server
        /// </summary>
        protected void GetITSetting()
        {
            var ex = new ExceptionVM();
            ex.Message = "";
            ex.StackTrace = "";
            ex.ExtraInformation = "";

            try 
            {
                Utility.LogWriter("IT-setting", 3, ex);
                using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout } )
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    // Loads every ITSetting row from the local database.
                    List<QuadeVia.ViewModel.ITSetting> data = SQLService.GetModelsFromRCCP<QuadeVia.ViewModel.ITSetting>();

                    // With no settings, nothing is posted and no file is written, yet the success
                    // entry is still logged.
                    if (data != null && data.Count > 0)
                    {
                        //push to central server
                        string resultUrl = centralServerUrl + "Api/Action/PushClientServerITSetting" + "?serverGuid=" + identification.GUID;

                        client.Headers[HttpRequestHeader.ContentType] = "application/json";
                        client.Encoding = Encoding.UTF8;
                        // The task is not awaited; the post runs while the local copy below is
                        // written.
                        client.UploadStringTaskAsync(resultUrl, "POST", Utility.Serialize(data));

                        if (!Directory.Exists(Service1.SBLogDir)) Directory.CreateDirectory(Service1.SBLogDir);
                        // The old file is deleted first, so AppendText creates a new file holding
                        // only this run's snapshot instead of adding to earlier ones.
                        if (System.IO.File.Exists(Service1.SBLogDir + "ITSetting.txt"))
                        {
                            System.IO.File.Delete(Service1.SBLogDir + "ITSetting.txt");
                        }
                        using (StreamWriter outputFile = System.IO.File.AppendText(Service1.SBLogDir + "ITSetting.txt"))
                        {
                            outputFile.WriteLine(Utility.Serialize(data));
                        }       
                    }
                }

                Utility.LogWriter("IT-setting", 1, ex);
            }
            catch (Exception exceptions)
            {
                ex.Message = exceptions.Message;
                ex.StackTrace = exceptions.StackTrace;
                ex.ExtraInformation = exceptions.InnerException != null ? exceptions.InnerException.ToString() : "";

                Utility.LogWriter("IT-setting", 0, ex);
            }
        }

        protected void GetAllAllocatedCounterHealthCheck()
        {
            var ex = new ExceptionVM();
            ex.Message = "";
            ex.StackTrace = "";
            ex.ExtraInformation = "";
            try
            {
                // ExtraInformation is set to 1 through 4 as progress markers, so the entries
                // logged before a failure show how far the run got.
                ex.ExtraInformation = "1";
                Utility.LogWriter("counter-health-check-analytic", 3, ex);
                using (WebClientWithTimeouts client = new WebClientWithTimeouts { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    //fix data first
                    var query = @"update ffcameras set resellercompanycode=@rc where resellercompanycode is null; SELECT * FROM CounterHealthChecks c where c.Server != 'http://central-counter.example'";

                    ex.ExtraInformation = "2";
                    Utility.LogWriter("counter-health-check-analytic", 3, ex);

                    // One batch runs two statements. The first fills resellercompanycode with
                    // ClientCompanyCode wherever it is null in ffcameras; the second returns the
                    // CounterHealthChecks rows whose Server differs from a fixed address. Only the
                    // SELECT's rows map into the list.
                    List<CounterHealthCheck> data = SQLService.GetListFromRCCPQuery<CounterHealthCheck>(query, new Dictionary<string, object>()
                        {
                            { "@rc", ClientCompanyCode },
                        }
                    );

                    ex.ExtraInformation = "3";
                    Utility.LogWriter("counter-health-check-analytic", 3, ex);

                    //push to central server
                    string resultUrl = centralServerUrl + "Api/Action/SendServerCounterHealthCheck?trigger=superbug";

                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Encoding = Encoding.UTF8;
                    // The post is started without awaiting, and its failures are not seen by the
                    // catch below.
                    client.UploadStringTaskAsync(resultUrl, "POST", Utility.Serialize(data));

                    ex.ExtraInformation = "4";
                    Utility.LogWriter("counter-health-check-analytic", 3, ex);

                    // Writes the same serialized list to a local text file through
                    // Utility.WriteToFile.
                    Utility.WriteToFile("data-counter-health-check", Utility.Serialize(data), "txt");

                    client.Dispose();
                }
                Utility.LogWriter("counter-health-check-analytic", 1, ex);
            }
            catch (Exception exceptions)
            {
                ex.Message = exceptions.Message;
                ex.StackTrace = exceptions.StackTrace;
                ex.ExtraInformation = exceptions.InnerException != null ? exceptions.InnerException.ToString() : "";

                Utility.LogWriter("counter-health-check-analytic", 0, ex);
            }
        }
    }
}
