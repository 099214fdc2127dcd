/*
 * Handles POST requests from the web client that edit counter records: camera settings, camera
 * remarks, issue category, progress status and action, counter health-check rows, verification
 * tuner and reviewer names, update-control lookup entries and backup zip files. Each action loads
 * entities through its service fields, changes a few properties, writes them back through the same
 * services and answers with a JsonResult carrying an UpdateResult code. Failures inside the try
 * blocks become Error results instead of propagating. UpdateCounterHC dispatches on dataType: a
 * group of feedback types updates every health-check row of one server, company and branch, while
 * all other types work on the records of a single serial. When an UpdateControl row has its
 * Control set, a log entry is written after the saves.
 */
using System;
using System.Transactions;
using System.Web.Mvc;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Models;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Web;
using TormeTo.ViewModel;
using System.Diagnostics;
using System.Web.Routing;
using Newtonsoft.Json;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Post

        /// <summary>
        /// Copies only DepthMapRecording and RecordingType from the posted setting onto the stored
        /// setting for cameraID; every other field of data is ignored. The lookup runs before the
        /// transaction scope opens, so only the update itself is inside it.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateRecordDepthMap(int cameraID, FFCameraSetting data)
        {
            var camerasetting = ffCamerasettingservice.GetCameraSetting(w => w.CameraId == cameraID);
            camerasetting.DepthMapRecording = data.DepthMapRecording;
            camerasetting.RecordingType = data.RecordingType;

            // Required joins an ambient transaction if there is one and otherwise creates one. The
            // work commits only if Complete is called before the scope is disposed at the end of
            // the using block.
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    ffCamerasettingservice.UpdateCameraSetting(camerasetting);
                    // Complete only marks the scope for commit; the commit happens when the using
                    // block disposes the scope, after the return value has been built.
                    scope.Complete();
                    return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                catch
                {
                    // Disposing without Complete rolls the scope back, so a failed update leaves
                    // the stored setting unchanged and the client receives Error.
                    scope.Dispose();
                    return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
            }
        }

        
        /// <summary>
        /// Finds the camera whose Serial matches CounterSerial and stores the posted content,
        /// passed through Utility.SanitizeHtml, as its UserRemarks. The lookup and sanitizing run
        /// before the try, so only a failure inside UpdateCamera becomes an Error result.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateCounterRemark(CounterRemarkVM data)
        {
            var ffcamera = ffCameraService.GetCamera(w => w.Serial == data.CounterSerial);
            String CounterRemarkString = Utility.SanitizeHtml(data.Content);
            ffcamera.UserRemarks = CounterRemarkString;
            try
            {
                ffCameraService.UpdateCamera(ffcamera);
                return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch
            {
                return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Writes the same issueString to two records keyed by serial: the camera's IssueCategory
        /// and the health check's Verification_ProblemStatement. Either record may be missing and
        /// is then skipped; if both are missing, nothing is written and Success is still returned.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateIssueCategoryContent(string issueString, string counterSerial)
        {
            var ffcamera = ffCameraService.GetCamera(w => w.Serial == counterSerial);
            if (ffcamera != null)
            {
                ffcamera.IssueCategory = issueString;
            }

            var chc = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == counterSerial);
            if (chc != null)
            {
                chc.Verification_ProblemStatement = issueString;
            }

            // The camera is saved first and the health check second, as two separate calls with no
            // shared transaction, so an Error result can follow a camera save that has already
            // gone through.
            try
            {
                if (ffcamera != null)
                {
                    ffCameraService.UpdateCamera(ffcamera);
                }
                if (chc != null)
                {
                    counterHealthCheckService.UpdateCounterHealthCheck(chc);
                }
                return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch
            {
                return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Adds a verification tuner or reviewer by name; role must be exactly "tuner" or
        /// "reviewer". The duplicate check lower-cases both sides, so posting "ABC" when "abc"
        /// already exists returns Exists and creates nothing.
        /// </summary>
        [HttpPost]
        public JsonResult AddNewTunerReviewer(string role, string name)
        {
            if (role == "tuner")
            {
                // Lower-casing both the stored TunerName and the posted name makes the existence
                // test ignore case; the new row keeps the name exactly as posted.
                var tuner = verificationTunerService.GetVerificationTuner(w => w.TunerName.ToLower() == name.ToLower());
                if (tuner != null)
                {
                    return new JsonResult { Data = new { result = UpdateResult.Exists }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                try
                {
                    var newtuner = new VerificationTuner();
                    newtuner.TunerName = name;
                    verificationTunerService.CreateNewVerificationTuner(newtuner);
                    return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                catch (Exception)
                {
                    return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
            }
            else if (role == "reviewer")
            {
                // Same case-insensitive duplicate test as the tuner branch, applied to
                // ReviewerName.
                var reviewer = verificationReviewerService.GetVerificationReviewer(w => w.ReviewerName.ToLower() == name.ToLower());
                if (reviewer != null)
                {
                    return new JsonResult { Data = new { result = UpdateResult.Exists }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                try
                {
                    var newreviewer = new VerificationReviewer();
                    newreviewer.ReviewerName = name;
                    verificationReviewerService.CreateNewVerificationReviewer(newreviewer);
                    return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                catch (Exception)
                {
                    return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
            }

            // For any role other than the two handled values, the action returns null instead of a
            // JsonResult, so the client gets no result code.
            return null;
        }

        /// <summary>
        /// Stores the posted status string verbatim in the camera's ProgressStatus. The camera is
        /// found by serial before the try, so only a failed save is reported as Error.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateCounterProgressStatus(string serial, string status)
        {
            var ffcamera = ffCameraService.GetCamera(w => w.Serial == serial);
            ffcamera.ProgressStatus = status;

            try
            {
                ffCameraService.UpdateCamera(ffcamera);
                return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception)
            {
                return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Stores actionString in the camera's Action. For "ignore" or "noneedverify" it also
        /// resets verification on the health check: tuner and reviewer cleared, start time set to
        /// Utility.DefaultDateTime(), and the action copied into Verification_Try.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateCounterAction(string serial, string actionString)
        {
            var ffcamera = ffCameraService.GetCamera(w => w.Serial == serial);
            var chc = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == serial);

            if (actionString == "ignore" || actionString == "noneedverify")
            {
                if (chc != null)
                {
                    chc.Verification_Tuner = null;
                    chc.Verification_Reviewer = null;
                    chc.Verification_StartDateTime = Utility.DefaultDateTime();
                    chc.Verification_Try = actionString;
                    // The log entry is written immediately through CreateNewUpdateControl, outside
                    // the later try block, so it is kept even if the camera or health-check save
                    // below fails.
                    var updatectrl = new UpdateControl();
                    updatectrl.Control = "Tuner assignment (manual)";
                    // The logged value has the form serial, then the reason text naming the
                    // action, then the current UTC time formatted "yyyy-MMM-dd HH:mm", joined by "
                    // | ".
                    var reason = "Reason: Marked as " + actionString + " in method Fensatix/UpdateCounterAction | " + DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm");
                    updatectrl.Value = chc.Serial + " | " + reason;
                    updateControlService.CreateNewUpdateControl(updatectrl);
                }
            }

            if (ffcamera != null)
            {
                ffcamera.Action = actionString;
            }

            // Saves the camera first and then the health check, each only if it was found; a
            // missing record is skipped and the result is still Success.
            try
            {
                if (ffcamera != null)
                {
                    ffCameraService.UpdateCamera(ffcamera);
                }
                if (chc != null)
                {
                    counterHealthCheckService.UpdateCounterHealthCheck(chc);
                }
                return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception)
            {
                return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Adds a lookup entry to the update-control table. Work is done only when a is "add" and
        /// control is "CustomerDataIssueCategory" or "FFCDataIssueCategory"; every other
        /// combination returns Success without writing.
        /// </summary>
        [HttpPost]
        public JsonResult ManipulateUpdateControlData(string a, string control = "", string value = "")
        {
            var updatectrl = new UpdateControl();

            try
            {
                switch (control)
                {
                    case "CustomerDataIssueCategory":
                    case "FFCDataIssueCategory":
                        updatectrl.Control = control;
                        updatectrl.Value = value;
                        if (a == "add")
                        {
                            // Empty values and the two reserved values "others" and "close case",
                            // compared after lower-casing, are never stored; for example a value
                            // of "Others" falls through and returns Success without a new row.
                            if (!string.IsNullOrEmpty(updatectrl.Value) && updatectrl.Value.ToLower() != "others" && updatectrl.Value.ToLower() != "close case")
                            {
                                // Looks for an existing row with the same Control and Value; when
                                // one is found the action answers Exists instead of adding a
                                // duplicate.
                                var UpdatecontrolValue = updateControlService.GetUpdateControl(w => w.Control == updatectrl.Control && w.Value == updatectrl.Value);
                                bool Updatecontrolvalueexists = UpdatecontrolValue != null;

                                if (!Updatecontrolvalueexists)
                                {
                                    updateControlService.CreateUpdateControl(updatectrl);
                                    return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                                }
                                return new JsonResult { Data = new { result = UpdateResult.Exists }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                            }
                        }
                        break;
                    default:
                        break;
                }
                return new JsonResult { Data = new { result = UpdateResult.Success }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

            }
            catch (Exception)
            {
                return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Deletes the named zip files from the backup folder under RCCPPATH. Each list entry has
        /// backslashes turned into forward slashes and is reduced by Path.GetFileName to its last
        /// segment, so "a\\b\\x.zip" becomes "x.zip" and is looked up directly in the backup
        /// folder.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteBackupZIPFile(List<string> fileList)
        {
            try
            {
                string backupbasepath = RCCPPATH + "RCCPBackup\\DBBackup\\ZIP\\";
                // When the backup folder does not exist nothing is deleted, and the response is
                // still success true.
                if (Directory.Exists(backupbasepath))
                {
                    foreach (var file in fileList)
                    {
                        string filepath = backupbasepath + Path.GetFileName(file.Replace('\\', '/'));
                        // Names that do not match an existing file are skipped silently, so the
                        // result is true even if nothing was removed.
                        if (System.IO.File.Exists(filepath))
                        {
                            System.IO.File.Delete(filepath);
                        }
                    }
                    return new JsonResult { Data = new { success = true }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                return new JsonResult { Data = new { success = true }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                
            }
            catch (Exception e)
            {
                // Any exception, including one from a null fileList, is returned to the client as
                // success false with the message and stack trace joined by " | ".
                return new JsonResult { Data = new { success = false, exception = e.Message + " | " + e.StackTrace }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Passes the whole payload to ffCompositeService.ProcessUpdateCounterData and turns its
        /// result into JSON with ToJsonResult; this action holds no logic of its own.
        /// </summary>
        [HttpPost]
        [ActionName("UpdateCounterData")]
        public JsonResult UpdateCounterData(UpdateCounterDataParam DataPayload)
        {
            var result = ffCompositeService.ProcessUpdateCounterData(DataPayload);
            return result.ToJsonResult();
        }

        /// <summary>
        /// Applies one kind of change, selected by dataType, to counter records. The meaning of
        /// data, serial, serverGUID_bID and the parameter object depends on the branch taken. The
        /// current UTC time is read once, so every timestamp and formatted time written in one call
        /// is the same.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateCounterHC(string serial, string data, string dataType = "", string serverGUID_bID = "",
            UpdateCounterHealthCheckParam UpdateCounterHealthCheckParam = null, string selectorTunerName = "")
        {
            var timenowUTC = DateTime.UtcNow;
            var TimestampUTCNow = Utility.ConvertToTimestamp(timenowUTC);
            var exceptionmsg = "";
            // updatectrl starts with no Control; branches that need an audit entry fill in Control
            // and Value, and a non-empty Control at the end triggers the write.
            UpdateControl updatectrl = new UpdateControl();

            try
            {
                switch (dataType)
                {
                    #region "FFCCustomerData"
                    case "CustomerDataIssueComment":
                        // This dataType changes no data: it returns Error with a fixed HTML
                        // message that sends the user to the support portal to raise a ticket.
                        exceptionmsg += "Thank you for contacting us. We have upgraded our <i>FensaTix Analytics Manager V8</i> with support feature. You may login to the <a href='/SupportPortal/Login' class='spanLink' target='_blank'>Support portal</a> and raise a trouble ticket for your support request";
                        return new JsonResult { Data = new { result = UpdateResult.Error, result_message = exceptionmsg }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                    #endregion

                    #region "Feedback to FFC and CustomerData"
                    case "CustomerDataIssueCategory":
                    case "FFCDataIssueCategory":
                    case "FFCDataIssueComment":
                    case "ProactiveSupportLine":
                    case "ProactiveSupportPersonName":
                    case "IssueTrackerFollowUp":
                    case "IssueTrackerFollowUpDate":
                        // These types update every health-check row of one server, company and
                        // branch at once instead of a single serial.
                        var chclist = new List<CounterHealthCheck>();

                        // serverGUID_bID must hold three underscore-separated parts, the server
                        // GUID, company ID and branch ID; for example "G_12_34" gives "G", 12 and
                        // 34. A missing or non-numeric part throws, and the outer catch returns
                        // Error.
                        var serverGUID = serverGUID_bID.Split('_')[0];
                        var companyID = Convert.ToInt64(serverGUID_bID.Split('_')[1]);
                        var branchID = Convert.ToInt64(serverGUID_bID.Split('_')[2]);

                        // Rows whose CompanyCode or BranchCode equals the fixed code are left out
                        // of the update.
                        chclist = counterHealthCheckService.GetCounterHealthChecks(w => w.ServerGUID == serverGUID &&
                                                    w.CompanyID == companyID &&
                                                    w.BranchID == branchID &&
                                                    w.CompanyCode != "RMA1234" &&
                                                    w.BranchCode != "RMA1234")
                                                    .ToList();

                        // When no row matches, the list stays empty; the list save below still
                        // runs with it and Success is returned.
                        if (chclist.Count > 0)
                        {
                            if (dataType == "CustomerDataIssueCategory")
                            {
                                // Setting a category also stamps the comment timestamp, so the
                                // timestamp records the latest category or comment change.
                                chclist.ForEach(x => { x.CustomerDataIssueCategory = data; x.CustomerDataIssueCommentTimestamp = TimestampUTCNow; });
                            }
                            else if (dataType == "CustomerDataIssueComment")
                            {
                                // The comment and its category come from
                                // UpdateCounterHealthCheckParam rather than data, so that object
                                // must be posted; the comment is sanitized once and the same text
                                // is written to every row.
                                var customerDataIssueComment = Utility.SanitizeHtml(UpdateCounterHealthCheckParam.CustomerDataIssueComment);
                                chclist.ForEach(x => { x.CustomerDataIssueComment = customerDataIssueComment; x.CustomerDataIssueCommentTimestamp = TimestampUTCNow; x.CustomerDataIssueCategory = UpdateCounterHealthCheckParam.CustomerDataIssueCategory; });
                            }
                            else if (dataType == "FFCDataIssueCategory")
                            {
                                chclist.ForEach(x => { x.FFCDataIssueCategory = data; x.FFCDataIssueCommentTimestamp = TimestampUTCNow; });
                            }
                            else if (dataType == "FFCDataIssueComment")
                            {
                                var ffcDataIssueComment = Utility.SanitizeHtml(UpdateCounterHealthCheckParam.FFCDataIssueComment);
                                // The category is taken from the parameter's FFCFeedbackCategory,
                                // not from data. If the parameter object is null, the outer catch
                                // returns Error.
                                chclist.ForEach(x => { x.FFCDataIssueComment = ffcDataIssueComment; x.FFCDataIssueCommentTimestamp = TimestampUTCNow; x.FFCDataIssueCategory = UpdateCounterHealthCheckParam.FFCFeedbackCategory; });
                            }
                            else if (dataType == "ProactiveSupportLine")
                            {
                                // data must parse as an integer; a non-numeric value throws inside
                                // ForEach and the outer catch returns Error. Choosing a line also
                                // clears the person name on every row.
                                chclist.ForEach(x => { x.ProactiveSupportLine = int.Parse(data); x.ProactiveSupportPersonName = null; });
                            }
                            else if (dataType == "ProactiveSupportPersonName")
                            {
                                // An empty name is stored as null, which matches the clearing done
                                // when a line is chosen.
                                string tmpSupportPersonName = data == "" ? null : data;
                                chclist.ForEach(x => { x.ProactiveSupportPersonName = tmpSupportPersonName; });
                            }
                            else if (dataType == "IssueTrackerFollowUp")
                            {
                                // The status is always set to data. An empty status also resets
                                // the follow-up: the date goes back to Utility.DefaultDateTime(),
                                // the person name to an empty string and the line to 0; any other
                                // status keeps those fields as they are.
                                chclist.ForEach(x =>
                                {
                                    x.IssueTrackerFollowUpStatus = data;
                                    x.IssueTrackerFollowUpDate = data == "" ? Utility.DefaultDateTime() : x.IssueTrackerFollowUpDate;
                                    x.ProactiveSupportPersonName = data == "" ? "" : x.ProactiveSupportPersonName;
                                    x.ProactiveSupportLine = data == "" ? 0 : x.ProactiveSupportLine;
                                });
                            }
                            else if (dataType == "IssueTrackerFollowUpDate")
                            {
                                DateTime followUpDateTime = new DateTime();
                                // The date is parsed with DateTime.TryParse using the current
                                // culture; text that fails to parse stores
                                // Utility.DefaultDateTime() instead, so a bad date clears the
                                // follow-up date rather than raising an error.
                                followUpDateTime = (DateTime.TryParse(data, out followUpDateTime) ? followUpDateTime : Utility.DefaultDateTime());
                                chclist.ForEach(x =>
                                {
                                    x.IssueTrackerFollowUpDate = followUpDateTime;
                                });
                            }
                        }
                        if (dataType == "CustomerDataIssueCategory" ||
                            dataType == "CustomerDataIssueComment" ||
                            dataType == "FFCDataIssueCategory" ||
                            dataType == "FFCDataIssueComment" ||
                            dataType == "ProactiveSupportLine" ||
                            dataType == "ProactiveSupportPersonName" ||
                            dataType == "IssueTrackerFollowUp" ||
                            dataType == "IssueTrackerFollowUpDate")
                        {
                            try
                            {
                                // All rows are saved in one service call. On success the response
                                // carries the shared UTC time formatted "yyyy-MMM-dd HH:mm" for
                                // the client to display.
                                counterHealthCheckService.UpdateCounterHealthCheckList(chclist);
                                return new JsonResult { Data = new { result = UpdateResult.Success, result_message = timenowUTC.ToString("yyyy-MMM-dd HH:mm") }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                            }
                            catch (Exception e)
                            {
                                // A null stack trace is replaced by an empty string so the
                                // returned message is still "message | trace".
                                var stackTrace = e.StackTrace != null ? e.StackTrace : "";
                                var exception = e.Message + " | " + stackTrace;
                                return new JsonResult { Data = new { result = UpdateResult.Error, result_message = exception }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                            }
                        }
                        return new JsonResult { Data = new { result = UpdateResult.Error }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                    #endregion

                    default:
                        // All remaining dataTypes work on the single health check and camera found
                        // by serial. The branches that write to chc or ffcamera expect the record
                        // to exist, and the final response reads chc, so a missing health check
                        // ends in the outer catch with an Error result.
                        var chc = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == serial);
                        var ffcamera = ffCameraService.GetCamera(w => w.Serial == serial);
                        // When no camera is found, a new unsaved FFCameraSetting stands in. When a
                        // camera exists, the stored setting is looked up by its ID and may itself
                        // be null, which the remoteAccess branch checks.
                        var camerasetting = ffcamera != null ? ffCamerasettingservice.GetCameraSetting(w => w.CameraId == ffcamera.ID) : new FFCameraSetting();
                        
                        #region Tuner
                        if (dataType == "tuner")
                        {
                            // For "tuner", data is the tuner's numeric user ID, and the log entry
                            // records the serial, that ID and the time.
                            var reason = chc.Serial + " | " + data + " | " + timenowUTC.ToString("yyyy-MMM-dd HH:mm");
                            updatectrl.Control = "Tuner assignment (manual)";
                            updatectrl.Value = reason;

                            // The start time is set only when no tuner ID was stored before (0),
                            // so reassigning a tuner keeps the original verification start time.
                            if (chc.Verification_TunerOdooUserId == 0)
                            {
                                chc.Verification_StartDateTime = timenowUTC;
                            }

                            // The display name comes from selectorTunerName; an empty or missing
                            // name is stored as an empty string. A non-numeric data value makes
                            // the conversion on the next line throw.
                            chc.Verification_Tuner = !selectorTunerName.IsNullOrEmpty() ? selectorTunerName : "";
                            chc.Verification_TunerOdooUserId = Convert.ToInt64(data);
                        }
                        #endregion

                        #region Reviewer
                        if (dataType == "reviewer")
                        {
                            chc.Verification_Reviewer = data;
                        }
                        #endregion

                        #region RMAClose
                        if (dataType == "MarkRMAClosed")
                        {
                            // Only the exact string "true" closes the RMA; any other value,
                            // including "false" or an empty string, marks it open.
                            if (data == "true")
                            {
                                chc.RMAOpen = false;
                            }
                            else
                            {
                                chc.RMAOpen = true;
                            }
                        }
                        #endregion

                        #region Problem Statement / Action
                        if (dataType == "VerificationProblem")
                        {
                            // Writes the same text to the camera's IssueCategory and the health
                            // check's problem statement, like UpdateIssueCategoryContent, but here
                            // both records must exist.
                            ffcamera.IssueCategory = data;
                            chc.Verification_ProblemStatement = data;
                        }
                        if (dataType == "VerificationAction")
                        {
                            // An empty tuner name is normalized to null while an assigned tuner is
                            // kept; unlike the ignore path in UpdateCounterAction, this branch
                            // clears only the reviewer and start time and accepts any action value
                            // in data.
                            chc.Verification_Tuner = !chc.Verification_Tuner.IsNullOrEmpty() ? chc.Verification_Tuner : null;
                            chc.Verification_TunerOdooUserId = chc.Verification_TunerOdooUserId == 0 ? 0 : chc.Verification_TunerOdooUserId;
                            chc.Verification_Reviewer = null;
                            chc.Verification_StartDateTime = Utility.DefaultDateTime();
                            chc.Verification_Try = data;
                            ffcamera.Action = data;

                            // The log value has the form serial, then a reason naming the action
                            // and this branch, then the UTC time, joined by " | ".
                            var reason = "Reason: Marked as " + data + " in method Fensatix/UpdateCounterHC (dataType == VerificationAction) | " + DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm");
                            updatectrl.Control = "Tuner assignment (manual)";
                            updatectrl.Value = chc.Serial + " | " + reason;
                        }
                        #endregion

                        #region Re-Verify/Try
                        if (dataType == "try")
                        {
                            chc.Verification_Try = data;
                            // Choosing a new attempt clears Verification_Status, so the status
                            // from an earlier attempt is not carried over.
                            chc.Verification_Status = "";
                        }

                        if (dataType == "reverify" || dataType == "ReverifyWithTuner")
                        {
                            // For "reverify", data is the reverify value itself. For
                            // "ReverifyWithTuner", data is "value|tunerName|tunerId"; for example
                            // "1|T|42" gives Reverify "1", tuner "T" and ID 42. Fewer than three
                            // parts or a non-numeric ID throws and ends in Error.
                            chc.Reverify = dataType == "ReverifyWithTuner" ? data.Split('|')[0] : data;
                            if (dataType == "ReverifyWithTuner")
                            {
                                var taskowner = data.Split('|')[1];
                                var taskownerid = Convert.ToInt64(data.Split('|')[2]);
                                chc.Verification_Tuner = taskowner;
                                chc.Verification_TunerOdooUserId = taskownerid;

                                var reason = chc.Serial + " | " + taskowner + " | " + timenowUTC.ToString("yyyy-MMM-dd HH:mm");
                                updatectrl.Control = "Tuner assignment (manual) (reverify)";
                                updatectrl.Value = reason;

                                // When Reverify is "1", counting is switched back on: servers
                                // whose name does not contain the fixed substring get
                                // DisableClientServerCounterCounting set to 2, and the others have
                                // the camera's IsDisabled cleared.
                                if (chc.Reverify == "1")
                                {
                                    if (!chc.Server.Contains("footfallcounter"))
                                    {
                                        chc.DisableClientServerCounterCounting = 2;
                                    }
                                    else
                                    {
                                        ffcamera.IsDisabled = false;
                                    }
                                }

                            }
                            // Both reverify types restart verification. The frequency goes up only
                            // for counters already verified; a verified counter at 2 moves to 3,
                            // and an unverified one stays as it was.
                            chc.Verification_Try = "New";
                            chc.ReverifyStartTimestamp = TimestampUTCNow;
                            chc.ReverificationFrequency = chc.IsVerified ? chc.ReverificationFrequency + 1 : chc.ReverificationFrequency;
                            // The recording schedule is created here, before the saves at the end,
                            // so it exists even if a later save fails.
                            ffCompositeService.AutoCreateVideoRecordingSchedule(chc.Serial, 1, 3, 3);
                        }

                        if (dataType == "VerificationRemark")
                        {
                            // The remark comes from
                            // UpdateCounterHealthCheckParam.VerificationRemark, not from data, and
                            // is sanitized before it is stored on the camera.
                            ffcamera.UserRemarks = Utility.SanitizeHtml(UpdateCounterHealthCheckParam.VerificationRemark);
                        }

                        if (dataType == "urgent")
                        {
                            chc.Urgent = data;
                        }
                        #endregion

                        #region RMA
                        if (dataType == "RMARequestStatus")
                        {
                            // An RMA request always sets status 1 and the camera action to
                            // "ignore", whatever data holds; approval below stores data parsed as
                            // an integer.
                            chc.RMARequestStatus = 1;
                            ffcamera.Action = "ignore";
                        }
                        if (dataType == "RMARequestApproval")
                        {
                            chc.RMARequestStatus = Convert.ToInt32(data);
                        }
                        #endregion

                        #region Tags
                        // Tags are stored as one pipe-delimited string with a leading and trailing
                        // pipe. Adding "Blue" to a null tag gives "|blue|", then adding "x" gives
                        // "|blue|x|". Added tags are lower-cased, and an existing tag is not
                        // checked for, so adding "blue" again appends it a second time.
                        if (dataType == "addCustomTag")
                        {
                            data = data.ToLower();
                            if (ffcamera.Tag != null)
                            {
                                ffcamera.Tag = ffcamera.Tag + data + "|";
                            }
                            else
                            {
                                ffcamera.Tag = "|" + data + "|";
                            }
                        }

                        if (dataType == "deleteCustomTag")
                        {
                            List<string> taglist = new List<string>();
                            if (ffcamera.Tag != null)
                            {
                                // Empty segments from the outer pipes are dropped, then every tag
                                // exactly equal to data is removed; the match is case-sensitive
                                // and data is not lower-cased here. For example "|blue|x|" with
                                // data "x" becomes "|blue|".
                                taglist = ffcamera.Tag.Split('|').Where(w => !string.IsNullOrEmpty(w)).ToList();
                                taglist = taglist.Where(w => w != data).ToList();
                                var joincategory = "";
                                if (taglist.Count > 0)
                                {
                                    // The remaining tags are rejoined in the same "|a|b|" form;
                                    // when none remain, the tag becomes an empty string rather
                                    // than null.
                                    joincategory = "|";
                                    foreach (var tag in taglist)
                                    {
                                        joincategory = joincategory + tag + "|";
                                    }
                                }
                                ffcamera.Tag = joincategory;
                            }
                        }
                        #endregion

                        #region Remote Access
                        if (dataType == "remoteAccess")
                        {
                            if (camerasetting != null)
                            {
                                // Only "on" enables remote access; any other value disables it.
                                // With a null setting nothing is changed.
                                bool remoteAccess = data == "on" ? true : false;
                                camerasetting.SoftEther = remoteAccess;
                            }
                        }
                        #endregion

                        #region Counter LED
                        if (dataType == "CounterLED")
                        {
                            // The LED value is stored as an integer parsed from data; non-numeric
                            // input throws and ends in Error.
                            chc.CounterLED = Convert.ToInt32(data);
                        }
                        #endregion

                        #region ProactiveSupportLine
                        if (dataType == "AutomatedCounterLEDReply")
                        {
                            // The stored reply is also what the final response returns as
                            // result_message.
                            chc.AutomatedCounterLEDReply = data;
                        }
                        if (dataType == "CounterIssueInternalReason")
                        {
                            // Records the internal reason together with the update time and logs
                            // the serial, reason and time as an update-control entry.
                            chc.ProactiveSupportReason = data;
                            chc.ProactiveLineUpdateDateTime = timenowUTC;
                            
                            
                            updatectrl.Control = "CounterIssueInternalReason";
                            var reason = chc.Serial + " | " + data + " | " + timenowUTC.ToString("yyyy-MMM-dd HH:mm");
                            updatectrl.Value = reason;
                        }
                        if(dataType == "InternalIssueTrackerNote")
                        {
                            // The note is sanitized only when non-empty, otherwise stored as an
                            // empty string; the reason is taken unsanitized from the parameter
                            // object, which must be posted for this type.
                            var note = !string.IsNullOrEmpty(UpdateCounterHealthCheckParam.ProactiveInternalNote) ? Utility.SanitizeHtml(UpdateCounterHealthCheckParam.ProactiveInternalNote) : "";
                            chc.ProactiveInternalNote = note;
                            chc.ProactiveSupportReason = UpdateCounterHealthCheckParam.ProactiveInternalReason;
                            chc.ProactiveLineUpdateDateTime = timenowUTC;

                            updatectrl.Control = "InternalIssueTrackerNote";
                            // The log value joins the serial, the reason, the sanitized note and
                            // the UTC time with " | ".
                            var reason = chc.Serial + " | Reason: " + UpdateCounterHealthCheckParam.ProactiveInternalReason + " | Note: " + note + " | " + timenowUTC.ToString("yyyy-MMM-dd HH:mm");
                            updatectrl.Value = reason;
                        }
                        #endregion

                        #region ResellerFensaTixRemark
                        if (dataType == "ResellerFensaTixRemark")
                        {
                            // The reseller remark comes from the parameter object and is sanitized
                            // before it is stored.
                            var ResellerFensaTixRemark = Utility.SanitizeHtml(UpdateCounterHealthCheckParam.ResellerFensaTixRemark);
                            chc.ResellerFensaTixRemark = ResellerFensaTixRemark;
                        }
                        #endregion

                        #region ToggleShowLiveviewScreenshot
                        if (dataType == "ToggleShowLiveviewScreenshot")
                        {
                            // Only the exact string "true" turns the screenshot on; any other
                            // value turns it off.
                            ffcamera.ShowHeatmapLiveViewScreenshot = (data == "true" ? true : false);
                        }
                        #endregion

                        #region Update Db
                        // Chooses which stores to save. Types that change only the camera save the
                        // camera, remoteAccess saves the setting, four types save both camera and
                        // health check, and all others, including unrecognized dataTypes, save the
                        // health check as it is. A new type that changes ffcamera must be added to
                        // a camera list, or its change will not be saved.
                        if (dataType == "addCustomTag" ||
                            dataType == "deleteCustomTag" ||
                            dataType == "VerificationRemark" ||
                            dataType == "ToggleShowLiveviewScreenshot")
                        {
                            ffCameraService.UpdateCamera(ffcamera);
                        }
                        else if (dataType == "remoteAccess")
                        {
                            ffCamerasettingservice.UpdateCameraSetting(camerasetting);
                        }
                        else if (dataType == "VerificationAction" || dataType == "VerificationProblem" || dataType == "ReverifyWithTuner" || dataType == "RMARequestStatus")
                        {
                            ffCameraService.UpdateCamera(ffcamera);
                            counterHealthCheckService.UpdateCounterHealthCheck(chc);
                        }
                        else
                        {
                            counterHealthCheckService.UpdateCounterHealthCheck(chc);
                        }
                        // Only the tuner, VerificationAction, ReverifyWithTuner,
                        // CounterIssueInternalReason and InternalIssueTrackerNote branches set
                        // Control. The log is written after the saves, so a failed save leaves no
                        // log entry.
                        if(!string.IsNullOrEmpty(updatectrl.Control)) updateControlService.CreateNewUpdateControl(updatectrl);
                        #endregion
                        
                        // The response returns the automated LED reply and the shared UTC time so
                        // the client can show both.
                        return new JsonResult { Data = new { result = UpdateResult.Success, result_message = chc.AutomatedCounterLEDReply, result_message_other = timenowUTC.ToString("yyyy-MMM-dd HH:mm") }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
            }
            catch (Exception e)
            {
                // Any failure in the dispatcher, such as a parse error, a missing record or a
                // missing parameter object, is formatted by Utility.ProcessExceptionDetails and
                // returned as Error.
                exceptionmsg += Utility.ProcessExceptionDetails(e);
                return new JsonResult { Data = new { result = UpdateResult.Error, result_message = exceptionmsg }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }
        #endregion
    }
}
