/*
 * Turns camera counting rows from ffCompositeService into per-hour, per-day and per-week visitor
 * totals for one camera or a whole branch, and returns them as JSON or as a view. The report
 * actions ask the composite service for a camera and its counting rows. They group the rows by a
 * time key, sum ValueIn and ValueOut per group, and fill a view model. The per-camera reports also
 * set Link to a relative csv path built from the branch name, camera name and date text. The GET
 * reports choose a default date window and set ViewBag flags for the view, while Installation
 * redirects to a camera's stored IP.
 */
using log4net;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Telerik.Reporting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Net.Http;
using System.Web;
using System.Web.UI;
using System.Timers;
using System.Net.Mail;
using Newtonsoft.Json;
using RestSharp;
using Telerik.Reporting.Cache.File;
using System.Runtime.ConstrainedExecution;
using Telerik.Reporting.Processing;
using NReco.VideoInfo;
using MongoDB.Driver;
using CsvHelper;
using static TormeTo.Controllers.FensaTixController;
using System.Globalization;
using Ionic.Zip;
using iTextSharp.text.pdf;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// POST: FensaTix/ReportByHour
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Trả về dữ liệu đếm khách theo giờ</returns>
        [System.Web.Mvc.HttpPost]
        public JsonResult ReportByHour(QuaterHourViewModel model)
        {
            var result = ffCompositeService.GetCountingQuarterHour(model);
            // Slashes in the posted date text become hyphens, so the date adds no extra path
            // separators to the csv name.
            string fileName = "Fensatix\\csv\\" + result.Camera.BranchName + "_" + result.Camera.CameraName + "_" + model.Date.Replace("/", "-") + "hour.csv";
            string FullFileName = Helper.Utility.Root() + fileName;
            // The key is the calendar date plus the hour, so rows at 10:00 and 10:45 on the same
            // day land in one group, and 10:00 on two different days stays apart.
            var countingHour = result.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date, Hour = g.ValueDateTime.Hour });
            FFCountingHourViewModel view = new FFCountingHourViewModel();
            view.Camera = result.Camera;
            view.Countings = new List<FFCameraCountingValueHourViewModel>();
            // Link is the site-relative form of the same relative path that FullFileName roots
            // with Utility.Root().
            view.Link = "/" + fileName;
            //Load dữ liệu đếm khách theo giờ
            foreach (var group in countingHour)
            {
                var ValueIn = group.Sum(g => g.ValueIn);
                var ValueOut = group.Sum(g => g.ValueOut);
                // GroupBy never yields an empty group, so FirstOrDefault here always returns a row
                // and Day comes from the group's first row.
                view.Countings.Add(new FFCameraCountingValueHourViewModel()
                {
                    Date = group.Key.Date.ToString("dd/MM/yyyy"),
                    Hour = group.Key.Hour,
                    ValueIn = ValueIn,
                    ValueOut = ValueOut,
                    Day = group.FirstOrDefault().Day
                });
            }
            var jsonResult = new JsonResult { Data = view, JsonRequestBehavior = JsonRequestBehavior.AllowGet };    // Return data Json
            return jsonResult;
        }

        /// <summary>
        /// GET: FensaTix/ReportByDay
        /// </summary>
        /// <param name="branchName"></param>
        /// <param name="cameraName"></param>
        /// <returns>Danh sách đếm khách theo ngày</returns>
        [System.Web.Mvc.HttpGet]
        public ActionResult ReportByDay(string branchName, string cameraName)
        {
            // The default window is today plus the 13 days before it, which gives 14 calendar
            // days. The dates are formatted with the invariant culture so the slash stays literal.
            DayViewModel model = new DayViewModel
            {
                BranchName = branchName,
                CameraName = cameraName,
                dateFrom = DateTime.Now.AddDays(-13).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                dateTo = DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
            };
            //Thông tin camera
            var result = ffCompositeService.GetCountingDay(model);
            //Kiểm tra xem có hiển thị report hay không?
            FFVerificationStudyReport report = ffVerificationStudyReportService.GetVerificationStudyReportByCamera(result.Camera.CameraName);
            // The view uses hasReport to decide whether to offer the verification study report,
            // and it is true only when the service finds one for this camera name.
            if (report != null)
                ViewBag.hasReport = true;
            else
                ViewBag.hasReport = false;

            // The name carries both ends of the range and ends in "day.csv".
            string fileName = "Fensatix\\csv\\" + result.Camera.BranchName + "_" + result.Camera.CameraName + "_" + model.dateFrom.Replace("/", "-") + "_" + model.dateTo.Replace("/", "-") + "day.csv";
            string FullFileName = Helper.Utility.Root() + fileName;
            // Nhóm theo ngày
            var countingDay = result.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date});
            FFCountingDayViewModel view = new FFCountingDayViewModel();
            view.Camera = result.Camera;
            view.Countings = new List<FFCameraCountingValueDayViewModel>();
            view.Link = "/" + fileName;
            //Tính tổng số lượng khách in/out theo ngày
            foreach (var group in countingDay)
            {
                // GroupBy keeps groups in the order their first row appears, so the rows in the
                // view follow the order the service returned.
                var ValueIn = group.Sum(g => g.ValueIn);
                var ValueOut = group.Sum(g => g.ValueOut);
                view.Countings.Add(new  FFCameraCountingValueDayViewModel()
                {
                    Date = group.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    ValueIn = ValueIn,
                    ValueOut = ValueOut,
                    Day = group.FirstOrDefault().Day,
                });

            }
            // Exit counts are shown only when the camera's company code matches "SoldeRix"
            // exactly. The string comparison is ordinal and case-sensitive.
            if (result.Camera.CompanyCode == "SoldeRix")
                ViewBag.isShowOut = true;
            else
                ViewBag.isShowOut = false;
            // The view gets the daily totals as its model, while hasReport and isShowOut travel
            // separately through ViewBag.
            return View(view);

        }

        /// <summary>
        /// POST: FensaTix/ReportByDay
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Trả về thông tin đếm khách theo ngày</returns>
        [System.Web.Mvc.HttpPost]
        public ActionResult ReportByDay(DayViewModel model)
        {
            // Unlike the GET action, this one uses the caller's dateFrom and dateTo as posted.
            // Both must be non-null strings because Replace is called on them below.
            var result = ffCompositeService.GetCountingDay(model);
            string fileName = "Fensatix\\csv\\" + result.Camera.BranchName + "_" + result.Camera.CameraName + "_" + model.dateFrom.Replace("/", "-") + "_" + model.dateTo.Replace("/", "-") + "day.csv";
            string FullFileName = Helper.Utility.Root() + fileName;
            var countingDay = result.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date});
            FFCountingDayViewModel view = new FFCountingDayViewModel();
            view.Camera = result.Camera;
            view.Countings = new List<FFCameraCountingValueDayViewModel>();
            view.Link = "/" + fileName;
            //Group dữ liệu theo ngày
            foreach (var group in countingDay)
            {
                var ValueIn = group.Sum(g => g.ValueIn);
                var ValueOut = group.Sum(g => g.ValueOut);
                view.Countings.Add(new FFCameraCountingValueDayViewModel()
                {
                    Date = group.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    ValueIn = ValueIn,
                    ValueOut = ValueOut,
                    Day = group.FirstOrDefault().Day,
                });

            }
            var jsonResult = new JsonResult { Data = view, JsonRequestBehavior = JsonRequestBehavior.AllowGet };    // Return data Json
            return jsonResult;

        }

        /// <summary>
        /// POST: FensaTix/ReportByDayByBranch
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Lấy số liệu đếm khách theo ngày của tất cả camera trong chi nhánh</returns>
        [System.Web.Mvc.HttpPost]
        public ActionResult ReportByDayByBranch(DayViewModel model)
        {
            // Rows from every camera in the branch share one date key, so their counts for the
            // same day are added into a single total.
            var result = ffCompositeService.GetCountingDayByBranch(model);
            var countingDay = result.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date});
            // No csv Link is set here, so view.Link keeps whatever default FFCountingDayViewModel
            // gives it.
            FFCountingDayViewModel view = new FFCountingDayViewModel();
            view.Camera = result.Camera;
            view.Countings = new List<FFCameraCountingValueDayViewModel>();
            foreach (var group in countingDay)
            {
                var ValueIn = group.Sum(g => g.ValueIn);
                var ValueOut = group.Sum(g => g.ValueOut);
                view.Countings.Add(new FFCameraCountingValueDayViewModel()
                {
                    Date = group.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    ValueIn = ValueIn,
                    ValueOut = ValueOut,
                    Day = group.FirstOrDefault().Day
                });

            }
            var jsonResult = new JsonResult { Data = view, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return jsonResult;
        }

        /// <summary>
        /// GET: FensaTix/Installation
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Trả về thông tin cài đặt Camera</returns>
        [System.Web.Mvc.HttpGet]
        public ActionResult Installation(string id)
        {
            // The id is matched against the camera serial, not a database key.
            var camera = ffCameraService.GetCamera(c => c.Serial == id);
            // When a camera is found, its IP field is used as the redirect URL. An unknown serial
            // falls through to the Installation view.
            if (camera != null)
                return Redirect(camera.IP);
            return View();
        }

        /// <summary>
        /// GET: FensaTix/ReportByWeek
        /// </summary>
        /// <param name="branchName"></param>
        /// <param name="cameraName"></param>
        /// <returns>Trả về dữ liệu đếm khách theo tuần</returns>
        [System.Web.Mvc.HttpGet]
        public ActionResult ReportByWeek(string branchName, string cameraName)
        {
            // Going 175 days back and including today gives 176 days, which is 25 weeks plus one
            // day of history for the weekly chart.
            DayViewModel model = new DayViewModel
            {
                BranchName = branchName,
                CameraName = cameraName,
                dateFrom = DateTime.Now.AddDays(-175).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                dateTo = DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
            };
            var result = ffCompositeService.GetCountingWeek(model);
            //Kiểm tra xem có hiển thị report hay không?
            FFVerificationStudyReport report = ffVerificationStudyReportService.GetVerificationStudyReportByCamera(result.Camera.CameraName);
            if (report != null)
                ViewBag.hasReport = true;
            else
                ViewBag.hasReport = false;
            // The csv name has the same pattern as the day report, with both range ends and a
            // "day.csv" suffix.
            string fileName = "Fensatix\\csv\\" + result.Camera.BranchName + "_" + result.Camera.CameraName + "_" + model.dateFrom.Replace("/", "-") + "_" + model.dateTo.Replace("/", "-") + "day.csv";
            string FullFileName = Helper.Utility.Root() + fileName;


            // The group key is only a week number, with no year, and GetWeekOfYear starts again at
            // 1 each year.
            IEnumerable<IGrouping<int, FFCameraCountingValueViewModel>> countingWeek;
            // The week bucketing depends on the configured company name. "Valraro" uses
            // Utility.CustomWeek with 6 as its second argument, and every other company uses the
            // controller's calendar with weekRule and firstWeekDay. Changing either one shifts
            // which days fall into the same bucket.
            if (MyHelper.CompanyName == "Valraro")
                countingWeek = result.Countings.GroupBy(g => Helper.Utility.CustomWeek(g.ValueDateTime.Date, 6));
            else
                countingWeek = result.Countings.GroupBy(g => calendar.GetWeekOfYear(g.ValueDateTime.Date, weekRule, firstWeekDay));
            FFCountingWeekViewModel view = new FFCountingWeekViewModel();
            view.Camera = result.Camera;
            view.Countings = new List<FFCameraCountingValueWeekViewModel>();
            view.Link = "/" + fileName;
            foreach (var group in countingWeek)
            {
                // Each week's total is the plain sum of every row that maps to that week key.
                var ValueIn = group.Sum(g => g.ValueIn);
                var ValueOut = group.Sum(g => g.ValueOut);
                // Date is the first row's timestamp in the group, so it may fall mid-week rather
                // than on the week's first day. No culture is passed here, so the slash follows
                // the current culture's date separator.
                view.Countings.Add(new FFCameraCountingValueWeekViewModel()
                {
                    Date = group.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy"),
                    ValueIn = ValueIn,
                    ValueOut = ValueOut,
                    Week = group.Key
                });

            }
            // This is the same company-code test as in the GET ReportByDay, so the weekly view
            // shows exit counts under the same rule.
            if (result.Camera.CompanyCode == "SoldeRix")
                ViewBag.isShowOut = true;
            else
                ViewBag.isShowOut = false;

                // The weekly totals go to the view as its model, together with the hasReport and
                // isShowOut flags.
                return View(view);
        }
    }
}
