using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult StoreComparisonReport(string start = "-1", string end = "-1", string type = "-1",
        string groupOneList = "-1", string groupTwoList = "-1",
        string groupOneName = "-1", string groupTwoName = "-1", bool pdf = false)
        {
            ViewBag.IsPrintPDF = pdf;
            List<FFBranch> branch = new List<FFBranch>();
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            if (company != null)
            {
                branch = ffBranchService.GetAllBranches(company.ID).ToList();
            }

            List<object> store_metric_var = new List<object>();
            List<string> storeName = new List<string>();
            string storeOne = "";
            for (int i = 0; i < branch.Count; i++)
            {
                string storeName2 = "";
                storeName2 = branch[i].BranchName;
                if (storeOne != storeName2)
                {
                    storeOne = branch[i].BranchName;
                    store_metric_var.Add
                        (new StoreFrontConversionStoreViewModel
                        {
                            id = branch[i].ID.ToString(),
                            Name = storeOne,
                        }
                        );
                }
            }

            ViewBag.Stores = store_metric_var;

            if (type == "Jan")
            {
                start = "01/01/" + DateTime.Now.Year.ToString();
                end = "31/01/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Feb")
            {
                start = "01/02/" + DateTime.Now.Year.ToString();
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
                string YearWeekNo = type.Substring(1);
                DateTime jan1 = new DateTime(DateTime.Now.Year, 1, 1);
                int daysOffset = DayOfWeek.Thursday - jan1.DayOfWeek;
                //GET FIRST THURSDAY OF THE YEAR
                DateTime firstThursday = jan1.AddDays(daysOffset);
                var cal = CultureInfo.CurrentCulture.Calendar;
                var firstWeek = cal.GetWeekOfYear(firstThursday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                var weekNum = Convert.ToInt16(YearWeekNo);
                if (firstWeek <= 1)
                {
                    weekNum -= (1);
                }
                var result = firstThursday.AddDays(weekNum * 7);
                //REVERT BACK TO STARTING MONDAY & SUNDAY
                var ws = result.AddDays(-3);
                start = ws.ToString("dd/MM/yyyy");
                end = ws.AddDays(6).ToString("dd/MM/yyyy");
            }
            else if (type.Substring(0, 1) == "d")
            {
                string weekday = type.Substring(1);
                start = DateTime.ParseExact(weekday, "ddd dd/MM", CultureInfo.InvariantCulture)
                                .ToString("dd/MM/yyyy");

            }

            AnalyticsQueryString analytics_vm = new AnalyticsQueryString
            { start = start, end = end, type = type };

            ViewBag.sdate = start;
            ViewBag.edate = end;

            ViewBag.groupOneList = groupOneList;
            ViewBag.groupTwoList = groupTwoList;
            ViewBag.groupOneName = groupOneName;
            ViewBag.groupTwoName = groupTwoName;

            return View(analytics_vm);
        }



        //StoreTimeComparisonReport
        public ActionResult StoreTimeComparisonReport(int branchId = -1, string status = "-1", string periodOneList = "-1", string periodTwoList = "-1",
        string periodOneName = "-1", string periodTwoName = "-1")
        {
            //UserCPI
            UserCPI userCPI = new UserCPI();
            userCPI.PageName = nameof(StoreTimeComparisonReport);
            userCPIService.Create(userCPI);

            List<FFCamera> storecamera = null;
            if (branchId != -1)
            {
                if (status == "pdf")
                    storecamera = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    storecamera = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();

            }
            else
            {
                if (MyHelper.Role == "superadmin")
                    storecamera = ffCompositeService.GetAllCameras().ToList();
                else
                {
                    storecamera = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
            }


            List<object> store_metric_var = new List<object>();
            List<string> storeName = new List<string>();
            string storeOne = "";
            if (storecamera.Count != 0)
            {
                for (int i = 0; i < storecamera.Count; i++)
                {
                    string storeName2 = "";
                    storeName2 = storecamera[i].BranchName;
                    if (storeOne != storeName2)
                    {
                        storeOne = storecamera[i].BranchName;
                        store_metric_var.Add
                            (new StoreFrontConversionStoreViewModel
                            {
                                id = storecamera[i].BranchId.ToString(),
                                Name = storeOne,
                            }
                            );
                    }
                }
            }

            //Grab all the Store Names
            ViewBag.Stores = store_metric_var;
            ViewBag.SelectedBranch = branchId;
            ViewBag.periodOneList = periodOneList;
            ViewBag.periodTwoList = periodTwoList;
            ViewBag.periodOneName = periodOneName;
            ViewBag.periodTwoName = periodTwoName;
            return View();
        }

        public bool GetDatePeriod(string date)
        {
            var comma_dates = JsonConvert.DeserializeObject<string[]>(date);
            var datelist = comma_dates.ToList();
            List<int> diff = new List<int>();
            datelist.RemoveAll(s => string.IsNullOrEmpty(s));

            for (int i = 0; i < datelist.Count; i = i + 2)
            {
                var date1 = DateTime.ParseExact(datelist[i], "dd/MM/yyyy", CultureInfo.InvariantCulture);
                var date2 = DateTime.ParseExact(datelist[i + 1], "dd/MM/yyyy", CultureInfo.InvariantCulture);
                diff.Add((date2 - date1).Days);
            }
            if (diff.Distinct().Count() == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public ActionResult ZoneAnalyticReport()
        {
            return View();
        }

        [AllowAnonymous]
        public ActionResult RegisterNewCompany()
        {
            return View();
        }

        public ActionResult ProductLineManagement()
        {
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            IEnumerable<ProductLineManagementVM> featureList = productLineManagementService.GetAllProductLineManagements().Select(s => new ProductLineManagementVM
            {
                featureRequestSubject = s.featureRequestSubject,
                featureRequestVersion = s.featureRequestVersion == null ? "-" : s.featureRequestVersion,
                requestStatus = s.requestStatus == null ? "pending" : s.requestStatus,
                createdDate = s.createdDate,
                companyID = s.companyID,
                ID = s.ID
            });
            ViewBag.company = company;
            ViewBag.featureList = featureList.OrderBy(o => o.featureRequestVersion).ToList();
            return View();
        }
    }
}
