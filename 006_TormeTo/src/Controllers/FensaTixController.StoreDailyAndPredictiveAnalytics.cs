/*
 * Builds the data for two store report pages: a daily store report and a predictive analytics
 * view. Each action picks a camera list from the branch, the PDF flag and the user's role, then
 * reduces it to one entry per branch for a store picker in ViewBag. The daily report also logs a
 * page visit for normal requests, and for PDF requests writes a text file and works out the
 * weekday of the requested date.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        [HttpGet]
        public ActionResult StoreDailyReport(int branchId = -1, string date = "", bool pdf = false)
        {


            // A page-visit record is stored only for normal page views, not for PDF rendering.
            if (!pdf)
            {
                UserCPI cpi = new UserCPI();
                cpi.PageName = "StoreDailyReport";
                userCPIService.Create(cpi);
            }

            List<FFCamera> list = null;

            // With a branch and PDF mode, only that branch's cameras are loaded; with a branch but
            // no PDF, all cameras of the user's company are loaded; with no branch, superadmin
            // sees every camera and other roles see their company's.
            if (branchId != -1)

                if (pdf == true)
                    list = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    list = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();

            else
            if (MyHelper.Role == "superadmin")
                list = ffCompositeService.GetAllCameras().ToList();
            else
            {
                list = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }


            // Entries are added only when the branch name differs from the previous camera's, so
            // repeats collapse only when adjacent: names A, A, B, A give the stores A, B, A.
            var BranchStores = new List<Object>();

            string tmp = "";
            if (list.Count != 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string tmp1 = "";
                    {
                        tmp1 = list[i].BranchName;
                        if (tmp != tmp1)
                        {
                            tmp = list[i].BranchName;
                            BranchStores.Add(new StoreFrontConversionStoreViewModel
                            {
                                id = list[i].BranchId.ToString(),
                                Name = tmp
                            });
                        }
                    }
                }
            }



            ViewBag.Stores = BranchStores;
            ViewBag.sdate = date;
            ViewBag.pdf = pdf;

            // The directory must exist before the file calls below, which would otherwise throw.
            Utility.CreateMultipleDirectoryIfNotExists(FensaTix + "CheckServerError3");
            if (!System.IO.File.Exists(FensaTix + "CheckServerError3\\" + branchId.ToString()+".txt"))
            {
                System.IO.File.Create(FensaTix + "CheckServerError3\\" + branchId.ToString() + "-" + DateTime.Now.Millisecond + ".txt").Close();
            }
            // The millisecond suffix is read again here, so this name can differ from the file
            // created above; the append-mode writer creates the file if it is absent.
            var ServerFile = FensaTix + "CheckServerError3\\" + branchId.ToString() + "-" + DateTime.Now.Millisecond + ".txt";
            if (pdf)
            {
                using (StreamWriter file1 = new StreamWriter(ServerFile, true))
                {
                    file1.WriteLine("1. Branch ID : " + branchId);
                    file1.WriteLine("2. Date Exception");
                    file1.WriteLine("3." + ViewBag.day);
                    file1.WriteLine();
                }

                try
                {
                    // The date must be in dd/MM/yyyy form; the result is the full weekday name in
                    // the current culture. An empty or differently formatted string throws and
                    // goes to the catch.
                    ViewBag.day = Convert.ToDateTime(DateTime.ParseExact(date, "dd/MM/yyyy", null)).ToString("dddd");
                }
                catch (Exception)
                {
                    // On a parse failure the view still gets a fixed day value rather than none.
                    ViewBag.day = "Mons";
                }
            }

            // The view receives the request culture's name, which it can use to format its output.
            String culture = CultureInfo.CurrentCulture.Name;

            ViewBag.culture = culture;

            ViewBag.SelectedBranch = branchId;

            return View();
        }

        //=========  Predictive Analytics ============
        [HttpGet]
        public ActionResult storeDailyPredictiveAnalytics(int branchId = -1, string status = "null")
        {
            // The camera list is chosen as in the daily report, except that PDF mode is selected
            // by status equal to "pdf" and the demo role is limited to a fixed list of camera IDs.
            List<FFCamera> list = null;

            if (branchId != -1)

                if (status == "pdf")
                    list = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    list = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();

            else
            if (MyHelper.Role == "superadmin")
                list = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                List<long> ids = new List<long>();
                ids.Add(2);
                ids.Add(11);
                ids.Add(12);
                ids.Add(16);
                ids.Add(18);
                ids.Add(23);
                ids.Add(26);
                ids.Add(27);
                ids.Add(29);
                ids.Add(30);

                list = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
                list = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }


            var BranchStores = new List<Object>();

            string tmp = "";
            // There is no count check here, but every branch above assigns a list, so an empty
            // result just leaves the store list empty.
            for (int i = 0; i < list.Count; i++)
            {
                string tmp1 = "";
                {
                    tmp1 = list[i].BranchName;
                    if (tmp != tmp1)
                    {
                        tmp = list[i].BranchName;
                        BranchStores.Add(new StoreFrontConversionStoreViewModel
                        {
                            id = list[i].BranchId.ToString(),
                            Name = tmp
                        });
                    }
                }
            }
            
            ViewBag.Stores = BranchStores;

            ViewBag.SelectedBranch = branchId;

            return View();
        }
    }
}
