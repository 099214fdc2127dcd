/*
 * Serves the company's monthly report viewer, the store sales conversion pages, and the endpoints
 * used while installing counters and cameras. Each listing action picks its data scope from
 * MyHelper.Role: superadmin sees everything, demo sees a fixed sample, and every other role sees
 * only its own company code. Installation actions pass their work to the composite, camera, photo
 * and health-check services and return JSON for client scripts. Adding a counter to a branch runs
 * in a set order: create the counter, reload it by its new ID, reset its health check, then mark
 * installation complete.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Telerik.Reporting;

#endregion

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        [AllowAnonymous]
        public ActionResult CompanyMonthlyReportViewer(string date = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            // The flag is set before the access check, so a PDF request that gets a 403 has
            // already set it.
            ViewBag.IsPrintPDF = pdf;
            // A PDF render can name any company through pdfCompanyCode, so non-superadmins get 403
            // unless that code matches their own company.
            if (pdf && MyHelper.Role != "superadmin" && pdfCompanyCode != MyHelper.CompanyCode)
                return new HttpStatusCodeResult(403);
            // Page-visit logging happens only for interactive views, so PDF renders are not
            // counted.
            if (!pdf)
            {
                UserCPI userCPI = new UserCPI();
                userCPI.PageName = "ExperienceCentreReport";
                userCPIService.Create(userCPI);
            }

            IEnumerable<FFCamera> cameras = null;
            List<FFCamera> ffcameras = null;
            if (MyHelper.Role == "superadmin")
                ffcameras = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                // The demo role is limited to this fixed set of camera IDs, not to a company code.
                List<long> ids = new List<long> { 2, 11, 12, 16, 18, 23, 26, 27, 30 };
                ffcameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
                ffcameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }

            var stores = new List<object>();
            List<string> RegionalTagList = new List<string>();
            var prevStore = "";
            // A store is added only when a camera's BranchName differs from the previous camera's,
            // so only adjacent duplicates merge. Branch order A, A, B gives two stores, while A,
            // B, A gives three. Distinct stores therefore depend on the service returning cameras
            // grouped by branch.
            for (int i = 0; i < ffcameras.Count; i++)
            {
                string curStore = "";
                int counter = 0;
                curStore = ffcameras[i].BranchName;
                if (prevStore != curStore)
                {
                    prevStore = ffcameras[i].BranchName;

                    stores.Add(new StoreFrontConversionStoreViewModel() { id = ffcameras[i].BranchId.ToString(), Name = prevStore });
                    
                }
            }

            ViewBag.Stores = stores;

            DateTime date1 = DateTime.Now;

            // Gives the first day of the previous month. In month 3 it is day 1 of month 2, and in
            // January AddMonths rolls back to December of the prior year.
            ViewBag.date = new DateTime(date1.Year, date1.Month, 1).AddMonths(-1);

            if (pdf)
            {
                // Only PDF requests parse date, and it must match dd/MM/yyyy exactly. The default
                // "-1" makes ParseExact throw. A null provider means the weekday name uses the
                // current culture.
                ViewBag.day = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
            }

            ViewBag.pdf = pdf;
            // The region ID is URL-escaped so the view can embed it in a query string as it is.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            // An authenticated PDF render loads tags for the requested company. Every other
            // request uses the signed-in user's company.
            if (pdf && Request.IsAuthenticated)
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            else
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);

            string culture = CultureInfo.CurrentCulture.Name;

            ViewBag.culture = culture;

            var company = companyService.ThisCompany();
            // The parent-company check result is passed to the view unchanged, and the view uses
            // it for its own logic.
            var checkParentCompanyResponse = companyService.CheckParentCompanyResponse(company);
            ViewBag.CheckParentCompanyResponse = checkParentCompanyResponse;

            return View();
        }

       
        
        [HttpGet]
        public ActionResult StoresSalesConversionReport(long branchId = -1, DateTime? date = null)
        {
            // The selected branch and date are echoed back so the view can preselect them. The
            // date is sent only when one was given, in yyyy-MM-dd form.
            ViewBag.selectedBranch = branchId;
            if (date != null)
            {
                ViewBag.selectedDate = date.Value.ToString("yyyy-MM-dd");
            }
            List<FFBranch> allBranchs = null;
            // Branch scope follows the same role rule as the report viewer. The demo role passes
            // the literal "demo" as its company code.
            if (MyHelper.Role == "superadmin")
                allBranchs = ffCompositeService.GetAllBranches();
            else if (MyHelper.Role == "demo")
                allBranchs = ffCompositeService.GetAllBranches("demo");
            else
                allBranchs = ffCompositeService.GetAllBranches(MyHelper.CompanyCode);

            List<string> branchStringsPool = new List<string>();
            foreach (var branch in allBranchs)
            {
                // Each entry is "ID - BranchName", so the client can split out the numeric ID
                // before the first " - ".
                branchStringsPool.Add(branch.ID + " - " + branch.BranchName);
            }

            ViewBag.Branches = branchStringsPool.ToArray();

            return View();
        }

        [HttpGet]
        public ActionResult StoresSalesConversionReportWithBranch(long branchId, string branchName)
        {
          
            List<string> branchStringsPool = new List<string>();
         
            // Builds a one-entry list in the same "ID - Name" format, then renders the shared
            // StoresSalesConversionReport view so the page is locked to this branch.
            branchStringsPool.Add(branchId + " - " + branchName);
            

            ViewBag.selectedBranch = branchId;
            ViewBag.Branches = branchStringsPool.ToArray();

            return View("StoresSalesConversionReport");
        }


        [HttpPost]
        public ActionResult StoresSalesConversionReport(HttpPostedFileBase input_file)
        {
            // Missing or zero-length uploads are ignored. Both cases still redirect.
            if (input_file != null && input_file.ContentLength > 0)
            {
                var fileName = System.IO.Path.GetFileName(input_file.FileName);
                // The file is stored under the application's FensatixPosData folder using only the
                // client's file name, with any directory part removed by GetFileName.
                var path = System.IO.Path.Combine(Server.MapPath("~/Fensatix/FensatixPosData"), fileName);

                input_file.SaveAs(path);
                
            }

            // Redirecting to the GET action after the POST reloads the branch list and keeps a
            // browser refresh from resubmitting the upload.
            return RedirectToAction("StoresSalesConversionReport");
        }
        
        [HttpPost]
        public JsonResult PostInstallationRemark(string serial, string remark)
        {
            // Each call adds a new remark record stamped with server time. The reply is always
            // "OK".
            ffCameraInstallationService.CreateCameraInstallation(new FFCameraInstallation()
            {
                CreatedDateTime = DateTime.Now,
                Remark = remark,
                Serial = serial
            });

            return new JsonResult()
                   {
                       Data = "OK",
                       JsonRequestBehavior = JsonRequestBehavior.AllowGet
                   };
        }
        
        public ActionResult InstallationPi()
        {
            return View();
        }
        [HttpPost]
        [ActionName("CheckCameraExistence")]
        public JsonResult CheckCameraExistence(string serial)
        {

            // An empty or null serial returns INVALID_SERIAL_NUMBER without calling the service.
            if (String.IsNullOrEmpty(serial)) return StatusResponse.Respond(Status.INVALID_SERIAL_NUMBER);
            var r = ffCompositeService.CheckCameraExistence(serial);

            return StatusResponse.Respond(r);
        }

        [HttpPost]
        [ActionName("AddNewCounter")]
        public JsonResult AddNewCounter(CounterVM Counter)
        {
            var r = ffCompositeService.AddNewCounter(Counter);
            return StatusResponse.Respond(r);
        }

        [HttpPost]
        [ActionName("AddNewCounterToBranch")]
        public JsonResult AddNewCounterToBranch(AddCounterVM Counter)
        {
            try
            {
                // Receives the ID of the created counter through the out parameter. It stays 0 if
                // the service does not set it.
                long newCounterID=0;
                if (Counter.CameraName != "" && Counter.CameraName != null)
                {
                    // The false argument is passed through to the service as it is.
                    var r = ffCompositeService.AddNewCounterToBranch(Counter, out newCounterID, false);
                    var newCounter = ffCameraService.GetCamera(w => w.ID == newCounterID);
                    // Health-check reset and the completion step run only when creation succeeded
                    // and the counter is assigned to a branch (BranchId not 0).
                    if (r == Status.OK && newCounter.BranchId != 0)
                    {
                        // Any existing health-check row for this serial is deleted before a new
                        // one is created, so a reinstalled serial starts with a single fresh
                        // record.
                        var health = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == newCounter.Serial);
                        if (health != null)
                        {
                            counterHealthCheckService.DeleteCounterHealthCheck(health);
                        }
                        counterHealthCheckService.CreateNewCounterHealthCheckOnDemand(newCounter);

                        if(newCounter!=null)
                        {
                            // The completion step lives on ActionController, so an instance is
                            // obtained from the MVC dependency resolver and called with the new
                            // counter and the value 1.
                            ActionController ac = DependencyResolver.Current.GetService<ActionController>();
                            ac.InstallationCompleteModule(newCounter, 1);
                        }


                    }
                    // The reply includes the firmware version and an online flag, which compares
                    // LastHeartBeat using a threshold argument of 0. If the counter cannot be
                    // reloaded, the reply carries only the service's status message.
                    if(newCounter!=null)
                    {
                        
                        bool IsCounterOnline = Utility.IsCounterOnline(newCounter.LastHeartBeat, 0);
                        return new JsonResult()
                        {
                            Data = new { r, newCounterID, version = newCounter.CameraFirmwareVersion, IsCounterOnline = IsCounterOnline },
                            JsonRequestBehavior = JsonRequestBehavior.AllowGet
                        };
                    }
                    else
                    {
                        return new JsonResult()
                        {
                            Data = new { message = r.Message, peopleCount = 0, tableCount = 0 },
                            JsonRequestBehavior = JsonRequestBehavior.AllowGet
                        };
                    }
                }
                return new JsonResult()
                {
                    Data = new { message = "No camera name provided", peopleCount = 0, tableCount = 0 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch(Exception ex)
            {
                // Any exception is returned as a normal JSON reply. Its message and stack trace go
                // in the message field, with zero counts, so the client always gets the same reply
                // shape.
                return new JsonResult() {
                    Data = new { message = ex.Message + "\n\n" + ex.StackTrace, peopleCount = 0, tableCount = 0 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
                
            }
        }

        [HttpPost]
        [ActionName("AddNewCounterTypeToBranch")]
        public JsonResult AddNewCounterTypeToBranch(AddCounterVM Counter)
        {
            try
            {
                if (Counter.CameraName != "" && Counter.CameraName != null)
                {
                    // A blank or null camera name skips the service and returns a fixed message.
                    // Otherwise the service's result goes in message.
                    var r = ffCompositeService.AddNewCounterTypeToBranch(Counter);

                    return new JsonResult()
                    {
                        Data = new { message = r, peopleCount = 0, tableCount = 0 },
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
                return new JsonResult()
                {
                    Data = new { message = "No camera name provided", peopleCount = 0, tableCount = 0 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception ex)
            {
                return new JsonResult()
                {
                    Data = new { message = ex.Message + "\n\n" + ex.StackTrace, peopleCount = 0, tableCount = 0 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

            }
        }

        public ActionResult InstallationRemark(string serial)
        {
            FFInstallationViewModel modal = new FFInstallationViewModel();
            modal.serial = serial;
            modal.installationRemark = ffCameraInstallationService.GetInstallationRemark(serial);
            // Photo types are passed as string codes: "1" location, "2" mid-span, "3" cable, "4"
            // live-view snapshot.
            modal.photoListTypeCable = ffCameraPhotoService.GetPhotoListByType(serial, "3");
            modal.photoListTypeLocation = ffCameraPhotoService.GetPhotoListByType(serial, "1");
            modal.photoListTypeMidSpan = ffCameraPhotoService.GetPhotoListByType(serial, "2");
            modal.photoListLiveViewSnapshot = ffCameraPhotoService.GetPhotoListByType(serial, "4");
            return View(modal);
        }
        
        [HttpGet]
        public JsonResult GetBranches(string id)
        {
            List<FFBranchViewModel> branchVM = null;

            // Only superadmin can choose the company through id. Other roles are forced to "demo"
            // or their own company code, whatever id was sent.
            if (MyHelper.Role != "superadmin")
                id = MyHelper.Role == "demo" ? "demo" : MyHelper.CompanyCode;

            branchVM = Mapper.Map<List<FFBranchViewModel>>
                (ffCompositeService.GetAllBranches(id));

            return new JsonResult()
            {
                Data = branchVM,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        [HttpPost]
        public JsonResult DeleteImage(string path)
        {
            // Removes the photo entry matching this path and always replies "OK".
            ffCameraPhotoService.DeletePhotoEntry(path);

            return new JsonResult()
            {
                Data = "OK",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

        }

        [HttpGet]
        public ActionResult UKMap()
        {
            // Returns the view with no model or ViewBag data.
            return View();
        }
    }
}
