/*
 * Serves the billing maintenance pages and relays their list queries to a remote API. The two page
 * actions only place identifiers in ViewBag for their views. The two POST actions serialize the
 * posted filter to JSON, post it to a path under Utility.RCCPURL(), and return the deserialized
 * reply wrapped in an APIRequestResponse. Failures in the POST actions never escape as exceptions:
 * they become statusCode 500 with an errorMessage in the JSON body, so callers must check that
 * status rather than rely on an HTTP error.
 */
using System;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public class MaintenanceController : Controller
    {
        #region FIELD(s) & CONSTRUCTOR(s)

        private readonly ICompanyService companyService;
        private readonly IFFCompositeService ffCompositeService;
        private readonly IServerIdentificationService serverIdentificationService;

        public MaintenanceController(ICompanyService companyService, IFFCompositeService ffCompositeService, IServerIdentificationService serverIdentificationService)
        {
            this.companyService = companyService;
            this.ffCompositeService = ffCompositeService;
            this.serverIdentificationService = serverIdentificationService;
        }

        #endregion

        public ActionResult BillingSummary()
        {
            // When no server record is found, the view gets an empty string instead of a GUID, and
            // likewise a company ID of 0 below, so the view receives a value in every case.
            ServerIdentification si = serverIdentificationService.ThisServer();
            ViewBag.ServerGuid = si.IsNull() ? "" : si.GUID.ToString();

            Company ThisCompany = companyService.ThisCompany(null);
            ViewBag.CompanyId = ThisCompany.IsNull() ? 0 : ThisCompany.ID;

            return View();
        }

        public ActionResult BillingDetails(string i = null)
        {
            // A missing or empty identifier sends the user back to the summary page instead of
            // showing details.
            if (i.IsNullOrEmpty())
            {
                return RedirectToAction("BillingSummary", "Maintenance");
            }
            // The identifier is split on hyphens and the sixth segment is parsed as the summary
            // ID, so "a-b-c-d-e-42" yields 42; fewer than six segments, or a non-numeric sixth
            // segment, throws here rather than redirecting.
            ViewBag.BillingSummaryId = Convert.ToInt64(i.Split('-')[5]);
            return View();
        }


        #region PUBLIC METHOD(s)

        [HttpPost]
        public JsonResult GetBillingSummaryList(GetBillingSummaryFilter filter)
        {
            APIRequestResponse response = new APIRequestResponse();
            try
            {
                BillingSummaryListResponseViewModel responseData = null;
                // The inner try handles failures of the call and of deserialization, while the
                // outer try covers creating and disposing the client.
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = System.Text.Encoding.UTF8;
                    try
                    {
                        var retDownloaded = wc.UploadString(Utility.RCCPURL() + "/Api/Action/GetBillingSummaryList", "POST", filter.Serialize(false));
                        // An empty reply body is treated as a failure, and a non-empty one is
                        // passed through without the paging check that the details call makes.
                        if (!retDownloaded.IsNullOrEmpty())
                        {
                            responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<BillingSummaryListResponseViewModel>(retDownloaded);
                            response.Data = responseData;
                        }
                        else
                        {
                            response.statusCode = 500;
                            response.errorMessage = "Failed to retrieve data";
                        }
                    }
                    catch (Exception ex)
                    {
                        response.statusCode = 500;
                        response.errorMessage = ex.GetExceptionDetails();
                    }
                }
            }
            catch (Exception ex)
            {
                response.statusCode = 500;
                response.errorMessage = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();
        }

        [HttpPost]
        public JsonResult GetBillingDetailList(GetBillingDetailsFilter filter)
        {
            APIRequestResponse response = new APIRequestResponse();
            try
            {
                BillingDetailListResponseViewModel responseData = null;
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = System.Text.Encoding.UTF8;
                    try
                    {
                        var retDownloaded = wc.UploadString(Utility.RCCPURL() + "/Api/Action/GetBillingDetailList", "POST", filter.Serialize(false));
                        if (!retDownloaded.IsNullOrEmpty())
                        {
                            responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<BillingDetailListResponseViewModel>(retDownloaded);
                            // A reply without paging information counts as failed; if the JSON
                            // deserializes to null, reading Paging throws and the inner catch
                            // reports it instead.
                            if (responseData.Paging.IsNull())
                            {
                                response.statusCode = 500;
                                response.errorMessage = "Failed to retrieve data";
                            }
                            else
                            {
                                response.Data = responseData;
                            }

                        }
                        else
                        {
                            response.statusCode = 500;
                            response.errorMessage = "Failed to retrieve data";
                        }
                    }
                    catch (Exception ex)
                    {
                        response.statusCode = 500;
                        response.errorMessage = ex.GetExceptionDetails();
                    }
                }
            }
            catch (Exception ex)
            {
                response.statusCode = 500;
                response.errorMessage = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();
        }

        #endregion

    }
}
