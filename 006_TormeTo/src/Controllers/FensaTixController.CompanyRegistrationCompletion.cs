/*
 * Serves two pages of the company registration flow: one builds an operating-hours view model for
 * a branch and fills ViewBag with details of the camera found by serial, the other renders a
 * completion page with no model.
 */
using TormeTo.Services;
using TormeTo.Models;
using System.Web;
using System.Web.Mvc;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult AddBranch_RegisterNewCompany(long id, string branchCode, string MenuId, string companySerial)
        {

            FFOperatingHourVM operatingHourVMObj = new FFOperatingHourVM();
            operatingHourVMObj.BranchId = id;

            operatingHourVMObj.BranchCode = branchCode;
            // A zero id blanks the code, so id 0 with branchCode "B01" still sends an empty
            // BranchCode to the view.
            if (id == 0)
            {
                operatingHourVMObj.BranchCode = "";
            }

            FFCamera cameraObj = new FFCamera();
            cameraObj = ffCompositeService.GetCameraByCompanySerial(companySerial);

            // Falls back to the plain camera-serial lookup when the company-serial lookup returns
            // null.
            if (cameraObj == null)
            {
                cameraObj = ffCompositeService.GetCameraBySerial(companySerial);
            }

            ViewBag.camID = cameraObj.ID;
            ViewBag.CameraName = cameraObj.CameraName;
            ViewBag.CounterCameraType = cameraObj.CounterCameraType;
            ViewBag.Serial = cameraObj.Serial;
            ViewBag.IP = cameraObj.IP;
            ViewBag.Port = cameraObj.Port;

            return View(operatingHourVMObj);
        }

        public ActionResult CompleteRegisterNewCompany()
        {
            return View();
        }
    }
}
