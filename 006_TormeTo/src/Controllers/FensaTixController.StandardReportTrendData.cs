/*
 * Turns camera people-counting readings into JSON trend reports for the standard report pages. One
 * action gives daily totals, each with an hourly breakdown; one gives weekly totals; one gives
 * daily totals only. Each action reads its raw readings through ffCompositeService and groups them
 * by a time key built from each reading's ValueDateTime. It then sums ValueIn and ValueOut for
 * each group. A last action records a page visit and prepares the report template view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.Globalization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpPost]
        [AllowAnonymous]
        public JsonResult ThisWeekStandardReport(QuaterHourViewModel camera)
        {
            // Holds one entry per calendar day, and each entry carries its own list of hourly
            // totals.
            var tmpReport =
                new List<FFCameraCountingValueDayViewModel2>();
            // Copies the branch, camera and date range into a DayViewModel so the day-level query
            // covers the same period as the request.
            var tmp = new DayViewModel();
            tmp.BranchName = camera.BranchName;
            tmp.CameraName = camera.CameraName;
            tmp.dateFrom = camera.dateFrom;
            tmp.dateTo = camera.dateTo;
            var dayReport = ffCompositeService.GetCountingDay(tmp);
            // The key keeps only year, month and day, so readings at 08:15 and 17:45 on the same
            // day land in one group.
            var groupByDayReport = dayReport.Countings.GroupBy(g => new
                DateTime(g.ValueDateTime.Date.Year, g.ValueDateTime.Date.Month,
                g.ValueDateTime.Date.Day));
            foreach (var day in groupByDayReport)
            {
                var valueIn = day.Sum(g => g.ValueIn);
                var valueOut = day.Sum(g => g.ValueOut);
                // Invariant culture keeps the dd/MM/yyyy text unchanged whatever the server's
                // culture is. The hourly query and the JSON client both read this string.
                var ValueDate =
                    day.Key.Date.ToString("dd/MM/yyyy",
                                          CultureInfo.InvariantCulture);
                var Day = day.FirstOrDefault().Day;
                var cam = camera;
                // Setting Date to this day's string makes the quarter-hour query below return
                // readings for this day only. The query runs once per day in the range.
                cam.Date = ValueDate;
                var customerMovement = new FFCameraCountingValueDayViewModel2();
                customerMovement.Date = ValueDate;
                var hourReport = ffCompositeService.GetCountingQuarterHour(cam);
                // Truncates each reading to the start of its hour. Quarter readings at 09:00,
                // 09:15, 09:30 and 09:45 share the key 09:00:00 and are summed together, which
                // gives Hour = 9.
                var groupByHourReport = hourReport.Countings.GroupBy(g => new
                    DateTime(g.ValueDateTime.Date.Year,
                                          g.ValueDateTime.Date.Month,
                                          g.ValueDateTime.Date.Day,
                                          g.ValueDateTime.Hour, 0, 0));
                customerMovement.ffCameraCountingValueHourViewModel =
                    new List<FFCameraCountingValueHourViewModel>();
                foreach (var hour in groupByHourReport)
                {
                    var countingIn = hour.Sum(g => g.ValueIn);
                    var countingOut = hour.Sum(g => g.ValueOut);
                    customerMovement.ffCameraCountingValueHourViewModel.Add(new
                        FFCameraCountingValueHourViewModel
                    {
                        Date = hour.Key.Date.ToString("dd/MM/yyyy",
                                          CultureInfo.InvariantCulture),
                        ValueIn = countingIn,
                        ValueOut = countingOut,
                        Hour = hour.Key.Hour,
                        Day = hour.FirstOrDefault().Day,
                        StartDate = camera.dateFrom,
                        EndDate = camera.dateTo

                    });
                }
                tmpReport.Add(customerMovement);
            }
            return new JsonResult
            {
                Data = tmpReport,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        [HttpPost]
        [AllowAnonymous]
        public JsonResult WeeklyTrendStandardReport(DayViewModel model)
        {
            var hourReport = ffCompositeService.GetCountingWeek(model);
            // The file name joins branch, camera and both dates. Slashes in the dates are replaced
            // with hyphens so they don't act as path separators.
            var fileName = "Fensatix\\csv\\" + hourReport.Camera.BranchName +
                           "_" + hourReport.Camera.CameraName +
                           "_" +
                           model.dateFrom.Replace("/", "-") +
                           "_" + model.dateTo.Replace("/", "-") +
                           "day.csv";
            var filePath = Utility.Root() + fileName;
            IEnumerable<IGrouping<int, FFCameraCountingValueViewModel>> groupByWeekReport;
            // For this company, weeks come from Utility.CustomWeek with 6 as its second argument.
            // Every other company uses the controller's calendar together with weekRule and
            // firstWeekDay.
            if (MyHelper.CompanyName == "Valraro" || MyHelper.CompanyCode == "Valraro")
            {
                groupByWeekReport = hourReport.Countings.GroupBy(g => Utility.CustomWeek(g.ValueDateTime.Date, 6));
            }
            else
            {
                groupByWeekReport = hourReport.Countings.GroupBy(g =>
                   calendar.GetWeekOfYear(g.ValueDateTime.Date,
                                          weekRule, firstWeekDay));
            }

            var model2 = new FFCountingWeekViewModel();
            model2.Camera = hourReport.Camera;
            model2.Countings =
                new List<FFCameraCountingValueWeekViewModel>();
            // Link is a site-relative path built from the same file name as filePath.
            model2.Link = "/" + fileName;
            foreach (var week in groupByWeekReport)
            {
                var valueIn = week.Sum(g => g.ValueIn);
                var valueOut = week.Sum(g => g.ValueOut);

                model2.Countings.Add(new FFCameraCountingValueWeekViewModel
                {
                    Date = week.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy"),
                    ValueIn = valueIn,
                    ValueOut = valueOut,
                    Week = week.Key
                });
            }
            // Only the weekly list goes into the JSON response. The camera and link set on model2
            // are not sent.
            return new JsonResult
            {
                Data = model2.Countings,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        [HttpPost]
        [AllowAnonymous]
        public JsonResult LastWeekTrendStandardReport(DayViewModel camera)
        {
            var DayReportList = new List<FFCountingQuarterHourViewModel>();
            // The list only ever holds one report, so the loop below runs exactly once.
            DayReportList.Add(ffCompositeService.GetCountingDay(camera));
            var tmpReport =
                new List<FFCameraCountingValueDayViewModel>();
            foreach (var final in DayReportList)
            {
                var fileName = "Fensatix\\csv\\" + final.Camera.BranchName +
                               "_" + final.Camera.CameraName +
                               "_" + camera.dateFrom.Replace("/", "-") +
                               "_" + camera.dateTo.Replace("/", "-") +
                               "day.csv";
                // Readings are grouped by date with the time of day dropped, so each calendar day
                // in the range yields one row with summed in and out counts.
                var group = final.Countings.GroupBy(g => new
                    DateTime(g.ValueDateTime.Date.Year, g.ValueDateTime.Date.Month,
                    g.ValueDateTime.Date.Day));
                foreach (var day in group)
                {
                    var valueIn = day.Sum(g => g.ValueIn);
                    var valueOut = day.Sum(g => g.ValueOut);
                    tmpReport.Add(new FFCameraCountingValueDayViewModel
                    {
                        Date = day.Key.Date.ToString("dd/MM/yyyy",
                                          CultureInfo.InvariantCulture),
                        ValueIn = valueIn,
                        ValueOut = valueOut,
                        Day = day.FirstOrDefault().Day,
                        StartDate = camera.dateFrom,
                        EndDate = camera.dateTo
                    });
                }
            }
            return new JsonResult
            {
                Data = tmpReport,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        public ActionResult NewReportTemplate()
        {
            // Stores a UserCPI record with the page name before the view is built, so each request
            // to this page creates one record.
            var userCpi = new UserCPI();
            userCpi.PageName = "CompanySalesConversionWeekly";

            this.userCPIService.Create(userCpi);
            ViewBag.RegionalTagList =
                this.ffCompositeService.GetRegionalTagList(
                                        MyHelper.CompanyCode);

            // The current culture name is passed to the view alongside the regional tags for the
            // company code.
            ViewBag.culture = CultureInfo.CurrentCulture.Name;
            return View();
        }
    }
}
