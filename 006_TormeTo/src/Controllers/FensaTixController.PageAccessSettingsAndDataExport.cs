/*
 * Serves JSON endpoints that read and change the page records behind the page access settings,
 * through pagesService for storage and PageControlService for page IDs and sort positions. Group
 * names come from the client with hyphens in place of spaces, so each save path turns hyphens back
 * into spaces before it compares or stores a group. Reordering works on the whole page list and
 * saves it in one bulk update. A few endpoints also store a company's scheduled notification
 * settings and build export data for a caller who presents an access token. The static settings
 * and loggers at the end belong to the whole partial controller.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Newtonsoft.Json;
using NReco.VideoInfo;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Security;

using File = System.IO.File;
using DateTime = System.DateTime;

using log4net;
using WinSCP;
using RestSharp;

using ICSharpCode.SharpZipLib.Zip;
using System.Web.Script.Serialization;
using FileInfo = System.IO.FileInfo;
using HttpCookie = System.Web.HttpCookie;
using Pages = TormeTo.Models.Pages;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The status value picks the action: 0 returns lookup lists, 1 creates a page, 3 updates
        /// the page whose pageID is oldPID, 4 deletes a page, and 5 returns every page. Any other
        /// value returns an empty pageInfo. Only the lookup lists and status 5 fill the result, so
        /// the writes give no sign of success or failure.
        /// </summary>
        public JsonResult loadAndSavePageSettings(string data = "", int status = 0, int oldPID = 0)
        {
            pageInfo res = new pageInfo();
            // The actions that write (1, 3 and 4) need a POST. Any other method gets a 405 status
            // and an empty result, with nothing written.
            if ((status == 1 || status == 3 || status == 4) && !string.Equals(Request.HttpMethod, "POST", StringComparison.OrdinalIgnoreCase))
            {
                Response.StatusCode = (int)HttpStatusCode.MethodNotAllowed;
                return new JsonResult { Data = res, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            if (status == 0)
            {
                List<Pages> p = pagesService.GetAllPages(true).OrderBy(o => o.pageID).ToList();
                var arr = p.Select(s => s.ControllerName).Distinct().ToArray();
                // The anonymous projection does not change which groups come out, so this is just
                // the distinct group names.
                var temp1 = p.Select(s => new { s.Group, pid = s.pageID.ToString().Substring(0, 2), s.subGroup }).Distinct().Select(s => s.Group).Distinct().ToArray();//for showing reportGroup: only show root
                // Gives distinct "Group,subGroup" pairs from pages that have a subgroup, e.g.
                // "Reports,Daily".
                var temp2 = p.Where(s => !string.IsNullOrEmpty(s.subGroup)).Select(s => new { s.Group, pid = s.pageID.ToString().Substring(0, 1), s.subGroup }).Distinct().Select(s => s.Group + "," + s.subGroup).Distinct().ToArray();//for showing reportSubGroup: pid = first digit only
                // Groups pages by the first two digits of pageID and reports
                // "Group,maxPageID,subGroup" per prefix. For example, pages 1201 and 1205 in group
                // Sales with no subgroup give "Sales,1205,". Substring(0, 2) needs a pageID with
                // at least two digits.
                var temp3 = p.Select(s => new { s.pageID, s.Group, s.subGroup }).GroupBy(g => g.pageID.ToString().Substring(0, 2)).Select(ss => ss.FirstOrDefault().Group + "," + ss.Max(s => s.pageID).ToString() + "," + ss.FirstOrDefault().subGroup).ToArray();//for add new page page id suggestion
                var accTypes = Enum.GetNames(typeof(accType));
                res.ControllerName = arr;
                res.ReportGroup = temp1;
                res.ReportSubGroup = temp2;
                res.PageIDNext = temp3;
                res.AccType = accTypes;
            }
            else if (status == 3)
            {
                Pages newPage = data.Deserialize<Pages>();
                // The page is looked up by its old ID, so an update can also change pageID itself.
                // If no page matches, nothing is saved.
                Pages oldPage = pagesService.GetPage(g => g.pageID == oldPID);
                if (oldPage != null)
                {
                    oldPage.pageID = newPage.pageID;
                    oldPage.ActionName = newPage.ActionName;
                    oldPage.ControllerName = newPage.ControllerName;
                    oldPage.Description = newPage.Description;
                    oldPage.Logo = newPage.Logo;
                    oldPage.Group = newPage.Group;
                    oldPage.AdminDefault = newPage.AdminDefault;
                    oldPage.UserDefault = newPage.UserDefault;
                    oldPage.ResellerDefault = newPage.ResellerDefault;
                    oldPage.subGroup = newPage.subGroup;
                    oldPage.emailSchedulerStatus = newPage.emailSchedulerStatus;
                    oldPage.frequency = newPage.frequency;
                    oldPage.AccType = newPage.AccType;
                    pagesService.UpdatePages(oldPage);
                }
            }
            else if (status == 4)//delete a page
            {
                Pages newPage = data.Deserialize<Pages>();
                // Only pageID is read from the posted page. Deletion then uses the stored row's ID
                // key, which is a different field from pageID.
                Pages oldPage = pagesService.GetPage(g => g.pageID == newPage.pageID);
                if (oldPage != null)
                {
                    pagesService.DeletePagesById(oldPage.ID);
                }
            }
            else if (status == 1)//save a new page
            {
                Pages newPage = data.Deserialize<Pages>();
                pagesService.CreatePages(newPage);
            }
            else if (status == 5)//page management
            {
                res.DBPages = pagesService.GetAllPages(true).OrderBy(o => o.pageID).ToList();
            }
            return new JsonResult { Data = res, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public JsonResult getAllPageAccess()
        {
            // If the try block throws, the exception is logged and res goes back with whatever it
            // had been given up to that point.
            pageAccessControlresults res = new pageAccessControlresults();
            List<Pages> pages = new List<Pages>();
            try
            {

                pages = pagesService.GetAllPages().ToList();
                pages = Utility.removeSpacesFromGroup(pages);
                // Pages are sorted by group position first, then by their position inside the
                // group.
                res.allPage = pages.OrderBy(o => o.GroupSort).ThenBy(t => t.sortOrder).ToList();
                // Gives each group name once, in the order it first appears in the unsorted list.
                res.allGroup = pages.GroupBy(g => g.Group).Select(s => s.Key).ToList();
            }
            catch (Exception ex) { Utility.log4netUniqueIdentifier(ex); }
            var jsonResult = new JsonResult { Data = res, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return jsonResult;
        }

        [HttpPost]
        public JsonResult SavePageAccessUserSettings(Pages page) {
            ResponseVM result = new ResponseVM();
            try
            {
                Pages pageObj = pagesService.GetPage(w => w.pageID == page.pageID);

                if (pageObj == null)
                {
                    result.SetFail("Page ID Not Found");
                }
                else
                {
                    pageObj.MetaOnly = page.MetaOnly;
                    pageObj.AdminDefault = page.AdminDefault;
                    pageObj.UserDefault = page.UserDefault;
                    pageObj.AccType = page.AccType;
                    pageObj.emailSchedulerStatus = page.emailSchedulerStatus;
                    pageObj.reportType = page.reportType;
                    pageObj.reportLevel = page.reportLevel;

                    pagesService.UpdatePages(pageObj);

                    result.SetSuccess("");
                }
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog();
                result.SetFail(ex.Message);
            }

            return result.ToJsonResult();
        }

        [HttpPost]
        public JsonResult SavePageAccessFullSettings(Pages page)
        {
            ResponseVM result = new ResponseVM();
            try
            {
                Pages pageObj = pagesService.GetPage(w => w.pageID == page.pageID);

                if (pageObj == null)
                {
                    result.SetFail("Page ID Not Found");
                }
                else
                {

                    // Converts the client's hyphenated group name to its stored form with spaces.
                    // A null Group throws here and is reported as a failure.
                    page.Group = page.Group.Replace("-", " ");
                    // Sort positions are worked out again only when the page moves to another
                    // group. SetPageAccessSorting fills GroupSort and sortOrder on the ref
                    // argument, and those values are then copied onto the stored page.
                    if (pageObj.Group != page.Group)
                    {
                        PageControlService.SetPageAccessSorting(ref page);
                        pageObj.Group = page.Group;
                        pageObj.GroupSort = page.GroupSort;
                        pageObj.sortOrder = page.sortOrder;
                    }
                    pageObj.MetaOnly = page.MetaOnly;
                    pageObj.ActionName = page.ActionName;
                    pageObj.ControllerName = page.ControllerName;
                    pageObj.Description = page.Description;
                    pageObj.Logo = page.Logo;
                    pageObj.frequency = page.frequency;
                    pageObj.paramString = page.paramString;
                    pageObj.TelerikModelName = page.TelerikModelName;
                    pageObj.AdminDefault = page.AdminDefault;
                    pageObj.UserDefault = page.UserDefault;
                    pageObj.AccType = page.AccType;
                    pageObj.emailSchedulerStatus = page.emailSchedulerStatus;
                    pageObj.reportType = page.reportType;
                    pageObj.reportLevel = page.reportLevel;
                   
                    pagesService.UpdatePages(pageObj);
                    // On success the message carries the pageID so the client can find the saved
                    // row.
                    result.SetSuccess(pageObj.pageID.ToString());
                }
            }
            catch (Exception ex) {
                ex.WriteExceptionLog();
                result.SetFail(ex.Message);
            }

            return result.ToJsonResult();
        }

        [HttpPost]
        public JsonResult AddNewPageAccess(Pages page) {

            ResponseVM result = new ResponseVM();
            try {
                
                // The ID is chosen before hyphens are turned into spaces, so GetAvailablePageID
                // sees the group name as the client sent it. Sorting is set after the conversion
                // and uses the spaced name.
                int pageID = PageControlService.GetAvailablePageID(page);
                page.pageID = pageID;
                page.Group = page.Group.Replace("-", " ");
                PageControlService.SetPageAccessSorting(ref page);

                pagesService.CreatePages(page);
                result.SetSuccess(page.pageID.ToString());
            }
            catch(Exception ex)
            {
                ex.WriteExceptionLog();
                result.SetFail(ex.Message);
            }

            return result.ToJsonResult();
        }

        [HttpDelete]
        public JsonResult DeletePage(int pageID)
        {
            ResponseVM result = new ResponseVM();
            try
            {
                Pages page = pagesService.GetPage(w => w.pageID == pageID);

                if (page == null)
                    result.ErrorMessage = "Page Not Found";
                else
                {
                    // Deletes by the row's ID key, found through the public pageID.
                    pagesService.DeletePagesById(page.ID);
                    result.IsSuccessful = true;    
                }
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog(pageID);
                result.ErrorMessage = ex.Message;
            }

            return result.ToJsonResult();
        }

        [HttpGet]
        public JsonResult ActivatePage(int pageID)
        {
            ResponseVM result = new ResponseVM();
            try
            {
                Pages page = pagesService.GetPage(w => w.pageID == pageID);

                if (page == null)
                    result.ErrorMessage = "Page Not Found";
                else
                {
                    // Like DeletePage, this looks the page up by pageID and then acts on its row
                    // ID key.
                    pagesService.ActivatePagesById(page.ID);
                    result.IsSuccessful = true;
                }
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog(pageID);
                result.ErrorMessage = ex.Message;
            }

            return result.ToJsonResult();
        }

        /// <summary>
        /// The sort argument is JSON whose sortOrder lists pageIDs in display order. Each page's
        /// sortOrder becomes its index in that list, e.g. [1203, 1201] gives 1203 the value 0 and
        /// 1201 the value 1. Pages not in the list keep their old values.
        /// </summary>
        public object savePageSort(string sort)
        {
            object jsonResult = new
            {
                res = "OK"
            };

            List<Pages> pages;
            string logID;

            try
            {
                pages = pagesService.GetAllPages().ToList();
                var sortedPage = JsonConvert.DeserializeObject<sortVM>(sort);

                if (pages == null)
                {
                    logID = Utility.log4netUniqueIdentifier(new NullReferenceException());
                    jsonResult = new
                    {
                        res = "Page ID not found",
                        logID = logID
                    };
                    // Data is a string that already holds JSON, so the client gets that JSON
                    // wrapped inside a JSON string. The other returns here work the same way.
                    return new JsonResult { Data = JsonConvert.SerializeObject(jsonResult), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }

                for (int i = 0; i < sortedPage.sortOrder.Count; i++)
                {
                    // If a listed pageID has no page, Find returns null and this assignment
                    // throws. The catch then answers "Operation Failed" and nothing is saved.
                    pages.Find(w => w.pageID == sortedPage.sortOrder[i]).sortOrder = i;
                }
                pagesService.UpdatePages(pages);//bulk update to db

            }
            catch (Exception ex)
            {
                logID = Utility.log4netUniqueIdentifier(ex);
                jsonResult = new
                {
                    res = "Operation Failed",
                    logID = logID
                };
                return new JsonResult { Data = JsonConvert.SerializeObject(jsonResult), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            return new JsonResult { Data = JsonConvert.SerializeObject(jsonResult), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Each page's GroupSort becomes the index of its group in the client's sortGroup list. For
        /// example, ["Sales-Reports", "Admin"] gives every "Sales Reports" page 0 and every "Admin"
        /// page 1. Groups missing from the list keep their old GroupSort.
        /// </summary>
        public object saveGroupSort(string sort)
        {
            object jsonResult = new
            {
                res = "OK"
            };

            List<Pages> pages;
            List<Pages> pagesWithSpace;
            string logID;

            try
            {
                pages = pagesService.GetAllPages().ToList();
                pagesWithSpace = Utility.addSpacesFromGroup(pages);
                var sortedPage = JsonConvert.DeserializeObject<sortVM>(sort);
                // Client names use hyphens, so they are changed back to spaces to match the group
                // names on pagesWithSpace.
                var sortedGroup = sortedPage.sortGroup.Select(s => s.Replace("-", " ")).ToList();

                if (pagesWithSpace == null)
                {
                    logID = Utility.log4netUniqueIdentifier(new NullReferenceException());
                    jsonResult = new
                    {
                        res = "Page ID not found",
                        logID = logID
                    };
                    return new JsonResult { Data = JsonConvert.SerializeObject(jsonResult), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }

                for (int i = 0; i < sortedGroup.Count; i++)
                {
                    for (int j = 0; j < pagesWithSpace.Count; j++)
                    {
                        if (pagesWithSpace[j].Group == sortedGroup[i])
                            pagesWithSpace[j].GroupSort = i; //GroupSort is same value for same group, i is index of sorted group that passed by frontend
                    }

                }
                pagesService.UpdatePages(pagesWithSpace);//bulk update to db
            }
            catch (Exception ex)
            {
                logID = Utility.log4netUniqueIdentifier(ex);
                jsonResult = new
                {
                    res = "Operation Failed",
                    logID = logID
                };
                return new JsonResult { Data = JsonConvert.SerializeObject(jsonResult), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            return new JsonResult { Data = JsonConvert.SerializeObject(jsonResult), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }



        #region setting email only
        /// <summary>
        /// Works on the scheduled email with key 3. The new entry is added before the first one is
        /// removed, so First() always finds an element. If the list was empty at the start, the
        /// entry removed is the one just added.
        /// </summary>
        public void addEmailOnly()
        {
            ScheduledEmail sc = scheduledEmailService.GetScheduledEmail(3);
            if (sc != null)
            {
                sc.scheduledSingleMails.Add(new scheduledSingleMails { email = "recipient@mail.example" });
                sc.scheduledSingleMails.Remove(sc.scheduledSingleMails.First());
                scheduledEmailService.UpdateScheduledEmailEF(sc);
            }
        }
        /// <summary>
        /// Keeps one notification record per company with notificationCat 2. It creates the record
        /// when none exists, and otherwise updates only hoursToSend and notificationMode. MVC turns
        /// a return value that is not an ActionResult into content text, so the client reads "OK"
        /// or "InternalServerError" as the body.
        /// </summary>
        public HttpStatusCode setHcEmailSchedule(string data)
        {
            try {
                long id = companyService.GetCompany(MyHelper.CompanyCode).ID;
                ScheduledNotifications scheduleReport = JsonConvert.DeserializeObject<ScheduledNotifications>(data);
                ScheduledNotifications scheduledEmail = scheduledNotificationsService.Get(w => w.Company.CompanyCode == MyHelper.CompanyCode && w.notificationCat == 2);
                if (scheduledEmail == null)
                {
                    // This branch runs only when scheduledEmail is null, so the new object is
                    // always the one used. A new record starts with Status 0, the default send
                    // time and empty recipient lists.
                    scheduledEmail = scheduledEmail ?? new ScheduledNotifications()
                    {
                        companyID = id,
                        notificationCat = 2,
                        Status = 0,
                        notificationMode = scheduleReport.notificationMode,
                        hoursToSend = scheduleReport.hoursToSend,
                        lastSendDateTime = Utility.DefaultDateTime(),
                        UserGroups = new List<UserGroups>(),
                        singleEmails = new List<scheduledSingleMails>()
                    };
                    scheduledNotificationsService.Add(scheduledEmail);
                }
                else
                {
                    scheduledEmail.hoursToSend = scheduleReport.hoursToSend;
                    scheduledEmail.notificationMode = scheduleReport.notificationMode;
                    scheduledNotificationsService.Update(scheduledEmail);
                }
                return HttpStatusCode.OK;
            }
            catch (Exception)
            {
                return HttpStatusCode.InternalServerError;
            }
        }
        #endregion

        #region export QRY
        [HttpPost]
        public string GenerateExportFile(ExportInfo info, string dailyType)
        {
            // The false flag and the company code of the current request go to the export service,
            // and its string result is returned unchanged.
            return exportDataService.GenerateExportFile(info, false, MyHelper.CompanyCode, dailyType);
        }


        [HttpGet]
        public JsonResult exportData(string infoJson, bool generate = false, string access_token = "")
        {
            if (access_token == null || access_token == "")
            {
                return new JsonResult { Data = "No token found! Access denied!", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else
            {
                var tt = access_token;
                // Form and URL decoding of a query string turns '+' into a space, so spaces are
                // turned back into '+' before the token is decrypted.
                tt = tt.Replace(" ", "+");
                var cookie = new HttpCookie("Secret", tt);
                // The token is put into the request's cookie collection as "Secret" and read back
                // from there for DecryptAccessToken.
                Request.Cookies.Add(cookie);
                AccessToken tk = Utility.DecryptAccessToken(Request.Cookies["Secret"].Value);
                if (tk != null)
                {
                    // The forms auth name packs the token's user, company and role fields with "|"
                    // and "||" separators, plus fixed flags and the extReport value.
                    FormsAuthentication.SetAuthCookie(tk.UserName + "||" + tk.CompanyCode + "||" + tk.Role + "|" + tk.CompanyName
                                                         + "|false|false|false|true||||" + tk.extReport.ToString(), false);

                    // If a forms cookie is present on the request and its ticket is valid and not
                    // expired, the current user is set from it. Roles are taken from the ticket's
                    // UserData split on commas.
                    var authCookie = System.Web.HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
                    if (authCookie != null)
                    {
                        var ticket = FormsAuthentication.Decrypt(authCookie.Value);
                        if (ticket != null && !ticket.Expired)
                        {
                            var roles = ticket.UserData.Split(',');
                            System.Web.HttpContext.Current.User = new GenericPrincipal(new FormsIdentity(ticket), roles);
                        }
                    }

                }

                // A token that fails to decrypt is checked only after the sign-in block above,
                // which runs only for a non-null token.
                if (tk == null)
                {
                    return new JsonResult { Data = "Invalid token! Access denied!", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }

                Company comp = companyService.GetCompany(tk.CompanyCode);
                var info = JsonConvert.DeserializeObject<ExportInfo>(infoJson);
                var res = exportDataService.GenerateExportData(info, comp);

                // The result of res.ToJsonResult() is itself put into Data, so it is serialized
                // again inside this JsonResult.
                return new JsonResult { Data = res.ToJsonResult(), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

        }


        #endregion

        /// <summary>
        /// Static settings are read from appSettings once, when the class is first used. A missing
        /// key leaves the value null.
        /// </summary>
        private static string healthCheckDay = ConfigurationManager.AppSettings["HealthCheckDay"];

        private static string dateTimeFormat = ConfigurationManager.AppSettings["DateTimeFormat"];

        /// <summary>
        /// The logger is named after this controller type, since GetCurrentMethod().DeclaringType
        /// gives the class that holds the field initializer.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The physical root path of the web application, taken when the class is first used.
        /// </summary>
        private static string RCCPPATH = System.Web.HttpRuntime.AppDomainAppPath;

        /// <summary>
        /// ExceptionLog and MessageLog are named loggers, so log4net configuration can send them to
        /// their own outputs.
        /// </summary>
        private static ILog ExceptionLog = LogManager.GetLogger("ExceptionLog");

        private static ILog MessageLog = LogManager.GetLogger("MessageLog");
    }
    
}
