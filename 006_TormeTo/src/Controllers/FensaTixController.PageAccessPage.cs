/*
 * Builds the filter data for the page-access screen. It chooses which cameras, branches and
 * companies the signed-in user can see from MyHelper.Role, then turns each set into
 * StoreFrontConversionStoreViewModel id/name pairs. Superadmin, demo, reseller and all other roles
 * each load their data differently. Only reseller fills the second set of lists (myCompanies2,
 * myBranches2, myCameras2), and only the reseller paths of the later conversion blocks read them,
 * so the role checks in both phases must stay in step. The results reach the view only through
 * ViewBag.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Net.Http;
using System.Net.Http.Headers;
using Telerik.Reporting;
namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        #region Index       

        /// <summary>
        /// Handles the page-access request. Apart from the view itself, its only output is the set
        /// of ViewBag entries assigned at the end.
        /// </summary>
        public ActionResult PageAccess()
        {
            // Stays null unless a branch below assigns it. Every role except reseller assigns it,
            // and the camera conversion loop reads it for those roles, so any new non-reseller
            // role path must fill it.
            List<FFCamera> cameras = null;
            List<FFBranch> myBranches = new List<FFBranch>();
            List<Company> myCompanies = new List<Company>();
            List<string> myusers = new List<string>();
            List<Company> myCompanies2 = new List<Company>();
            List<FFBranch> myBranches2 = new List<FFBranch>();
            List<FFCameraViewModel> myCameras2 = new List<FFCameraViewModel>();
            List<FFBranchViewModel> myBranchview = new List<FFBranchViewModel>();
            //start of dropdown user
            myusers = userService.GetAllFFUsers().GroupBy(g => g.UserRole).Select(s => s.Key).ToList();
            // Superadmin gets every camera, branch and company with no filter applied.
            if (MyHelper.Role == "superadmin")
            {
                cameras = ffCompositeService.GetAllCameras().ToList();
                myBranches = ffCompositeService.GetAllBranches().ToList();
                myCompanies = companyService.GetCompanies().ToList();
            }
            else if (MyHelper.Role == "demo")
            {
                // The demo role sees only the fixed camera IDs listed here, so editing this list
                // changes exactly which cameras a demo user can pick.
                List<long> ids = new List<long>();
                ids.Add(303);
                ids.Add(410);
                ids.Add(397);
                ids.Add(398);
                ids.Add(395);
                ids.Add(407);
                cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                // Demo branches are fetched under the code "demo" rather than the user's own
                // company code, while the company list is still the full one.
                myBranches = ffCompositeService.GetAllBranches("demo", false);
                myCompanies = companyService.GetCompanies().ToList();
            }
            else if (MyHelper.Role == "reseller")
            {

                // The reseller's own company is looked up once. Its ID is reused below to fill
                // CompanyName on every camera, so all reseller cameras carry the reseller's name
                // rather than the name of the client company that owns the branch.
                Company mycompany = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
                // Client companies of this reseller are copied into new Company objects that keep
                // only name, code and ID.
                myCompanies2 = companyService.GetCompanyByResellerCompanyCode(MyHelper.CompanyCode).Select(s => new Company { CompanyName = s.CompanyName, CompanyCode = s.CompanyCode, ID = s.ID }).ToList();
                List<FFBranch> fromcompany = new List<FFBranch>();
                // Issues one branch query per client company, so N companies mean N calls; a
                // company with no branches adds nothing.
                foreach (var comp in myCompanies2)
                {
                    fromcompany.AddRange(ffBranchService.GetBranches(w => w.CompanyId == comp.ID));
                }
                // Branches are re-projected to keep only name, company, ID and code. The camera
                // lookup below reads ID, and the conversion loop reads ID and BranchName.
                myBranches2 = fromcompany.Select(s => new FFBranch { BranchName = s.BranchName, CompanyId = s.CompanyId, ID = s.ID, BranchCode=s.BranchCode }).ToList();
                foreach (var stores in myBranches2)
                {
                    // Each branch's cameras become FFCameraViewModel entries. GetCompany runs once
                    // per camera inside the projection, so 3 branches with 4 cameras each cause 12
                    // company lookups.
                    var storecamera = ffCameraService.GetAllCamerasByBranchId(stores.ID).Select(s => new FFCameraViewModel
                    {
                        CompanyName = companyService.GetCompany(mycompany.ID).CompanyName,
                        BranchId = s.BranchId,
                        CameraName = s.CameraName,
                        ID = s.ID
                    });
                    // AddRange enumerates the projection, so the per-camera company lookups
                    // actually run here.
                    myCameras2.AddRange(storecamera);
                }
            }
            else
            {
                // Any other role, admin included, is limited to its own company code. myCompanies
                // stays empty on this path, and the company dropdown for admin is built separately
                // below.
                cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                myBranches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false);
            }
            //end

            //start for store front conversion
            List<object> FFCamerasviewstore = new List<object>();
            List<object> FFBranchviewstore = new List<object>();
            List<object> FFCompanyViewstore = new List<object>();
            // Each name below is compared with this value. A name equal to it and any other
            // non-null name both get the same " - " prefix, so only null names are left
            // unprefixed.
            string brancho = "";


            // Company entries: reseller uses its client companies, admin gets one entry for its
            // own company, and every other role lists myCompanies by numeric ID.
            if (MyHelper.Role == "reseller")
            {
                for (int i = 0; i < myCompanies2.Count; i++)
                {
                    // A null name is passed through without a prefix. Otherwise, for example,
                    // company ID 7 named "North" becomes id "7" with Name " - North".
                    if (myCompanies2[i].CompanyName == null)
                    {
                        FFCompanyViewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCompanies2[i].ID.ToString(),
                            Name = myCompanies2[i].CompanyName
                        });
                    }
                    else if (myCompanies2[i].CompanyName == brancho)
                    {
                        FFCompanyViewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCompanies2[i].ID.ToString(),
                            Name = $" - {myCompanies2[i].CompanyName}"
                        });

                    }
                    else
                    {
                        FFCompanyViewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCompanies2[i].ID.ToString(),
                            Name = $" - {myCompanies2[i].CompanyName}"
                        });

                    }
                }
            }
            else if (MyHelper.Role == "admin")
            {
                // Unlike the other paths, the id here is the company code rather than a numeric
                // ID, so for admin users the view receives a different kind of key.
                FFCompanyViewstore.Add(new StoreFrontConversionStoreViewModel()
                {
                    id = MyHelper.CompanyCode,
                    Name = MyHelper.CompanyName
                });

            }
            else
            {
                // For superadmin and demo this lists every company. For other non-admin,
                // non-reseller roles myCompanies is empty, so their company list stays empty.
                for (int i = 0; i < myCompanies.Count; i++)
                {
                    if (myCompanies[i].CompanyName == null)
                    {
                        FFCompanyViewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCompanies[i].ID.ToString(),
                            Name = myCompanies[i].CompanyName
                        });
                    }
                    else if (myCompanies[i].CompanyName == brancho)
                    {
                        FFCompanyViewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCompanies[i].ID.ToString(),
                            Name = $" - {myCompanies[i].CompanyName}"
                        });

                    }
                    else
                    {
                        FFCompanyViewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCompanies[i].ID.ToString(),
                            Name = $" - {myCompanies[i].CompanyName}"
                        });

                    }
                }
            }

            // Branch entries follow the same null/prefix rule, taken from myBranches2 for reseller
            // and from myBranches for every other role.
            if (MyHelper.Role == "reseller")
            {
                for (int i = 0; i < myBranches2.Count; i++)
                {
                    if (myBranches2[i].BranchName == null)
                    {
                        FFBranchviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myBranches2[i].ID.ToString(),
                            Name = myBranches2[i].BranchName
                        });
                    }
                    else if (myBranches2[i].BranchName == brancho)
                    {
                        FFBranchviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myBranches2[i].ID.ToString(),
                            Name = $" - {myBranches2[i].BranchName}"
                        });

                    }
                    else
                    {
                        FFBranchviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myBranches2[i].ID.ToString(),
                            Name = $" - {myBranches2[i].BranchName}"
                        });

                    }
                }
            }
            else
            {
                for (int i = 0; i < myBranches.Count; i++)
                {
                    if (myBranches[i].BranchName == null)
                    {
                        FFBranchviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myBranches[i].ID.ToString(),
                            Name = myBranches[i].BranchName
                        });
                    }
                    else if (myBranches[i].BranchName == brancho)
                    {
                        FFBranchviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myBranches[i].ID.ToString(),
                            Name = $" - {myBranches[i].BranchName}"
                        });

                    }
                    else
                    {
                        FFBranchviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myBranches[i].ID.ToString(),
                            Name = $" - {myBranches[i].BranchName}"
                        });

                    }
                }
            }

            // Camera entries are tested on BranchName but labelled with CameraName, so whether the
            // prefix appears depends on the camera's branch name, not its own name.
            if (MyHelper.Role == "reseller")
            {
                for (int i = 0; i < myCameras2.Count; i++)
                {
                    if (myCameras2[i].BranchName == null)
                    {
                        FFCamerasviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCameras2[i].ID.ToString(),
                            Name = myCameras2[i].CameraName,
                        }
                        );
                    }
                    else if (myCameras2[i].BranchName == brancho)
                    {
                        FFCamerasviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCameras2[i].ID.ToString(),
                            Name = $" - {myCameras2[i].CameraName}",
                        }
                       );
                    }
                    else
                    {
                        FFCamerasviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = myCameras2[i].ID.ToString(),
                            Name = $" - {myCameras2[i].CameraName}",
                        }
                       );
                    }
                }
            }
            else
            {
                // cameras is non-null here because every non-reseller path above assigns it.
                for (int i = 0; i < cameras.Count; i++)
                {
                    if (cameras[i].BranchName == null)
                    {
                        FFCamerasviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = cameras[i].ID.ToString(),
                            Name = cameras[i].CameraName,
                        }
                        );
                    }
                    else if (cameras[i].BranchName == brancho)
                    {
                        FFCamerasviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = cameras[i].ID.ToString(),
                            Name = $" - {cameras[i].CameraName}",
                        }
                       );
                    }
                    else
                    {
                        FFCamerasviewstore.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = cameras[i].ID.ToString(),
                            Name = $" - {cameras[i].CameraName}",
                        }
                       );
                    }
                }
            }

            //end

            ViewBag.Role = myusers;
            // The three lists are passed as plain object lists that hold
            // StoreFrontConversionStoreViewModel items with id and Name.
            ViewBag.Branches = FFBranchviewstore;
            ViewBag.Stores = FFCamerasviewstore;
            ViewBag.Companies = FFCompanyViewstore;
            // Set to true for every role.
            ViewBag.DatePicker = true;
            ViewBag.myCompanyName = MyHelper.CompanyName;
            ViewBag.myCompanyCode = MyHelper.CompanyCode;


            // No model is passed, so the view depends entirely on the ViewBag entries set above.
            return View();
        }
        #endregion
    }
}
