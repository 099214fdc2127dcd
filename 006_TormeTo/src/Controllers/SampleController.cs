/*
 * Serves sample MVC pages and JSON endpoints. ParentView renders the full page, and PartialView
 * renders its fragment only for AJAX calls. Template puts one branch's operating hours into
 * ViewBag. The JSON actions pass either a script service result or a three-table database join
 * through the ToJsonResult helper.
 */
using TormeTo.Databases;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.Services.SingularService.CodeInjectionService;

namespace TormeTo.Controllers
{
    public class SampleController : Controller
    {
        private readonly IFFBranchOperatingHourService ffBranchOperatingHourService;
        private readonly IPythonInjectionService pythonInjectionService;
        private readonly TormeToContext _rccpContext;

        

        public SampleController(IFFBranchOperatingHourService ffBranchOperatingHourService, IPythonInjectionService pythonInjectionService, TormeToContext rccpContext)
        {
            this.ffBranchOperatingHourService = ffBranchOperatingHourService;
            this.pythonInjectionService = pythonInjectionService;
            _rccpContext = rccpContext;

        }
        public ActionResult ParentView(long sampleId = 0)
        {
            return View("~/Views/Sample/ParentView.cshtml");
        }
        public ActionResult PartialView(long sampleId = 0)
        {
            // A direct browser request is sent back to ParentView instead, so the fragment is
            // never shown without its page; sampleId is carried along in the route.
            if (Request.IsAjaxRequest() == false)
                return RedirectToAction("ParentView", "Sample", new { sampleId = sampleId });


            return PartialView("~/Views/Sample/PartialView.cshtml");
        }

        public ActionResult Template()
        {                        
            // The branch id is fixed, so every request shows the same branch's hours.
            var result = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(2195);
            ViewBag.BranchOperatingHour = result;
            return View();
        }

        [HttpGet]
        public JsonResult PythonInjection()
        {
            var results =  pythonInjectionService.RunPython();

            return results.ToJsonResult();
        }
        
        [HttpGet]
        public JsonResult PythonAsParser()
        {
            var results = pythonInjectionService.RunPythonAsParser();

            return results.ToJsonResult();
        }

        [HttpGet]
        public JsonResult GetCounterList()
        {
            // Each join matches on a built string key: ServerGUID "A" with BranchID 5 gives "A_5".
            // These are inner joins, so a counter row is dropped when no branch or company row
            // matches. It repeats once for each matching pair.
            var listCounter = 
                from chc in _rccpContext.CounterHealthCheck
                join asb in _rccpContext.AllServerBranch on chc.ServerGUID + "_" + chc.BranchID equals asb.ServerGUID + "_" + asb.BranchID
                join asc in _rccpContext.AllServerCompany on chc.ServerGUID + "_" + chc.CompanyID equals asc.ServerGUID + "_" + asc.CompanyID

                select new
                {
                    chc,
                    asb,
                    asc

                };
            // AsEnumerable passes the query on as a plain sequence, and each item holds the three
            // joined entities whole.
            return listCounter.AsEnumerable().ToJsonResult();
        }
    }
}
