/*
 * Serves JSON and status-code endpoints for a company's scheduled report emails and for a local
 * VPN client, plus a few report viewer pages. MailSchedulerErrorList joins scheduled emails with
 * their latest generation and send logs, branch time zones, page access entries and user groups to
 * build one status row per schedule. connectSoftether drives the vpncmd command-line tool through
 * one reused Process, running commands in sequence and reading each command's standard output to
 * choose its result. Several actions limit their data to MyHelper.CompanyCode, and the superadmin
 * role widens access in defaultHealthCheck and DataIntegrityReportViewer.
 */
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Builds one status row per scheduled report email of the current company and returns the
        /// rows as JSON, ordered by the time of their latest activity.
        /// </summary>
        public JsonResult MailSchedulerErrorList()
        {
            List<RetError> model = new List<RetError>();

            try
            {
                // The ReportID length filter keeps only IDs whose text has at least three
                // characters, so for non-negative IDs 100 passes and 99 does not.
                var lstData = scheduledEmailService.GetMany(w => w.CompanyCode == MyHelper.CompanyCode && w.ReportID.ToString().Length > 2).ToList();
                var company = companyService.GetCompany(MyHelper.CompanyCode);
                var branches = ffBranchService.GetBranches(w => w.CompanyId == company.ID).ToList();
                // Page access is read from the current server's record and is used below to turn a
                // ReportID into a description and a group.
                var pageAccess = serverIdentificationService.ThisServer().PageAccess.Deserialize<List<Models.Pages>>();
                var userGroups = userGroupsService.GetMany(w => w.CompanyID == company.ID).ToList();

                foreach (var item in lstData)
                {
                    var error = new RetError();

                    // Each schedule is wrapped in its own try, so a failure on one row is logged
                    // and that row is skipped while the rest are still built.
                    try
                    {
                        DateTime? dtDateTime = null;
                        string sErrorMsg = null;

                        var lastGenerateLog = item.GenerateEmailLogs.OrderByDescending(x => x.generateStatusDateTime).FirstOrDefault();
                        // A log counts only if its generation happened within the last 24 hours,
                        // so a log from 10:00 UTC yesterday still counts at 09:00 UTC today. Older
                        // or missing logs fall through to the Inactive or "-" cases.
                        if (lastGenerateLog != null && lastGenerateLog.generateStatusDateTime.AddDays(1) >= DateTime.UtcNow)
                        {
                            // The time zone comes from the first branch in the company list, not
                            // from the schedule's own branch. If the company has no branches, Find
                            // returns null, and the Timezone access throws into the per-item
                            // catch.
                            var branchTimezone = branches.Find(f => f.CompanyId == company.ID).Timezone;
                            TimeZoneInfo tzone1 = Utility.OlsonTimeZoneToTimeZoneInfo(branchTimezone);
                            var iTimeZone1 = tzone1.StandardName;

                            if (lastGenerateLog != null && lastGenerateLog.generateStatus == (int)Enums.EmailComponentStatus.Success)
                            {
                                if (lastGenerateLog.EmailQueueId.HasValue)
                                {
                                    var email = messageQueueCompositeService.Get<Models.EmailMessage>(lastGenerateLog.EmailQueueId.Value);
                                    // A failed send is reported with the SendFail description, and
                                    // any other send status is reported with its own enum
                                    // description.
                                    sErrorMsg = email.SendStatus == Enums.EmailSentStatusType.Failed ? Enums.GenerateReportErrorMessage.SendFail.GetEnumDescription() : email.SendStatus.GetEnumDescription();

                                    // The queued message's sent time is preferred, and the
                                    // generation time is used when the message has no sent time.
                                    if (email.SentDateTime.HasValue)
                                        dtDateTime = Utility.ConvertUtcToTimeZone(email.SentDateTime.Value, tzone1);
                                    else
                                        dtDateTime = Utility.ConvertUtcToTimeZone(lastGenerateLog.generateStatusDateTime, tzone1);
                                }
                                else
                                {
                                    // Without a queue entry, the newest send log from the same UTC
                                    // calendar day as the generation is used. If there is none,
                                    // the generation's own time and error log are used.
                                    var foundSendLog = item.SendEmailLogs.Where(x => x.sendStatusDateTime.Date == lastGenerateLog.generateStatusDateTime.Date).OrderByDescending(x => x.sendStatusDateTime).FirstOrDefault();
                                    if (foundSendLog != null)
                                    {
                                        dtDateTime = Utility.ConvertUtcToTimeZone(foundSendLog.sendStatusDateTime, tzone1);
                                        sErrorMsg = foundSendLog.sendErrorLogs;
                                    }
                                    else
                                    {
                                        dtDateTime = Utility.ConvertUtcToTimeZone(lastGenerateLog.generateStatusDateTime, tzone1);
                                        sErrorMsg = lastGenerateLog.generateErrorLogs;
                                    }

                                    // Only this path maps a null message to "-". The
                                    // failed-generation path below can leave ErrorMsg null.
                                    sErrorMsg = sErrorMsg.DefaultValueIfNull("-");
                                }
                                
                            }
                            else
                            {
                                // When generation did not succeed, dtDateTime stays null, so the
                                // row sorts ahead of the dated rows.
                                sErrorMsg = lastGenerateLog.generateErrorLogs;
                            }
                        }
                        else if (item.Active == (int)Enums.EmailActiveStatus.Inactive)
                        {
                            sErrorMsg = "Inactive";
                        }
                        else
                        {
                            sErrorMsg = "-";
                        }

                        string sSiteName = "";
                        // BranchID 0 means the schedule has no site suffix. A branch ID with no
                        // match also yields an empty suffix, because the null name fails
                        // IsNotNullOrEmpty.
                        if (item.BranchID != 0)
                        {
                            sSiteName = branches.FirstOrDefault(f => f.ID == item.BranchID)?.BranchName;
                            sSiteName = sSiteName.IsNotNullOrEmpty() ? " - " + sSiteName : "";
                        }

                        // A report with no matching page keeps an empty description and group, so
                        // its label is made only from the site suffix.
                        var page = pageAccess.Find(f => f.pageID == item.ReportID);
                        string ReportName = "";
                        string Group = "";

                        if (page != null)
                        {
                            ReportName = page.Description;
                            Group = page.Group;
                        }

                        // The label joins the group, passed through AddStringIfNotNull with "("
                        // and ") ", the page description and the " - site" suffix.
                        string oReport = Group.EmptyStringIfNull().AddStringIfNotNull("(", ") ") + ReportName.EmptyStringIfNull() + sSiteName;
                        // A positive UserGroupID shows the group's name. Otherwise the first
                        // single-mail address is shown, and the result is null when there are no
                        // single mails.
                        string sRecipient = item.UserGroupID > 0 ?
                            userGroups.Find(f => f.ID == item.UserGroupID).Name : item.scheduledSingleMails.FirstOrDefault()?.email.DefaultValueIfNull("-");

                        error = new RetError
                        {
                            Report = oReport,
                            Recipient = sRecipient,
                            ErrorMsg = sErrorMsg,
                            dtDateTime = dtDateTime,
                        };


                        model.Add(error);
                    }
                    catch (Exception ex)
                    {
                        ex.WriteExceptionLog(item);
                    }


                }

                // OrderBy on the nullable time puts undated rows first, followed by the rest in
                // ascending time.
                model = model != null ? model.OrderBy(o => o.dtDateTime).ToList() : null;
            }
            catch (Exception eX)
            {
                // If a shared lookup fails before the loop, the error is logged and an empty list
                // is still returned as JSON.
                Utility.WriteExceptionLog(eX, MyHelper.UserName);
            }


            // AllowGet lets this JSON be fetched with an HTTP GET.
            var json = new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return json;
        }

        /// <summary>
        /// Returns Accepted when vpncmd reports the wanted state (Offline after a logout, Connected
        /// otherwise), BadRequest for rejected credentials, InternalServerError when anything
        /// throws, and OK in every other case.
        /// </summary>
        public System.Net.HttpStatusCode connectSoftether(string username = "", string pass = "", string logout = "0")
        {
            try
            {
                Process p = new Process();
                ProcessStartInfo pInfo = new ProcessStartInfo();
                pInfo.WindowStyle = ProcessWindowStyle.Hidden;

                // The logout path disconnects the VPN1 account, waits for that command to exit,
                // then lists the accounts and checks the list for an Offline entry.
                if (logout == "1")
                {
                    pInfo.FileName = "vpncmd";
                    p.StartInfo = pInfo;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;

                    p.StartInfo.Arguments = "/Client localhost /CMD AccountDisconnect VPN1";
                    p.Start();
                    p.StandardOutput.ReadToEnd();
                    p.WaitForExit();

                    p.StartInfo.Arguments = "/Client localhost /CMD AccountList";
                    p.Start();

                    var rOutput = p.StandardOutput.ReadToEnd();
                    if (rOutput.Contains("|Offline"))
                    {
                        return System.Net.HttpStatusCode.Accepted;
                    }
                   
                }
                else
                {
                    // With no credentials, the action only checks whether an account is already
                    // listed as Connected and makes no changes.
                    if (username == "" && pass == "")
                    {
                        pInfo.FileName = "vpncmd";
                        p.StartInfo = pInfo;
                        p.StartInfo.UseShellExecute = false;
                        p.StartInfo.RedirectStandardOutput = true;

                        p.StartInfo.Arguments = "/Client localhost /CMD AccountList";
                        p.Start();

                        var output = p.StandardOutput.ReadToEnd();
                        if (output.Contains("|Connected"))
                        {
                            return System.Net.HttpStatusCode.Accepted;
                        }
                    }
                    else
                    {
                        // Both values are inserted directly into the argument string, so
                        // whitespace or a quote in them would split or end an argument.
                        if (!IsSafeVpnArgument(username) || !IsSafeVpnArgument(pass))
                        {
                            return System.Net.HttpStatusCode.BadRequest;
                        }

                        List<string> oOutput = new List<string> { };

                        // The commands run in this order: create the account, set its password,
                        // connect, list, then create the adapter.
                        List<string> oCommands = new List<string> {
                        "/Client localhost /CMD AccountCreate VPN1 /server:vpn-hub.example:443 /hub:meta /username:"+ username +" /nicname:Adapter1",
                        "/Client localhost /CMD AccountPasswordSet VPN1 /password:"+ pass +" /type:standard",
                        "/Client localhost /CMD AccountConnect VPN1",
                        "/Client localhost /CMD AccountList",
                        "/Client localhost /CMD NicCreate Adapter1", };

                        pInfo.FileName = "vpncmd";
                        p.StartInfo = pInfo;
                        p.StartInfo.UseShellExecute = false;
                        p.StartInfo.RedirectStandardOutput = true;

                        // Each command starts the same Process again with new arguments, and
                        // ReadToEnd blocks until that run closes its output.
                        foreach (string cmd in oCommands)
                        {
                            p.StartInfo.Arguments = cmd;
                            p.Start();

                            oOutput.Add(p.StandardOutput.ReadToEnd());
                        }

                        // A final account list after all the commands decides between Accepted and
                        // OK.
                        p.StartInfo.Arguments = "/Client localhost /CMD AccountList";
                        p.Start();

                        var output = p.StandardOutput.ReadToEnd();
                        if (output.Contains("|Connected"))
                        {
                            return System.Net.HttpStatusCode.Accepted;
                        }
                       
                    }
           

                }

                return System.Net.HttpStatusCode.OK;

            }
            catch (Exception)
            {
                return System.Net.HttpStatusCode.InternalServerError;
            }
           
        }

        /// <summary>
        /// Rejects any value that contains whitespace or a double quote, so "ab cd" fails. A null
        /// value passes.
        /// </summary>
        private static bool IsSafeVpnArgument(string value)
        {
            return value == null || !value.Any(ch => char.IsWhiteSpace(ch) || ch == '"');
        }

        /// <summary>
        /// Sets the schedule's Active flag to the given status, but only when the schedule belongs
        /// to the caller's company. Otherwise it returns Forbidden and changes nothing.
        /// </summary>
        public System.Net.HttpStatusCode toggleEmailScheduler(long id, int status)
        {
            var sEmailScheduler = scheduledEmailService.GetScheduledEmail(id);
            if (sEmailScheduler.CompanyCode != MyHelper.CompanyCode)
            {
                return System.Net.HttpStatusCode.Forbidden;
            }
            sEmailScheduler.Active = status;
            scheduledEmailService.UpdateScheduledEmail(sEmailScheduler);

            return System.Net.HttpStatusCode.OK;
        }

        /// <summary>
        /// A superadmin may act on any company. Other users may act only when the company's code
        /// matches their own, and an unknown companyId yields a null code and Forbidden.
        /// </summary>
        public System.Net.HttpStatusCode defaultHealthCheck(long companyId, string email, string companycode, long userID)
        {
            if (MyHelper.Role != "superadmin" && companyService.GetCompany(companyId)?.CompanyCode != MyHelper.CompanyCode)
                return System.Net.HttpStatusCode.Forbidden;

            var notifications = notificationModuleService.GetAll().ToList();
            var UserGroup = new Models.UserGroups
            {
                CompanyID = companyId,
                Name = "Default Notifications",
                Date_Changed = DateTime.Now
            };
            // The group's ID is read after this create call, and both the email link and the
            // lookup below use whatever ID the group holds at that point.
            userGroupsService.CreateUserGroups(UserGroup);


            var modelEmail = new Models.userGroupsEmail
            {
                UserGroupID = UserGroup.ID,
                Email = email
            };

            var UserGroups = userGroupsService.GetMany(w => w.ID == UserGroup.ID).ToList();

            // Every notification module ID is attached to the new group, so the group receives all
            // notification categories.
            ViewModel.RegisterDefaultNotification model = new ViewModel.RegisterDefaultNotification
            {
                companyID = companyId,
                UserGroups = UserGroups,
                notificationCat = notifications.Select(s => s.ID).ToList(),

            };

            scheduledNotificationsService.InsertAllModules(model);
            // The email is added to the group after the modules are inserted.
            userGroupsEmailService.CreateUserGroupsEmail(modelEmail);

            return System.Net.HttpStatusCode.OK;

        }

        public ActionResult PredictiveAnalysisReportViewerView()
        {

            // Each visit to this page is recorded as a UserCPI entry under the page name shown.
            Models.UserCPI o = new Models.UserCPI()
            {
                PageName = "StoreTimeComparisonReport",
            };
            userCPIService.Create(o);

            // The view opens with no branch selected (-1), an empty date and the PDF mode off.
            int selectedBranch = -1;
            string selectedDate = "";

            bool isPdf = false;
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            var oServerCompanySiteList = ffCompositeService.GetCompanySiteList(company.ID);
            ViewBag.Stores = oServerCompanySiteList;
            ViewBag.sdate = selectedDate;
            ViewBag.pdf = isPdf;
            if (isPdf)
            {
                ViewBag.day = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", null).ToString("dddd");
            }
            ViewBag.SelectedBranch = selectedBranch;

            return View();
        }
        public ActionResult ReportViewerView4()
        {
            return View();
        }

        public ActionResult DataIntegrityReportViewer()
        {
            // Uses the first server from the caller's server list, and First throws if that list
            // is empty.
            var thisServer = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role).ServerList.First();
            // A superadmin sees every company on that server. Other users get only their own
            // non-deleted company, mapped into the same group type so the view sees a single
            // shape.
            var companiesList = MyHelper.Role == "superadmin" ? 
                ffCompositeService.GetServerCompany(thisServer.ServerGUID) : 
                companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode).Select(
                            s => new ViewModel.ServerCompanySiteCounterGroup
                            {
                                CompanyID = s.ID,
                                CompanyCode = s.CompanyCode,
                                CompanyName = s.CompanyName,
                            }).ToList();
            ViewBag.CompanyList = companiesList;
            ViewBag.ThisServer = thisServer.ServerGUID;
            return View();
        }
    }
}
