/*
 * Serves the weekly standard report pages: each GET action gathers the cameras, branches or
 * company settings the caller may see, works out a week number from a start date when one is
 * given, and hands everything to its view through ViewBag. Which data is loaded depends first on
 * the query arguments and then on MyHelper.Role and MyHelper.CompanyCode. Dates arrive as
 * dd/MM/yyyy strings, and "-1" means none was supplied. The actions keep no state of their own
 * between calls.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using TormeTo.Services;
using System.Net.Http.Formatting;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [AllowAnonymous]
        [HttpGet]
        public ActionResult InternalQueryTemplate(int branchId = -1, string status = "null", string start = "-1",
            string end = "-1", bool pdf = false)
        {
            List<FFCamera> Cameras = null;

            //If query is based on a branch then query branch
            if (branchId != -1)
            {
                // Only a status of "pdf" narrows the cameras to the given branch; any other status
                // loads every camera of the current company.
                if (status == "pdf")
                    Cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    Cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else if (MyHelper.Role == "superadmin")
                Cameras = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                // Demo users see a fixed set of camera IDs instead of a company's cameras.
                List<long> ids = new List<long>();
                ids.Add(609);
                ids.Add(662);
                ids.Add(663);
                ids.Add(664);
                Cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                
            }
            else
            {
                Cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }

            List<dynamic> Branches = new List<dynamic>();
            List<string> BranchNames = new List<string>();
            string storename = "";
            // A branch is added only when its name differs from the previous camera's, so only
            // neighbouring duplicates collapse: branch names A, A, B, A give three entries A, B,
            // A. The list holds one entry per branch only when cameras arrive grouped by branch
            // name.
            for (int i = 0; i < Cameras.Count; i++)
            {
                string _storename = "";
                _storename = Cameras[i].BranchName;
                if (storename != _storename)
                {
                    storename = Cameras[i].BranchName;
                    Branches.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = Cameras[i].BranchId.ToString(),
                        Name = storename
                    });
                }
            }
            ViewBag.Stores = Branches;
            ViewBag.SelectedBranch = branchId;

            if (start != "-1")
            {
                // ParseExact throws a FormatException for any start value that is not exactly
                // day/month/year with two-digit day and month.
                DateTime dt = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                ViewBag.week = Utility.GetWeekOfYear(dt);
            }

            ViewBag.sdate = start;
            ViewBag.edate = end;
            ViewBag.pdf = pdf;

            return View();
        }

        [AllowAnonymous]
        [HttpGet]
        public ActionResult newCompanyWideWeeklyStandardReport(string start = "-1", string end = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "",bool isEmail=false)
        {
            #region function body
            try
            {
                ViewBag.IsPrintPDF = pdf;

                // Only interactive views are recorded as a page visit; PDF renders are not.
                if (!pdf)
                {
                    var _cpi = new UserCPI();
                    _cpi.PageName = "CompanWeeklyReport";
                    userCPIService.Create(_cpi);
                }

                Company tmpCompany = new Company();

                //View in pdf
                if (pdf)
                {
                    // The company code reaches a PDF request with each ampersand written as the
                    // token "[amp]", which is turned back into "&" before the lookup.
                    pdfCompanyCode = pdfCompanyCode.Replace("[amp]", "&");
                    tmpCompany = companyService.GetCompany(pdfCompanyCode);
                }
                else
                {
                    tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
                }

                if (start != "-1")
                {
                    var companyWorkingDate = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);

                    var firstdDayofWeek = DayOfWeek.Sunday;
                    string[] financialstartdate = new string[] { "1", "1" };
                    if (companyWorkingDate != null)
                    {
                        if (companyWorkingDate.FinancialWeekDate != null)
                            financialstartdate = new string[] { companyWorkingDate.FinancialWeekDate };

                        // Only "Sunday" and "Saturday" are recognised; any other value, including
                        // null, falls back to Monday, as it does when the company has no settings
                        // at all.
                        firstdDayofWeek = (DayOfWeek)(companyWorkingDate.FirstDayOfWeek == "Sunday" ? 0 :
                                                      companyWorkingDate.FirstDayOfWeek == "Saturday" ? 6 : 1);
                    }
                    else
                    {
                        firstdDayofWeek = DayOfWeek.Monday;
                    }

                    DateTime dt = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The financial year containing the start date supplies the month and day the
                    // week count starts from; the settings passed in may be null here.
                    FinancialYearVM fs = GetFinancialWeekList(dt, companyWorkingDate);
                    ViewBag.week = Utility.GetWeekCount(dt, fs.ThisYear.FinancialStartDate.Month, fs.ThisYear.FinancialStartDate.Day, firstdDayofWeek);
                }

                ViewBag.sdate = start;
                ViewBag.edate = end;
                ViewBag.pdf = pdf;
                ViewBag.regionID = selectedRegionID;

                ViewBag.isCompanyWeeklyPDF = pdf;
                ViewBag.pdfCompanyCode = pdfCompanyCode;
                ViewBag.isEmail = isEmail;

                var _thisCompany = companyService.ThisCompany();
                var companyStatus = companyService.CheckParentCompanyResponse(_thisCompany);

                ViewBag.CheckParentCompanyResponse = companyStatus;
            }
            catch(Exception e)
            {
                // The request parameters are logged with the exception, which is then rethrown so
                // the caller still sees the failure.
                VariableExtension.WriteExceptionLog(e, start
                                              , end, pdf, selectedRegionID
                                              , pdfCompanyCode);
                throw e;
            }
            #endregion

            return View();

        }

        [AllowAnonymous]
        [HttpGet]
        public ActionResult TabWeeklyStandardReport(int branchId = -1)
        {
            ViewBag.selectedBranch = branchId;

            List<FFBranch> branches = null;

            // Demo users query branches under the literal company code "demo" rather than their
            // own.
            if (MyHelper.Role == "superadmin")
                branches = ffCompositeService.GetAllBranches();
            else if (MyHelper.Role == "demo")
                branches = ffCompositeService.GetAllBranches("demo", false);
            else
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false);

            List<string> Branches = new List<string>();

            foreach (var branch in branches)
            {
                // Each entry reads as ID, dash, name: branch 12 named North becomes "12 - North".
                Branches.Add(branch.ID.ToString() + " - " + branch.BranchName);
            }
            ViewBag.Branches = Branches.ToArray();

            return View();
        }

        //
        // GET: /WeeklyStandardReportWithBranch/
        [AllowAnonymous]
        [HttpGet]
        public ActionResult WeeklyStandardReportWithBranch(int branchId, string branchName)
        {

            ViewBag.selectedBranch = branchId;

            List<dynamic> Branches = new List<dynamic>();

            // The view gets a one-entry store list built from the arguments alone, with the name
            // shown as "Branch: " followed by the given name.
            Branches.Add(new StoreFrontConversionStoreViewModel()
            {
                id = branchId.ToString(),
                Name = "Branch: " + branchName
            });
            ViewBag.Stores = Branches;


            // Renders the shared WeeklyStandardReport view rather than a view named after this
            // action.
            return View("WeeklyStandardReport");
        }
    }
}
