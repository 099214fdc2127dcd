/*
 * Serves the company site picker and the data integrity report page. GetCompanySite2 first decides
 * which company, user and role to query. It then picks a site source by that role and returns the
 * sites as a JSON object with a success flag. CompanyDataIntegrityReport fills the view's server
 * and company lists from the same composite service that the fallback path of GetCompanySite2
 * uses.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [AllowAnonymous]
        [HttpGet]
        public JsonResult GetCompanySite2(long c = 0, string g = "", string companyCode = "", string UserName = "", int ur = -1, bool isResellerP = false, string ResellerId = "")
        {
            try
            {
                // Stays empty unless a branch below sets it; an empty role, like any role not
                // matched further down, ends in the composite-service lookup.
                string role = "";


                Models.Company thisCompany = companyService.ThisCompany(companyCode);
                ParentCompanyViewModel parentResponse = companyService.CheckParentCompanyResponse(thisCompany);

                // The ur switch is reached only when the request asks for reseller mode and the
                // signed-in user is a superadmin; every other caller gets the signed-in user's
                // name and role, whatever was passed in.
                if (!isResellerP || MyHelper.Role != "superadmin")
                {
                    // A company that is not a parent and is either the user's own or a direct
                    // child of the user's company keeps the requested code; any other company is
                    // replaced by the user's own company code.
                    if (!parentResponse.IsParentCompany && (thisCompany.CompanyCode == MyHelper.CompanyCode || thisCompany.ParentCompanyId == companyService.ThisCompany().ID))
                    {
                        companyCode = thisCompany.CompanyCode;
                        UserName = MyHelper.UserName;
                        role = MyHelper.Role;
                    }
                    else
                    {
                        companyCode = MyHelper.CompanyCode;
                        UserName = MyHelper.UserName;
                        role = MyHelper.Role;
                    }
                }
                else
                {
                    // Any ur other than 0 or 1 leaves role empty, so the request falls through to
                    // the composite lookup with the caller-supplied companyCode and UserName.
                    switch (ur)
                    {
                        case 0:
                            role = "superadmin";
                            break;
                        case 1:
                            role = "resellerAdmin";
                            break;
                    }
                }


                List<ServerCompanySiteCounterGroup> siteDetailList = new List<ServerCompanySiteCounterGroup>();

                if (role == "superadmin")
                {
                    // Meta users read branches from AllServerBranchService, and others read them
                    // from health-check records. Both match g against ServerGUID and c against
                    // CompanyID, drop BranchID 0, and keep the first row of each branch, sorted by
                    // name.
                    if (MyHelper.IsMeta)
                    {
                        siteDetailList = AllServerBranchService.GetAllServerBranchs(w =>
                                  w.ServerGUID == g &&
                                  w.CompanyID == c &&
                                  w.BranchID != 0
                                  )
                                   .GroupBy(group => new { group.BranchID })
                                   .Select(s => new ServerCompanySiteCounterGroup()
                                   {
                                       BranchID = s.FirstOrDefault().BranchID,
                                       BranchName = s.FirstOrDefault().BranchName,
                                       BranchCode = s.FirstOrDefault().BranchCode,
                                   }).OrderBy(o => o.BranchName).ToList();
                    }
                    else
                    {
                        siteDetailList = counterHealthCheckService.GetCounterHealthChecks(w =>
                                 w.ServerGUID == g &&
                                 w.CompanyID == c &&
                                 w.BranchID != 0
                                 )
                                  .GroupBy(group => new { group.BranchID })
                                  .Select(s => new ServerCompanySiteCounterGroup()
                                  {
                                      BranchID = s.FirstOrDefault().BranchID,
                                      BranchName = s.FirstOrDefault().BranchName,
                                      BranchCode = s.FirstOrDefault().BranchCode,
                                  }).OrderBy(o => o.BranchName).ToList();


                    }
                }
                else if (role == "resellerAdmin")
                {
                    // Uses the same grouping as the superadmin health-check path, further limited
                    // to ResellerID; BranchCode is not filled here, so it keeps its default.
                    siteDetailList = counterHealthCheckService.GetCounterHealthChecks(w =>
                             w.ResellerID == ResellerId &&
                             w.ServerGUID == g &&
                             w.CompanyID == c &&
                             w.BranchID != 0
                             )
                              .GroupBy(group => new { group.BranchID })
                              .Select(s => new ServerCompanySiteCounterGroup()
                              {
                                  BranchID = s.FirstOrDefault().BranchID,
                                  BranchName = s.FirstOrDefault().BranchName
                              }).OrderBy(o => o.BranchName).ToList();
                }
                else if (role == "admin")
                {
                    // Admins get their company's branches straight from the branch service,
                    // grouped by the branch's own ID, with no server or company-ID filter.
                    siteDetailList = ffBranchService.GetBranches(w => w.Company.CompanyCode == companyCode)
                    .GroupBy(group => new { group.ID })
                   .Select(s => new ServerCompanySiteCounterGroup()
                   {
                       BranchID = s.FirstOrDefault().ID,
                       BranchName = s.FirstOrDefault().BranchName
                   }).OrderBy(o => o.BranchName).ToList();
                }
                else
                {
                    ServerCompanySiteCounterSelector model = ffCompositeService.GetServerCompanySiteCounterList(companyCode, UserName, role);
                    // A null model or SiteList keeps the empty list, so the response still reports
                    // success with no sites.
                    siteDetailList = (model != null && (model.SiteList != null)) ? model.SiteList : siteDetailList;
                }


                var authResponse = new { success = true, data = siteDetailList };

                return new JsonResult { Data = authResponse, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception)
            {
                // Any exception yields success false with a fixed message string in data, so
                // clients must check success before treating data as a list.
                var authResponse = new { success = false, data = "An error occurred while loading sites." };

                return new JsonResult { Data = authResponse, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

            }
        }


        public ActionResult CompanyDataIntegrityReport()
        {
            ServerCompanySiteCounterSelector model = new ServerCompanySiteCounterSelector();
            // Passes two false flags to the composite service; only ServerList and CompanyList are
            // read from the result, and the view receives them through ViewBag rather than as its
            // model.
            model = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false);
            ViewBag.ServerList = model.ServerList;
            ViewBag.CompanyList = model.CompanyList;
            return View();
        }

    }
}
