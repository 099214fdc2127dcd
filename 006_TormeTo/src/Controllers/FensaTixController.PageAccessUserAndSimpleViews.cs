/*
 * Serves the page-access setup screen and a set of mostly plain view actions. PageAccessUser picks
 * which companies, branches and cameras to load from the role held in MyHelper, then flattens
 * companies and branches into id/name pairs that go into ViewBag with the page list. Most other
 * actions render a view with no model or with one list from a single service. The heartbeat filter
 * and the report scheduler adjust their input before querying or redirecting.
 * checkAndGetCompanyList resolves the companies in scope, taking child companies for a parent
 * company and otherwise the company matching MyHelper.CompanyCode.
 */
using CsvHelper;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Mvc;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Builds the dropdown data for assigning page access: the role decides the data source,
        /// and the result reaches the view only through ViewBag.Pages, ViewBag.Companies and
        /// ViewBag.Branches.
        /// </summary>
        public ActionResult PageAccessUser()
        {
            // Every list starts empty, so a role branch that skips one leaves an empty list rather
            // than null, and the loops below simply add nothing.
            var cameras = new List<FFCamera>();
            var branches = new List<FFBranch>();
            var _companies = new List<Company>();
            var reseller_companies = new List<Company>();
            var reseller_branches = new List<FFBranch>();
            var reseller_cameres = new List<FFCameraViewModel>();
            var branchs = new List<FFBranchViewModel>();

            // Role strings are compared exactly, so a role differing in case or spelling falls
            // through to the company-scoped else branch.
            if (MyHelper.Role == "superadmin")
            {
                cameras = ffCompositeService.GetAllCameras().ToList();
                branches = ffCompositeService.GetAllBranches().ToList();
                _companies = companyService.GetCompanies().ToList();
            }
            else if (MyHelper.Role == "demo")
            {
                // Demo users get a fixed set of six camera IDs plus the "demo" branch set, while
                // still seeing every company.
                var ids = new List<long>();
                ids.Add(303); ids.Add(410); ids.Add(397);
                ids.Add(398); ids.Add(395); ids.Add(407);
                cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                branches = ffCompositeService.GetAllBranches("demo");
                _companies = companyService.GetCompanies().ToList();
            }
            else if(MyHelper.Role == "reseller")
            {
                var company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
                // Only name, code and ID are copied into new Company objects, so the view never
                // receives the other fields.
                reseller_companies = companyService.GetCompanyByResellerCompanyCode(MyHelper.CompanyCode).Select(s => new Company { CompanyName = s.CompanyName, CompanyCode = s.CompanyCode, ID = s.ID}).ToList();

                //construct all branches and cameras for all companies
                var _reseller = new List<FFBranch>();
                // Branches are fetched with one query per reseller company, so the query count
                // grows with the number of companies.
                foreach (var c in reseller_companies)
                {
                    _reseller.AddRange(ffBranchService.GetBranches(w => w.CompanyId == c.ID));
                }

                // Each branch is projected to name, company, ID and code, dropping everything
                // else.
                reseller_branches = _reseller.Select(s => new FFBranch { BranchName = s.BranchName, CompanyId = s.CompanyId, ID = s.ID, BranchCode = s.BranchCode }).ToList();
                foreach (var brch in reseller_branches)
                {
                    // Every camera row takes the name of the reseller's own company, looked up
                    // again for each camera, and not the name of the company owning the branch.
                    var d = ffCameraService.GetAllCamerasByBranchId(brch.ID).Select(s => new FFCameraViewModel { CompanyName = companyService.GetCompany(company.ID).CompanyName, BranchId = s.BranchId, CameraName = s.CameraName, ID = s.ID });
                    reseller_cameres.AddRange(d);
                }
            }
            else
            {
                // Any role other than superadmin, demo or reseller, admin included, is limited to
                // its own company's cameras and branches, and _companies stays empty.
                cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode).ToList();
            }

            List<object> CompaniesList = new List<object>();
            List<object> BranchesList = new List<object>();


            // previousHeader is never reassigned, so it stays "" and the middle branches below
            // match only an empty name.
            String previousHeader = "";

            if (MyHelper.Role == "reseller")
            {
                for (int i = 0; i < reseller_companies.Count; i++)
                {
                    // A null name is added unchanged; every non-null name, including an empty one,
                    // gets the " - " prefix, so both non-null branches give the same entry.
                    if (reseller_companies[i].CompanyName == null)
                    {
                        CompaniesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = reseller_companies[i].CompanyCode.ToString(),
                            Name = reseller_companies[i].CompanyName
                        });

                    }
                    else if (reseller_companies[i].CompanyName == previousHeader)
                    {
                        CompaniesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = reseller_companies[i].CompanyCode.ToString(),
                            Name = " - " + reseller_companies[i].CompanyName
                        });
                    }
                    else
                    {
                        CompaniesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = reseller_companies[i].CompanyCode.ToString(),
                            Name = " - " + reseller_companies[i].CompanyName
                        });
                    }
                }
            }
            else if(MyHelper.Role == "admin")
            {
                // Admins see a single company entry built from the session's code and name instead
                // of a database list.
                CompaniesList.Add(new StoreFrontConversionStoreViewModel()
                {
                    id = MyHelper.CompanyCode,
                    Name = MyHelper.CompanyName
                });
            }
            else
            {
                // Reached by superadmin and demo, and by any unlisted role, for which _companies
                // is empty and no entries are added.
                for (int i = 0; i < _companies.Count; i++)
                {
                    if (_companies[i].CompanyName == null)
                    {
                        CompaniesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = _companies[i].CompanyCode.ToString(),
                            Name = _companies[i].CompanyName
                        });

                    }
                    else if (_companies[i].CompanyName == previousHeader)
                    {
                        CompaniesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = _companies[i].CompanyCode.ToString(),
                            Name = " - " + _companies[i].CompanyName
                        });
                    }
                    else
                    {
                        CompaniesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = _companies[i].CompanyCode.ToString(),
                            Name = " - " + _companies[i].CompanyName
                        });
                    }
                }
            }

            //Branches
            if (MyHelper.Role == "reseller")
            {
                // Branch entries use the numeric branch ID as id, while company entries use the
                // company code.
                for (int i = 0; i < reseller_branches.Count; i++)
                {

                    if (reseller_branches[i].BranchName == null)
                    {
                        BranchesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = reseller_branches[i].ID.ToString(),
                            Name = reseller_branches[i].BranchName
                        });

                    }
                    else if (reseller_branches[i].BranchName == previousHeader)
                    {
                        BranchesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = reseller_branches[i].ID.ToString(),
                            Name = " - " + reseller_branches[i].BranchName
                        });
                    }
                    else
                    {
                        BranchesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = reseller_branches[i].ID.ToString(),
                            Name = " - " + reseller_branches[i].BranchName
                        });
                    }
                }
            }
            else
            {
                // Non-reseller roles use the branches list filled above, with the same null and
                // prefix rules as the companies.
                for (int i = 0; i < branches.Count; i++)
                {

                    if (branches[i].BranchName == null)
                    {
                        BranchesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = branches[i].ID.ToString(),
                            Name = branches[i].BranchName
                        });

                    }
                    else if (branches[i].BranchName == previousHeader)
                    {
                        BranchesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = branches[i].ID.ToString(),
                            Name = " - " + branches[i].BranchName
                        });
                    }
                    else
                    {
                        BranchesList.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = branches[i].ID.ToString(),
                            Name = " - " + branches[i].BranchName
                        });
                    }
                }
            }

            // The page list comes from Enums.Pages.PageList and is the same for every role.
            var Pages = Enums.Pages.PageList;
            ViewBag.Pages = Pages;
            ViewBag.Companies = CompaniesList;
            ViewBag.Branches = BranchesList;



            return View();
        }


        public ActionResult FFCameras()
        {
            // The "ALL" argument is passed straight to the camera service; the view gets the
            // result as its model.
            IEnumerable<FFCamera> model = ffCameraService.GetAllCameras("ALL");
            return View(model);
        }

        public ActionResult BackupSettings()
        {
            return View();
        }
        public ActionResult DatabaseUsage()
        {
            IEnumerable<DatabaseUsage> model = databaseUsageService.GetAllUsages();
            return View(model);
        }

        public ActionResult CreateFFCamera()
        {
            return View();
        }

        public ActionResult DatabaseBackup()
        {
            return View();
        }

        public ActionResult FilterFFCameraHeartBeatByDateAndSerial(DateTime? start, DateTime? end, string serial)
        {
            TimeSpan time = new TimeSpan(23, 59, 59);
            if (end != null)
            {
                // Date drops any time of day passed in and 23:59:59 is added, so an end of
                // midnight becomes the last second of that day and the whole day is included;
                // start is left unchanged.
                end = end.Value.Date + time;
            }
            // serial must be non-null, because ToUpper throws otherwise; start and end can be null
            // and are passed on as they are.
            List<CameraCheckHeartBeatViewModel> model = heartBeatCheckingService.GetCheckHeartBeatByDateAndSerial(start, end, serial.ToUpper());
            return View(model);
        }

        public ActionResult FootfallToStaffHourReport()
        {
            return View();
        }
        public ActionResult ThreeMonthsReport()
        {
            return View();
        }

        public ActionResult ThreeMonthsReportSample()
        {
            return View();
        }

        public ActionResult CrossShoppingReportSample()
        {
            return View();
        }
        public ActionResult CompanyLevelStaffHourReportSample()
        {
            return View();
        }
        public ActionResult SalesConversionReportSample()
        {
            return View();
        }
        public ActionResult SalesConversionReportByStoreSample()
        {
            return View();
        }
        public ActionResult StaffPlanningReportSample()
        {
            return View();
        }

        public ActionResult DashBoard()
        {
            return View();
        }

        public ActionResult ReportSchedular()
        {
            // All report types go into ViewBag for the picker, and the model holds only schedules
            // whose CompanyCode equals the session company code.
            var reports = ffEmailReportService.GetFFReports();
            var scheduled = ffEmailReportService.GetMany(r => r.CompanyCode == MyHelper.CompanyCode).ToList();

            ViewBag.reports = reports;
            return View(scheduled);
        }

        [HttpPost]
        public ActionResult SaveReportSchedule(long[] reports, string email)
        {
            // email must be non-null; commas become semicolons, e.g. "a@x,b@y" becomes "a@x;b@y".
            var emails = email.Replace(',', ';');

            // Redirects so the schedule list is loaded again by ReportSchedular.
            return RedirectToAction("ReportSchedular");
        }

        public ActionResult StaffPlanning()
        {
            return View();
        }

        public ActionResult StaffPlanningForComingWeeks()
        {
            return View();
        }

        public ActionResult EPOS()
        {
            return View();
        }

        public ActionResult WeeklyComparison()
        {
            return View();
        }

        public ActionResult InstallationPhotoGallery()
        {
            return View();
        }

        public List<ServerCompanySiteCounterGroup> checkAndGetCompanyList()
        {
            // Sets ViewBag.CheckParentCompanyResponse as a side effect, so a view can read the
            // parent-company result after this call.
            Company myCompany = companyService.ThisCompany();
            ParentCompanyViewModel parentCompany = companyService.CheckParentCompanyResponse(myCompany);
            ViewBag.CheckParentCompanyResponse = parentCompany;
            // A parent company returns its child companies; in that case its own entry is left out
            // of the list.
            if (parentCompany != null && parentCompany.IsParentCompany)
            {
                var childCompanies = parentCompany.ChildCompanyList;
                return childCompanies.Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();
            }
            else
            {
                // Otherwise the list has the non-deleted companies whose code equals the session
                // code, normally one entry, or none if that company is deleted.
                return companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode).Select(s => new ServerCompanySiteCounterGroup() { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();
            }
        }
    }
}
