/*
 * Serves the area-configuration pages and JSON endpoints for the current company's branches, plus
 * a firmware version check and page-access settings. Stored area configuration rows are joined
 * with their areas, camera lines and cameras into view models. CreateMainEntranceArea builds a
 * synthetic "Main Entrance" area for each branch from that branch's cameras, and
 * AreaConfiguration, GetAreaConfigurationSettingsByBranch and GetAreasByBranch all put it ahead of
 * the stored areas. Each JSON endpoint returns an anonymous object with IsSuccessful and
 * ErrorMessage, and any exception thrown inside its try block is caught and turned into that
 * message rather than an HTTP error.
 */
using Newtonsoft.Json;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using Pages = TormeTo.Models.Pages;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns true when the camera's firmware is equal to or newer than the latest published
        /// version for its camera type. It compares the major and minor segments as integers, then
        /// the third segment by its leading digit run and finally as a whole string. For example,
        /// "1.2.9" against "1.2.10" compares 9 with 10 and returns false, while "1.2.10b" against
        /// "1.2.10a" ties on 10 and then compares the full strings, returning true. Any parse or
        /// index failure, such as a non-numeric segment or fewer than three segments, is caught and
        /// returns false.
        /// </summary>
        public bool isCameraVersionUpdated(FFCamera camera)
        {
            try
            {
                // The latest version is looked up per CounterCameraType, so cameras of different
                // types are checked against different baselines.
                FFCameraVersionViewModel latestFFCamVersion = ffCompositeService.GetLatestVersionPi(camera.CounterCameraType);

                string currentVersion = camera.CameraFirmwareVersion;
                string[] currentVersionSplit = currentVersion.Split('.');
                string[] latestVersionSplit = latestFFCamVersion.Version.Split('.');


                // An exact string match returns before any splitting is used, so identical
                // two-segment versions such as "1.2" succeed even though indexing segment [2]
                // would throw.
                if (currentVersion == latestFFCamVersion.Version)
                {
                    return true;
                }
                else if (Convert.ToInt32(currentVersionSplit[0]) != Convert.ToInt32(latestVersionSplit[0]))
                {
                    // When the majors differ, the major alone decides, e.g. "2.0.0" against
                    // "1.9.9" is true and "1.9.9" against "2.0.0" is false.
                    return Convert.ToInt32(currentVersionSplit[0]) > Convert.ToInt32(latestVersionSplit[0]);
                }
                else if (Convert.ToInt32(currentVersionSplit[1]) > Convert.ToInt32(latestVersionSplit[1]))
                {
                    return true;
                }
                else if (Convert.ToInt32(currentVersionSplit[1]) == Convert.ToInt32(latestVersionSplit[1]))
                {
                    // Splits the third segment into alternating digit and non-digit runs, e.g.
                    // "10b" becomes ["10", "b"]; the first run must be numeric or Convert.ToInt32
                    // throws and the method returns false.
                    string[] currentMinorVersionSplit = Regex.Matches(currentVersionSplit[2], @"\D+|\d+").Cast<Match>().Select(m => m.Value).ToArray();
                    string[] latestMinorVersionSplit = Regex.Matches(latestVersionSplit[2], @"\D+|\d+").Cast<Match>().Select(m => m.Value).ToArray();
                    if (Convert.ToInt32(currentMinorVersionSplit[0]) > Convert.ToInt32(latestMinorVersionSplit[0]))
                    {
                        return true;
                    }
                    else if (Convert.ToInt32(currentMinorVersionSplit[0]) == Convert.ToInt32(latestMinorVersionSplit[0]))
                    {
                        // Reached only when the leading numbers tie; this is a culture-sensitive
                        // string comparison of the whole segment, so suffixes decide the order.
                        if (String.Compare(currentVersionSplit[2], latestVersionSplit[2]) >= 0) //if currentVersionSplit[2] >= latestVersionSplit[2]
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Same major but a lower minor means the camera is behind the latest version.
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        public ActionResult PageAccessControl()
        {
            // Page access settings are stored as JSON on the first server identification record,
            // so at least one such record must exist.
            List<Pages> lstPages = JsonConvert.DeserializeObject<List<Pages>>(serverIdentificationService.GetAllServerIdentifications().FirstOrDefault().PageAccess);

            // Groups pages by the first two characters of pageID's string form and then by
            // sortOrder, e.g. IDs 1101 and 1203 fall into groups "11" and "12". Each pageID must
            // print as at least two characters or Substring throws.
            lstPages = lstPages.OrderBy(o => o.pageID.ToString().Substring(0, 2)).ThenBy(t => t.sortOrder).ToList();

            ViewBag.Company = companyService.GetCompanies().ToList();
            return View(lstPages);
        }

        /// <summary>
        /// This interface is the API to set a specific page as default
        /// </summary>
        /// <param name="Page">The ActionName of the page</param>
        public HttpStatusCode saveDefaultPage(String Page)
        {
            // The page list is loaded with the argument false, and the ActionName lookup only
            // checks that the requested page exists.
            List<Pages> lstPages = pagesService.GetAllPages(false).ToList();
            Pages lstFindRules = lstPages.Find(f => f.ActionName == Page);
            if (lstFindRules != null)
            {
                // The default is stored on every page row rather than on a single flag, so each
                // row ends up holding the same DefaultPage value. An unknown name changes nothing,
                // and the method returns OK in both cases.
                lstPages.ForEach(e => e.DefaultPage = Page);
                pagesService.UpdatePages(lstPages);
            }
            return HttpStatusCode.OK;
        }

        /// <summary>
        /// Builds the company overview: a company model holding its branches, and each branch
        /// holding the synthetic main entrance followed by its configured areas, each split into
        /// in-lines and out-lines.
        /// </summary>
        public ActionResult AreaConfiguration()
        {

            // Flattens every non-deleted configuration row of the current company, including the
            // camera line and camera it refers to.
            var areaConfigLists = areaConfigService.GetMany(w => w.IsDeleted == false && w.Area.Branch.Company.CompanyCode == MyHelper.CompanyCode).Select(s => new
            AreaConfigurationSettingViewModel()
            {
                ID = s.ID,
                AreaId = s.AreaId,
                AreaName = s.Area.Name,
                BranchId = s.Area.BranchId,
                BranchName = s.Area.Branch.BranchName,
                BranchCode = s.Area.Branch.BranchCode,
                CameraLineId = s.CameraLineId,
                LineNumber = s.CameraLineSetting.LineNumber,
                LineName = s.CameraLineSetting.Name,
                CameraId = s.CameraLineSetting.CameraId,
                CameraName = s.CameraLineSetting.Camera.CameraName,
                IsInLine = s.IsInLine
            }).ToList();

            var allAreas = areaService.GetMany(w => w.IsDeleted == false && w.Branch.Company.CompanyCode == MyHelper.CompanyCode);

            // Only areas that have at least one configuration row are kept, and each area's
            // BranchId is taken from its first configuration row.
            var areaViewModel = allAreas.Where(w => areaConfigLists.Any(a => a.AreaId == w.Id)).Select(x => new
               FFAreasViewModel
            {
                ID = x.Id,
                Name = x.Name,
                AreaConfigInVMs = areaConfigLists.Any(b => b.AreaId == x.Id) ? areaConfigLists.Where(b => b.AreaId == x.Id && b.IsInLine == true).ToList() : null,
                AreaConfigOutVMs = areaConfigLists.Any(b => b.AreaId == x.Id) ? areaConfigLists.Where(b => b.AreaId == x.Id && b.IsInLine == false).ToList(): null,
                BranchId = areaConfigLists.Where(b => b.AreaId == x.Id).FirstOrDefault().BranchId

            }).ToList();

            var cameras = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode && w.IsDisabled == false);

            // Starting from the serials of the enabled cameras, keeps only those whose
            // health-check UsageType contains "|door|".
            var serials = cameras.Select(x => x.Serial);
            // get only throughfare camera that is 3Dpi and with door plugin
            serials = counterHealthCheckService.GetCounterHealthChecks(x =>
                serials.Contains(x.Serial) && x.UsageType.Contains("|door|")
                ).Select(x => x.Serial);
            cameras = cameras.Where(x => // filter the CAA App 3.0 throughfare camera
                                    serials.Contains(x.Serial) || // get the 3Dpi camera with door plugin
                                    x.CounterCameraType != "3DPi"); // get other types of camera

            var parentAreas = allAreas.Where(w => w.ParentAreaId.IsNull() &&
                                             allAreas.Any(a => a.ParentAreaId == w.Id));

            // Each branch's list starts with its main entrance, so AreaCount includes it: a branch
            // with two configured areas reports 3.
            var branchLists = ffBranchService.GetBranches(w => w.Company.CompanyCode == MyHelper.CompanyCode && w.IsDeleted == false
            ).Select(s =>
            {
                List<FFAreasViewModel> branchAreas = new List<FFAreasViewModel>();
                branchAreas.Add(CreateMainEntranceArea(s.ID, cameras));
                branchAreas.AddRange(areaViewModel.Where(w => w.BranchId == s.ID));

                return new FFBranchViewModel()
                {
                    ID = s.ID,
                    BranchCode = s.BranchCode,
                    BranchName = s.BranchName,
                    AreaCount = branchAreas.Count(),
                    CompanyId = s.CompanyId,
                    AreasVMs = branchAreas.ToList()
                };
            }).ToList();

            // Branches are grouped by company, but only the first group is used, and TotalSites
            // counts branches from every group. With no branches at all, the fallback model
            // carries only the company name.
            var t = branchLists.GroupBy(g => g.CompanyId)
                .Select(s => new CompanyViewModel()
                {
                    ID = s.Key,
                    CompanyName = MyHelper.CompanyName,
                    TotalSites = branchLists.Count(),
                    TotalAreas = s.Sum(g => g.AreaCount)
                }).FirstOrDefault() ?? new CompanyViewModel() { CompanyName = MyHelper.CompanyName };

            // Branches are attached after the fallback so that both paths get the same list,
            // including an empty one.
            t.Branches = branchLists;
            return View(t);
        }

        public ActionResult EditAreaConfiguration(long? id)
        {

            // A missing id redirects to the overview page without a message.
            if (id == null)
            {
                return RedirectToAction("AreaConfiguration");
            }
            var areaConfigLists = areaConfigService.GetMany(w => w.Area.BranchId == id);
            if (areaConfigLists == null)
            {
                // This redirect passes DataSourceHandling.Invalid so the overview can show why the
                // edit page was not opened.
                return RedirectToAction("AreaConfiguration", new { messageType = DataSourceHandling.Invalid });
            }

            // The branch-level permission check runs before any branch details are loaded; an
            // unauthorised user is redirected with DataSourceHandling.Unauthorized.
            bool isValidUser = ffCompositeService.IsUserAuthorized("areaConfig", 0, id.Value, 0);
            if (!isValidUser)
            {
                return RedirectToAction("AreaConfiguration", new { messageType = DataSourceHandling.Unauthorized });
            }

            // The edit view receives only the branch identity. Its configuration data is fetched
            // later through GetAreaConfigurationSettingsByBranch.
            var branchDetail = ffCompositeService.GetBranch(id.Value, MyHelper.CompanyCode);
            EditAreaConfigViewModel areaConfigViewModel = new EditAreaConfigViewModel()
            {
                BranchId = branchDetail.ID,
                BranchName = branchDetail.BranchName,
                BranchCode = branchDetail.BranchCode
            };

            return View(areaConfigViewModel);
        }

        [HttpGet]
        public async Task<JsonResult> GetAreaConfigurationSettingsByBranch(long branchId)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";
            List<AreaConfigurationSettingViewModel> result = new List<AreaConfigurationSettingViewModel>();
            try
            {
                // A failed permission check throws so that the shared catch block reports
                // IsSuccessful false with the exception details.
                if (!ffCompositeService.IsUserAuthorized("areaConfig", 0, branchId, 0))
                {
                    throw new UnauthorizedAccessException();
                }

                var cameras = ffCameraService.GetAllCamerasByBranchId(branchId);
                var MainEntrance = CreateMainEntranceArea(branchId, cameras);

                // The main entrance rows come first, in-lines before out-lines, followed by the
                // stored configuration rows of the branch.
                result.AddRange(MainEntrance.AreaConfigInVMs);
                result.AddRange(MainEntrance.AreaConfigOutVMs.ToList());

                var areaConfigData = await ffCompositeService.GetAreaConfigurationSetting(branchId);
                result.AddRange(areaConfigData);
                IsSuccessful = true;

            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful = IsSuccessful,
                ErrorMessage = ErrorMessage,
                Data = result
            };

            var jsonResult = new JsonResult();
            jsonResult.Data = response;
            // MVC rejects JSON responses to GET requests unless AllowGet is set, and these
            // endpoints are marked HttpGet.
            jsonResult.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return jsonResult;
        }

        [HttpGet]
        public async Task<JsonResult> GetAreasByBranch(long branchId)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";
            List<FFAreasViewModel> result = new List<FFAreasViewModel>();
            try
            {

                var cameras = ffCameraService.GetAllCamerasByBranchId(branchId);
                // The synthetic main entrance is always the first element of Data when the call
                // succeeds.
                result.Add(CreateMainEntranceArea(branchId,cameras));

                var areas = await ffCompositeService.GetAreasByBranch(branchId);
                result.AddRange(areas);
                IsSuccessful = true;

            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful = IsSuccessful,
                ErrorMessage = ErrorMessage,
                Data = result
            };

            var jsonResult = new JsonResult();
            jsonResult.Data = response;
            jsonResult.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return jsonResult;
        }

        [HttpPost]
        public async Task<JsonResult> SaveNewAreaConfigurationSettings(AreaConfigurationSettingVM areaConfigurationSetting)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";
            long NewAreaId = 0;

            try
            {
                // Both the new area and its configuration rows are built as not deleted before
                // being saved together by the composite service.
                FFArea area = new FFArea()
                {
                    Name = areaConfigurationSetting.areaData.Name,
                    BranchId = areaConfigurationSetting.areaData.BranchId,
                    IsDeleted = false
                };

                var areaConfig = areaConfigurationSetting.areaConfigData.Select(s => new AreaConfigurationSetting()
                {
                    CameraLineId = s.CameraLineId,
                    IsInLine = s.IsInLine,
                    IsDeleted = false
                }).ToList();

                //add in data
                await ffCompositeService.SaveNewAreaConfigurationSettings(areaConfig, area);

                // The new area's id is found again by branch and name, taking the highest Id, so
                // the most recent area with that name is chosen. If no row matches, First throws
                // and the capacity row is not created.
                NewAreaId = areaService.GetMany(o => o.BranchId == area.BranchId && o.Name == area.Name).OrderByDescending(o => o.Id).First().Id;
                // Capacity and thresholds are stored against the new area at Area level. If this
                // insert fails, the area still exists but the response reports IsSuccessful false
                // along with the NewAreaId.
                VisitorCapacity vc = new VisitorCapacity()
                {
                    TypeID = NewAreaId,
                    Type = DataRetrievalLevel.Area,
                    Capacity = areaConfigurationSetting.areaData.Capacity,
                    LiveThreshold1 = areaConfigurationSetting.areaData.LiveThreshold1,
                    LiveThreshold2 = areaConfigurationSetting.areaData.LiveThreshold2
                };
          
                visitorCapacityService.InsertVisitorCapacity(vc);

                IsSuccessful = true;
            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);


            }

            var response = new
            {
                IsSuccessful = IsSuccessful,
                NewAreaId = NewAreaId,
                ErrorMessage = ErrorMessage

            };

            var jsonResult = new JsonResult();
            jsonResult.Data = response;
            jsonResult.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return jsonResult;
        }

        [HttpPost]
        public async Task<JsonResult> UpdateParentArea(long branchId, long childAreaId, long parentAreaId, string parentAreaName)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";
            try
            {
                // Requires branch permission and a child area that belongs to the branch. A
                // positive parentAreaId must also belong to the branch, while 0 and -1 skip that
                // check. Any failure throws UnauthorizedAccessException, which the catch block
                // turns into an error message.
                if (!ffCompositeService.IsUserAuthorized("areaConfig", 0, branchId, 0)
                    || areaService.Get(o => o.Id == childAreaId && o.BranchId == branchId) == null
                    || (parentAreaId > 0 && areaService.Get(o => o.Id == parentAreaId && o.BranchId == branchId) == null))
                {
                    throw new UnauthorizedAccessException();
                }
                /*
                 *  parentAreaId == 0 -> create new parent area and assign to child area
                 *  parentAreaId == -1 -> this childArea will no longer belong to any parent area. Usually happen when we take out the child area
                 *  else assign parent area to child area
                 */
                if (parentAreaId == 0) // new area
                {
                    // The id returned for the newly created parent is used right away to attach
                    // the child, so the two calls must stay in this order.
                    parentAreaId = await ffCompositeService.NewParentAreaConfiguration(parentAreaName, branchId);
                    await ffCompositeService.AssignParentAreaConfiguration(childAreaId, parentAreaId);

                }
                else if (parentAreaId == -1) // delete area
                {
                    // Only the child id is passed here; the child is detached from whatever parent
                    // it had.
                    await ffCompositeService.DeleteParentAreaConfiguration(childAreaId);
                }
                else // assign to parent area
                {
                    await ffCompositeService.AssignParentAreaConfiguration(childAreaId, parentAreaId);
                }

                IsSuccessful = true;
            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful = IsSuccessful,
                ErrorMessage = ErrorMessage
            };

            var jsonResult = new JsonResult();
            jsonResult.Data = response;
            jsonResult.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return jsonResult;
        }
        public FFAreasViewModel CreateMainEntranceArea(long BranchId, IEnumerable<FFCamera> cameras)
        {
            var mainEntranceCapacity = visitorCapacityService.Get(DataRetrievalLevel.Branch, BranchId);
            var mainEntranceArea = cameras.Where(x => x.BranchId == BranchId).SelectMany(x =>
            {
                List<AreaConfigurationSettingViewModel> area_line_list = new List<AreaConfigurationSettingViewModel>();
                for (int i = 1; i <= 2; i++)
                {
                    // ID and AreaId are both set to the branch id, and CameraLineId is just 1 or 2
                    // here rather than a stored camera line id.
                    area_line_list.Add(new AreaConfigurationSettingViewModel
                    {
                        ID = BranchId,
                        AreaId = BranchId,
                        AreaName = "Main Entrance",
                        BranchId = x.BranchId,
                        BranchName = x.BranchName,
                        BranchCode = x.BranchCode,
                        CameraLineId = i,
                        LineNumber = i,
                        LineName = "Line " + i,
                        CameraId = x.ID,
                        CameraName = x.CameraName,
                        IsInLine = i == 1,
                    });
                }
                return area_line_list;
            });

            return new FFAreasViewModel
            {
                ID = BranchId,
                Name = "-Main Entrance-",
                AreaConfigInVMs = mainEntranceArea.Where(x => x.IsInLine == true).ToList(),
                AreaConfigOutVMs = mainEntranceArea.Where(x => x.IsInLine == false).ToList(),
                BranchId = BranchId,
                TypeOfArea = DataRetrievalLevel.Branch,
                Capacity = mainEntranceCapacity?.Capacity ?? 0,
                LiveThreshold1 = mainEntranceCapacity?.LiveThreshold1 ?? 0,
                LiveThreshold2 = mainEntranceCapacity?.LiveThreshold2 ?? 0
            };
        }
    }
}
