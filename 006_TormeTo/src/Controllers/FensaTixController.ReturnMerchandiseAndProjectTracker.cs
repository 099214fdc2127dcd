/*
 * Serves the reseller-facing pages and JSON endpoints for return merchandise authorisations (RMAs)
 * and project tracker entries, and soft-deletes a branch along with its dependent data. The create
 * endpoints stamp each record with the signed-in user's ID as its reseller. The update and delete
 * endpoints re-read the record first and refuse the change unless SeesEveryReseller passes or the
 * record belongs to the caller. The JSON endpoints reply with a Status code, and with the
 * exception text in Message when something throws. DeleteFFBranch replies with a plain integer
 * code and runs its cleanup steps in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Enums;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Shows the RMA form. When rmaID is 0 it shows a blank form for a new request. Any other
        /// ID loads that record into ViewBag.rmaItem, but only for a privileged user or the
        /// record's own reseller. Anyone else is redirected to the RMA list.
        /// </summary>
        public ActionResult RMARequest(int rmaID = 0)
        {
            // The company and the current user go into ViewBag on every path, so the view can rely
            // on both even when no RMA is loaded.
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            ViewBag.company = company;

            var user = userService.GetUser(MyHelper.UserName);
            ViewBag.user = user;

            if (rmaID == 0)
            {
                return View();
            }
            else
            {
                ReturnMerchandiseAuthorisation rmaItem = returnMerchandiseAuthorisationService.GetReturnMerchandiseAuthorisation(w => w.ID == rmaID);
                if (!SeesEveryReseller())
                {
                    // A user who is not privileged may view an RMA only when its ResellerID equals
                    // their own user ID.
                    if (rmaItem.ResellerID == user.ID)// restrict if it is not your own rma item
                    {
                        ViewBag.rmaItem = rmaItem;
                        return View();
                    }
                    else
                    {
                        return RedirectToAction("ReturnMerchandiseAuthorisation", "FensaTix");
                    }
                }
                else
                {
                    ViewBag.rmaItem = rmaItem;
                    return View();
                }
            }
        }
        /// <summary>
        /// Creates an RMA only when the submitted CounterSerial matches a known camera's Serial or
        /// CompanySerial. The serial is stored exactly as submitted, whichever of the two fields it
        /// matched.
        /// </summary>
        [HttpPost]
        public JsonResult InsertReturnMerchandiseAuthorisation(ReturnMerchandiseAuthorisationVM returnMerchandiseAuthorisationObject)
        {
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            User user = userService.GetUser(MyHelper.UserName);
            ReturnMerchandiseAuthorisation returnMerchandiseAuthorisation = new ReturnMerchandiseAuthorisation();
            returnMerchandiseAuthorisation.ResellerID = user.ID;

            try
            {
                // An exception from this lookup also ends in the outer catch, which reports
                // COUNTER_NOT_FOUND and not an insert failure.
                FFCamera camera = ffCameraService.GetCamera(w => w.Serial == returnMerchandiseAuthorisationObject.CounterSerial || w.CompanySerial == returnMerchandiseAuthorisationObject.CounterSerial);
                if (camera != null)
                {
                    returnMerchandiseAuthorisation.CounterSerial = returnMerchandiseAuthorisationObject.CounterSerial;
                    returnMerchandiseAuthorisation.RMAIssue = returnMerchandiseAuthorisationObject.RMAIssue;
                    // The date is stored as a UTC text string such as "05 Mar 2024", not as a
                    // DateTime value.
                    returnMerchandiseAuthorisation.RMADate = DateTime.UtcNow.ToString("dd MMM yyyy");
                    // New requests always start as "Pending" with a placeholder remark. The
                    // client's values for these two fields are ignored.
                    returnMerchandiseAuthorisation.FensaTixRemarks = "No comment from FensaTix yet.";
                    returnMerchandiseAuthorisation.RMAStatus = "Pending";

                    try
                    {
                        returnMerchandiseAuthorisationService.CreateReturnMerchandiseAuthorisation(returnMerchandiseAuthorisation);
                        return Json(new { Message = "", Code = Status.OK }, JsonRequestBehavior.AllowGet);
                    }
                    catch (Exception ex)
                    {
                        return Json(new { Message = ex.ToString(), Code = Status.InsertReturnMerchandiseAuthorisationFailed }, JsonRequestBehavior.AllowGet);
                    }
                }
                // Reached only when no camera matched the serial, so nothing was written.
                return Json(new { Code = Status.COUNTER_NOT_FOUND }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { Message = ex.ToString(), Code = Status.COUNTER_NOT_FOUND }, JsonRequestBehavior.AllowGet);
            }

        }
        /// <summary>Whether the signed-in user sees and changes every reseller's records (a superadmin, or
        /// the user "meta"); any other user only the records of which it is the reseller.</summary>
        private bool SeesEveryReseller()
        {
            return MyHelper.Role == "superadmin" || MyHelper.UserName == "meta";
        }

        /// <summary>
        /// Sets the RMA status and, optionally, the remarks. A caller who fails the ownership check
        /// gets the same failure code as a thrown exception, but with an empty Message.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateReturnMerchandiseAuthorisation(int returnMerchandiseAuthorisationID, string returnMerchandiseAuthorisationStatus, string fensaTixRemarks)
        {
            try
            {
                var returnMerchandiseAuthorisationObject = returnMerchandiseAuthorisationService.GetReturnMerchandiseAuthorisation(w => w.ID == returnMerchandiseAuthorisationID);
                // Because of short-circuiting, privileged users skip the user lookup. Any error
                // while reading the record or the user is caught below and reported as an update
                // failure.
                if (!SeesEveryReseller() && returnMerchandiseAuthorisationObject.ResellerID != userService.GetUser(MyHelper.UserName).ID)
                {
                    return Json(new { Message = "", Code = Status.UpdateReturnMerchandiseAuthorisationFailed }, JsonRequestBehavior.AllowGet);
                }
                // The status is overwritten on every call, so callers must always send the
                // intended status.
                returnMerchandiseAuthorisationObject.RMAStatus = returnMerchandiseAuthorisationStatus;
                // A null or empty remark keeps the existing remark, so the remark can never be
                // cleared through this endpoint.
                if (!string.IsNullOrEmpty(fensaTixRemarks))
                {
                    returnMerchandiseAuthorisationObject.FensaTixRemarks = fensaTixRemarks;
                }
                returnMerchandiseAuthorisationService.UpdateReturnMerchandiseAuthorisation(returnMerchandiseAuthorisationObject);

                return Json(new { Message = "", Code = Status.OK }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { Message = ex.ToString(), Code = Status.UpdateReturnMerchandiseAuthorisationFailed }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Deletes an RMA by ID after the same ownership rule used for updates.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteReturnMerchandiseAuthorisation(int returnMerchandiseAuthorisationID)
        {
            try
            {
                // For privileged users, && skips this record lookup entirely, so the delete goes
                // straight to the service.
                if (!SeesEveryReseller() && returnMerchandiseAuthorisationService.GetReturnMerchandiseAuthorisation(w => w.ID == returnMerchandiseAuthorisationID).ResellerID != userService.GetUser(MyHelper.UserName).ID)
                {
                    return Json(new { Message = "", Code = Status.DeleteReturnMerchandiseAuthorisationFailed }, JsonRequestBehavior.AllowGet);
                }
                returnMerchandiseAuthorisationService.DeleteReturnMerchandiseAuthorisation(returnMerchandiseAuthorisationID);
                return Json(new { Message = "", Code = Status.OK }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { Message = ex.ToString(), Code = Status.DeleteReturnMerchandiseAuthorisationFailed }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Creates a tracker entry owned by the current user. Unlike an RMA, its status and remarks
        /// come from the client.
        /// </summary>
        [HttpPost]
        public JsonResult InsertProjectTracker(ProjectTrackerVM projectTrackerObject)
        {
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            User user = userService.GetUser(MyHelper.UserName);
            ProjectTracker projectTracker = new ProjectTracker();
            projectTracker.ResellerID = user.ID;
            // The date is stored as UTC text in day/month/year form, such as "05/03/2024". This
            // differs from the RMA date format, so the two cannot be compared as the same kind of
            // string.
            projectTracker.IssueDate = DateTime.UtcNow.ToString("dd/MM/yyyy");
            projectTracker.IssueDetails = projectTrackerObject.IssueDetails;
            projectTracker.IssueRemarks = projectTrackerObject.IssueRemarks;
            projectTracker.IssueStatus = projectTrackerObject.IssueStatus;
            // Only the service call is guarded. A failure while reading the company or user above
            // this line escapes as an unhandled exception, not a JSON code.
            try
            {
                projectTrackerService.CreateProjectTracker(projectTracker);
                return Json(new { Message = "", Code = Status.OK }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { Message = ex.ToString(), Code = Status.InsertProjectTrackerFailed }, JsonRequestBehavior.AllowGet);
            }


        }
        /// <summary>
        /// Mirrors the RMA update. The status is always replaced, and the remarks change only when
        /// non-empty. Ownership is checked before any field is touched.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateProjectTracker(int projectTrackerID, string projectTrackerStatus, string issueRemarks)
        {
            try
            {
                var projectTrackerObject = projectTrackerService.GetProjectTracker(w => w.ID == projectTrackerID);
                if (!SeesEveryReseller() && projectTrackerObject.ResellerID != userService.GetUser(MyHelper.UserName).ID)
                {
                    return Json(new { Message = "", Code = Status.UpdateProjectTrackerFailed }, JsonRequestBehavior.AllowGet);
                }
                projectTrackerObject.IssueStatus = projectTrackerStatus;
                if (!string.IsNullOrEmpty(issueRemarks))
                {
                    projectTrackerObject.IssueRemarks = issueRemarks;
                }
                projectTrackerService.UpdateProjectTracker(projectTrackerObject);

                return Json(new { Message = "", Code = Status.OK }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { Message = ex.ToString(), Code = Status.UpdateProjectTrackerFailed }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Mirrors the RMA delete, including the skipped lookup for privileged users.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteProjectTracker(int projectTrackerID)
        {
            try
            {
                if (!SeesEveryReseller() && projectTrackerService.GetProjectTracker(w => w.ID == projectTrackerID).ResellerID != userService.GetUser(MyHelper.UserName).ID)
                {
                    return Json(new { Message = "", Code = Status.DeleteProjectTrackerFailed }, JsonRequestBehavior.AllowGet);
                }
                projectTrackerService.DeleteProjectTracker(projectTrackerID);
                return Json(new { Message = "", Code = Status.OK }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { Message = ex.ToString(), Code = Status.DeleteProjectTrackerFailed }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Renders the view with no model or ViewBag data.
        /// </summary>
        public ActionResult CountryWideReseller()
        {

            return View();
        }

        /// <summary>
        /// Returns a numeric status code rather than JSON. The branch is only soft-deleted, and the
        /// cleanup then runs in order: site tags, camera reset, health-check removal.
        /// </summary>
        [HttpPost]
        public int DeleteFFBranch(long id)
        {
            // The permission check runs before the branch is read, so an unauthorised caller gets
            // BRANCH_DELETE_FAILED without any database change.
            bool DataPermission = ffCompositeService.IsUserAuthorized("site", 0, id, 0);
            if (DataPermission)
            {
                FFBranch branch = ffBranchService.GetBranch(b => b.ID == id);
                try
                {
                    if (branch == null)
                        return Status.BRANCH_DELETE_FAILED.Code;

                    // The branch row is kept, flagged and time-stamped in UTC. Queries elsewhere
                    // need to filter on IsDeleted.
                    branch.IsDeleted = true;
                    branch.deleteDate = DateTime.UtcNow;
                    ffBranchService.UpdateSite(branch);

                    #region site Tag delete
                    // If tag deletion throws, the outer catch returns a failure code, but the
                    // branch has already been saved as deleted.
                    siteTagService.DeleteSiteTagByBranchID(id);
                    #endregion

                    #region camera reset
                    // The serials are collected from the camera records as read before any reset.
                    // The health-check step below matches on these serials.
                    var siteCounterSerialList = new List<string>();
                    try
                    {
                        var cameras = ffCameraService.GetCameras(w => w.BranchId == id).ToList();
                        if (cameras.Count > 0)
                        {
                            siteCounterSerialList = cameras.Select(s => s.Serial).ToList();
                        }
                        // Each camera in the branch is reset one by one. A throw part-way leaves
                        // the remaining cameras untouched.
                        foreach (var d in cameras)
                        {
                            ResetCamera(d.ID);
                        }
                    }
                    catch { }
                    if (siteCounterSerialList.Count > 0)
                    {
                        try
                        {
                            // Removes every health-check row whose Serial belongs to one of this
                            // branch's cameras. Errors here are also swallowed.
                            var counterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => siteCounterSerialList.Contains(w.Serial)).ToList();
                            if (counterHealthCheckList.Count > 0)
                            {
                                counterHealthCheckService.DeleteCounterHealthChecks(counterHealthCheckList);
                            }
                        }
                        catch { }
                    }
                    #endregion
                }
                catch (Exception)
                {
                    return Status.BRANCH_DELETE_FAILED.Code;
                }
                // Success is reported once the branch flag and tag deletion succeed, whatever
                // happened in the swallowed camera and health-check steps.
                return Status.BRANCH_DELETE_SUCCESSFUL.Code;
            }
            else
            {
                return Status.BRANCH_DELETE_FAILED.Code;
            }

        }
    }
}
