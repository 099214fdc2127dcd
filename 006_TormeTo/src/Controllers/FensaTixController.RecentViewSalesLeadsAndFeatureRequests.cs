/*
 * Handles dashboard, recent-view, feature-request, sales-lead, counter and return-merchandise
 * requests for the signed-in user, as one part of a partial controller. Each action finds the
 * current user through userService and MyHelper.UserName, then reads or writes through a domain
 * service. Admin rights come from one repeated test: the user name must be rootadmin and the role
 * superadmin. That test decides whether lists cover all records or only the caller's own, and
 * whether edits skip the ownership check. JSON actions return a string and Status pair, with the
 * exception text in the string when a call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Enums;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Builds one view-model row per dashboard owned by the current user; id is passed to the
        /// view unchanged and is -1 when none is given.
        /// </summary>
        public ActionResult NewDashboard(string name, long id = -1)
        {
            var userId = userService.GetUser(MyHelper.UserName).ID;

            ViewBag.UserId = userId;
            ViewBag.ID = id;
            #region Get Dashboard 
            // Dashboards come in whatever order GetMany yields; SortOrder is copied into each row
            // but nothing is sorted here.
            var dashboard = ffDashboardService.GetMany(w => w.UserId == userId).ToList();
            ViewBag.dashboard = dashboard;
            #endregion

            List<FFDashboardDetail> info;
            // Details are loaded only for the first dashboard in that list; with no dashboards,
            // ViewBag.info gets the same empty list, so it is set on both branches.
            if (dashboard.Count > 0)
            {
                long dashId = dashboard[0].ID;
                info = ffDashboardDetailService.GetMany(w => w.DashboardId == dashId).ToList();
                ViewBag.info = info;
            }
            else
            {
                ViewBag.info = dashboard;
            }

            var model = new List<DashboardVM>();

            foreach (var dash in dashboard)
            {
                DashboardVM ds = new DashboardVM
                {
                    ID = dash.ID,
                    userId = userId,
                    sortOrder = dash.SortOrder,
                    DashboardName = dash.DashboardName
                };
                model.Add(ds);
            }
            return View(model);
        }

        /// <summary>
        /// Records the current report page, with its filters as query text, in the recent-view
        /// store for the signed-in user; reportType is stored as given.
        /// </summary>
        public void CacheRecentView(string reportType, long branchId = -1, DateTime? date = null, DateTime? startDate = null, DateTime? endDate = null)
        {
            var reportLink = Request.Url.AbsolutePath;

            //handle ajax
            if (reportLink.Contains("Data"))
                reportLink = Request.UrlReferrer.AbsolutePath;

            // A branchId of -1, the default, means no branch filter and adds nothing to the link.
            if (branchId != -1)
            {
                reportLink += reportLink.Contains('?') ? "&" : "?branchId=" + branchId;
            }

            // Each date filter is added with ? when the link has no query yet and with &
            // otherwise, so with branchId 5 and a date the link ends in ?branchId=5&date= followed
            // by the date in yyyy-MM-dd form.
            if (date != null)
            {
                reportLink += reportLink.Contains('?') ? "&date=" + date.Value.ToString("yyyy-MM-dd") : "?date=" + date.Value.ToString("yyyy-MM-dd") ;
            }

            if (startDate != null)
            {
                reportLink += reportLink.Contains('?') ? "&startDate=" + startDate.Value.ToString("yyyy-MM-dd") : "?startDate=" + startDate.Value.ToString("yyyy-MM-dd");
            }

            if (endDate != null)
            {
                reportLink += reportLink.Contains('?') ? "&endDate=" + endDate.Value.ToString("yyyy-MM-dd") : "?endDate=" + endDate.Value.ToString("yyyy-MM-dd");
            }

            // If the lookup yields null, UserId keeps its default and the entry is still cached.
            User user = userService.GetUser(MyHelper.UserName);

            FFRecentView r = new FFRecentView();
            // LastView uses local server time, not UTC.
            r.LastView = DateTime.Now;
            r.ReportLink = reportLink;
            r.ReportType = reportType;
            if (user != null)
                r.UserId = user.ID;
            ffCompositeService.CacheRecentView(r);
        }

        /// <summary>
        /// Only the rootadmin and superadmin pair may change a feature request's version and
        /// status; anyone else gets UpdateFeatureRequestFailed with an empty message, and nothing
        /// is read or written.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateFeatureRequest(int featureID, string version, string status, string fensaTixComment="")
        {
            try
            {
                if (!(MyHelper.UserName == "rootadmin" && MyHelper.Role == "superadmin"))
                {
                    return Json(new Tuple<string, Status>("", Status.UpdateFeatureRequestFailed), JsonRequestBehavior.AllowGet);
                }
                var f = productLineManagementService.GetProductLineManagement(w => w.ID == featureID);
                f.featureRequestVersion = version;
                f.requestStatus = status;
                // An empty comment, the default, keeps the stored comment, so this action cannot
                // clear it; version and status are overwritten on every call, even when they are
                // null.
                if(fensaTixComment!= "")
                {
                    f.fensaTixComment = fensaTixComment;
                }
                productLineManagementService.UpdateProductLineManagement(f);
                return Json(new Tuple<string, Status>("", Status.OK), JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                // Any exception from the lookup or the update comes back as its full ToString text
                // in the first tuple item, alongside UpdateFeatureRequestFailed.
                return Json(new Tuple<string, Status>(e.ToString(), Status.UpdateFeatureRequestFailed), JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Uses the same admin gate as the update; f is the record ID and goes straight to the
        /// delete service with no lookup first.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteFeature(int f)
        {
            try
            {
                if (!(MyHelper.UserName == "rootadmin" && MyHelper.Role == "superadmin"))
                {
                    return Json(new Tuple<string, Status>("", Status.DeleteFeatureRequestFailed), JsonRequestBehavior.AllowGet);
                }
                productLineManagementService.DeleteProductLineManagement(f);
                return Json(new Tuple<string, Status>("", Status.OK), JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new Tuple<string, Status>(e.ToString(), Status.DeleteFeatureRequestFailed), JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Admins see every lead, and other users see only leads whose ResellerID is their own user
        /// ID. Each row resolves its reseller's company name through a user lookup and then a
        /// company lookup, so building the list costs two extra service calls per lead.
        /// </summary>
        public ActionResult SalesLeadCheckIn()
        {
             User u = userService.GetUser(MyHelper.UserName);
            var salesLeadList = new List<SalesLeadVM>();
            if(MyHelper.UserName == "rootadmin" && MyHelper.Role == "superadmin")
            {
                salesLeadList = salesLeadService.GetAllSalesLeads().Select(s => new SalesLeadVM
                {
                    ID = s.ID,
                    CustomerCompanyName = s.CustomerCompanyName,
                    PotentialRemarks = s.PotentialRemarks,
                    Country = s.Country,
                    ExpiryDate = s.ExpiryDate,
                    SalesLeadStatus = s.SalesLeadStatus,
                    FensaTixRemarks = s.FensaTixRemarks,
                    ResellerCompany = companyService.GetCompany(userService.GetUser(Convert.ToInt32(s.ResellerID)).CompanyCode).CompanyName

                }).ToList();
            }
            else
            {
                salesLeadList = salesLeadService.GetSalesLeads(w => w.ResellerID == u.ID).Select(s => new SalesLeadVM
                {
                    ID = s.ID,
                    CustomerCompanyName = s.CustomerCompanyName,
                    PotentialRemarks = s.PotentialRemarks,
                    Country = s.Country,
                    ExpiryDate = s.ExpiryDate,
                    SalesLeadStatus = s.SalesLeadStatus,
                    FensaTixRemarks = s.FensaTixRemarks,
                    ResellerCompany = companyService.GetCompany(userService.GetUser(Convert.ToInt32(s.ResellerID)).CompanyCode).CompanyName

                }).ToList();
            }
            
     
            ViewBag.salesLeadList = salesLeadList;
            return View();
        }

        /// <summary>
        /// Shows an empty form when slID is 0, the default, for creating a lead; otherwise it loads
        /// that lead for editing.
        /// </summary>
        public ActionResult SalesLead(int slID = 0)
        {
            Company c = companyService.GetCompany(MyHelper.CompanyCode);
            ViewBag.company = c;
            User u = userService.GetUser(MyHelper.UserName);
            ViewBag.user = u;

            if (slID == 0)
            {
                return View();
            }
              

            var sl = salesLeadService.GetSalesLead(w => w.ID == slID);
            // This condition is the negation of the admin test. A non-admin may open a lead only
            // as its reseller and is otherwise sent back to the check-in list instead of getting
            // an error.
            if(MyHelper.Role != "superadmin" || MyHelper.UserName != "rootadmin"){
                if (sl.ResellerID == u.ID)
                {
                    ViewBag.salesLeadItem = sl;
                    return View();
                }
                else
                {
                    return RedirectToAction("SalesLeadCheckIn", "FensaTix");
                }
            }else{
                ViewBag.salesLeadItem = sl;
                return View();
            }          
        }

        /// <summary>
        /// Creates a lead owned by the caller: ResellerID comes from the signed-in user, not from
        /// the posted object, and the status starts as Pending on every insert.
        /// </summary>
        [HttpPost]
        public JsonResult InsertSalesLead(SalesLeadVM salesLeadObject)
        {
            Company c = companyService.GetCompany(MyHelper.CompanyCode);
            User u = userService.GetUser(MyHelper.UserName);
            var sl = new SalesLead();
            sl.ResellerID = u.ID;
            sl.CustomerCompanyName = salesLeadObject.CustomerCompanyName;
            sl.PotentialRemarks = salesLeadObject.PotentialRemarks;
            sl.Country = salesLeadObject.Country;
            // ExpiryDate is text, set to the current UTC day written as a two-digit day, a
            // three-letter month and a four-digit year.
            sl.ExpiryDate = DateTime.UtcNow.ToString("dd MMM yyyy");
            sl.FensaTixRemarks = salesLeadObject.FensaTixRemarks;
            sl.SalesLeadStatus = "Pending";


            try
            {
                salesLeadService.CreateSalesLead(sl);
                return Json(new Tuple<string, Status>("", Status.OK), JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new Tuple<string, Status>(e.ToString(), Status.InsertFeatureRequestFailed), JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Which fields change depends on the caller. Admins set the status and FensaTix remarks on
        /// any lead, while the owning reseller may change only the customer name, potential remarks
        /// and country.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateSalesLead(int salesLeadID, SalesLeadVM salesLeadObject)
        {
            try
            {
                var sl = salesLeadService.GetSalesLead(w => w.ID == salesLeadID);

                //If superadmin, change reseller status and remarks
                if(MyHelper.UserName == "rootadmin" && MyHelper.Role == "superadmin")
                {
                    sl.SalesLeadStatus = salesLeadObject.SalesLeadStatus;
                    // Null or empty remarks leave the stored remarks in place, while the status is
                    // taken from the posted object on every admin update.
                    if(!string.IsNullOrEmpty(salesLeadObject.FensaTixRemarks))
                    {
                        sl.FensaTixRemarks = salesLeadObject.FensaTixRemarks;
                    }
                }
                else//else just reseller editing remarks
                {
                    var u = userService.GetUser(MyHelper.UserName);
                    // Ownership is checked before any field is touched. A reseller posting against
                    // someone else's lead changes nothing and gets UpdateSalesLeadFailed with an
                    // empty message.
                    if (sl.ResellerID != u.ID)
                    {
                        return Json(new Tuple<string, Status>("", Status.UpdateSalesLeadFailed), JsonRequestBehavior.AllowGet);
                    }

                    sl.PotentialRemarks = salesLeadObject.PotentialRemarks;
                    sl.CustomerCompanyName = salesLeadObject.CustomerCompanyName;
                    sl.Country = salesLeadObject.Country;
                }

                salesLeadService.UpdateSalesLead(sl);
                return Json(new Tuple<string, Status>("", Status.OK), JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new Tuple<string, Status>(e.ToString(), Status.UpdateSalesLeadFailed), JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Deletes by ID when the caller is the admin or owns the lead. A refusal returns
        /// DeleteSalesLeadFailedNotAuthorised and a thrown error returns DeleteSalesLeadFailed, so
        /// clients can tell the two cases apart.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteSalesLead(int f)
        {
            try
            {
                // The lead and the user are loaded even for the admin, so a failing lookup lands
                // in the catch block for the admin too.
                var sl = salesLeadService.GetSalesLead(w => w.ID == f);
                var u = userService.GetUser(MyHelper.UserName);
                bool hasPermission = false;

                if(MyHelper.Role == "superadmin" && MyHelper.UserName == "rootadmin")
                {
                    // Can Delete Everything
                    hasPermission = true;
                }else if(sl.ResellerID == u.ID){
                    hasPermission = true;
                }

                if (hasPermission)
                {
                    salesLeadService.DeleteSalesLead(f);
                    return Json(new Tuple<string, Status>("", Status.OK), JsonRequestBehavior.AllowGet);
                }
                
                return Json(new Tuple<string, Status>("", Status.DeleteSalesLeadFailedNotAuthorised), JsonRequestBehavior.AllowGet);
                
            }
            catch (Exception e)
            {
                return Json(new Tuple<string, Status>(e.ToString(), Status.DeleteSalesLeadFailed), JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Returns 1 when a camera's Serial or CompanySerial equals the given text, and 0 for null,
        /// empty or unmatched input, as a plain integer response.
        /// </summary>
        [HttpPost]
        public int ValidateCounter(string serial)
        {
            if (string.IsNullOrEmpty(serial))
                return 0;
            //Service Counter
            var camera = ffCameraService.GetCamera(w => w.Serial == serial || w.CompanySerial == serial);
            if(camera != null)
                return 1;

            return 0;
        }

        /// <summary>
        /// Applies the same admin-or-own filtering as the sales-lead list to return authorisations.
        /// The reseller company name is resolved per row by a user lookup and then a company
        /// lookup, and ResellerID is also copied into each row.
        /// </summary>
        public ActionResult ReturnMerchandiseAuthorisation()
        {
            User u = userService.GetUser(MyHelper.UserName);

            var rmaList = new List<ReturnMerchandiseAuthorisationVM>();
            if(MyHelper.UserName == "rootadmin" && MyHelper.Role == "superadmin")
            {
                rmaList = returnMerchandiseAuthorisationService.GetAllReturnMerchandiseAuthorisations().Select(s => new ReturnMerchandiseAuthorisationVM
                {
                    ID = s.ID,
                    RMAIssue = s.RMAIssue,
                    RMADate = s.RMADate,
                    FensaTixRemarks = s.FensaTixRemarks,
                    RMAStatus = s.RMAStatus,
                    ResellerID = s.ResellerID,
                    ResellerCompany = companyService.GetCompany(userService.GetUser(Convert.ToInt32(s.ResellerID)).CompanyCode).CompanyName

                }).ToList();

            }else{
                rmaList = returnMerchandiseAuthorisationService.GetReturnMerchandiseAuthorisations(w => w.ResellerID == u.ID).Select(s => new ReturnMerchandiseAuthorisationVM
                {
                    ID = s.ID,
                    RMAIssue = s.RMAIssue,
                    RMADate = s.RMADate,
                    FensaTixRemarks = s.FensaTixRemarks,
                    RMAStatus = s.RMAStatus,
                    ResellerID = s.ResellerID,
                    ResellerCompany = companyService.GetCompany(userService.GetUser(Convert.ToInt32(s.ResellerID)).CompanyCode).CompanyName

                }).ToList();
            }
            
            // The list reaches the view only through ViewBag; no model is passed.
            ViewBag.rmaList = rmaList;
            return View();
        }
    }
}
