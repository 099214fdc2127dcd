/*
 * Three MVC actions prepare data for the analytics, export and test views. Analytics copies
 * query-string filters into an AnalyticsQueryString model that becomes the view's model, and adds
 * the server and the company list allowed for the current role. In PDF mode it also turns
 * comma-separated camera and branch IDs into id/name lists. Export chooses branches by the user's
 * stored role, loads the company's cameras, and gives the view an encrypted access token and API
 * settings. TestPage lists the properties of CounterHealthCheck, and every action hands its
 * results to the view through ViewBag.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult Analytics()
        {
            string dashboard = Request.QueryString["Dashboard"];
            // First() throws if the service returns no servers; only the first server's GUID
            // reaches the view.
            ServerCompanySiteCounterGroup selectedServer = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "").ServerList.First();
            // Superadmins get every non-deleted company whose ID is not 0 and whose FensaTix flag
            // is set; any other role gets the list from checkAndGetCompanyList.
            List<ServerCompanySiteCounterGroup> CompanyList = (MyHelper.Role == "superadmin") ? companyService.GetMany(w => w.IsDeleted == false && w.ID != 0 && w.FensaTix == true).Select(s => new ServerCompanySiteCounterGroup { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList() : checkAndGetCompanyList();
            ViewBag.CompanyList = CompanyList;
            ViewBag.ThisServer = selectedServer.ServerGUID;
            ViewBag.DatePicker = true;
            string start = Request.QueryString["start"];
            string end = Request.QueryString["end"];
            string range = Request.QueryString["range"];
            string parameter = Request.QueryString["parameter"];
            string type = Request.QueryString["type"];
            string cameraId = Request.QueryString["cameraId"];
            string branchId = Request.QueryString["branchId"];
            string compare = Request.QueryString["compare"];
            string dash = Request.QueryString["Dash"];
            // A missing parameter gives 0, but text that is not a 16-bit number makes
            // Convert.ToInt16 throw.
            short myShowOutVal = Convert.ToInt16(Request.QueryString["myShowOutVal"]);
            // A pair of bars in the region parameter is turned back into an ampersand, so "A||B"
            // becomes "A&B"; an absent parameter becomes an empty string.
            string selectedRegionID = Request.QueryString["selectedRegionID"] != null ? Request.QueryString["selectedRegionID"].Replace("||", "&") : "";
            string companyid = Request.QueryString["companyid"];
            string selectedMode = Request.QueryString["selectedMode"];
            AnalyticsQueryString analyticsQueryString = new AnalyticsQueryString
            {
                start = start,
                end = end,
                range = range,
                parameter = parameter,
                type = type,
                cameraId = cameraId,
                branchId = branchId,
                compare = compare,
                Dashboard = dash,
                showOutValue = myShowOutVal,
                selectedRegionID = selectedRegionID,
                companyid = companyid,
                selectedMode = selectedMode
            };
            bool isGeneratePDF;
            // A missing or unparsable value leaves the flag false, so the name lists below are
            // built only when PDF output is requested.
            bool.TryParse(Request.QueryString["isGeneratePDF"], out isGeneratePDF);
            List<object> counterList = new List<object>();
            List<object> branchList = new List<object>();
            if (isGeneratePDF)
            {
                // In PDF mode both cameraId and branchId must be present. An empty string splits
                // into one empty element, which is why each loop runs only after its own non-empty
                // check.
                string[] cams = cameraId.Split(',');
                string[] branchs = branchId.Split(',');
                if (cameraId != "")
                {
                    foreach (string cam in cams)
                    {
                        // Each ID must parse as Int32, so "3,7" yields two counter entries, each
                        // carrying its camera's branch ID.
                        FFCamera camera = ffCompositeService.GetCameraById(Int32.Parse(cam));
                        counterList.Add(new StoreFrontConversionStoreViewModel
                        {
                            id = camera.ID.ToString(),
                            Name = camera.CameraName,
                            branchId = camera.BranchId.ToString()
                        });
                    }
                }
                if (branchId != "")
                {
                    foreach (string branch in branchs)
                    {
                        // Branch IDs are parsed as long, unlike camera IDs.
                        FFBranch bran = ffBranchService.GetBranchByBranchId(long.Parse(branch));
                        branchList.Add(new StoreFrontConversionStoreViewModel
                        {
                            id = bran.ID.ToString(),
                            Name = bran.BranchName
                        });
                    }
                }
                ViewBag.counterList = counterList;
                ViewBag.branchList = branchList;
            }
            // The flag is passed twice: as lowercase text "true" or "false" and as the raw bool.
            ViewBag.isGeneratePDF = isGeneratePDF.ToString().ToLower();
            ViewBag.IsPrintPDF = isGeneratePDF;
            ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            return View(analyticsQueryString);
        }

        public ActionResult Export()
        {
            long comID = companyService.GetCompany(MyHelper.CompanyCode).ID;
            long userID = userService.GetUser(MyHelper.UserName).ID;
            // The role comes from the stored user record, not from MyHelper.Role. Any role other
            // than the three below leaves ViewBag.branches unset.
            string addtionalPrAdmin = userService.GetUser(MyHelper.UserName).UserRole;
            if (addtionalPrAdmin == "superadmin")
            {
                List<FFBranch> branches = ffBranchService.GetAllBranches().ToList();
                ViewBag.branches = branches;
            }
            else if (addtionalPrAdmin == "admin")
            {
                List<FFBranch> branches = ffBranchService.GetBranches(w => w.CompanyId == comID).ToList();
                ViewBag.branches = branches;
            }
            else if (addtionalPrAdmin == "user")
            {
                // A plain user sees only the branches listed in their access grants.
                List<long> branchIds = ffUserAccessService.GetAllUserGrantedList(userID).Select(s => s.BranchId).ToList();
                List<FFBranch> branches = ffBranchService.GetBranches(branchIds);
                ViewBag.branches = branches;
            }
            // Cameras are filtered by the current company code whatever the role.
            List<FFCameraViewModel> cameras = ffCameraService.GetAllCameras(w => w.CompanyCode == MyHelper.CompanyCode, true, false, false).ToList();
            ViewBag.cameras = cameras;
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            List<Company> companies = new List<Company>();
            // The token is built from the company code and user name with the role fixed to
            // "admin".
            string token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, "", "admin", 0);
            companies.Add(company);
            ViewBag.companies = companies;
            ViewBag.token = token;
            ViewBag.url = tormeToURL;
            ViewBag.CompanyAPIToken = Utility.CompanyAPIToken;
            return View();
        }

        public ActionResult TestPage()
        {
            var testTypes = new CounterHealthCheck();
            List<System.Reflection.PropertyInfo> propertyInfoList = new List<System.Reflection.PropertyInfo>();
            // GetProperties returns public properties in no guaranteed order, so the view gets
            // them in reflection order.
            foreach (System.Reflection.PropertyInfo property in testTypes.GetType().GetProperties())
            {
                propertyInfoList.Add(property);
            }
            ViewBag.propertyInfoList = propertyInfoList;
            return View();
        }
    }
}
