/*
 * Installs the RetailCamModule by calling HTTP endpoints on a local API (Service1.localUrl) and on
 * a central server (Service1.centralServerUrl) through a timed WebClient. CreateRetailCamModuleDB
 * asks the local API to create the database and, when the API reports a new creation, tells the
 * central server under this server's GUID. InstallRetailCamModule runs a three-step gate: the
 * central server decides whether to install, the local API confirms that installation is still
 * needed, and then the local API performs it. Both methods build a step-by-step trail in one
 * ExceptionVM and write it to the shared LogDirectory; exceptions are caught and logged, never
 * rethrown.
 */
using System;
using System.Linq;
using System.Text;
using QuadeVia.Service;
using System.Diagnostics;
using System.Threading;
using System.Data.SqlClient;
using System.Net;
using Newtonsoft.Json;
using RestSharp;
using QuadeVia.VariableExtension;
using System.IO.Compression;
using System.Net.NetworkInformation;
using Ionic.Zip;
using System.ServiceProcess;
using QuadeVia.ViewModel;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;
using System.Web.Script.Serialization;

namespace QuadeVia
{
    namespace ViewModel
    {
        /// <summary>
        /// A plain data carrier. Its string properties start as empty strings and IsPrimaryServer
        /// starts as false, so a new instance has no null members until a caller assigns one.
        /// </summary>
        public class UpdateServicesTelegramMessageViewModel
        {
            public string IPAddress { get; set; } = "";
            public string RealIPAddress { get; set; } = "";
            public bool IsPrimaryServer { get; set; } = false;
            public string Domain { get; set; } = "";
            public string CPMessage { get; set; } = "";
            public string SBMessage { get; set; } = "";
        }
    }

    namespace Service
    {
        public class InstallService
        {
            /// <summary>
            /// This is resolved once, when the class is first initialized, and both methods below
            /// share it.
            /// </summary>
            public static string LogDirectory = Utility.GetDirectoryLocation("InstallServiceLog");
            public static void CreateRetailCamModuleDB()
            {
                var methodName = "Create-RetailCamModule-DB";
                // One ExceptionVM serves the whole run. ExtraInformation only grows, and each log
                // write passes the full text so far, so later entries repeat the earlier steps.
                // Message and StackTrace start empty so that entries written before any failure
                // carry no null fields.
                ExceptionVM exeception = new ExceptionVM();
                exeception.Message = "";
                exeception.StackTrace = "";
                exeception.ExtraInformation = "";
                try
                {
                    exeception.ExtraInformation += "Start" + Environment.NewLine;
                    Utility.NewLogWriter(methodName, 3, exeception, LogDirectory);
                    using (var wc = new Service1.WebClientWithTimeouts() { Timeout = Service1.timeout })
                    {
                        // SecurityProtocol is a process-wide static setting. Assigning it here
                        // also affects every HTTPS connection the process opens later, and it must
                        // be set before the first request below.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                        wc.Encoding = UTF8Encoding.UTF8;
                        // DownloadString sends a GET and throws a WebException on an HTTP error
                        // status. That sends control to the catch block, with the steps recorded
                        // up to that point.
                        var installRetailCamModuleDBString = wc.DownloadString(Service1.localUrl + "/Api/Action/InstallRetailCamModuleDB");
                        APIRequestResponse installRetailCamModuleDB = Newtonsoft.Json.JsonConvert.DeserializeObject<APIRequestResponse>(installRetailCamModuleDBString);
                        exeception.ExtraInformation += "Install DB response: " + Environment.NewLine;
                        exeception.ExtraInformation += installRetailCamModuleDBString + Environment.NewLine;
                        Utility.NewLogWriter(methodName, 3, exeception, LogDirectory);
                        // The outcome depends on status 200 plus a case-sensitive substring of
                        // errorMessage. "created successfully" triggers the central-server update,
                        // and "already exists" is only logged. Any other response, for example
                        // status 500 or a 200 with different text, takes neither branch and
                        // reaches only the final log write.
                        if (installRetailCamModuleDB.statusCode == 200 && installRetailCamModuleDB.errorMessage.Contains("created successfully"))
                        {
                            exeception.ExtraInformation += "Update RetailCamModule Created status to central server." + Environment.NewLine;
                            Utility.NewLogWriter(methodName, 3, exeception, LogDirectory);
                            var updateCentral = wc.DownloadString(Service1.centralServerUrl + "/Api/Action/UpdateIsCreatedRetailCamModuleDB?ServerGUID=" + Service1.identification.GUID);
                        }
                        else if (installRetailCamModuleDB.statusCode == 200 && installRetailCamModuleDB.errorMessage.Contains("already exists"))
                        {
                            exeception.ExtraInformation += "RetailCamModule Database already exists." + Environment.NewLine;
                            Utility.NewLogWriter(methodName, 3, exeception, LogDirectory);
                        }
                    }
                    // This line is reached only when nothing threw, and it writes the complete
                    // trail with level argument 1.
                    Utility.NewLogWriter(methodName, 1, exeception, LogDirectory);
                }
                catch (Exception e)
                {
                    // The catch keeps the ExtraInformation built before the failure, so the entry
                    // shows how far the method got. Here the level argument is 3, the same value
                    // used for progress entries.
                    exeception.Message = e.Message;
                    exeception.StackTrace = e.StackTrace != null ? e.StackTrace : "";
                    Utility.NewLogWriter(methodName, 3, exeception, LogDirectory);
                }
            }

            /// <summary>
            /// Installs only when the central server and then the local API both answer true. Each
            /// refusal is recorded as text, and the method returns normally.
            /// </summary>
            public static void InstallRetailCamModule()
            {
                var methodName = "Install-RetailCamModule";
                ExceptionVM exeception = new ExceptionVM();
                exeception.Message = "";
                exeception.StackTrace = "";
                exeception.ExtraInformation = "";

                try
                {
                    exeception.ExtraInformation += "Start" + Environment.NewLine;
                    Utility.NewLogWriter(methodName, 3, exeception, LogDirectory);
                    using (var wc = new Service1.WebClientWithTimeouts() { Timeout = Service1.timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                        wc.Encoding = UTF8Encoding.UTF8;
                        // Utility.ConvertToBoolean turns the central server's answer for this GUID
                        // into a bool, but the raw response text is what goes into the log.
                        var shouldInstallRetailCamModule = wc.DownloadString(Service1.centralServerUrl + "/Api/Action/ShouldInstallRetailCamModule?ServerGUID=" + Service1.identification.GUID);
                        bool shouldInstall = Utility.ConvertToBoolean(shouldInstallRetailCamModule);
                        exeception.ExtraInformation += "Install RetailCamModule response = " + shouldInstallRetailCamModule + Environment.NewLine;
                        Utility.NewLogWriter(methodName, 3, exeception, LogDirectory);
                        if (shouldInstall)
                        {
                            // From here on, appended steps are not written right away. They reach
                            // the log only in the final write after the using block, or in the
                            // catch if a later call throws.
                            exeception.ExtraInformation += "Start to check is the RetailCamModule missing configuration only" + Environment.NewLine;
                            // This second gate means a true answer from the central server alone
                            // never triggers an install.
                            var checkNeedInstallString = wc.DownloadString(Service1.localUrl + "/Api/Action/CheckRetailCamModuleNeededToInstall");
                            bool checkNeedInstall = Utility.ConvertToBoolean(checkNeedInstallString);
                            if (checkNeedInstall)
                            {
                                exeception.ExtraInformation += "Start to Install RetailCamModule" + Environment.NewLine;
                                var InstallRetailCamModuleString = wc.DownloadString(Service1.localUrl + "/Api/Action/InstallRetailCamModule");
                                exeception.ExtraInformation += "InstallRetailCamModuleString = " + InstallRetailCamModuleString + Environment.NewLine;
                                APIRequestResponse InstallRetailCamModuleData = Newtonsoft.Json.JsonConvert.DeserializeObject<APIRequestResponse>(InstallRetailCamModuleString);
                                // Contains is case-sensitive. A 200 response whose errorMessage
                                // holds "Success" is recorded as installed, a 200 with any other
                                // text (including "success") is recorded as a sync, and any other
                                // status is recorded as a failure. None of these cases throws.
                                if (InstallRetailCamModuleData.statusCode == 200 && InstallRetailCamModuleData.errorMessage.Contains("Success"))
                                {
                                    exeception.ExtraInformation += "Install RetailCamModule Completed" + Environment.NewLine;
                                }
                                else if (InstallRetailCamModuleData.statusCode == 200)
                                {
                                    exeception.ExtraInformation += "sync RetailCamModule Completed" + Environment.NewLine;
                                }
                                else
                                {
                                    exeception.ExtraInformation += "failed to Install RetailCamModule" + Environment.NewLine;
                                }
                            }
                            else
                            {
                                exeception.ExtraInformation += "Check is need to install return false" + Environment.NewLine;
                            }
                        }
                        else
                        {
                            exeception.ExtraInformation += "should install return false, the retailcammodule has been installed" + Environment.NewLine;
                        }
                    }
                    Utility.NewLogWriter(methodName, 1, exeception, LogDirectory);
                }
                catch (Exception e)
                {
                    exeception.Message = e.Message;
                    exeception.StackTrace = e.StackTrace != null ? e.StackTrace : "";
                    // Unlike CreateRetailCamModuleDB, this method logs its failures with level
                    // argument 0.
                    Utility.NewLogWriter(methodName, 0, exeception, LogDirectory);
                }
            }
        }
    }
}
