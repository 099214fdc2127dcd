/*
 * Builds the weekly product sales conversion report page. It first picks the cameras the current
 * role may see. It turns them into a flat list of branches and their cameras, collects each
 * branch's floor plans, and puts these lists and the camera placement data into ViewBag. It then
 * turns the type selector into dd/MM/yyyy start and end strings for the current year: a month name
 * gives that month, "w" plus a number gives a Monday-to-Sunday week, and "d" plus a label gives a
 * day. All the filter values go back to the view wrapped in an AnalyticsQueryString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using LinqKit;
using TormeTo.ViewModel;
using System.Web;
using System.Transactions;
using System.Globalization;
using Convert = System.Convert;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The "-1" and "0" defaults let the page load with no query string. The values pass to the
        /// view unchanged, except that type can rewrite start and end.
        /// </summary>
        [ActionName("ProductSalesConversionWeeklyAnalyticReport")]
        public ActionResult ProductSalesConversionWeeklyAnalyticReport(string start = "-1", string end = "-1",
            long bi = 0, long ci = 0, string range = "-1", string parameter = "-1",
            string branchId = "0", string type = "-1", string compare = "0", string cameraId = "0", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            // Dashboard is read from the raw query string rather than bound as a parameter, so it
            // is null when absent.
            string dashboardName = Request.QueryString["Dashboard"];
            List<FFCamera> cameras = null;
            // "superadmin" is matched case-sensitively and gets every camera in service order.
            // "demo" is matched after lowercasing and gets a fixed set of camera IDs. Any other
            // role gets its own company's cameras.
            if (MyHelper.Role == "superadmin")
            {
                cameras = ffCompositeService.GetAllCameras().ToList();
            }
            else if (MyHelper.Role.ToLower() == "demo")
            {
                List<long> ids = new List<long>();
                ids.Add(609);
                ids.Add(662);
                ids.Add(663);
                ids.Add(664);

                // Sorting by branch name, then camera name descending, keeps each branch's cameras
                // next to each other in the loop below.
                cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();
            }
            else
            {
                cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();
            }
            // branchList records the branches already seen. The first camera of a branch adds a
            // branch entry (branchId null) followed by that camera's entry, and later cameras add
            // only a camera entry pointing at the branch id. branchList is also the set of
            // distinct branches used for the floor plan lookup.
            var stores = new List<object>();
            var branchList = new List<long>();
            for (int i = 0; i < cameras.Count; i++)
            {
                if (!branchList.Contains(cameras[i].BranchId))
                {
                    stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = cameras[i].BranchId.ToString(),
                        Name = cameras[i].BranchName,
                        branchId = null,
                        branchCode = cameras[i].BranchCode
                    });

                    branchList.Add(cameras[i].BranchId);
                    stores.Add((new StoreFrontConversionStoreViewModel()
                    {
                        id = cameras[i].ID.ToString(),
                        Name = cameras[i].CameraName,
                        branchId = cameras[i].BranchId.ToString()

                    }));
                }
                else
                {
                    stores.Add((new StoreFrontConversionStoreViewModel()
                    {
                        id = cameras[i].ID.ToString(),
                        Name = cameras[i].CameraName,
                        branchId = cameras[i].BranchId.ToString(),
                        branchCode = cameras[i].BranchCode
                    }));
                }
            }
            var siteLayouts = new List<FFBranchFloor>();
            foreach (var id in branchList)
            {
                // Runs one query per distinct branch. Replace changes every "./" in the layout
                // URL, so "./img/f.png" becomes "/img/f.png".
                var sl = ffBranchFloorService.GetMany(w => w.BranchId == id)
                    .Select(s => new FFBranchFloor() { SiteFloorPlanName = s.SiteFloorPlanName, Name = s.Name, LayoutURL = s.LayoutURL.Replace("./", "/"), Order = s.Order, BranchId = s.BranchId, ID = s.ID, Ratio = s.Ratio })
                    .ToList();
                siteLayouts.AddRange(sl);
            }
            // Higher Order values come first, and ties are broken by floor plan name ascending.
            siteLayouts = siteLayouts.OrderByDescending(o => o.Order).ThenBy(o => o.SiteFloorPlanName).ToList();

            ViewBag.Stores = stores;
            // Counts branch entries as well as camera entries, so two branches with three cameras
            // each give 8.
            ViewBag.CounterCount = stores.Count();
            // Copies only the name, ids and floor placement fields into new objects. Select is
            // deferred, so the projection runs when the view enumerates it.
            ViewBag.Counters = cameras.Select(s => new FFCamera()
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
            ViewBag.SiteFloorplans = siteLayouts;
            ViewBag.DatePicker = true;

            // A month name fixes start and end to that whole month of the current year. The
            // default "-1" matches no branch and leaves start and end as passed.
            if (type == "Jan")
            {
                start = "01/01/" + DateTime.Now.Year.ToString();
                end = "31/01/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Feb")
            {
                start = "01/02/" + DateTime.Now.Year.ToString();
                // February's last day comes from calendar.GetDaysInMonth for the current year
                // rather than a fixed number.
                end = calendar.GetDaysInMonth(DateTime.Now.Year, 2).ToString() + "/02/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Mar")
            {
                start = "01/03/" + DateTime.Now.Year.ToString();
                end = "31/03/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Apr")
            {
                start = "01/04/" + DateTime.Now.Year.ToString();
                end = "30/04/" + DateTime.Now.Year.ToString();
            }
            else if (type == "May")
            {
                start = "01/05/" + DateTime.Now.Year.ToString();
                end = "31/05/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Jun")
            {
                start = "01/06/" + DateTime.Now.Year.ToString();
                end = "30/06/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Jul")
            {
                start = "01/07/" + DateTime.Now.Year.ToString();
                end = "31/07/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Aug")
            {
                start = "01/08/" + DateTime.Now.Year.ToString();
                end = "31/08/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Sep")
            {
                start = "01/09/" + DateTime.Now.Year.ToString();
                end = "30/09/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Oct")
            {
                start = "01/10/" + DateTime.Now.Year.ToString();
                end = "31/10/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Nov")
            {
                start = "01/11/" + DateTime.Now.Year.ToString();
                end = "30/11/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Dec")
            {
                start = "01/12/" + DateTime.Now.Year.ToString();
                end = "31/12/" + DateTime.Now.Year.ToString();
            }
            else if (type.Substring(0, 1) == "w")
            {
                var weekDay = type.Substring(1);
                DateTime jan1 = new DateTime(DateTime.Now.Year, 1, 1);
                // The offset can be negative, which puts firstThursday in the previous year.
                // Example: if Jan 1 is a Tuesday, the offset is 4 - 2 = 2, so firstThursday is Jan
                // 3.
                int daysOffset = (int)DayOfWeek.Thursday - (int)jan1.DayOfWeek;
                DateTime firstThursday = jan1.AddDays(daysOffset);
                var cal = CultureInfo.CurrentCulture.Calendar;
                int firstWeek = cal.GetWeekOfYear(firstThursday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                // The text after "w" must be numeric for Convert.ToInt16, or a FormatException is
                // thrown.
                var weekNum = Convert.ToInt16(weekDay);
                // In the Tuesday example, Jan 3 is week 1, so "w5" becomes 4. The result is then
                // Jan 3 + 28 - 3 = Jan 28, which is a Monday.
                if (firstWeek <= 1)
                {
                    weekNum -= 1;
                }
                var result = firstThursday.AddDays(weekNum * 7).AddDays(-3);
                start = result.ToString("dd/MM/yyyy");
                // end is six days after start, so a week runs Monday to Sunday; in the example
                // that is Jan 28 to Feb 3.
                end = result.AddDays(6).ToString("dd/MM/yyyy");
            }
            else if (type.Substring(0, 1) == "d")
            {
                string x = type.Substring(1);
                // The label uses English day names from the invariant culture, e.g. "dMon 05/02"
                // parses "Mon 05/02".
                start = DateTime.ParseExact(x, "ddd dd/MM", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy");
            }


            var obj = new AnalyticsQueryString()
            {
                start = start,
                end = end,
                range = range,
                parameter = parameter,
                type = type,
                cameraId = cameraId,
                branchId = branchId,
                compare = compare,
                Dashboard = dashboardName
            };
            var company = new Models.Company();
            // Percent-encodes the region id, so a space becomes %20.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            // For PDF rendering, regional tags come from the pdfCompanyCode parameter; otherwise
            // they come from the signed-in user's company code.
            if (pdf)
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }
            return View(obj);
        }
    }
}
