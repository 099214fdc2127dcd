/*
 * Prepares the zone analytics weekly report page. It picks the cameras the caller's role may see
 * and groups them into a branch-then-camera list, loads the company's floor plans, and turns a
 * month, week or day shorthand in type into start and end dates. The results go to the view
 * through ViewBag entries and an AnalyticsQueryString model. No state outlives the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Globalization;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Services.SingularService;
using TormeTo.Services.CompositeService;
using TormeTo.Helper;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {


        public ActionResult ZoneAnalyticWeeklyReport(
            // For analytics bucket
            string start = "-1", string end = "-1", string range = "-1", string parameter = "-1", string branchId = "0", string type = "-1", string compare = "0", string cameraId = "0",
            // For pdf viewer
            bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            // Only the company ID is used below, to filter floor plans.
            Company tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);

            string MyDashboard = Request.QueryString["Dashboard"];

            List<FFCamera> _cams = null;
            // "superadmin" is matched case-sensitively, while "demo" is lowercased first. Only the
            // last branch sorts by branch name then camera name descending; the superadmin list
            // keeps service order.
            if (MyHelper.Role == "superadmin")
                _cams = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role.ToLower() == "demo")
            {
                // The demo role sees only this fixed set of four camera IDs, regardless of
                // company.
                List<long> manualCameraList = new List<long>();
                manualCameraList.Add(609);
                manualCameraList.Add(662);
                manualCameraList.Add(663);
                manualCameraList.Add(664);
                _cams = ffCameraService.GetCameras(c => manualCameraList.Contains(c.ID)).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();
            }
            else
            {
                _cams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();
            }

            List<object> _stores = new List<object>();

            // Organize stores
            List<long> _addedBranchIds = new List<long>();
            // Builds a flat list in which a branch entry (id = branch ID, branchId null) comes
            // before its first camera, and each camera entry carries its parent branch ID. Cameras
            // A1, A2, B1 give: branch A, A1, A2, branch B, B1. When the cameras are not sorted by
            // branch, later cameras of a branch follow without a second header.
            for (int i = 0; i < _cams.Count; i++)
            {
                if (_addedBranchIds.Contains(_cams[i].BranchId))
                    _stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = _cams[i].ID.ToString(),
                        Name = _cams[i].CameraName,
                        branchId = _cams[i].BranchId.ToString()
                    });
                else
                {
                    _stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = _cams[i].BranchId.ToString(),
                        Name = _cams[i].BranchName,
                        branchId = null
                    });

                    _addedBranchIds.Add(_cams[i].BranchId);

                    _stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = _cams[i].ID.ToString(),
                        Name = _cams[i].CameraName,
                        branchId = _cams[i].BranchId.ToString()
                    });
                }
            }

            // Get all site floor plans of the company
            List<FFBranchFloor> _FFSitesFloorplans = ffBranchFloorService.GetMany(w => w.CompanyId == tmpCompany.ID).Select(s => new FFBranchFloor()
            {
                SiteFloorPlanName = s.SiteFloorPlanName,
                Name = s.Name,
                LayoutURL = s.LayoutURL.Replace("./", "/"),
                Order = s.Order,
                BranchId = s.BranchId,
                ID = s.ID,
                Ratio = s.Ratio
            }).ToList();
            // Floor plans with the highest Order come first, and ties are broken by plan name. The
            // Replace above changes every "./" in the layout URL to "/".
            _FFSitesFloorplans = _FFSitesFloorplans.OrderByDescending(o => o.Order).ThenBy(o => o.SiteFloorPlanName).ToList();

            ViewBag.Stores = _stores;
            // Counts both branch and camera entries, not just cameras.
            ViewBag.CounterCount = _stores.Count();

            // Deferred LINQ projection that copies only the fields needed for floor-plan
            // placement. It is evaluated when the view enumerates it.
            ViewBag.Counters = _cams.Select(s => new FFCamera
            {
                CameraName = s.CameraName,
                ID = s.ID,
                BranchId = s.BranchId,
                FloorX = s.FloorX,
                FloorY = s.FloorY,
                SiteFloorOrder = s.SiteFloorOrder,
                SiteFloorPlanName = s.SiteFloorPlanName,
                ZoneId = s.ZoneId,
                ZoomPercentage = s.ZoomPercentage,
                RotateValue = s.RotateValue,
                CounterEditedX = s.CounterEditedX,
                CounterEditedY = s.CounterEditedY,
                EditingToolX = s.EditingToolX,
                EditingToolY = s.EditingToolY
            });

            // Pass in site floor plans
            ViewBag.SiteFloorplans = _FFSitesFloorplans;

            ViewBag.DatePicker = true;
            // Month codes overwrite any start and end passed in with the first and last day of
            // that month in the current year, written as dd/MM/yyyy.
            if (type == "Jan")
            {
                start = "01/01/" + DateTime.Now.Year;
                end = "31/01/" + DateTime.Now.Year;
            }
            else if (type == "Feb")
            {
                start = "01/02/" + DateTime.Now.Year;
                // February's last day comes from the controller's calendar field instead of a
                // fixed number.
                end = this.calendar.GetDaysInMonth(DateTime.Now.Year, 2) + "/02/" + DateTime.Now.Year;
            }
            else if (type == "Mar")
            {
                start = "01/03/" + DateTime.Now.Year;
                end = "31/03/" + DateTime.Now.Year;
            }
            else if (type == "Apr")
            {
                start = "01/04/" + DateTime.Now.Year;
                end = "30/04/" + DateTime.Now.Year;
            }
            else if (type == "May")
            {
                start = "01/05/" + DateTime.Now.Year;
                end = "31/05/" + DateTime.Now.Year;
            }
            else if (type == "Jun")
            {
                start = "01/06/" + DateTime.Now.Year;
                end = "30/06/" + DateTime.Now.Year;
            }
            else if (type == "Jul")
            {
                start = "01/07/" + DateTime.Now.Year;
                end = "31/07/" + DateTime.Now.Year;
            }
            else if (type == "Aug")
            {
                start = "01/08/" + DateTime.Now.Year;
                end = "31/08/" + DateTime.Now.Year;
            }
            else if (type == "Sep")
            {
                start = "01/09/" + DateTime.Now.Year;
                end = "30/09/" + DateTime.Now.Year;
            }
            else if (type == "Oct")
            {
                start = "01/10/" + DateTime.Now.Year;
                end = "31/10/" + DateTime.Now.Year;
            }
            else if (type == "Nov")
            {
                start = "01/11/" + DateTime.Now.Year;
                end = "30/11/" + DateTime.Now.Year;
            }
            else if (type == "Dec")
            {
                start = "01/12/" + DateTime.Now.Year;
                end = "31/12/" + DateTime.Now.Year;
            }
            else if (type.Substring(0, 1) == "w")
            {
                string remnove0 = type.Substring(1);
                DateTime firstDate = new DateTime(DateTime.Now.Year, 1, 1);
                // DayOfWeek numbers Sunday as 0, so this moves from 1 January to a Thursday near
                // the year start. If 1 January 2024 is a Monday, this adds 3 and gives 4 January.
                int dayOfWeek = 4 - ((int)firstDate.DayOfWeek);
                DateTime firstMonday = firstDate.AddDays(dayOfWeek);

                Calendar cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
                int firstWeek = cal.GetWeekOfYear(firstMonday, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

                short weekOfYear = Convert.ToInt16(remnove0);

                // If that Thursday already falls in week 1, the offset is reduced by one week. For
                // 2024, "w10" gives 4 January + 63 days − 3 = 4 March, and the end becomes 10
                // March. For 2021 the Thursday is 31 December, in week 53, so "w1" gives 31
                // December + 7 − 3 = 4 January.
                if (firstWeek <= 1)
                {
                    weekOfYear -= 1;
                }
                DateTime result = firstMonday.AddDays(weekOfYear * 7).AddDays(-3);

                start = result.ToString("dd/MM/yyyy");
                end = result.AddDays(6).ToString("dd/MM/yyyy");
            }
            else if (type.Substring(0, 1) == "d")
            {
                // Day codes such as "dMon 04/03" are parsed without a year, so the current year is
                // assumed. The weekday name must match that date or ParseExact throws. Only start
                // is rewritten; end keeps its passed value.
                string remnove0 = type.Substring(1);

                start = System.DateTime.ParseExact(
                        remnove0,
                        "ddd dd/MM",
                        CultureInfo.InvariantCulture).ToString("dd/MM/yyyy");
            }

            // Carries the possibly rewritten start and end dates and the raw dashboard query value
            // to the view as its model.
            var queryString = new AnalyticsQueryString() { start = start, end = end, range = range, parameter = parameter, type = type, cameraId = cameraId, branchId = branchId, compare = compare, Dashboard = MyDashboard };

            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);

            // A PDF request may load another company's regional tags only for a superadmin or when
            // the code matches the caller's own company. Every other case falls back to the
            // caller's company.
            if (pdf && (MyHelper.Role == "superadmin" || pdfCompanyCode == MyHelper.CompanyCode))
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }

            return View(queryString);
        }
    }
}
