/*
 * Controller actions that soft-delete the current session's company and its dependent records, and
 * that supply JSON for a firmware upgrade report: the company list for a counter selector and a
 * filtered set of camera versions. Each action scopes its queries by the company code, user name
 * and role read from MyHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [ActionName("DeleteCompany")]
        public JsonResult DeleteCompany()
        {
            // This is returned as JSON on every return path, and a successful deletion is one
            // whose ErrorMessage was never set.
            var result = new DeleteCompanyResponse();
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            var branchList = ffBranchService.GetAllBranches(company.ID, null).ToList();
            var counterlist = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode);

            // Deletion is refused while any counter or branch still belongs to the company.
            // Counters are checked first, so when both exist only the counter message is returned.
            if (counterlist.Count() > 0)
            {
                result.ErrorMessage = "There's still counter attached to this company, deletion abort";
                return result.ToJsonResult();
            }
            else if (branchList.Count > 0)
            {
                result.ErrorMessage = "There's still branch attached to this company, deletion abort";
                return result.ToJsonResult();
            }

            // The company row is flagged as deleted rather than removed, and the flag is saved by
            // UpdateCompany below.
            company.IsDeleted = true;

            branchList.ForEach(e => e.IsDeleted = true);
            foreach (var counter in counterlist)
            {
                ResetCamera(counter.ID);
            }

            // Users are matched by company code, not by company ID, and the flagged list is passed
            // to a single UpdateUser call.
            var userList = userService.GetMany(w => w.CompanyCode == MyHelper.CompanyCode).ToList();
            userList.ForEach(e => e.IsDeleted = true);
            userService.UpdateUser(userList);

            ffBranchService.UpdateBranchList(branchList);
            companyService.UpdateCompany(company);

            // Delete emails related to that company
            var scheduledEmailList = scheduledEmailService.GetMany(x => x.CompanyCode.Equals(MyHelper.CompanyCode)).ToList();
            // Unlike the company, branches and users, scheduled emails and the auto export and
            // import settings below are removed through delete calls rather than flagged.
            scheduledEmailService.DeleteBulkScheduledEmail(scheduledEmailList);

            //Auto Export and Import
            var autoExports = AutoExportSettingService.GetMultipleAutoExportSetting(w => w.CompanyId == company.ID);

            // Each setting is deleted by its own call, one per ID.
            foreach (var item in autoExports)
            {
                AutoExportSettingService.DeleteAutoExportSettingById(item.ID);
            }

            var autoImports = AutoImportSettingService.GetMultipleAutoImportSetting(w => w.CompanyId == company.ID);

            foreach (var item in autoImports)
            {
                AutoImportSettingService.DeleteAutoImportSettingById(item.ID);
            }

            return result.ToJsonResult();
        }

        public ActionResult FirmwareUpgradeAnalysisReportViewer()
        {
            var dashboardOpen = Request.QueryString["Dashboard"];
            return View();
        }

        public JsonResult GetCounterSelectorData()
        {
            // Takes the first server from the composite lookup, and First throws if the lookup
            // returns no servers.
            var serverDetails = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "").ServerList.First();

            // A superadmin gets every company on that server. Other roles get only their own
            // non-deleted company, projected into the same group type so the client can read both
            // results alike.
            var serverList = MyHelper.Role == "superadmin" ? ffCompositeService.GetServerCompany(serverDetails.ServerGUID, "", false) : companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode).Select(s => new ServerCompanySiteCounterGroup()
            {
                CompanyID = s.ID,
                CompanyCode = s.CompanyCode,
                CompanyName = s.CompanyName
            }).ToList();

            // The client receives a two-element array: the server GUID first, then the company
            // list.
            var model = new List<object>()
            {
                serverDetails.ServerGUID,
                serverList
            };


            return new JsonResult()
            {
                Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet

            };
        }

        public JsonResult GetCameraVersionList()
        {
            List<FFCameraVersion> camVersionList = null;
            // Keeps only versions whose ID is above 153 and whose CameraType equals "3DPi"
            // exactly, since this Equals is case-sensitive.
            camVersionList = FFCameraVersionService.GetAllCameraVersion().Where(w => w.ID > 153 && w.CameraType.Equals("3DPi")).ToList();
            return new JsonResult()
            {
                Data = camVersionList, JsonRequestBehavior = JsonRequestBehavior.AllowGet

            };
        }

    }
}
