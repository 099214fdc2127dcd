/*
 * Serves an anonymous install view and three endpoints for exporting IT settings, configuring site
 * details and adding email schedules. The three endpoints answer with JSON built from their
 * results and call into shared services held on the partial controller. ExportITSettings picks a
 * company code and name, asks the composite service for an Excel export and returns its path.
 * ConfigureSiteDetails runs an IT setting process first, then copies the key code it returns onto
 * the posted branch before site details are saved. AddEmailScheduler parses a JSON string into a
 * report and hands it to the composite service.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Enums;
using System.Security.Cryptography;
using Itenso.TimePeriod;
using ExportViewModel = TormeTo.ViewModel.ExportViewModel;
using TormeTo.Services;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading.Tasks;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
       

        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so this view is reachable without
        /// sign-in; the k argument is not read.
        /// </summary>
        [AllowAnonymous]
        public ActionResult Install(string k = "")
        {
            return View();
        }

        [HttpGet]
        public async Task<JsonResult> ExportITSettings(double timeZone, long companyId = 0)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";
            var directory = "";
            try
            {
                var companyCode = MyHelper.CompanyCode;
                var companyName = MyHelper.CompanyName;
                directory = "";
                // A companyId of 0 keeps the signed-in helper's company; any other value looks the
                // company up through companyService, once for the code and once for the name.
                if (companyId != 0)
                {
                    companyCode = companyService.GetCompany(companyId).CompanyCode;
                    companyName = companyService.GetCompany(companyId).CompanyName;
                }

                ExportViewModel result = await ffCompositeService.GenerateExcelITSettings(companyCode, companyName, timeZone);
                
                if (result.IsSuccessful)
                {
                    directory = result.ExportedPath;
                    IsSuccessful = true;
                }
                else
                {
                    ErrorMessage = result.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                // Exceptions are appended to ErrorMessage, so a thrown error and a failed export
                // both reach the client with IsSuccessful false and an empty Location.
                ErrorMessage += Utility.ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful = IsSuccessful,
                ErrorMessage = ErrorMessage,
                Location = directory
            };
            // AllowGet is required because MVC's JsonResult rejects GET requests by default, and
            // this action is HttpGet.
            return new JsonResult
            {
                Data = response,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

        }


        [HttpPost]
        [ActionName("ConfigureSiteDetails")]
        public JsonResult ConfigureSiteDetails([System.Web.Http.FromBody]SiteDetailsVM data, long companyID = 0, long branchID = 0)
        {
            object response;
            try
            {
                // A nonzero companyID takes the "create" path; zero takes the "update" path.
                if (companyID != 0)
                {
                    var getITprocess = itSettingService.ProcessITSetting(data, "create");

                    if (getITprocess.IsSuccessful)
                    {
                        var keycode = getITprocess.KeyCode;
                        data.branch.KeyCode = keycode;
                        // branchID = 0 is an assignment inside the argument list, so this path
                        // always sets branchID to 0 and passes 0, whatever value was posted.
                        var d = ffCompositeService.SiteDetails(data, companyID, branchID = 0);

                        // The branch is fetched again by the key code just stamped on it, so the
                        // response can carry its id, name, code and company code; when none is
                        // found those fall back to 0 and empty strings.
                        var getBransch = ffBranchService.GetBranch(w => w.KeyCode == keycode);
                        var branchId = 0L;
                        if (getBransch != null)
                        {
                            branchId = getBransch.ID;
                            response = new {
                                Status = d,
                                branchId = branchId,
                                key = keycode,
                                branchName = getBransch.BranchName,
                                branchCode = getBransch.BranchCode,
                                companyCode = getBransch.Company.CompanyCode
                            };
                        }
                        else
                        {
                            branchId = 0;
                            response = new {
                                Status = d,
                                branchId = branchId,
                                key = keycode,
                                branchName = "",
                                branchCode = "",
                                companyCode = "",
                            };
                        }
                        return new JsonResult
                        {
                            Data = response,
                            JsonRequestBehavior = JsonRequestBehavior.AllowGet
                        };
                    }
                }
                else
                {
                    var getITprocess = itSettingService.ProcessITSetting(data, "update");

                    if (getITprocess.IsSuccessful)
                    {
                        var keycode = getITprocess.KeyCode;
                        data.branch.KeyCode = keycode;
                        var d = ffCompositeService.SiteDetails(data, companyID, branchID);
                        // Branches are updated after site details are saved, but only the site
                        // details result d is returned as Status.
                        var i = ffCompositeService.UpdateBranches(data, branchID);
                        response = new {
                            Status = d
                        };
                        return new JsonResult
                        {
                            Data = response,
                            JsonRequestBehavior = JsonRequestBehavior.AllowGet
                        };
                    }
                }

                // Reached only when ProcessITSetting reports failure on either path.
                response = new
                {
                    Status = Status.INVALID_INPUT
                };
            }
            catch (Exception ex)
            {
                // Any exception from the services on either path is returned as
                // INTERNAL_SERVER_ERROR together with its details.
                response = new
                {
                    Status = Status.INTERNAL_SERVER_ERROR,
                    Exception = ex.GetExceptionDetails()
                };
            }

            return new JsonResult
            {
                Data = response,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpPost]
        public ActionResult AddEmailScheduler(string data)
        {
            // Parsing runs before the try, so a parse exception is not turned into the 500 result
            // below; only a null result, such as from the JSON text null, is.
            var report = (FFEmailReportViewModel)JsonConvert.DeserializeObject(data, typeof(FFEmailReportViewModel));
            if (report == null) return new HttpStatusCodeResult(500, "Error");
            
            try
            {
                // The service's integer status is passed back unchanged inside the JSON body.
                int status = ffCompositeService.AddEmailScheduler(report);
                return Json(new { Status = status });
            }
            catch
            {
                return new HttpStatusCodeResult(500, "Error");
            }
        }
    }
}
