/*
 * Serves HTTP endpoints for several jobs: occupancy setup for a branch's cameras, pass-through
 * triggers into the export, email-report and notification services, scheduler heartbeats, bulk
 * saving of job and exception logs, and multipart upload providers that choose the local name of
 * each saved file. Occupancy works in two calls. GetOccupancySettings sets OccupancyStart on the
 * settings of cameras with new enough firmware, and UpdateOccupancyDate stamps the start time that
 * decides OccupancyStarted on later reads. The three upload providers share GetUploadFileName as
 * their fallback name when no serial is given.
 */
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using PushSharp.Core;
using Quartz;
using TormeTo.Controllers;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Services.SpecificService;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Net.Http;
using MongoDB.Bson;
using MongoDB.Driver;
using QRCoder;
using HttpGetAttribute = System.Web.Http.HttpGetAttribute;
using HttpPostAttribute = System.Web.Http.HttpPostAttribute;

namespace TormeTo.Controllers
{
    public partial class ActionController : ApiController
    {
        /// <summary>
        /// Static, so every controller instance shares one logger per name; the string is the
        /// logger name that log4net configuration looks up.
        /// </summary>
        private static log4net.ILog HCNotificationsLog = log4net.LogManager.GetLogger("HCNotifications");
        private static log4net.ILog AccTuningLog = log4net.LogManager.GetLogger("AccTuningLog");
        private static log4net.ILog ValidateUserGroupLog = log4net.LogManager.GetLogger("ValidateUserGroupLog");

        /// <summary>
        /// Strips double quotes, which Content-Disposition file names often carry, and then keeps
        /// only the last path segment. For example "\"C:\\tmp\\a.jpg\"" becomes "a.jpg". An empty
        /// or whitespace result becomes "NoName". Callers pass "NoName" when the header has no
        /// name, so name is never null here.
        /// </summary>
        private static string GetUploadFileName(string name)
        {
            string fileName = Path.GetFileName(name.Replace("\"", string.Empty));
            return string.IsNullOrWhiteSpace(fileName) ? "NoName" : fileName;
        }

        /// <summary>
        /// A null version counts as too old. If both strings parse as System.Version, they are
        /// compared field by field, so "3.10.0" passes a minimum of "3.2.2". Otherwise it falls
        /// back to a culture-sensitive string comparison, which compares text character by
        /// character rather than by number.
        /// </summary>
        internal static bool IsFirmwareAtLeast(string version, string minimum)
        {
            if (version == null) return false;
            Version current, required;
            if (Version.TryParse(version.Trim(), out current) && Version.TryParse(minimum, out required))
                return current >= required;
            return string.Compare(version, minimum) >= 0;
        }

        [HttpGet]
        public JsonResult GetOccupancySettings(long branch)
        {
            object model;
            try
            {
                // OccupancyStarted is true only when the start stamp is more than 15 minutes and
                // less than 24 hours old. A start 30 minutes ago gives true, 10 minutes ago gives
                // false, and 25 hours ago gives false. FirmwareCompatible needs firmware 3.2.2 or
                // later.
                var camerasInStore = ffCameraService.GetCameras(w => w.BranchId == branch).Select(s => new FFCameraViewModel()
                {
                    ID = s.ID,
                    BranchId = s.BranchId,
                    CameraName = s.CameraName,
                    Serial = s.Serial,
                    CounterEditedX = s.CounterEditedX,
                    CounterEditedY = s.CounterEditedY,
                    FloorX = s.FloorX,
                    FloorY = s.FloorY,
                    SiteFloorOrder = s.SiteFloorOrder,
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    FirmwareCompatible = IsFirmwareAtLeast(s.CameraFirmwareVersion, "3.2.2"),
                    OccupancyStarted = (DateTime.UtcNow - s.OccupancyStartedAt).TotalMinutes > 15 ? (DateTime.UtcNow - s.OccupancyStartedAt).TotalHours < 24 ? true : false : false
                }).ToList();

                // This is deferred LINQ over the projected list, so the settings query sees only
                // the IDs of firmware-compatible cameras. With no such cameras, no setting
                // matches.
                var counterIdsToStart = camerasInStore.Where(w => w.FirmwareCompatible).Select(x => x.ID);
                //Update All cameras occupancy to true
                var check = ffCameraSettingService.GetCameraSettings(w => counterIdsToStart.Contains(w.CameraId)).All(x =>
                {
                    // The lambda always returns true, so All never stops early and every matched
                    // setting gets OccupancyStart set.
                    x.OccupancyStart = true;
                    return true;
                });

                // Called after the loop so the flags set above are part of the save. It runs even
                // when no camera qualified.
                ffCameraSettingService.SaveFFCameraSetting();
                // On success the list is wrapped in a one-element array under camerasInfo. An
                // empty branch returns success false with a text message, but the save above has
                // already run by then.
                return new JsonResult
                {
                    Data = camerasInStore.Count() > 0 ? (object)(new { success = true, camerasInfo = new object[] { camerasInStore } }) : (new { success = false, camerasInfo = "This store has no counter yet. Please allocate at least one (1) counter to use this feature." }),
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception ex)
            {
                // Any exception in the lookup, projection or save ends here, with success false
                // and a fixed support message instead of details.
                model = new { success = false, camerasInfo = "Please contact Fensatix Support with current screen shot. Thanks." };
                return new JsonResult
                {
                    Data = model,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        /// <summary>
        /// Sets the current UTC time on each camera whose serial is in the list. Serials with no
        /// camera are ignored, and the reply is always 200 OK. The new stamp starts the 15-minute
        /// to 24-hour window checked in GetOccupancySettings.
        /// </summary>
        [HttpPost]
        public HttpStatusCodeResult UpdateOccupancyDate(List<string> serials)
        {
            var countersInSiteFloorPlanName = ffCameraService.GetCameras(w => serials.Contains(w.Serial));

            countersInSiteFloorPlanName.All(a =>
            {
                a.OccupancyStartedAt = DateTime.UtcNow;
                return true;
            });

            ffCameraService.SaveFFCamera();

            return new HttpStatusCodeResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// Forwards all query values unchanged; the defaults shown here apply when the caller
        /// leaves them out.
        /// </summary>
        [HttpGet]
        public ResponseVM TriggerExport(int id = 0, bool overrideStatus = false, bool overrideTrialFreq = true, string testSendTo = null)
        {
            return exportDataService.PerformAutoExport(id, overrideStatus, overrideTrialFreq, testSendTo);
        }

        /// <summary>
        /// Passes every argument through as received, including hour -1 and a null company code
        /// when they are not given.
        /// </summary>
        [HttpGet]
        public ResponseVM TriggerSendEmailReport(int id = 0, int hour = -1, string companyCode = null, DateTime? specificDate = null, string testSendTo = null, bool ignoreSkip = false)
        {
            return emailReportGenerationService.GenerateEmailReportAndQueue(id, hour, companyCode, specificDate, testSendTo, ignoreSkip);
        }

        /// <summary>
        /// Takes no arguments and returns whatever result the export service builds.
        /// </summary>
        [HttpGet]
        public ResponseVM TriggerElvitraExport()
        {
            return exportDataService.ElvitraExport();
        }

        [HttpGet]
        public ResponseVM TriggerLannozoExport()
        {
            return exportDataService.LannozoExport();
        }

        /// <summary>
        /// Finds the server by its trimmed GUID. An unknown GUID changes nothing but still returns
        /// success. A null GUID throws on Trim, which is caught and returned as a failure.
        /// </summary>
        [HttpPost]
        public ResponseVM SchedulerHeartBeat(string serverguid, string version, DatabaseInformationVM DatabaseInformation)
        {
            ResponseVM result = new ResponseVM();
            try
            {
                FFServer ffserver = ffServerService.GetFFServer(x => x.ServerGUID == serverguid.Trim());
                if (ffserver != null)
                {
                    ffserver.SchedulerLastHeartBeat = DateTime.UtcNow;
                    ffserver.SchedulerVersion = version;

                    if (DatabaseInformation != null)
                    {
                        // Size fields missing from the new report keep their stored values. If the
                        // incoming server size is 50 and the file size is null while the stored
                        // file size is 20, the saved JSON holds 50 and 20.
                        if (ffserver.DatabaseInformation != null)
                        {
                            // The null-conditional reads below keep the merge working when the
                            // stored JSON yields no model.
                            DatabaseInformationVM dbInformation = ffserver.DatabaseInformation.ReadJson<DatabaseInformationVM>();
                            DatabaseInformation.DatabaseServerSize = DatabaseInformation.DatabaseServerSize != null ? DatabaseInformation.DatabaseServerSize : dbInformation?.DatabaseServerSize;
                            DatabaseInformation.DatabaseFileSize = DatabaseInformation.DatabaseFileSize != null ? DatabaseInformation.DatabaseFileSize : dbInformation?.DatabaseFileSize;
                        }
                        ffserver.DatabaseInformation = DatabaseInformation.ConvertModelToString(false);
                    }

                    ffServerService.UpdateFFServer(ffserver);
                }

                result = ResponseVM.CreateSuccess(string.Empty);
            }
            catch (Exception ex)
            {
                result = ResponseVM.CreateFail(ex.Message);
                // Logs the exception with the GUID and version as context, so a failed heartbeat
                // can be traced to its server.
                VariableExtension.WriteExceptionLog(ex, new object[] { serverguid, version });
            }

            return result;
        }

        /// <summary>
        /// Hands the whole list to one bulk insert. IsSuccessful stays false unless that call
        /// returns without throwing; on failure the exception message goes back to the caller and
        /// is logged.
        /// </summary>
        [HttpPost]
        public ResponseVM CreateDatabaseJobLog(List<DatabaseJobLog> dbJobLogs)
        {
            ResponseVM result = new ResponseVM();
            try
            {
                DatabaseJobLogService.CreateDatabaseJobLogBulk(dbJobLogs);
                result.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
                ex.WriteExceptionLog();
            }
            return result;
        }

        /// <summary>
        /// Treats the whole batch as belonging to the first item's ServerGUID. It loads stored logs
        /// for that server between the batch's earliest and latest OccuredDateTime. A stored row
        /// matches an incoming one only on the exact same time, Method and ExceptionType. A null or
        /// empty batch counts as success with nothing written.
        /// </summary>
        [HttpPost]
        public ResponseVM CreateAllServerExceptionLog(List<AllServerExceptionLog> allServerExceptionLogs)
        {
            ResponseVM result = new ResponseVM();
            try
            {
                if (allServerExceptionLogs != null && allServerExceptionLogs.Count > 0)
                {
                    Guid serverguid = allServerExceptionLogs.FirstOrDefault().ServerGUID;
                    DateTime MinDateTime = allServerExceptionLogs.Min(x => x.OccuredDateTime);
                    DateTime MaxDateTime = allServerExceptionLogs.Max(x => x.OccuredDateTime);
                    IEnumerable<AllServerExceptionLog> existedServerExceptionLogs = AllServerExceptionLogService.GetMany(y => y.ServerGUID == serverguid &&
                    y.OccuredDateTime >= MinDateTime &&
                    y.OccuredDateTime <= MaxDateTime);
                    List<AllServerExceptionLog> ToBeUpdated = new List<AllServerExceptionLog>();
                    List<AllServerExceptionLog> ToBeCreated = new List<AllServerExceptionLog>();
                    allServerExceptionLogs.ForEach(x =>
                    {
                        //Data exist? update : create
                        AllServerExceptionLog savedLog = existedServerExceptionLogs.FirstOrDefault(y => y.OccuredDateTime == x.OccuredDateTime && y.Method == x.Method && y.ExceptionType == x.ExceptionType);
                        if (savedLog != null)
                        {
                            // Keeps the larger count: stored 7 against incoming 5 stays 7, and
                            // against incoming 9 it becomes 9. LastOccuredDateTime always takes
                            // the incoming value.
                            savedLog.ErrorCount = savedLog.ErrorCount > x.ErrorCount ? savedLog.ErrorCount : x.ErrorCount;
                            savedLog.LastOccuredDateTime = x.LastOccuredDateTime;
                            ToBeUpdated.Add(savedLog);
                        }
                        else
                        {
                            ToBeCreated.Add(x);
                        }
                    });

                    // New rows are inserted before matched rows are updated; either list may be
                    // empty.
                    AllServerExceptionLogService.CreateAllServerExceptionLogBulk(ToBeCreated);
                    AllServerExceptionLogService.BulkUpdateAllServerExceptionLog(ToBeUpdated);
                }
                result.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
                ex.WriteExceptionLog();
            }

            return result;
        }

        /// <summary>
        /// Passes the alert id and previous value straight to the notification service.
        /// </summary>
        [HttpGet]
        public ResponseVM TriggerThresholdAlert(int id, int previousVal = 0)
        {
            return notificationService.PerformThresholdAlert(id, previousVal);
        }

        /// <summary>
        /// Forwards the ignore flag to the notification service and returns its result unchanged.
        /// </summary>
        [HttpGet]
        public ResponseVM CounterHealthCheckNotification(int ignore = 0)
        {
            return notificationService.HealthCheckNotification(ignore);
        }

        public class TempObject
        {
            public string ID { get; set; }
            public string StoreCode { get; set; }
            public string StoreName { get; set; }
            public string StoreCodeName { get; set; }
            public string StoreNum { get; set; }
            public string MonToThursOH { get; set; }
            public string FriOH { get; set; }
            public string SatOH { get; set; }
            public string SunOH { get; set; }
        }

        /// <summary>
        /// The base provider saves each file part under the given path using the name returned
        /// here. With a serial, the upload name needs at least three underscore-separated parts,
        /// and the third must contain a dot. The serial goes in before the third part, so
        /// "a_b_c.jpg" with serial "S1" becomes "a_b_S1_c.jpg". Fewer parts, or no dot in the third
        /// part, throws. The extension starts at the first dot, so "c.tar.gz" keeps ".tar.gz".
        /// </summary>
        public class CustomMultipartFormDataStreamProvider : MultipartFormDataStreamProvider
        {
            private string serial;

            public CustomMultipartFormDataStreamProvider(string path, string serial = "") : base(path)
            {
                this.serial = serial;
            }

            public override string GetLocalFileName(HttpContentHeaders headers)
            {
                string name = !string.IsNullOrWhiteSpace(headers.ContentDisposition.FileName) ? headers.ContentDisposition.FileName : "NoName";
                if (!string.IsNullOrEmpty(serial))
                {
                    string baseName = GetUploadFileName(name);
                    string[] parts = baseName.Split('_');
                    string firstPart = parts[0];
                    string secondPart = parts[1];
                    int dotIndex = parts[2].IndexOf(".");
                    string lastPart = parts[2].Substring(0, dotIndex);
                    string extension = parts[2].Substring(dotIndex, parts[2].Length - dotIndex);
                    return firstPart + "_" + secondPart + "_" + serial + "_" + lastPart + extension;
                }
                else
                {
                    return GetUploadFileName(name);
                }
            }
        }

        /// <summary>
        /// With a serial, the header name is ignored and every file part in the request gets the
        /// same name, serial plus ".db". Without a serial, the cleaned upload name is used.
        /// </summary>
        public class OfflineSimSettingMultipart : MultipartFormDataStreamProvider
        {
            private string serial;

            public OfflineSimSettingMultipart(string path, string serial = "") : base(path)
            {
                this.serial = serial;
            }

            public override string GetLocalFileName(HttpContentHeaders headers)
            {
                string name = !string.IsNullOrWhiteSpace(headers.ContentDisposition.FileName) ? headers.ContentDisposition.FileName : "NoName";
                if (!string.IsNullOrEmpty(serial))
                {
                    return serial + ".db";
                }
                else
                {
                    return GetUploadFileName(name);
                }
            }
        }

        /// <summary>
        /// With a serial, each part is named from the serial, media token and increment, so "S1",
        /// "t9" and 3 give "S1_t9_3.chunk". The token and increment matter only when a serial is
        /// present; otherwise the cleaned upload name is used.
        /// </summary>
        public class FileUploadAPI : MultipartFormDataStreamProvider
        {
            private string serial;
            private string media_token;
            private long increment;

            public FileUploadAPI(string path, string serial = "", string media_token = "", long increment = 0) : base(path)
            {
                this.serial = serial;
                this.media_token = media_token;
                this.increment = increment;
            }

            public override string GetLocalFileName(HttpContentHeaders headers)
            {
                string name = !string.IsNullOrWhiteSpace(headers.ContentDisposition.FileName) ? headers.ContentDisposition.FileName : "NoName";
                if (!string.IsNullOrEmpty(serial))
                {
                    return serial + "_" + media_token + "_" + increment.ToString() + ".chunk";
                }
                else
                {
                    return GetUploadFileName(name);
                }
            }
        }
    }
}
