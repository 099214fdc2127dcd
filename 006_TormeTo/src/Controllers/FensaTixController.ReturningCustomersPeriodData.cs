/*
 * Serves returning-customer counts as JSON, either for a branch or for a single camera, over
 * several reporting windows, and renders pages that offer a list of branches. Each branch endpoint
 * works out a start and end date from the request and asks the composite service for the counts in
 * that range. It sorts the counts by date and pairs them with a relative link built from the
 * branch id and both dates in yyyyMMdd form. The camera endpoint parses dd/MM/yyyy strings, looks
 * up the camera and builds its link from branch and camera names. The page actions fill ViewBag
 * with branch labels chosen by the current user's role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Telerik.Reporting;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Month-to-date window: the startDate argument is replaced by the first day of endDate's
        /// month, so an endDate of 2023-03-17 gives the range 2023-03-01 to 2023-03-17.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersDataNewMTD(long branchId, DateTime startDate, DateTime endDate)
        {

            startDate = new DateTime(endDate.Year, endDate.Month, 1);
            var start = startDate;
            var end = endDate;
            // The name encodes the branch and both dates; for branch 5 and the range above it is
            // Fensatix\csv\5_20230301_20230317_ReturningCustomer.
            var relativePath = "Fensatix\\csv\\" + branchId + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_ReturningCustomer";
            var path = Utility.Root() + relativePath + ".csv";

            ReturningCustomerViewModel data = new ReturningCustomerViewModel();

            data.Countings = new List<ReturningCustomerData3>();
            // Sorting ascending by Date gives clients a chronological series whatever order the
            // service returns.
            data.Countings = ffCompositeService.GetReturningCustomerData(branchId, start, end).OrderBy(o => o.Date).ToList();

            // The link is the relative name with a leading slash and no .csv extension.
            data.Link = "/" + relativePath;

            // AllowGet is required because MVC refuses to serialize JSON for GET requests by
            // default.
            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// This is the month-to-date window moved back one year: an endDate of 2023-03-17 gives
        /// 2022-03-01 to 2022-03-17.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersDataNewLMTD(long branchId, DateTime startDate, DateTime endDate)
        {
            startDate = new DateTime(endDate.Year, endDate.Month, 1);
            // AddYears clamps 29 February to 28 February in a non-leap year, so an endDate of
            // 2024-02-29 becomes 2023-02-28.
            var start = startDate.AddYears(-1);
            var end = endDate.AddYears(-1);
            var relativePath = "Fensatix\\csv\\" + branchId + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_ReturningCustomer";
            var path = Utility.Root() + relativePath + ".csv";

            ReturningCustomerViewModel data = new ReturningCustomerViewModel();

            data.Countings = new List<ReturningCustomerData3>();
            data.Countings = ffCompositeService.GetReturningCustomerData(branchId, start, end).OrderBy(o => o.Date).ToList();

            data.Link = "/" + relativePath;

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// Year-to-date window starting on 1 January of endDate's year: an endDate of 2023-03-17
        /// gives 2023-01-01 to 2023-03-17.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersDataNewYTD(long branchId, DateTime startDate, DateTime endDate)
        {
            startDate = new DateTime(endDate.Year, 1, 1);
            var start = startDate;
            var end = endDate;
            var relativePath = "Fensatix\\csv\\" + branchId + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_ReturningCustomer";
            var path = Utility.Root() + relativePath + ".csv";

            ReturningCustomerViewModel data = new ReturningCustomerViewModel();

            data.Countings = new List<ReturningCustomerData3>();
            data.Countings = ffCompositeService.GetReturningCustomerData(branchId, start, end).OrderBy(o => o.Date).ToList();

            data.Link = "/" + relativePath;

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// This is the year-to-date window one year earlier: an endDate of 2023-03-17 gives
        /// 2022-01-01 to 2022-03-17.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersDataNewLYTD(long branchId, DateTime startDate, DateTime endDate)
        {
            startDate = new DateTime(endDate.Year, 1, 1);
            var start = startDate.AddYears(-1);
            var end = endDate.AddYears(-1);
            var relativePath = "Fensatix\\csv\\" + branchId + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_ReturningCustomer";
            var path = Utility.Root() + relativePath + ".csv";

            ReturningCustomerViewModel data = new ReturningCustomerViewModel();

            data.Countings = new List<ReturningCustomerData3>();
            data.Countings = ffCompositeService.GetReturningCustomerData(branchId, start, end).OrderBy(o => o.Date).ToList();

            data.Link = "/" + relativePath;

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// Unlike the MTD and YTD variants, the caller's startDate is kept and both ends move back
        /// one year, so any custom range is compared with the same span a year earlier.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersDataLastYear(long branchId, DateTime startDate, DateTime endDate)
        {
            var start = startDate.AddYears(-1);
            var end = endDate.AddYears(-1);
            var relativePath = "Fensatix\\csv\\" + branchId + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_ReturningCustomer";
            var path = Utility.Root() + relativePath + ".csv";

            ReturningCustomerViewModel data = new ReturningCustomerViewModel();

            data.Countings = new List<ReturningCustomerData3>();
            data.Countings = ffCompositeService.GetReturningCustomerData(branchId, start, end).OrderBy(o => o.Date).ToList();

            data.Link = "/" + relativePath;

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// Both ends of the caller's range move back seven days, so 2023-03-13 to 2023-03-19
        /// becomes 2023-03-06 to 2023-03-12.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersDataNewLastLastWeek(long branchId, DateTime startDate, DateTime endDate)
        {
            var start = startDate.AddDays(-7);
            var end = endDate.AddDays(-7);
            var relativePath = "Fensatix\\csv\\" + branchId + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_ReturningCustomer";
            var path = Utility.Root() + relativePath + ".csv";

            ReturningCustomerViewModel data = new ReturningCustomerViewModel();

            data.Countings = new List<ReturningCustomerData3>();
            data.Countings = ffCompositeService.GetReturningCustomerData(branchId, start, end).OrderBy(o => o.Date).ToList();

            data.Link = "/" + relativePath;

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// Camera endpoint: the dates arrive as strings and must match dd/MM/yyyy exactly, or
        /// ParseExact throws a FormatException.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersData(string camera, string startDate, string endDate)
        {
            // The invariant culture keeps parsing independent of the server's locale settings.
            var start = DateTime.ParseExact(startDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            var end = DateTime.ParseExact(endDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // Convert.ToInt64 throws on non-numeric text and turns a null string into 0.
            var convCam = Convert.ToInt64(camera);
            var cam = ffCameraService.GetCamera(c => c.ID == convCam);

            // Unlike the branch endpoints, this link uses the camera's branch name and camera name
            // rather than a numeric branch id.
            var relativePath = "Fensatix\\csv\\" + cam.BranchName + "_" + cam.CameraName + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_ReturningCustomer";
            var path = Utility.Root() + relativePath + ".csv";

            ReturningCustomerViewModel data = new ReturningCustomerViewModel();

            // AutoMapper copies the camera entity into its view model, so the JSON carries camera
            // details alongside the counts.
            data.Camera = Mapper.Map<FFCameraViewModel>(cam);
            data.Countings = new List<ReturningCustomerData3>();
            data.Link = "/" + relativePath;

            // The counts come from the per-camera service, keyed by the camera's ID, and keep the
            // service's order with no date sort applied here.
            data.Countings = ffCameraCustomerValueService.GetReturningCustomerData(cam.ID, start, end);

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Lists branches for a page, scoped by role: superadmin gets every branch, demo gets those
        /// under the demo code, and anyone else gets the branches of their own company code.
        /// </summary>
        [HttpGet]
        public ActionResult DwellTime()
        {
            List<FFBranch> branches = null;

            // Role names are compared by exact, case-sensitive string equality, so any other value
            // falls through to the company-code branch.
            if (MyHelper.Role == "superadmin")
                branches = ffCompositeService.GetAllBranches();
            else if (MyHelper.Role == "demo")
                branches = ffCompositeService.GetAllBranches("demo", false);
            else
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false);

            List<string> Branches = new List<string>();

            foreach (var branch in branches)
            {
                // Each label puts the id first, as in "12 - Central", followed by the branch name.
                Branches.Add(branch.ID + " - " + branch.BranchName);
            }

            // The view receives a plain string array rather than the branch entities.
            ViewBag.Branches = Branches.ToArray();
            ViewBag.DatePicker = true;
            return View();
        }

        /// <summary>
        /// Builds the same role-scoped branch labels and DatePicker flag as DwellTime, then renders
        /// its own view.
        /// </summary>
        [HttpGet]
        public ActionResult Test()
        {
            List<FFBranch> branches = null;

            if (MyHelper.Role == "superadmin")
                branches = ffCompositeService.GetAllBranches();
            else if (MyHelper.Role == "demo")
                branches = ffCompositeService.GetAllBranches("demo", false);
            else
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false);

            List<string> Branches = new List<string>();

            foreach (var branch in branches)
            {
                Branches.Add(branch.ID + " - " + branch.BranchName);
            }

            ViewBag.Branches = Branches.ToArray();
            ViewBag.DatePicker = true;
            return View();
        }
    }
}
