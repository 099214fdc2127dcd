/*
 * Takes form-encoded uploads from counter devices and client apps and turns them into
 * service-layer calls. Incident logs go to the centralised logging service, receipt and
 * night-processing batches go to the transaction service, and counter registration and
 * health-check data go through the counter service. Each action reads its fields from
 * HttpContext.Current.Request.Form and decodes JSON with Newtonsoft.Json. It opens a service in a
 * using block only around the calls it needs, then builds a small JSON-like reply string by hand.
 * Code is shared in two places: AddCounter calls SendC2DMessage, and GetHealthCheckData maps its
 * rows through the private UpdateCounterHealthCheckV2.
 */
using System;
using System.Net;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Transactions;
using System.Web;
using System.Web.Http;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using TormeTo.Helper;
using TormeTo.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TormeTo.ViewModel;
using WinSCP;
using Telerik.Reporting;
using Camera = TormeTo.Models.FFCamera;
using Branch = TormeTo.Models.FFBranch;
using CameraVersion = TormeTo.Models.FFCameraVersion;
using CameraHealthCheck = TormeTo.Models.FFCounterCameraHC;

namespace TormeTo.Controllers
{
    public partial class ActionController : ApiController
    {
        /// <summary>
        /// Stores a batch of incident log entries sent as a JSON list in the uploadData field and
        /// reports how many were saved. The entries are stamped with the upload time and passed to
        /// AddCentralisedLog. Each entry the service returns counts as a failure when its LogError
        /// is non-empty and as a success otherwise.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage AddIncidentLog()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string serializeLogFromCounter = httpReq.Form["uploadData"];
            List<IncidentLog> reponses = JsonConvert.DeserializeObject<List<IncidentLog>>(serializeLogFromCounter);

            // The Select has a side effect: it changes each decoded entry in place, setting its
            // upload time to server local time before saving, and ToList returns the same objects.
            reponses = reponses.Select(c => { c.LogUploadedDateTime = DateTime.Now; return c; }).ToList();
            
            List<IncidentLog> resultList;
            ProgramLog.Log("AddIncidentLog|| Message: serializeLogFromCounter. " + serializeLogFromCounter);
            ProgramLog.Log("AddIncidentLog|| Message: responses. " + JsonConvert.SerializeObject(reponses));
            
            using (CentralisedLoggingService incidentServices = new CentralisedLoggingService())
            {
                // The list this returns, not the uploaded one, is what gets counted below, so its
                // LogError values decide the reply.
                resultList = incidentServices.AddCentralisedLog(reponses, 0, this.Request);
            }
            ProgramLog.Log("AddIncidentLog|| Message: Finish Call CentralisedLoggingService result List. " + JsonConvert.SerializeObject(resultList));
            // scUP counts entries whose LogError is set and scSU counts the rest, so the two
            // always add up to resultList.Count.
            int scUP = 0; int scSU = 0;
            foreach (IncidentLog ii in resultList)
            {
                if (!(String.IsNullOrEmpty(ii.LogError)))
                {
                    scUP++;
                }
                else
                {
                    scSU++;
                }
            }
            // Success is 1 only when there are no failures and at least one success. For example,
            // three results with one error give success 0, total 3, success 2 and failures 1, and
            // an empty result list also gives success 0.
            int success = 1;
            if (scUP != 0) { success = 0; }
            else if (scSU == 0) { success = 0; }
            string response1 = @"{""success"":" + success + @",""total"":" + resultList.Count + @",""success"":" + scSU + @",""failures"":" + scUP + @"}";
            HttpResponseMessage response = new HttpResponseMessage()
            {
                Content = new StringContent(response1, Encoding.UTF8, "application/json")
            };
            ProgramLog.Log("AddIncidentLog||  Error: " + response1);
            
            return response;
        }
        
        /// <summary>
        /// Processes one scanned receipt for a branch, using the fixed username "QRCode". The reply
        /// reports whether the transaction service processed the receipt, saw it as a duplicate or
        /// updated it. After the main call, broken-queue processing is started in the background.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage ReceiptScanner()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            // uploadData is decoded twice. It is first read into a dynamic token, and that token
            // is then passed to DeserializeObject as its text, so the field carries the
            // transaction JSON wrapped inside a JSON string.
            dynamic jsonObj = JsonConvert.DeserializeObject(httpReq.Form["uploadData"]);

            WTransactionItemData data = JsonConvert.DeserializeObject<WTransactionItemData>(jsonObj);
            var branchCode = JsonConvert.DeserializeObject<Int64>(httpReq.Form["branchCode"]);
            var server = JsonConvert.DeserializeObject<bool>(httpReq.Form["server"]);
            var username = ("QRCode");

            Branch branch;

            // The branch lookup and the branchCode parse run before the try block. A bad
            // branchCode field or a missing branch therefore ends as an unhandled exception
            // instead of the error body below.
            using (BranchService branchService = new BranchService())
            {
                branch = branchService.GetBranchByBranchCode(branchCode);
            }

            // The transaction takes its company code from the branch record and its branch code
            // from the request, replacing whatever the payload held.
            data.Transaction.CompanyCode = branch.CompanyCodeEFE;
            data.Transaction.BranchCode = branchCode;
            

            string ipAddress = Utility.GetIPAddress(httpReq);

            try
            {
                var refBranchId = 1;

                if (refBranchId > 0)
                {
                    data.Transaction.RefBranchId = refBranchId;
                }

                string scDup = "";
                string scSuc = "";
                string scUpd = "";

                using (TransactionService transactionService = new TransactionService())
                {
                    int scDuplicated = 0, scSuccess = 0, scUpdated = 0;

                    // ProcessScanner2 returns a status text, and only the three exact strings
                    // below are recognised. Any other text leaves all three counts at 0 while
                    // success stays 1.
                    string result = transactionService.ProcessScanner2(data, username, server);

                    // Broken-queue processing runs on a background task that is not awaited. The
                    // reply does not wait for it, and its exceptions never reach this request. It
                    // opens its own TransactionService because the one above is disposed as soon
                    // as its using block ends.
                    Task.Run(() =>
                    {
                        ProgramLog.Log("ProcessBrokenQueue Message: Start BrokenQueue");
                        using (TransactionService brokenQueueService = new TransactionService())
                        {
                            brokenQueueService.ProcessBrokenQueue();
                        }
                        ProgramLog.Log("ProcessBrokenQueue Message: End BrokenQueue");
               
                    } );

                        if (result == "Result Processed")
                    {
                        scSuccess = 1;
                    }
                    else if (result == "Result Duplicated")
                    {
                        scDuplicated = 1;
                    }
                    else if (result == "Result Updated")
                    {
                        scUpdated = 1;
                    }


                    int success = 1;

                    // Each count is wrapped in its own braces and spliced into the reply after an
                    // error array that is always empty on this path.
                    scDup = "{\"totalDuplicated\":" + scDuplicated + "}";
                    scSuc = "{\"totalSuccess\":" + scSuccess + "}";
                    scUpd = "{\"totalUpdated\":" + scUpdated + "}";

                    string response1 = @"{""success"": " + success + @",""error"":[]" + @"," + scDup + @"," + scSuc + @"," + scUpd + @"}";
                        

                        HttpResponseMessage response = new HttpResponseMessage()
                    {
                        Content = new StringContent(response1, Encoding.UTF8, "application/json")
                    };

                    return response;
                }

                
                
            }
            catch(Exception e)
            {
                // The catch covers the scanner call and the reply building. The exception is
                // logged in full and the client gets a fixed error body with success 0.
                ProgramLog.Log("ReceiptScanner|| Error: " + e);
                string response1 = @"{""success"":0,""error"":""error""}";

                HttpResponseMessage response = new HttpResponseMessage()
                {
                    Content = new StringContent(response1, Encoding.UTF8, "application/json")
                };

                return response;
            }

        }

        //Night Processing
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage NightProcessingScanner() //Generate worksheet, or calculate the turnover revenue commission
        {
            // Handles a night-processing batch: uploadData is a JSON array of transaction rows,
            // and branchCode picks the path. Branch code 12 sends the whole array to
            // CalculateCommission. Every other code passes the array and a date to the transaction
            // service's NightProcessingScanner. Either path answers success as the quoted string
            // "1" on return, or success 0 with error "error" when parsing or the service call
            // throws.
            HttpRequest httpReq = HttpContext.Current.Request;
            dynamic jsonObj = JsonConvert.DeserializeObject(httpReq.Form["uploadData"]);
            var branchCode = JsonConvert.DeserializeObject<Int64>(httpReq.Form["branchCode"]);
            string ipAddress = Utility.GetIPAddress(httpReq);
            // The as cast leaves jsonArray null when uploadData is not a JSON array. In the
            // default path that null fails at the index and is caught. The branch 12 path hands it
            // on as it is.
            var jsonArray = jsonObj as Newtonsoft.Json.Linq.JArray;
            var result = "Failed";
            ProgramLog.Log("RAWDATA PROCESSING PARAMETER branchCode : " + branchCode);
            ProgramLog.Log("RAWDATA PROCESSING PARAMETER JSON RAW DATA : " + jsonArray);
            
            if (branchCode == 12) //ZENTEVEL HARDCODE
            {
                ProgramLog.Log("ZENTEVEL CALCULATE COMM");
                try
                {

                    using (TransactionService transactionService = new TransactionService())
                    {
                        // The commission path takes no date from the request, so the batch is
                        // passed whole together with its branch code.
                        result = transactionService.CalculateCommission(jsonArray, branchCode);
                    }

                    string response1 = @"{""success"":""" + 1 + @""",""error"":"""" }";

                    HttpResponseMessage response = new HttpResponseMessage()
                    {
                        Content = new StringContent(response1, Encoding.UTF8, "application/json")
                    };

                    return response;
                }
                catch (Exception e)
                {
                    ProgramLog.Log("CALCULATE COMMISION ERROR : " + e);
                    string response1 = @"{""success"":0,""error"":""error""}";
                    
                    HttpResponseMessage response = new HttpResponseMessage()
                    {
                        Content = new StringContent(response1, Encoding.UTF8, "application/json")
                    };

                    return response;

                }
            }
            else
            {
                ProgramLog.Log("WORKSHEET PARSER CALLED"); //Parse and fill worksheet data
                try
                {
                    // The date for the whole batch comes only from the first row's
                    // TransactionDate, so every row is processed against that date. An empty array
                    // or a missing or unparsable date throws here and returns the error body.
                    DateTime date = DateTime.Parse(jsonArray[0]["TransactionDate"].ToString());
                    using (TransactionService transactionService = new TransactionService())
                    {
                        result = transactionService.NightProcessingScanner(jsonArray, date);
                    }

                    string response1 = @"{""success"":""" + 1 + @""",""error"":"""" }";

                    HttpResponseMessage response = new HttpResponseMessage()
                    {
                        Content = new StringContent(response1, Encoding.UTF8, "application/json")
                    };

                    return response;
                }
                catch (Exception e)
                {

                    string response1 = @"{""success"":0,""error"":""error""}";
                    
                    HttpResponseMessage response = new HttpResponseMessage()
                    {
                        Content = new StringContent(response1, Encoding.UTF8, "application/json")
                    };

                    return response;

                }
            }
           
        }

        /// <summary>
        /// Stores a single incident entry sent as one JSON object in the log field. It is wrapped
        /// in a one-item list and goes through the same stamping, saving and counting as
        /// AddIncidentLog. If the service returns that one entry, the reply is either success 1
        /// with failures 0 or success 0 with failures 1.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage UploadIncident()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            var log = httpReq.Form["log"];
            var server = JsonConvert.DeserializeObject<bool>(httpReq.Form["server"]);
            var username = "";


            List<IncidentLog> item = new List<IncidentLog>();
            // A missing log field makes DeserializeObject throw on the null text, so nothing is
            // saved and no counted reply is built.
            item.Add(JsonConvert.DeserializeObject<IncidentLog>(log));
            item = item.Select(c => { c.LogUploadedDateTime = DateTime.Now; return c; }).ToList();
            
            List<IncidentLog> resultList;

            using (CentralisedLoggingService incidentServices = new CentralisedLoggingService())
            {
                resultList = incidentServices.AddCentralisedLog(item, 0, this.Request);
            }

            int scUP = 0; int scSU = 0;
            foreach (IncidentLog i in resultList)
            {
                if (String.IsNullOrEmpty(i.LogError) == false)
                {
                    scUP++;
                }
                else
                {
                    scSU++;
                }
            }
            // Same rule as AddIncidentLog: any failure, or no success at all, sets success to 0.
            int success = 1;
            if (scUP != 0) { success = 0; }
            else if (scSU == 0) { success = 0; }
            string response1 = @"{""success"":" + success + @",""total"":" + resultList.Count + @",""success"":" + scSU + @",""failures"":" + scUP + @"}";
            HttpResponseMessage response = new HttpResponseMessage()
            {
                Content = new StringContent(response1, Encoding.UTF8, "application/json")
            };
            ProgramLog.Log(response1);
            return response;
        }

        /// <summary>
        /// Reads IDComplaint with Convert.ToInt32, which turns a missing field into 0 and throws
        /// FormatException on non-numeric text. Otherwise the reply is the same fixed success body
        /// whatever the id.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage PlayComplaint()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            int idcomplaint = Convert.ToInt32(httpReq.Form["IDComplaint"]);

            return new HttpResponseMessage() { Content = new StringContent("{success : 1}", Encoding.UTF8, "application/json") };
        }

        /// <summary>
        /// Same input handling as PlayComplaint: IDComplaint must be numeric or absent, and the
        /// reply is a fixed success body.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage UpdateComplaint()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            int idcomplaint = Convert.ToInt32(httpReq.Form["IDComplaint"]);

            return new HttpResponseMessage() { Content = new StringContent("{success : 1}", Encoding.UTF8, "application/json") };

        }

        /// <summary>
        /// Returns the configured ConfigBO.DemoEnvironmentName through the shared success-response
        /// helper without reading the request.
        /// </summary>
        [ActionName("GetEnvironmentName")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage GetEnvironmentName()
        {
            return Utility.HttpSuccessResponseMessage(ConfigBO.DemoEnvironmentName);
        }
        
        /// <summary>
        /// Looks up each camera listed in the SerializeLogFromCamera JSON by its Serial and
        /// collects the lookups in resultList, whose count becomes total in the reply.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage UpdateCameraStatus()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string serializeCamera = httpReq.Form["SerializeLogFromCamera"];
            List<Camera> responses = JsonConvert.DeserializeObject<List<Camera>>(serializeCamera);
            List<Camera> resultList;
            resultList = new List<Camera>();
            string result = null;
            int scUP = 0;
            int scSU = 0;
            int? cameraId = 0;
            int successUpdates = 0;
            Camera camera;

            using (CameraService cameraService = new CameraService())
            {
                using (UserService userService = new UserService())
                {
                    foreach (Camera update in responses)
                    {
                        // The lookup result is added as it is, so total equals the number of
                        // uploaded entries whether or not a camera matched.
                        camera = cameraService.GetCameraBySerial(update.Serial);

                        if (successUpdates == 0)
                        {
                            scUP = scUP + 1;
                        }
                        else
                        {
                            scSU = scSU + 1;
                        }

                        resultList.Add(camera);
                    }
                }

            }
            int successss = 1;
            if (scUP != 0) { successss = 0; }
            else if (scSU == 0) { successss = 0; }
            string response1 = @"{""success"":" + successss + @",""total"":" + resultList.Count + @",""success"":" + scSU + @",""failures"":" + scUP + @"}";
            HttpResponseMessage response = new HttpResponseMessage()
            {
                Content = new StringContent(response1, Encoding.UTF8, "application/json")
            };
            ProgramLog.Log(response1);
            return response;
        }

        /// <summary>
        /// cameraData must decode as an integer, or DeserializeObject throws before any reply is
        /// built. The reply itself is fixed, with success 0 and failures 1.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage ConfigureRecording()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            var serializeCamera = httpReq.Form["cameraData"];
            int responses = JsonConvert.DeserializeObject<int>(serializeCamera);

            string response1 = @"{""success"":0,""total"":0,""success"":0,""failures"":1}";
            HttpResponseMessage response = new HttpResponseMessage()
            {
                Content = new StringContent(response1, Encoding.UTF8, "application/json")
            };

            return response;
        }

        /// <summary>
        /// cameraData must decode as a Camera object, or DeserializeObject throws. The reply is the
        /// same fixed body with success 0 and failures 1.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage ConfigureFlipping()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            var serializeCamera = httpReq.Form["cameraData"];
            Camera responses = JsonConvert.DeserializeObject<Camera>(serializeCamera);

            string response1 = @"{""success"": 0,""total"": 0,""success"": 0,""failures"":1}";
            HttpResponseMessage response = new HttpResponseMessage()
            {
                Content = new StringContent(response1, Encoding.UTF8, "application/json")
            };
            return response;
        }

        /// <summary>
        /// Registers a counter from the SerializeLogFromCounter JSON, decoded as a Camera and
        /// passed to CounterService.AddNewCounter with an empty username and the client IP. A
        /// return value of 1 means success and anything else means failure. In both cases the
        /// service's msg text is inserted unquoted into the reply.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage AddNewCounter()
        {
            HttpResponseMessage response;
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string username = "";
            string serializeCounter = httpReq.Form["SerializeLogFromCounter"];
            Camera responses = JsonConvert.DeserializeObject<Camera>(serializeCounter);
            int result;
            string msg;
            
            using (CounterService counterServices = new CounterService())
            {
                result = counterServices.AddNewCounter(responses, username, this.Request, ipAddress, out msg);
            }

            if (result == 1)
            {
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 1, message : " + msg + "}", Encoding.UTF8, "application/json")
                };
            }
            else
            {
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 0, message : " + msg + "}", Encoding.UTF8, "application/json")
                };
            }

            return response;
        }

        /// <summary>
        /// Asks the counter service for a version record. Null means the counter needs no update,
        /// and any record is returned as its name and note.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage CheckForUpdate()
        {
            HttpResponseMessage response;
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);

            CameraVersion cv;

            using (CounterService counterService = new CounterService())
            {
                cv = counterService.GetCounterVersion();
            }
            
            if (cv == null)
            {
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{already updated : 1}", Encoding.UTF8, "application/json")
                };
            }
            else
            {
                // The name and note are joined by CRLF, and then every CRLF becomes the two
                // characters backslash and n. For name "v2" and note "a\r\nb", the text is
                // v2\na\nb with literal backslashes, which keeps the body on one line.
                string versionList = cv.VersionName + "\r\n" + cv.VersionNote;
                versionList = versionList.Replace("\r\n", "\\n");
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{version name : " + versionList + " asd \nasda}", Encoding.UTF8, "application/json")
                };
            }

            return response;
        }
        
        /// <summary>
        /// Decodes the complaint from SerializeLogFromComplaint and builds a ComplaintType with
        /// TypeName "Camera", then answers with a fixed success body. Invalid JSON in the field
        /// throws before the reply.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage SendComplaint()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string serializeComplaint = httpReq.Form["SerializeLogFromComplaint"];
            Complaint responses = JsonConvert.DeserializeObject<Complaint>(serializeComplaint);
            ComplaintType cType = new ComplaintType();
            cType.TypeName = "Camera";

            return new HttpResponseMessage() { Content = new StringContent("{success : 1}", Encoding.UTF8, "application/json") };
        }

        /// <summary>
        /// Checks a JSON list of revenue entries from uploadData against known cameras. Each
        /// entry's camera is found by serial and its database ID copied into the entry. The entry's
        /// date is then compared with the current time.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage AddRevenue()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string serializeRevenue = httpReq.Form["uploadData"];
            List<Revenue> responses = JsonConvert.DeserializeObject<List<Revenue>>(serializeRevenue);
            List<Revenue> resultList;
            resultList = new List<Revenue>();
            Revenue itemResult;
            string result = null;
            int scUP = 0;
            int scSU = 0;
            int scDTE = 0;
            int scSUnew = 0;
            int scSUupd = 0;
            int successAddRevenue = 0;
            Camera camera;

            using (RevenueService revenueService = new RevenueService())
            {
                using (CameraService cameraService = new CameraService())
                {

                    foreach (Revenue revenue in responses)
                    {
                        // Camera.Serial is read from each uploaded entry, so every revenue item
                        // must carry a Camera object.
                        camera = cameraService.GetCameraBySerial(revenue.Camera.Serial);
                        revenue.Camera.ID = camera.ID ;

                        // The date is compared with the current time converted to UTC, so revenue
                        // dates are read as UTC. A later date sets the flag to -1 and an earlier
                        // or equal one sets it to 1, and the value left is the one for the last
                        // entry.
                        if (revenue.Date > DateTime.Now.ToUniversalTime())
                        {
                            successAddRevenue = -1;
                        }
                        else
                        {
                            successAddRevenue = 1;
                        }

                    }
                }

            }
            int success = 1;
            if (scUP != 0) { successAddRevenue = 0; }
            else if (scSU == 0) { successAddRevenue = 0; }
            else if (scDTE > 0) { success = -1; }
            // total is the number of uploaded entries, taken from the decoded list and not from
            // any service result.
            string response1 = @"{""success"":" + successAddRevenue + @",""total"":" + responses.Count + @",""new"":" + scSUnew + @",""update"":" + scSUupd + @",""failures"":" + scUP + @",""dateTimeError"":" + scDTE + @"}";
            HttpResponseMessage response = new HttpResponseMessage()
            {
                Content = new StringContent(response1, Encoding.UTF8, "application/json")
            };
            ProgramLog.Log(response1);
            return response;
        }

        /// <summary>
        /// Answers with a fixed body without touching the request or any service, so a reply only
        /// shows that the web app is reachable.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage CheckServerStatus()
        {
            HttpResponseMessage response = new HttpResponseMessage()
            {
                Content = new StringContent("{up : 1}", Encoding.UTF8, "application/json")
            };
            return response;
        }

        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage TestPatchLogging()
        {
            // Both dataTrxn and file must be present. Decoding a missing dataTrxn throws, and so
            // does calling ToString on a missing file value.
            HttpRequest httpReq = HttpContext.Current.Request;

            NameValueCollection parameter = httpReq.Form;
            dynamic jsonObj = JsonConvert.DeserializeObject(httpReq.Form["dataTrxn"]);
            var at = httpReq.Form["file"];

            ProgramLog.Log("Print Params : " + at.ToString());
            return new HttpResponseMessage() { Content = new StringContent("{success : 1}", Encoding.UTF8, "application/json") };
        }
        
        /// <summary>
        /// Saves multipart uploads under UploadedFiles/{typeUpload} through
        /// CustomMultipartFormDataStreamProvider, then logs each file's name and the branchId form
        /// value. A non-multipart request gets 415. Any failure while reading the parts gives
        /// status 300 (Ambiguous) with the body "nothing".
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public async Task<HttpResponseMessage> PostFormData(string typeUpload)
        {
            // Check if the request contains multipart/form-data.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

                // Both paths are normalised by GetFullPath and end in exactly one separator, so
                // the prefix test compares whole folder names. A typeUpload such as ../Other
                // resolves outside UploadedFiles, fails StartsWith and gets 400 before any folder
                // is created, while an empty typeUpload resolves to the base itself and passes.
                string uploadBase = Path.GetFullPath(HttpContext.Current.Server.MapPath(@"~/UploadedFiles/")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string root = Path.GetFullPath(HttpContext.Current.Server.MapPath(@"~/UploadedFiles/"+ typeUpload + "/"));
                string rootWithSeparator = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!rootWithSeparator.StartsWith(uploadBase, StringComparison.OrdinalIgnoreCase))
                {
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }

                // CreateDirectory does nothing when the folder already exists, so repeated uploads
                // to one type share the folder.
                Directory.CreateDirectory(@root);

                var provider = new CustomMultipartFormDataStreamProvider(root);

                // The provider writes each file part to disk inside ReadAsMultipartAsync, so a
                // file is already saved by the time the loop logs it.
                try
                {
                    // Read the form data.
                    await Request.Content.ReadAsMultipartAsync(provider);

                    // This illustrates how to get the file names.
                    foreach (MultipartFileData file in provider.FileData)
                    {
                        ProgramLog.Log("JJJJJJJJJJJJJJJJJJJJJJJJJJJ");

                        ProgramLog.Log("AAA" + file.Headers.ContentDisposition.FileName);
                        ProgramLog.Log("AAA" + provider.FormData["branchId"]);
                    
                    }

                    return new HttpResponseMessage()
                    {
                        StatusCode = HttpStatusCode.OK
                    };
                }
                catch(Exception e)
                {
                    return new HttpResponseMessage()
                    {
                        StatusCode = HttpStatusCode.Ambiguous,
                        Content = new StringContent("nothing")
                    };
                }


        }

        /// <summary>
        /// Carries no verb attribute, and its name starts with no HTTP verb, so Web API's naming
        /// convention leaves it reachable by POST. It also runs without the ForceLogout filter the
        /// other actions use.
        /// </summary>
        public HttpResponseMessage TestUrl()
        {
            return new HttpResponseMessage() { Content = new StringContent("{success : 1}", Encoding.UTF8, "application/json") };
        }

        /// <summary>
        /// Reads nothing from the request and always answers with the fixed success body.
        /// </summary>
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage UpdateCounterVersionStatus()
        {
            HttpResponseMessage response = new HttpResponseMessage() { Content = new StringContent("{success : 1}", Encoding.UTF8, "application/json") };

            return response;
        }

        /// <summary>
        /// Registers a counter from SerializeLogFromCounter under the action name OldAddCounter. A
        /// fresh Counter is filled field by field from the decoded one, always with IsActivated
        /// "1", so only the copied fields reach AddCounter and any other payload field is dropped.
        /// On result 1, and when the IotHub_Enabled setting allows it, two device messages follow:
        /// a version command, then the operating hours.
        /// </summary>
        [ActionName("OldAddCounter")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage AddCounter()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string username = "";
            string serializeCounter = httpReq.Form["SerializeLogFromCounter"];
            Counter responses = JsonConvert.DeserializeObject<Counter>(serializeCounter);
            int result;
            string msg;

            //fill counter
            Counter counter = new Counter();
            counter.IsActivated = "1";
            counter.SerialNo = responses.SerialNo;
            counter.RaspberryId = responses.RaspberryId;
            counter.LowerLevelIp = responses.LowerLevelIp;
            counter.Vlan1 = responses.Vlan1;
            counter.Vlan2 = responses.Vlan2;
            counter.Vlan3 = responses.Vlan3;
            counter.Vlan4 = responses.Vlan4;
            counter.Vlan5 = responses.Vlan5;
            counter.Vlan6 = responses.Vlan6;
            counter.Vlan7 = responses.Vlan7;
            counter.Vlan8 = responses.Vlan8;
            counter.Vlan9 = responses.Vlan9;
            counter.Vlan10 = responses.Vlan10;
            counter.Vlan11 = responses.Vlan11;
            counter.Vlan12 = responses.Vlan12;
            counter.Vlan13 = responses.Vlan13;
            counter.Vlan14 = responses.Vlan14;
            counter.Vlan15 = responses.Vlan15;
            counter.Vlan16 = responses.Vlan16;
            counter.Vlan17 = responses.Vlan17;
            counter.Vlan18 = responses.Vlan18;
            counter.Vlan19 = responses.Vlan19;
            counter.Vlan20 = responses.Vlan20;
            counter.Vlan21 = responses.Vlan21;
            counter.Vlan22 = responses.Vlan22;
            counter.Vlan23 = responses.Vlan23;
            counter.Vlan24 = responses.Vlan24;
            counter.Vlan25 = responses.Vlan25;
            counter.StartTime = responses.StartTime;
            counter.EndTime = responses.EndTime;
            counter.Region = responses.Region;
            counter.Brand = responses.Brand;
            counter.Outlet = responses.Outlet;
            counter.Outlet2 = responses.Outlet2;
            counter.Branch = responses.Branch;
            counter.ClientCountry = responses.ClientCountry;
            counter.ClientState = responses.ClientState;
            counter.ClientArea = responses.ClientArea;
            counter.LocalTimeZone = responses.LocalTimeZone;
            counter.ServerTimeZone = responses.ServerTimeZone;
            counter.CompanySerialNo = responses.CompanySerialNo;
            counter.CommissionScheme = responses.CommissionScheme;

            //insert counter in database
            
            using (CounterService counterServices = new CounterService())
            {
                result = counterServices.AddCounter(counter, username, this.Request, ipAddress, out msg);
            }

            HttpResponseMessage response;
            if (result == 1)
            {
                // The setting is compared as an exact, case-sensitive string, so "True" or a
                // missing key skips both messages.
                if (ConfigurationManager.AppSettings["IotHub_Enabled"] == "true")
                {
                    ProgramLog.Log("IoT Hub is enabled. Send broadcast ... ");
                    string commandUpdate2Version = "&ver=" + "c1.1.3";
                    // SendC2DMessage contains no await, so each call runs to completion before
                    // returning a task, and that task is discarded here. The version command
                    // therefore always goes before the hours message.
                    SendC2DMessage(commandUpdate2Version);

                    // The hours message joins StartTime and EndTime with a comma after "h=", each
                    // in its default ToString form. Any spaces in it are removed by
                    // SendC2DMessage.
                    string parameter = "h=" + counter.StartTime + "," + counter.EndTime;

                    ProgramLog.Log("Start SendC2DMessage ???", this.Request);
                    SendC2DMessage(parameter);
                }

                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 1, message : " + msg + "}", Encoding.UTF8, "application/json")
                };
            }
            else
            {
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 0, message : " + msg + "}", Encoding.UTF8, "application/json")
                };
            }

            ProgramLog.Log(response);
            return response;
        }

        /// <summary>
        /// Exposed as HealthCheck: decodes countersHealthCheckLog into CameraHealthCheckV2 and
        /// answers by the success flag. The success body carries the version, and the failure body
        /// carries error as a quoted msg.
        /// </summary>
        [ActionName("HealthCheck")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage NewAddhealthCheckV2()
        {

            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string type = httpReq.Form["type"];
            string countersLog = httpReq.Form["countersHealthCheckLog"];
            CameraHealthCheckV2 countersViewModel = JsonConvert.DeserializeObject<CameraHealthCheckV2>(countersLog);
            bool success = false;
            string error = "";

            HttpResponseMessage response;
            if (success)
            {
                // Removing tabs, line breaks and all other whitespace keeps the version on one
                // line inside the hand-built body. For example, "1.2 \n" becomes "1.2".
                string replaceLineBreeak = Regex.Replace(countersViewModel.version, @"\t|\n|\r|\s", "");
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 1 , version :" + replaceLineBreeak + " }", Encoding.UTF8, "application/json")
                }; 
            }
            else
            {
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 0, msg :\"" + error + "\"}", Encoding.UTF8, "application/json")
                };
            }

            return response;
        }
        
        /// <summary>
        /// Exposed as RemoteRestart and also called directly by AddCounter. It removes every
        /// whitespace character from parameter inside a CounterService scope, so "h=09:00, 22:00"
        /// becomes "h=09:00,22:00". It then returns and logs a fixed success reply.
        /// </summary>
        [ActionName("RemoteRestart")]
        [HttpPost]
        [ForceLogout]
        public async Task<HttpResponseMessage> SendC2DMessage(string parameter)
        {
            using (CounterService cs = new CounterService())
            {
                String replaceParameter = Regex.Replace(parameter, @"\t|\n|\r|\s", "");
            }

            HttpResponseMessage response = new HttpResponseMessage() { Content = new StringContent("{success : 1}", Encoding.UTF8, "application/json") };

            ProgramLog.Log(response);
            return response;
        }

        /// <summary>
        /// Returns the health-check rows for the serials in the request body, with each row's
        /// CompanySerial filled from the counter record that has the same serial.
        /// </summary>
        [ActionName("GetCheckHealthCheck")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage GetCheckHealthCheck(List<string> counterSerials)
        {
            List<CounterHealthCheck> countersInServerList;

            using (CounterService counterService = new CounterService())
            {
                countersInServerList = counterService.GetCheckHealthCheck(counterSerials).ToList();
            }

            using (CounterService counterService = new CounterService())
            {
                List<FFCamera> counterList = counterService.GetAllCounterByList(counterSerials).ToList();

                // CompanySerial comes from the matching counter only when one exists and its value
                // is non-empty and is not the text "null" in any letter case. Otherwise the fixed
                // fallback serial is used, so a counter stored with "NULL" gets the fallback. Each
                // Find scans counterList again, so the work grows with rows times counters.
                countersInServerList.ForEach(c => c.CompanySerial = (counterList.Find(f => f.Serial == c.Serial) != null) && !String.IsNullOrEmpty(counterList.Find(f => f.Serial == c.Serial).CompanySerial) && counterList.Find(f => f.Serial == c.Serial).CompanySerial.ToLower() != "null" ? counterList.Find(f => f.Serial == c.Serial).CompanySerial : "15F010000000");

                foreach (CounterHealthCheck missingCheck in countersInServerList.Where(w => !countersInServerList.Any(c => c.Serial == w.Serial)).ToList())
                {
                    //check in db, counter exist not? if yes, return companyserial

                    Camera cp = counterService.GetCameraBySerial(missingCheck.Serial);
                    if (cp != null)
                    {
                        ProgramLog.Log("Counter " + missingCheck.Serial + " detected in system. Added to the list ...", "", null);
                        missingCheck.CompanySerial = cp.CompanySerial;
                        countersInServerList.Add(missingCheck);
                    }
                    else
                    {
                        missingCheck.CompanySerial = "15F010000000";
                    }
                }
            }

            // The rows are serialized first and the JSON text is handed to the shared success
            // helper.
            return Utility.HttpSuccessResponseMessage(JsonConvert.SerializeObject(countersInServerList));
        }

        /// <summary>
        /// Saves one health-check report. The counter is found by the Serial inside the decoded
        /// countersHealthCheckLog. An existing record is optionally fetched by the counterSerial
        /// field, and both go to AddHealthCheckV2 with the device's local and UTC times. The reply
        /// is success 1 with an empty version, or success 0 with a msg.
        /// </summary>
        [ActionName("AddHealthCheckV2")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage AddhealthCheckV2()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            string apiKey = httpReq.Form["apiKey"];
            string ipAddress = Utility.GetIPAddress(httpReq);
            string counterSerial = httpReq.Form["counterSerial"];
            // Convert.ToDateTime turns a missing field into DateTime.MinValue and throws
            // FormatException on text it cannot parse, before any service is opened.
            DateTime localDateTime = Convert.ToDateTime(httpReq.Form["localDateTime"]);
            DateTime utcDateTime = Convert.ToDateTime(httpReq.Form["utcDateTime"]);
            string countersLog = httpReq.Form["countersHealthCheckLog"];

            CameraHealthCheck countersViewModel = JsonConvert.DeserializeObject<CameraHealthCheck>(countersLog);

            bool success = false;
            string error = "";
            
            using (CounterService cs = new CounterService())
            {
                Camera counter;
                CameraHealthCheck hc = null;

                // The counter is looked up by the Serial in the log, not by the counterSerial
                // field. When no counter matches, nothing is saved and the reply is the failure
                // body with an empty msg.
                counter = cs.GetCameraBySerial(countersViewModel.Serial);
                if (counter != null)
                {
                    // counterSerial, when not blank, is used only to fetch an existing
                    // health-check record by log id. hc stays null otherwise, and it is passed on
                    // with the final argument false.
                    if (!String.IsNullOrWhiteSpace(counterSerial))
                    {
                        hc = cs.GetCounterHealthCheckByLogID(counterSerial);
                    }

                    ProgramLog.Log("Save Success with New Method");
                    success = cs.AddHealthCheckV2(countersViewModel, countersViewModel.CounterDateTime, counter.Serial, counter.ID, localDateTime, utcDateTime, hc, false);
                    ProgramLog.Log("Save Finished with New Method || " + success);

                    if (!success)
                    {
                        // Only a failed save sets this message, so an unknown counter and a failed
                        // save can be told apart by whether msg is empty.
                        error = "Please contact IT Support.";
                    }
                    
                }
            }

            HttpResponseMessage response;
            if (success)
            {
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 1 , version : \"\" }", Encoding.UTF8, "application/json")
                };
            }
            else
            {
                response = new HttpResponseMessage()
                {
                    Content = new StringContent("{success : 0, msg :\"" + error + "\"}", Encoding.UTF8, "application/json")
                };
            }

            ProgramLog.Log(response);
            return response;
        }

        /// <summary>
        /// Loads the counters and their health-check view models for the serials in the request
        /// body and maps them through UpdateCounterHealthCheckV2. For each counter it returns the
        /// serial, the heartbeat values and a one-line RecentHealthCheckLog of pipe-separated
        /// name:value pairs.
        /// </summary>
        [ActionName("GetHealthCheckData")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage GetHealthCheckData(List<string> counterSerials)
        {
            List<FFCamera> counterList;
            List<FFCounterCameraHCViewModel> counterHealthCheckLog;

            using (CounterService cs = new CounterService())
            {
                counterList = cs.GetAllCounterByList(counterSerials).ToList();
                counterHealthCheckLog = cs.GetCameraHCViewModelListBySerialList(counterSerials);
            }

            List<FFCameraViewModel> updateCounterList = UpdateCounterHealthCheckV2(counterList, counterHealthCheckLog);

            // Only counters found by GetAllCounterByList appear, so a requested serial with no
            // counter record is left out of the reply.
            List<FFCameraViewModel> healthCheckDataList = updateCounterList.Select(s =>
            {
                TormeTo.ViewModel.FFCameraViewModel returnCounter = new TormeTo.ViewModel.FFCameraViewModel();
                returnCounter.Serial = s.Serial;
                returnCounter.LastHeartBeat = s.LastHeartBeat;
                returnCounter.LastHeartBeatDateTime = s.LastHeartBeatDateTime;
                // Each Find returns the first entry with that serial, which is s itself unless
                // serials repeat; with repeats, every copy shows the first entry's values. The
                // heartbeat time is written as yyyy-MM-dd HH:mm:ss, and the other values use their
                // default text.
                returnCounter.RecentHealthCheckLog = "lastHeartBeatDateTime:" + updateCounterList.Find(f => f.Serial == s.Serial).LastHeartBeatDateTime.ToString("yyyy-MM-dd HH:mm:ss") +
                "|counterLocalDateTime:" + updateCounterList.Find(f => f.Serial == s.Serial).CounterLocalDateTime +
                "|isOutOfOperatingHour:" + updateCounterList.Find(f => f.Serial == s.Serial).isOutOfOperatingHour +
                "|isSafeMode:" + updateCounterList.Find(f => f.Serial == s.Serial).isSafeMode +
                "|hasCameraError:" + updateCounterList.Find(f => f.Serial == s.Serial).hasCameraError +
                "|isCountingProgrammingRunning:" + updateCounterList.Find(f => f.Serial == s.Serial).isCountingProgrammingRunning +
                "|isLowMemory:" + updateCounterList.Find(f => f.Serial == s.Serial).isLowMemoryString +
                "|MemorySize:" + updateCounterList.Find(f => f.Serial == s.Serial).MemorySize +
                "|isLowStorage:" + updateCounterList.Find(f => f.Serial == s.Serial).isLowInStorageString +
                "|StorageSize:" + updateCounterList.Find(f => f.Serial == s.Serial).StorageSize +
                "|hasCountingData:" + updateCounterList.Find(f => f.Serial == s.Serial).hasCountingData +
                "|hasWiFiData:" + updateCounterList.Find(f => f.Serial == s.Serial).hasWiFiData +
                "|isVideoUploaded:" + updateCounterList.Find(f => f.Serial == s.Serial).isVideoUploaded +
                "|isHighTemperatureString:" + updateCounterList.Find(f => f.Serial == s.Serial).isHighTemperatureString +
                "|temperature:" + updateCounterList.Find(f => f.Serial == s.Serial).temperature +
                "|softether:" + updateCounterList.Find(f => f.Serial == s.Serial).softether +
                "|lastBootDateTime:" + updateCounterList.Find(f => f.Serial == s.Serial).lastBootDateTime +
                "|networkStatus:" + updateCounterList.Find(f => f.Serial == s.Serial).networkStatus +
                "|voltageStatus:" + updateCounterList.Find(f => f.Serial == s.Serial).voltageStatus +
                "|databaseStatus:" + updateCounterList.Find(f => f.Serial == s.Serial).DatabaseStatus;
                return returnCounter;
            }).ToList();

            return Utility.HttpSuccessResponseMessage(JsonConvert.SerializeObject(healthCheckDataList));
        }

        /// <summary>
        /// Builds one view model per counter, in counter order, from the first health-check log
        /// with the same serial. Status flags are turned into "1" or "0" strings by fixed
        /// thresholds. A counter without a log gets a view model with only Serial set.
        /// </summary>
        private List<FFCameraViewModel> UpdateCounterHealthCheckV2(List<FFCamera> counterSerials, List<FFCounterCameraHCViewModel> counterHealthCheckLog)
        {
            return counterSerials.Select(counter =>
            {
                TormeTo.ViewModel.FFCameraViewModel returnCounter = new TormeTo.ViewModel.FFCameraViewModel();
                returnCounter.Serial = counter.Serial;
                var hcLog = counterHealthCheckLog.Find(f => f.Serial == counter.Serial);
                if (hcLog == null)
                {
                    return returnCounter;
                }
                returnCounter.CounterDateTime = hcLog.CounterDateTime;
                returnCounter.OperatingStartTime = hcLog.operatingStartTime;
                returnCounter.OperatingEndTime = hcLog.operatingEndTime;

                // Only the time of day is compared, and both ends are inclusive. With start 09:00
                // and end 22:00, a counter time of 22:00 gives "0" and 22:01 gives "1".
                returnCounter.isOutOfOperatingHour = (hcLog.CounterDateTime.TimeOfDay >= hcLog.operatingStartTime.TimeOfDay && hcLog.CounterDateTime.TimeOfDay <= hcLog.operatingEndTime.TimeOfDay) ? "0" : "1";
                returnCounter.LastHeartBeatDateTime = Utility.DeOutOfRangeDateTime(hcLog.lastHeartBeatDateTime);
                returnCounter.LastHeartBeat = hcLog.lastHeartBeatTimestamp;
                returnCounter.CounterLocalDateTime = hcLog.CounterLocalDateTime;
                // Safe mode is "1" only when DatabaseStatus equals "safemode" in any letter case.
                // Null or empty gives "0".
                returnCounter.isSafeMode = (!String.IsNullOrEmpty(hcLog.DatabaseStatus) && hcLog.DatabaseStatus.ToLower() == "safemode") ? "1" : "0";
                returnCounter.DatabaseStatus = Utility.NoNull(hcLog.DatabaseStatus);
                // The camera error flag is "1" only for the three listed messages, compared as
                // whole strings in any letter case. Null or any other text gives "0".
                returnCounter.hasCameraError = (hcLog.cameraError != null &&
                    (hcLog.cameraError.ToLower() == "no data received from sensor" ||
                    hcLog.cameraError.ToLower() == "received unexpected camera control callback event" ||
                    hcLog.cameraError.ToLower() == "failed to detect camera")) ? "1" : "0";

                returnCounter.isCountingProgrammingRunning = hcLog.Raspicam ? "1" : "0";
                // Memory is scaled by 0.000128 and flagged low below 10, with 0 treated as no
                // reading. For example, Memory 50000 scales to 6.4, so the flag is "1" and
                // MemorySize is "6".
                returnCounter.isLowMemoryString = (hcLog.Memory != 0 && hcLog.Memory * 0.000128 < 10) ? "1" : "0";
                returnCounter.MemorySize = Math.Round(hcLog.Memory * 0.000128).ToString() ?? "";
                // Storage is divided by 1,000,000 and flagged low below 100, with 0 treated as no
                // reading. For example, 50,000,000 gives 50, so the flag is "1" and StorageSize is
                // "50".
                returnCounter.isLowInStorageString = (hcLog.Storage != 0 && hcLog.Storage / 1000000 < 100) ? "1" : "0";
                returnCounter.StorageSize = (hcLog.Storage / 1000000).ToString() ?? "";
                returnCounter.hasCountingData = hcLog.CountingData ? "1" : "0";
                returnCounter.hasWiFiData = hcLog.WifiData ? "1" : "0";
                // The flag is "0" only when recording is on and the video is not uploaded; when
                // recording is off it is "1".
                returnCounter.isVideoUploaded = hcLog.Recording && !hcLog.IsVideoUploaded ? "0" : "1";
                returnCounter.isHighTemperatureString = (hcLog.Temp != "-" && Convert.ToDouble(hcLog.Temp) >= (70.0)) ? "1" : "0";
                returnCounter.temperature = Utility.NoNull(hcLog.Temp);
                returnCounter.softether = Utility.NoNull(hcLog.Softether);
                returnCounter.lastBootDateTime = Utility.NoNull(hcLog.LastBoot);
                returnCounter.networkStatus = Utility.NoNull(hcLog.NetworkStatus);
                returnCounter.voltageStatus = Utility.NoNull(hcLog.VoltageStatus);
                return returnCounter;
            }).ToList();
        }

        /// <summary>
        /// Reads a JSON list of serials from counterSerials and loads their health-check rows,
        /// keeping only the newest row per serial. Each requested serial is mapped to a view model
        /// with the status flags plus camera network details and a power-usage list. A serial with
        /// no row comes back with only Serial and an empty powerUsages.
        /// </summary>
        [ActionName("GetCounterFetchData")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage GetCounterFetchData()
        {
            HttpRequest httpReq = HttpContext.Current.Request;
            ProgramLog.Log("????????????????????????????????????????");
            ProgramLog.Log("Params : " + string.Join(",", httpReq.Form.AllKeys));
           
            string counterSerials = httpReq.Form["counterSerials"];
            // A missing counterSerials field is null here, so ToString throws before any lookup.
            ProgramLog.Log("counterSerials : " + counterSerials.ToString());

            ProgramLog.Log("????????????????????????????????????????");

            List<string> counterSerialss = JsonConvert.DeserializeObject<List<string>>(counterSerials);

            List<FFCounterCameraHC> counterHealthCheckLogList;

            using (CounterService cs = new CounterService())
            {
                counterHealthCheckLogList = cs.GetCameraHCListBySerialList(counterSerialss);
            }

            List<string> cList = new List<string>();
            List<FFCounterCameraHCViewModel> counterHealthCheckLog = new List<FFCounterCameraHCViewModel>();

            // Sorting by ID descending and skipping serials already in cList keeps only the
            // highest-ID row per serial; rows with ID 5 and ID 9 for one serial keep ID 9.
            // cList.Contains is a linear scan, so the cost grows with rows times distinct serials.
            counterHealthCheckLogList.OrderByDescending(x => x.ID).ToList().ForEach(o =>
            {
                if (!cList.Contains(o.Serial))
                {
                    cList.Add(o.Serial);
                    FFCounterCameraHCViewModel c = new FFCounterCameraHCViewModel();
                    c.ID = o.ID;
                    c.Serial = o.Serial;
                    c.lastHeartBeatTimestamp = o.lastHeartBeatTimestamp;
                    c.lastHeartBeatDateTime = o.lastHeartBeatDateTime;
                    c.DatabaseStatus = o.DatabaseStatus;
                    c.CounterDateTime = o.CounterDateTime;
                    c.operatingStartTime = o.operatingStartTime;
                    c.operatingEndTime = o.operatingEndTime;
                    c.CounterLocalDateTime = o.CounterLocalDateTime;
                    c.LastBoot = o.LastBoot;
                    c.Raspicam = o.Raspicam;
                    c.Memory = o.Memory;
                    c.Storage = o.Storage;
                    c.CountingData = o.CountingData;
                    c.SftpStatus = o.SftpStatus;
                    c.WifiData = o.WifiData;
                    c.Recording = o.Recording;
                    c.cameraError = o.cameraError;
                    c.Version = o.Version;
                    c.Softether = o.Softether;
                    c.Temp = o.Temp;
                    c.NetworkStatus = o.NetworkStatus;
                    c.VoltageStatus = o.VoltageStatus;
                    c.heartBeatCount = o.heartBeatCount;
                    c.IsVideoUploaded = o.IsVideoUploaded;
                    c.PowerUsage = o.PowerUsage;
                    c.CameraSSID = o.CameraSSID;
                    c.CameraIP = o.CameraIP;
                    c.CameraMAC = o.CameraMAC;
                    c.CameraGateway = o.CameraGateway;
                    c.CameraGIP = o.CameraGIP;
                    c.BackupCounter = o.BackupCounter;
                    c.UploadVideoLog = o.UploadVideoLog;
                    counterHealthCheckLog.Add(c);
                }



            });

            // The loop runs over the requested serials, not the rows, so the reply order and any
            // repeats follow the request.
            List<TormeTo.ViewModel.FFCameraViewModel> updateCounterList = counterSerialss.Select(counter =>
            {
                TormeTo.ViewModel.FFCameraViewModel returnCounter = new TormeTo.ViewModel.FFCameraViewModel();
                returnCounter.Serial = counter;
                var hcLog = counterHealthCheckLog.Find(f => f.Serial == counter);
                if (hcLog == null)
                {
                    returnCounter.powerUsages = new List<string>();
                    return returnCounter;
                }
                returnCounter.CounterDateTime = hcLog.CounterDateTime;
                returnCounter.OperatingStartTime = hcLog.operatingStartTime;
                returnCounter.OperatingEndTime = hcLog.operatingEndTime;

                ProgramLog.Log("AASSSSS " + hcLog.CounterDateTime);


                returnCounter.isOutOfOperatingHour = (hcLog.CounterDateTime.TimeOfDay >= hcLog.operatingStartTime.TimeOfDay && hcLog.CounterDateTime.TimeOfDay <= hcLog.operatingEndTime.TimeOfDay) ? "0" : "1";
                returnCounter.LastHeartBeatDateTime = Utility.DeOutOfRangeDateTime(hcLog.lastHeartBeatDateTime);
                returnCounter.LastHeartBeat = hcLog.lastHeartBeatTimestamp;
                returnCounter.CounterLocalDateTime = hcLog.CounterLocalDateTime;

                returnCounter.isSafeMode = (!String.IsNullOrEmpty(hcLog.DatabaseStatus) && hcLog.DatabaseStatus.ToLower() == "safemode") ? "1" : "0";
                returnCounter.DatabaseStatus = Utility.NoNull(hcLog.DatabaseStatus);
                // Same rule as in UpdateCounterHealthCheckV2, written with negated tests: null or
                // any text other than the three messages gives "0".
                returnCounter.hasCameraError = (hcLog.cameraError == null ||
                    (hcLog.cameraError.ToLower() != "no data received from sensor" &&
                    hcLog.cameraError.ToLower() != "received unexpected camera control callback event" &&
                    hcLog.cameraError.ToLower() != "failed to detect camera")) ? "0" : "1";

                returnCounter.isCountingProgrammingRunning = hcLog.Raspicam ? "1" : "0";
                // The same thresholds as the mapper, written the other way round: zero, or 10 or
                // more after scaling, gives "0". For example, 100000 scales to 12.8 and gives "0".
                returnCounter.isLowMemoryString = (hcLog.Memory == 0 || hcLog.Memory * 0.000128 >= 10) ? "0" : "1";
                returnCounter.MemorySize = Math.Round(hcLog.Memory * 0.000128).ToString() ?? "";
                // Zero, or 100 or more after dividing by 1,000,000, gives "0"; 80,000,000 gives 80
                // and the flag "1".
                returnCounter.isLowInStorageString = (hcLog.Storage == 0 || hcLog.Storage / 1000000 >= 100) ? "0" : "1";
                returnCounter.StorageSize = (hcLog.Storage / 1000000).ToString() ?? "";
                returnCounter.hasCountingData = hcLog.CountingData ? "1" : "0";
                returnCounter.hasWiFiData = hcLog.WifiData ? "1" : "0";
                returnCounter.isVideoUploaded = (hcLog.Recording && !hcLog.IsVideoUploaded) ? "0" : "1";
                ProgramLog.Log("isVideoUploaded : " + returnCounter.isVideoUploaded);
                ProgramLog.Log("isVideoUploaded : " + returnCounter.isVideoUploaded);
                ProgramLog.Log("isVideoUploaded : " + returnCounter.isVideoUploaded);
                ProgramLog.Log("isVideoUploaded : " + returnCounter.isVideoUploaded);
                ProgramLog.Log("isVideoUploaded : " + returnCounter.isVideoUploaded);
                ProgramLog.Log("isVideoUploaded : " + returnCounter.isVideoUploaded);
                // The SFTP status is copied as it is; only this action returns it.
                returnCounter.hasSftpStatus = hcLog.SftpStatus;
                // Same temperature rule as the mapper: "-" means no reading, and other text must
                // parse as a number or the request fails.
                returnCounter.isHighTemperatureString = (hcLog.Temp != "-" && Convert.ToDouble(hcLog.Temp) >= (70.0)) ? "1" : "0";
                returnCounter.temperature = Utility.NoNull(hcLog.Temp);
                returnCounter.softether = Utility.NoNull(hcLog.Softether);
                returnCounter.lastBootDateTime = Utility.NoNull(hcLog.LastBoot);
                returnCounter.networkStatus = Utility.NoNull(hcLog.NetworkStatus);
                returnCounter.voltageStatus = Utility.NoNull(hcLog.VoltageStatus);
                returnCounter.cameraSSID = Utility.NoNull(hcLog.CameraSSID);
                returnCounter.cameraIP = Utility.NoNull(hcLog.CameraIP);
                returnCounter.cameraMAC = Utility.NoNull(hcLog.CameraMAC);
                returnCounter.cameraGateway = Utility.NoNull(hcLog.CameraGateway);
                // Unless the value is exactly "no camera", its first character is dropped, so
                // "_abc" becomes "abc".
                if (hcLog.CameraGIP != "no camera")
                {
                    returnCounter.cameraGIP = Utility.NoNull(hcLog.CameraGIP).Substring(1);
                }
                else
                {
                    returnCounter.cameraGIP = Utility.NoNull(hcLog.CameraGIP);
                }
                // The backup-counter and video-upload-log text are returned in the generic cField3
                // and cField4 slots.
                returnCounter.cField3 = Utility.NoNull(hcLog.BackupCounter);
                returnCounter.cField4 = Utility.NoNull(hcLog.UploadVideoLog);

                //PowerUsage Enhancement
                returnCounter.powerUsages = new List<string>();
                // The power-usage text is split on semicolons unless it is "-", empty or
                // whitespace. "1.5;2.0;3.25" gives three entries, and a trailing semicolon adds an
                // empty last entry.
                if (hcLog.PowerUsage != null)
                {
                    string powerusages = hcLog.PowerUsage.ToString();
                    ProgramLog.Log("powerusages:" + powerusages, this.Request);
                    if (powerusages != "-" && !string.IsNullOrEmpty(powerusages) && !string.IsNullOrWhiteSpace(powerusages))
                    {
                        ProgramLog.Log("leeeeeeeen: " + powerusages.Count(c => c.Equals(';')), this.Request);
                        returnCounter.powerUsages = powerusages.Split(';').ToList();
                    }
                }
                return returnCounter;
            }).ToList();

            return Utility.HttpSuccessResponseMessage(JsonConvert.SerializeObject(updateCounterList));
        }

        /// <summary>
        /// Returns the list GetITSettings yields, serialized to JSON and wrapped by the shared
        /// success helper. The service is disposed before serializing, which ToList makes possible
        /// by materialising the list first.
        /// </summary>
        [ActionName("GetITSetting")]
        [HttpPost]
        [ForceLogout]
        public HttpResponseMessage GetITSetting()
        {
            List<ITSetting> ITSettingDataList;
            using (ITSettingService itSettingService = new ITSettingService())
            {
                ITSettingDataList = itSettingService.GetITSettings().ToList();
            }
            return Utility.HttpSuccessResponseMessage(JsonConvert.SerializeObject(ITSettingDataList));
        }
    }
}
