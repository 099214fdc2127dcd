/*
 * Serves the JSON endpoints and plain views behind several pages of this controller: the current
 * server and its companies, an SMTP test send, a token-based sign-in redirect, per-store hourly
 * counter logs, and the area, branch and user-email lists used by the activity tracker and the tag
 * selectors. Most JSON actions wrap one or two service calls in try/catch and turn any exception
 * into a failure body instead of an HTTP error, so callers must read the success flag or
 * statusCode inside the response. Two envelope shapes are used: anonymous objects with a success
 * flag, and APIRequestResponse converted with ToJsonResult. The current user's company code, user
 * name and role come from MyHelper and are passed to the composite service for the server and
 * company lookups.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using TormeTo.App_Start;
using TormeTo.Controllers;
using TormeTo.Enums;

using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Dynamic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using HttpCookie = System.Web.HttpCookie;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns only the first server in the current user's server/company/site/counter list;
        /// when ServerList is empty, First() throws and the caller gets success=false.
        /// </summary>
        public JsonResult getThisServer()
        {
            object result = null;

            try
            {
                var ffServerDataDetails = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "").ServerList.First();
                result = new
                {
                    success = true,
                    serverDetails = ffServerDataDetails
                };
            }
            catch (Exception ex)
            {
                result = new
                {
                    success = false,
                };
                Utility.WriteExceptionLog(ex);
            }

            // AllowGet is needed because an MVC JsonResult refuses GET requests by default.
            return new JsonResult()
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Builds the company dropdown data for the current user, returned as a list of
        /// ServerCompanySiteCounterGroup.
        /// </summary>
        public JsonResult getCompaniesSelectorList()
        {
            object result = null;
            try
            {
                var ffServerDataDetails = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "").ServerList.First();

                // A superadmin gets every company the composite service lists for the first
                // server's GUID. Any other role gets at most its own non-deleted company,
                // projected into the same type so the client sees one shape. The server lookup
                // runs for both branches, so an empty server list fails the request even for
                // non-superadmin users.
                var companyList = (MyHelper.Role == "superadmin") ? ffCompositeService.GetServerCompany(ffServerDataDetails.ServerGUID, "", false) : companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode).Select(s => new ServerCompanySiteCounterGroup()
                {
                    CompanyID = s.ID,
                    CompanyCode = s.CompanyCode,
                    CompanyName = s.CompanyName,
                }).ToList();
                result = new
                {
                    success = true,
                    companyList = companyList
                };
            }
            catch (Exception ex)
            {
                result = new
                {
                    success = false,
                };
                Utility.WriteExceptionLog(ex);
            }

            JsonResult jsonResult = new JsonResult()
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }

        [HttpGet]
        public ActionResult WiFiInterfaceConfiguration()
        {
            return View();
        }

        /// <summary>
        /// Open to anonymous users; renders the view with no model.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public ActionResult CheckCounter(string serial = null)
        {
            return View();
        }

        /// <summary>
        /// Builds a one-off mail server setup from the posted form values and sends a fixed test
        /// message to testEmail. It returns the helper's ResponseVM, or a failure that carries the
        /// exception message.
        /// </summary>
        [HttpPost]
        public JsonResult TestSMTPEmail(string SMTPFrom, string SMTPUsername, string SMTPPassword, bool SMTPRequiredAuthentication, int SMTPPort, string SMTPServer, int SMTPUseSSL, string testEmail)
        {
            ResponseVM response = new ResponseVM();

            try
            {
                MailServerViewModel mailServer = new MailServerViewModel();
                // Integer codes map 0 to None, 1 to SSL, 2 to TLS and 3 to Auto. Any other value,
                // such as 5 or -1, falls back to None rather than failing.
                mailServer.SMTPUseSSL = SMTPUseSSL == 0 ? SSLType.None : SMTPUseSSL == 1 ? SSLType.SSL : SMTPUseSSL == 2 ? SSLType.TLS : SMTPUseSSL == 3 ? SSLType.Auto : SSLType.None;
                mailServer.SMTPFrom = SMTPFrom;
                mailServer.SMTPUsername = SMTPUsername;
                mailServer.SMTPPassword = SMTPPassword;
                mailServer.SMTPRequiredAuthentication = SMTPRequiredAuthentication;
                mailServer.SMTPPort = SMTPPort;
                mailServer.SMTPServer = SMTPServer;
                var mail = new MailViewModel();
                mail.To = new List<string>() { testEmail };
                mail.Subject = "TEST MAIL";
                mail.Body = "TEST MAIL";
                response = emailHelperService.SendEmail(mailServer, mail);
            }
            catch (Exception ex)
            {
                response = ResponseVM.CreateFail(ex.Message);
                ex.WriteExceptionLog();
            }

            return new JsonResult()
            {
                Data = response,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Anonymous entry point that signs a user in from an encrypted access token in the query
        /// string, then redirects.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult redirectAction(String access_token)
        {
            try
            {

                // URL decoding turns '+' into a space, so spaces are turned back into '+' before
                // decryption; a token that arrived as "a b" is decrypted as "a+b".
                access_token = access_token.Replace(" ", "+");
                System.Web.HttpCookie cookie = new HttpCookie("Secret", access_token);
                Request.Cookies.Add(cookie);

                // A null result skips the sign-in below, but the redirect still happens.
                var CookieValue = Utility.DecryptLoginAccessToken(Request.Cookies["Secret"].Value);

                // The forms user name is a positional, pipe-delimited string: user name and
                // company code each followed by "||", then role, company name, four fixed flags,
                // language followed by "|||", and extReport. Changing any separator shifts every
                // later field. Passing false makes the auth cookie non-persistent.
                if (!(CookieValue == null))
                {
                    //create authentication

                    System.Web.Security.FormsAuthentication.SetAuthCookie(
                    CookieValue.UserName + "||" +
                    CookieValue.CompanyCode + "||" +
                    CookieValue.Role + "|" +
                    CookieValue.CompanyName + "|false|false|false|true|" +
                    CookieValue.Language + "|||" +
                    CookieValue.extReport + "", false);


                    // When a forms cookie is present and its ticket decrypts and is unexpired, the
                    // current request's User is replaced at once, with roles taken by splitting
                    // the ticket's UserData on commas.
                    var cookie2 = System.Web.HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
                    if (cookie2 != null)
                    {
                        var ticket = FormsAuthentication.Decrypt(cookie2.Value);

                        if (ticket != null && !ticket.Expired)
                        {
                            var roles = ticket.UserData.Split(',');
                            System.Web.HttpContext.Current.User = new System.Security.Principal.GenericPrincipal(new FormsIdentity(ticket), roles);
                        }
                    }
                }


                // The target route values are fixed and do not depend on the token.
                return RedirectToAction("AnalyticsMall", "Fensatix", new
                {
                    groupid = 2,
                    companyid = 1,
                });
            }
            catch (Exception ex)
            {
                // The log entry gets a placeholder instead of the token. Returning null gives MVC
                // an empty result.
                Utility.WriteExceptionLog(ex, "AccessToken: [hidden]");
                return null;
            }
        }

        public ActionResult KnowledgeCenter()
        {
            return View();
        }

        /// <summary>
        /// Returns every camera of the given store with that day's hourly counting rows.
        /// selectedDate must be exactly yyyy-MM-dd, otherwise ParseExact throws and the reply is
        /// success=false with the exception details.
        /// </summary>
        [HttpGet]
        public JsonResult GetCounterAliveLog(long store, string selectedDate)
        {
            object result;

            try
            {
                DateTime startDate = DateTime.ParseExact(selectedDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                // The window is half-open: midnight of the chosen day up to, but not including,
                // the next midnight.
                DateTime endDate = startDate.AddDays(1);

                // Disabled cameras are included. Each camera starts with an empty hourly list, so
                // cameras with no rows still appear in the result.
                var cameraDateInitList = ffCameraService.GetCameras(w => w.BranchId == store).Select(s => new CounterPowerLog()
                {
                    Id = s.ID,
                    CameraName = s.CameraName,
                    IsDisabled = s.IsDisabled,
                    Serial = s.Serial,
                    CameraHourlyData = new List<FFCameraCountingValueHourViewModel>()
                }).ToList();

                var cameraIds = cameraDateInitList.Select(x => x.Id).ToList();

                // Loads the rows for all cameras in one query. ToShortTimeString formats with the
                // server's current culture.
                var cameraDateDBList = ffCameraHourlyValueService.GetCounting(w => cameraIds.Contains(w.CameraId) && w.ValueDateTime >= startDate && w.ValueDateTime < endDate).Select(x => new FFCameraCountingValueHourViewModel()
                {
                    ValueIn = x.ValueIn,
                    ValueOut = x.ValueOut,
                    isAlive = x.IsAlive,
                    isAggregated = x.IsAggregated,
                    ValueDateTimeString = x.ValueDateTime.ToShortTimeString(),
                    ValueDateTime = x.ValueDateTime,
                    CameraId = x.CameraId
                }).OrderBy(o => o.ValueDateTime).ToList();

                // Splits the shared row list per camera in memory; each pass scans the whole list.
                foreach (var camera in cameraDateInitList)
                {
                    var hourlyData = cameraDateDBList.Where(w => w.CameraId == camera.Id).OrderBy(o => o.ValueDateTime).ToList();
                    camera.CameraHourlyData = hourlyData;
                }

                result = new
                {
                    success = true,
                    data = cameraDateInitList
                };
            }
            catch (Exception ex)
            {
                result = new
                {
                    success = false,
                    message = Utility.ProcessExceptionDetails(ex)
                };

                // The catch returns early, so the success return below runs only when no exception
                // occurred.
                return new JsonResult()
                {
                    Data = result,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            return new JsonResult()
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpGet]
        public ActionResult GlobalVerification()
        {
            return View();
        }

        /// <summary>
        /// Fills ViewBag with the company ID and the name-sorted branches that have at least one
        /// selectable area.
        /// </summary>
        [HttpGet]
        public ActionResult ActivityTracker()
        {
            List<FFBranch> branchList = new List<FFBranch>();
            Company company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
            // The projection keeps only the name and ID of each branch.
            List<FFBranch> shopList = ffBranchService.GetAllBranches(company.ID, null).Select(s => new FFBranch
            {
                BranchName = s.BranchName,
                ID = s.ID
            }).ToList();

            foreach (var branch in shopList)
            {
                // Runs one area query per branch.
                List<FFArea> allAreas = areaService.GetMany(w => w.BranchId == branch.ID && !w.IsDeleted).ToList();
                // Keeps child areas and top-level areas that no other area names as its parent,
                // and drops top-level areas that have children. Example: A (no parent), B (parent
                // A), C (no parent) keeps B and C.
                List<FFAreasViewModel> areaList = allAreas.Where(w => !w.ParentAreaId.IsNull() || (w.ParentAreaId.IsNull() && !allAreas.Select(ss => ss.ParentAreaId).Contains(w.Id))).Select(s => new FFAreasViewModel
                {
                    ID = s.Id,
                    BranchId = s.BranchId,
                    Name = s.Name,
                    ParentAreaId = s.ParentAreaId,
                    MinDwellExclude = s.MinDwellExclude,
                    MaxDwellExclude = s.MaxDwellExclude,
                    MinDwellThreshold = s.MinDwellThreshold,
                    MaxDwellThreshold = s.MaxDwellThreshold,
                    TargetVisitorCount = s.TargetVisitorCount,
                }).ToList();

                // Branches whose filter leaves no area are left out of the list.
                if (areaList.Count() > 0)
                {
                    branchList.Add(branch);
                }
            }

            ViewBag.companyID = company.ID;
            ViewBag.branchList = branchList.OrderBy(o => o.BranchName).ToList();

            return View();
        }

        /// <summary>
        /// Passes the raw time strings and area ID to the activity tracker service. A null result
        /// or an exception sets statusCode 500 inside the body, with a fixed message or the
        /// exception details.
        /// </summary>
        [HttpPost]
        public JsonResult GetActivityTracker(string startTime, string endTime, long areaID)
        {
            APIRequestResponse result = new APIRequestResponse();
            try
            {
                ActivityTrackerViewModel response = activityTrackerService.GetActivityTracker(startTime, endTime, areaID);

                if (!response.IsNull())
                {
                    result.Data = response;
                }
                else
                {
                    result.Data = null;
                    result.statusCode = 500;
                    result.errorMessage = "No data found.";
                }
            }
            catch (Exception ex)
            {
                result.statusCode = 500;
                result.errorMessage = ex.GetExceptionDetails();
            }

            JsonResult res = result.ToJsonResult();
            return result.ToJsonResult();
        }

        /// <summary>
        /// Same envelope pattern as above, for the list of activities of one area.
        /// </summary>
        [HttpPost]
        public JsonResult GetActivityTrackerReportByID(long areaID)
        {
            APIRequestResponse result = new APIRequestResponse();
            try
            {
                List<ActivityViewModel> response = activityTrackerService.GetActivityTrackerbyAreaID(areaID);

                if (!response.IsNull())
                {
                    result.Data = response;
                }
                else
                {
                    result.Data = null;
                    result.statusCode = 500;
                    result.errorMessage = "No data found.";
                }
            }
            catch (Exception ex)
            {
                result.statusCode = 500;
                result.errorMessage = ex.GetExceptionDetails();
            }

            JsonResult res = result.ToJsonResult();
            return result.ToJsonResult();
        }

        /// <summary>
        /// Applies the same parent/child area filter as the activity tracker page, but across all
        /// the given branches at once. Parent IDs are therefore matched against the combined list.
        /// </summary>
        [HttpPost]
        public JsonResult GetAreaByBranchID(List<long> branchID)
        {
            APIRequestResponse result = new APIRequestResponse();
            try
            {
                List<FFArea> allAreas = areaService.GetMany(w => branchID.Contains(w.BranchId) && !w.IsDeleted).ToList();
                var response = allAreas.Where(w => !w.ParentAreaId.IsNull() || (w.ParentAreaId.IsNull() && !allAreas.Select(ss => ss.ParentAreaId).Contains(w.Id))).Select(s => new FFAreasViewModel
                {
                    ID = s.Id,
                    BranchId = s.BranchId,
                    Name = s.Name,
                    ParentAreaId = s.ParentAreaId,
                    MinDwellExclude = s.MinDwellExclude,
                    MaxDwellExclude = s.MaxDwellExclude,
                    MinDwellThreshold = s.MinDwellThreshold,
                    MaxDwellThreshold = s.MaxDwellThreshold,
                    TargetVisitorCount = s.TargetVisitorCount,
                }).ToList();

                // ToList does not return null, so no matching areas gives an empty list rather
                // than the error branch.
                if (!response.IsNull())
                {
                    result.Data = response;
                }
                else
                {
                    result.Data = null;
                    result.statusCode = 500;
                    result.errorMessage = "No data found.";
                }
            }
            catch (Exception ex)
            {
                result.statusCode = 500;
                result.errorMessage = ex.GetExceptionDetails();
            }

            JsonResult res = result.ToJsonResult();
            return result.ToJsonResult();
        }

        /// <summary>
        /// Resolves branch IDs from the selected tags through the site-tag service, loads those
        /// branches and returns only their ID, code and name.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchesUsingSelectedTags(List<string> selectedTags)
        {
            APIRequestResponse result = new APIRequestResponse();
            try
            {
                var listOfBranchID = siteTagService.GetBranchIDWithAllSelectedSiteTags(selectedTags);
                var response = ffBranchService.GetBranches(listOfBranchID);

                if (!response.IsNull())
                {
                    result.Data = response.Select(s => new FFBranchViewModel
                    {
                        ID = s.ID,
                        BranchCode = s.BranchCode,
                        BranchName = s.BranchName,
                    });
                }
                else
                {
                    result.Data = null;
                    result.statusCode = 500;
                    result.errorMessage = "No data found.";
                }
            }
            catch (Exception ex)
            {
                result.statusCode = 500;
                result.errorMessage = ex.GetExceptionDetails();
            }

            JsonResult res = result.ToJsonResult();
            return result.ToJsonResult();
        }

        /// <summary>
        /// Chains three lookups: selected tags to branch IDs, branch IDs to the users allowed on
        /// those branches, then user IDs to email addresses.
        /// </summary>
        [HttpPost]
        public JsonResult GetUserEmailUsingSelectedTags(List<string> selectedTags)
        {
            APIRequestResponse result = new APIRequestResponse();
            try
            {
                var listOfBranchID = siteTagService.GetBranchIDWithAllSelectedSiteTags(selectedTags);
                var listOfUsersUsingThisBranch = ffUserAccessService.GetAllUsersAllowedForThisBranchList(listOfBranchID).Select(s => s.UserId).ToList();

                //// to filter only needed user.
                var response = userService.getEmailsOfUserList(listOfUsersUsingThisBranch);

                if (!response.IsNull())
                {
                    result.Data = response;
                }
                else
                {
                    result.Data = null;
                    result.statusCode = 500;
                    result.errorMessage = "No data found.";
                }
            }
            catch (Exception ex)
            {
                result.statusCode = 500;
                result.errorMessage = ex.GetExceptionDetails();
            }

            JsonResult res = result.ToJsonResult();
            return result.ToJsonResult();
        }

        public ActionResult FFAppRecoveryPage()
        {
            return View();
        }
    }
}
