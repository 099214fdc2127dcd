/*
 * Builds the branch and counter lists for the counter pages, scoped by the signed-in user's role
 * as read from MyHelper. getBranchListandcounterList returns the lists as JSON and adds a
 * SoftetherIP, taken from health-check logs, for each counter with SoftEther enabled.
 * CounterFirmwareDistribution puts the lists in ViewBag along with firmware releases for two
 * camera types. Superadmins see every camera and branch, and other roles see their own company's
 * cameras and non-deleted branches. Only the JSON method has a reseller case, and the two backup
 * actions only render their views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using FFRoles = TormeTo.Enums.UserRole;

namespace TormeTo.Controllers
{
    /// <summary>
    /// CONTROLLER IS USED TO MANAGE CAMERA FUNCTIONS , CAMERA RELATED QUERIES ARE HANDLES IN THIS CONTROLLER
    /// </summary>
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// GET BRANCH & COUNTER NAME LIST USING THIS  METHOD
        /// </summary>
        /// <returns>RESULT IN JSON FORMAT</returns>
        public ContentResult getBranchListandcounterList()
        {
            // MaxJsonLength is raised to Int32.MaxValue because the serializer throws once its
            // output passes the limit, and for a superadmin the counter list can hold every
            // camera.
            var js = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            // company.ID is read straight after this lookup, so the current company code must
            // resolve to a company; the ID filters branches in the default role case.
            Company company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
            CompanyViewModel companyViewModel = new CompanyViewModel();
            companyViewModel.ID = company.ID;
            var branchmodel = new List<FFBranch>();
            var CounterList = new List<FFCameraViewModel>();
            var MergedList = new List<FFCameraViewModel>();
            // Role is compared with the enum member's name as an ordinal, case-sensitive string,
            // so only the exact name selects this case.
            if (MyHelper.Role == Enum.GetName(typeof(FFRoles), FFRoles.superadmin))
            {
                // Each camera's softether status comes from its RecentHealthCheckLog, and
                // IsSoftetherOn is read from CameraSetting, so each camera returned here must
                // carry a setting.
                MergedList = ffCameraService.GetCameraListForSuperadmin().Select(s => new FFCameraViewModel { BranchId = s.BranchId, CameraName = s.CameraName, ID = s.ID, Serial = s.Serial, CompanySerial = s.CompanySerial, IsSoftetherOn = s.CameraSetting.SoftEther, softether = ffCompositeService.ProcessLatestCounterHealthCheckLog(s.RecentHealthCheckLog, "softether", false) }).ToList();
                branchmodel = ffBranchService.GetAllBranches().Select(s => new FFBranch { BranchName = s.BranchName, ID = s.ID, BranchCode = s.BranchCode }).ToList();
            }
            else if (MyHelper.Role == Enum.GetName(typeof(FFRoles), FFRoles.reseller))
            {
                // Resellers get only cameras whose ResellerCompanyCode matches theirs and that
                // have a name, a branch code and a company code other than "New".
                MergedList = (ffCameraService.GetCameras(o => o.ResellerCompanyCode == MyHelper.CompanyCode && !string.IsNullOrEmpty(o.CameraName) && !string.IsNullOrEmpty(o.CompanyCode) && !o.CompanyCode.Equals("New") && !string.IsNullOrEmpty(o.BranchCode)).Select(s => new FFCameraViewModel { BranchId = s.BranchId, CameraName = s.CameraName, ID = s.ID, Serial = s.Serial, CompanySerial = s.CompanySerial, IsSoftetherOn = s.CameraSetting.SoftEther, softether = ffCompositeService.ProcessLatestCounterHealthCheckLog(s.RecentHealthCheckLog, "softether", false) }).OrderBy(o => o.BranchName).ThenBy(o => o.CameraName)).ToList();
                // Reduces the cameras to their distinct non-zero branch IDs, so only branches
                // holding at least one of the reseller's cameras are loaded; for example,
                // BranchIds 3, 0, 3, 5 give 3 and 5.
                var branchids = MergedList.Where(w => w.BranchId != 0).GroupBy(w => w.BranchId).ToList().Select(w => w.FirstOrDefault().BranchId).ToList();
                branchmodel = ffBranchService.GetBranches(branchids).Select(s => new FFBranch { BranchName = s.BranchName, ID = s.ID, BranchCode = s.BranchCode }).ToList();
            }
            else
            {
                MergedList = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).Select(s => new FFCameraViewModel { BranchId = s.BranchId, CameraName = s.CameraName, ID = s.ID, Serial = s.Serial, CompanySerial = s.CompanySerial, IsSoftetherOn = s.CameraSetting.SoftEther, softether = ffCompositeService.ProcessLatestCounterHealthCheckLog(s.RecentHealthCheckLog, "softether", false) }).ToList();
                // Other roles see only their company's branches that are not marked deleted.
                branchmodel = ffBranchService.GetBranches(w => w.CompanyId == company.ID && w.IsDeleted == false).Select(s => new FFBranch { BranchName = s.BranchName, ID = s.ID, BranchCode = s.BranchCode }).ToList();
            }

            // Logs are fetched in one call, only for the serials of SoftEther-enabled counters,
            // over the window from now (UTC) to one day ahead; counters with SoftEther off are not
            // looked up.
            var ffCounterCameraHCs = heartBeatCheckingService.GetHealthCheckLogs(MergedList.Where(w => w.IsSoftetherOn).Select(w => w.Serial).ToList(), DateTime.UtcNow, DateTime.UtcNow.AddDays(1), false, false, true, 0).ToList();
            // Left-joins each SoftEther-enabled counter to the health-check logs with the same
            // Serial, so every such counter appears exactly once. A missing log or a null
            // SoftetherIP becomes an empty string, so the JSON never carries null for the address.
            var LatestSoftEtherList = MergedList.Where(w => w.IsSoftetherOn).GroupJoin(ffCounterCameraHCs, list2 => list2.Serial, list1 => list1.Serial, (list2, temp) => new { list2, temp }).Select(a => new FFCameraViewModel { BranchId = a.list2.BranchId, CameraName = a.list2.CameraName, ID = a.list2.ID, Serial = a.list2.Serial, CompanySerial = a.list2.CompanySerial, IsSoftetherOn = a.list2.IsSoftetherOn, softether = a.list2.softether, SoftetherIP = a.temp.Select(t => t.SoftetherIP).FirstOrDefault() ?? "" });
            // Counters with SoftEther off are copied with an empty SoftetherIP, which matches the
            // empty-string rule used for the joined half.
            var other = MergedList.Where(w => w.IsSoftetherOn == false).Select(s => new FFCameraViewModel { BranchId = s.BranchId, CameraName = s.CameraName, ID = s.ID, Serial = s.Serial, CompanySerial = s.CompanySerial, IsSoftetherOn = s.IsSoftetherOn, softether = s.softether, SoftetherIP = "" }).ToList();
            // The two halves are split on IsSoftetherOn, so each counter is in only one of them
            // before Union joins them.
            var LatestList = LatestSoftEtherList.Union(other);


            // Serializes to an object with branchList and counterList; branches are sorted by
            // name, and counters by branch and then camera name.
            var obj = new
            {
                branchList = branchmodel.OrderBy(o => o.BranchName).ToList(),
                counterList = LatestList.OrderBy(o => o.BranchName).ThenBy(o => o.CameraName).ToList()
            };

            // Returns the string that js produced, with an application/json content type, so the
            // raised length limit is the one that applies.
            return new ContentResult
            {
                Content = js.Serialize(obj),
                ContentType = "application/json"
            };
        }


        /// <summary>
        /// METHOD TO OPEN COUNTER FIRMWARE DISTRIBUTION PAGE 
        /// </summary>
        public ActionResult CounterFirmwareDistribution()
        {
            Company company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
            CompanyViewModel companyViewModel = new CompanyViewModel();
            companyViewModel.ID = company.ID;
            var branchmodel = new List<FFBranch>();
            var CounterList = new List<FFCameraViewModel>();
            // There is no reseller case here, so a reseller falls through to the company-code
            // query below.
            if (MyHelper.Role == Enum.GetName(typeof(FFRoles), FFRoles.superadmin))
            {
                // Each counter here carries CameraFirmwareVersion and CounterCameraType, and no
                // SoftetherIP is looked up.
                CounterList = ffCameraService.GetCameraListForSuperadmin().Select(s => new FFCameraViewModel { BranchId = s.BranchId, CameraName = s.CameraName, ID = s.ID, Serial = s.Serial, CompanySerial = s.CompanySerial, CameraFirmwareVersion = s.CameraFirmwareVersion, CounterCameraType = s.CounterCameraType, softether = ffCompositeService.ProcessLatestCounterHealthCheckLog(s.RecentHealthCheckLog, "softether", false) }).ToList();
                branchmodel = ffBranchService.GetAllBranches().Select(s => new FFBranch { BranchName = s.BranchName, ID = s.ID, BranchCode = s.BranchCode }).ToList();
            }
            else
            {
                CounterList = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).Select(s => new FFCameraViewModel { BranchId = s.BranchId, CameraName = s.CameraName, ID = s.ID, Serial = s.Serial, CompanySerial = s.CompanySerial, CameraFirmwareVersion = s.CameraFirmwareVersion, CounterCameraType = s.CounterCameraType, softether = ffCompositeService.ProcessLatestCounterHealthCheckLog(s.RecentHealthCheckLog, "softether", false) }).ToList();
                branchmodel = ffBranchService.GetBranches(w => w.CompanyId == company.ID && w.IsDeleted == false).Select(s => new FFBranch { BranchName = s.BranchName, ID = s.ID, BranchCode = s.BranchCode }).ToList();
            }
            // The versions are fetched twice and split on CameraType, "3DPi" and "Pi", with each
            // list newest release first; a version with any other type appears in neither list.
            var FFCameraVersion3D = FFCameraVersionService.GetAllCameraVersion().Where(w => w.CameraType == "3DPi").OrderByDescending(w => w.ReleaseDate).ToList();
            var FFCameraVersion2D = FFCameraVersionService.GetAllCameraVersion().Where(w => w.CameraType == "Pi").OrderByDescending(w => w.ReleaseDate).ToList();
            // Uses the same sort order as the JSON method: branches by name, and counters by
            // branch and then camera name.
            ViewBag.branchList = branchmodel.OrderBy(o => o.BranchName).ToList();
            ViewBag.counterList = CounterList.OrderBy(o => o.BranchName).ThenBy(o => o.CameraName).ToList();
            ViewBag.FFCameraVersion3D = FFCameraVersion3D;
            ViewBag.FFCameraVersion2D = FFCameraVersion2D;
            return View();
        }


        /// <summary>
        /// METHOD TO OPEN BACKUP AND RESTORE PAGE 
        /// </summary>
        public ActionResult BackupAndRestore()
        {
            // Renders the view named after this action, with no model or ViewBag data.
            return View();
        }


        /// <summary>
        /// METHOD TO SERVER SOFTWARE BACKUP 
        /// </summary>
        public ActionResult ServerSoftwareBackup()
        {
            // Only the view is rendered here; no data is loaded or passed to it.
            return View();
        }
    }
}
