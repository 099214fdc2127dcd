/*
 * Builds the store pickers for two report pages, a sales conversion report and a weekly staff
 * planning report, and hands each view its inputs through ViewBag. Both actions choose a camera
 * list from the branch, PDF mode and MyHelper.Role, then fold it into one
 * StoreFrontConversionStoreViewModel per run of same-named branches. In PDF mode the conversion
 * report also reads the branch's company setting to pick the first weekday and a financial year,
 * and passes a week number derived from the start date.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;
using File = System.IO.File;
using System.IO;
using System.Runtime.Remoting.Activation;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Reports
        /// <summary>
        /// With a branch given and pdf false, the store list still spans the whole company, so the
        /// picker keeps every store; only PDF rendering narrows the cameras to that one branch.
        /// start and end pass through as strings, and only start is parsed, only when pdf is true.
        /// </summary>
        [HttpGet]
        public ActionResult StoreSalesConversionReport(int branchId=-1,string start = "-1", string end = "-1", bool pdf = false,string pdfCompanyCode="")
        {
            List<FFCamera> cmrList = null;
            if (branchId != -1)
            {
                if (pdf) cmrList = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else cmrList = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else if (MyHelper.Role == "superadmin") cmrList = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo") {
                // The demo role gets a fixed set of camera IDs instead of a company's cameras.
                List<long> ids = new List<long>();
                ids.Add(609);
                ids.Add(662);
                ids.Add(663);
                ids.Add(664);
                cmrList = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else { cmrList = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList(); }

            List<Object> listBranchesObj = new List<object>();
            List<String> listCameraNames = new List<string>();
            String cmrCheck = "";
            // A store is added each time BranchName differs from the previous camera's, so
            // duplicates collapse only when adjacent: branches A, A, B, A give entries A, B, A.
            if (cmrList.Count != 0)
            {
                //filling cameraBranches, which contain branches with one camera (store)
                for (int i = 0; i < cmrList.Count; i++)
                {
                    string bra = "";
                    int brID = 0;
                    bra = cmrList[i].BranchName;
                    if (cmrCheck != bra)
                    {
                        cmrCheck = cmrList[i].BranchName;
                        listBranchesObj.Add(new StoreFrontConversionStoreViewModel
                        {
                            id = cmrList[i].BranchId.ToString(),
                            Name = cmrCheck
                        });
                    }
                }
            }

            ViewBag.Stores = listBranchesObj;
            ViewBag.SelectedBranch = branchId;

            if (pdf)
            {
                var tmpBranch = ffBranchService.GetBranch(branchId);

                var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpBranch.CompanyId);
                // Resolves as follows: no company setting gives Monday; otherwise "Sunday" or
                // "Saturday" map to those days, and any other value, including null, gives Monday.
                // The Sunday start value is overwritten in both branches.
                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
                string[] weeklyStart = { "1", "1" };
                if (companySetting != null)
                {
                    if (companySetting.FinancialWeekDate != null) weeklyStart = new string[] { companySetting.FinancialWeekDate };
                    firstDayOfWeek = (DayOfWeek)(companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday") ? DayOfWeek.Saturday : DayOfWeek.Monday);

                }
                else
                {
                    firstDayOfWeek = DayOfWeek.Monday;
                }

                // start must be a two-digit day, two-digit month and four-digit year separated by
                // slashes; the default "-1" makes ParseExact throw a FormatException.
                DateTime startDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                // The financial year built from the start date and company setting supplies the
                // month and day that the week count is measured from, together with the chosen
                // first weekday.
                FinancialYearVM FinModel = GetFinancialWeekList(startDate, companySetting);
                ViewBag.week = Utility.GetWeekCount(startDate, FinModel.ThisYear.FinancialStartDate.Month, FinModel.ThisYear.FinancialStartDate.Day, firstDayOfWeek); 
            }

            ViewBag.sdate = start;
            ViewBag.edate = end;
            ViewBag.pdf = pdf;
            // An empty pdfCompanyCode falls back to MyHelper.CompanyCode, so PDF requests can name
            // the company explicitly.
            ViewBag.companyCode = pdfCompanyCode == "" ? MyHelper.CompanyCode : pdfCompanyCode;

            return View();
        }

        /// <summary>
        /// Uses the same camera selection and store folding as the conversion report, but PDF mode
        /// is signalled by status equal to "pdf", and no dates or week number are set.
        /// </summary>
        [HttpGet]
        public ActionResult storeWeeklyStaffPlanningReport(int branchId = -1, string status="null")
        {
            List<FFCamera> cmrList = null;
            if (branchId != -1)
            {
                if (status == "pdf") cmrList = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else cmrList = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else if (MyHelper.Role == "superadmin") cmrList = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                // The demo role again uses a fixed camera ID set, different from the conversion
                // report's.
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
                cmrList = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else { cmrList = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList(); }

            List<Object> listBranchesObj = new List<object>();
            List<String> listCameraNames = new List<string>();
            String cmrCheck = "";

                //filling cameraBranches, which contain branches with one camera (store)
                for (int i = 0; i < cmrList.Count; i++)
                {
                    string bra = "";
                    int brID = 0;
                    bra = cmrList[i].BranchName;
                    if (cmrCheck != bra)
                    {
                        cmrCheck = cmrList[i].BranchName;
                        listBranchesObj.Add(new StoreFrontConversionStoreViewModel
                        {
                            id = cmrList[i].BranchId.ToString(),
                            Name = cmrCheck
                        });
                    }
                }


            ViewBag.Stores = listBranchesObj;
            // SelectedBranch stays -1 when no branch was requested.
            ViewBag.SelectedBranch = branchId;
            return View();
        }
        #endregion
    }


}
