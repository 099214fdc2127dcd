/*
 * Two JSON GET actions find the most recent operating date on or before a given start date, one
 * for a whole company and one for a single site. Each reads the start date as month/day/year, then
 * steps back one day at a time. Each date is tested against the weekly operating hours and the
 * date-specific special hours from the branch hour services. A special entry for the date takes
 * precedence over the weekly schedule. The found date is returned in the requested display format
 * together with its day of week; the company version gives up after seven tries, the site version
 * when no open day can remain.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Helper;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region chart

        /// <summary>
        /// Company-wide lookup: the branches checked are those appearing in the branch summary
        /// report for the date, region, company and role.
        /// </summary>
        [HttpGet]
        public JsonResult GetCompanyOperatingDate(string companyCode, string userRole, string startd, string dateFormatString, string selectedRegion = "")
        {
            // Only the exact string "DD/MM/YYYY" selects day-first output; any other value,
            // including null, gives month-first.
            if (dateFormatString == "DD/MM/YYYY")
                dateFormatString = "dd/MM/yyyy";
            else
                dateFormatString = "MM/dd/yyyy";

            var culture = new CultureInfo(MyHelper.Language);
            var check = false;
            // Input is always read month-first whatever the output format; the quoted-slash format
            // matches a literal '/', the other uses the culture's date separator.
            var operatingDate = DateTime.ParseExact(startd, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, culture, DateTimeStyles.None);
            var startingDateCtr = 0;
            // At most seven dates are tried: the start date and the six days before it.
            while (!check && startingDateCtr < 7)
            {
                
                var compareDate = operatingDate.ToString("MM/dd/yyyy");
                // Maps DayOfWeek to the 1–7 numbering used by the operating hour records, Monday 1
                // through Saturday 6, with Sunday falling through to 7.
                var dayOfWeekNum = operatingDate.DayOfWeek.ToString() == "Monday" ? 1 :
                    (operatingDate.DayOfWeek.ToString() == "Tuesday" ? 2 :
                    (operatingDate.DayOfWeek.ToString() == "Wednesday" ? 3 :
                    (operatingDate.DayOfWeek.ToString() == "Thursday" ? 4 :
                    (operatingDate.DayOfWeek.ToString() == "Friday" ? 5 :
                    (operatingDate.DayOfWeek.ToString() == "Saturday" ? 6 : 7)))));

                var listSummaryRslt = ffCompositeService.GetBranchSummaryReport(operatingDate, null, selectedRegion, 0, false, true, companyCode, userRole);
                var listOrdered = ffCompositeService.GetBranchHourlyReport(operatingDate, null, selectedRegion, 0, null, true, companyCode, userRole).OrderBy(o => o.ValueDateTime).ToList();
                var branchIds = listSummaryRslt.Select(s => s.BranchId).Distinct().ToList();
                // Takes the first record for this weekday from any of the branches, so one
                // branch's entry stands for the whole company.
                var companyOperatingHour = ffBranchOperatingHourService.GetCompanyBranchOperatingHourList(branchIds).FirstOrDefault(x => x.Day == dayOfWeekNum);
                // Special records are matched by exact DateTime equality with the parsed date,
                // which has a midnight time part.
                var listSpecialHourArr = ffBranchSpecialOperatingHourService.GetSiteSpecialOperatingHourList(w => branchIds.Contains(w.BranchId) && w.Date == operatingDate);
                var isEntireCompanywideSpecialOperatingHour = 0;
                var fullySpecial = false;
                if (listSpecialHourArr != null)
                {
                    foreach (var special in listSpecialHourArr)
                    {
                        if (special.isDayOff)
                        {
                            isEntireCompanywideSpecialOperatingHour++;
                        }
                    }
                    // The date counts as closed by specials only when the number of day-off
                    // specials equals the branch count; e.g. 3 branches with 2 day-off specials
                    // still leaves the date eligible.
                    if (isEntireCompanywideSpecialOperatingHour == branchIds.Count)
                    {
                        fullySpecial = true;
                    }
                }
                // A date qualifies if it has special entries not all marked day off, or, when it
                // has no specials at all, the weekly record for that weekday exists and is open.
                if ((listSpecialHourArr != null && listSpecialHourArr.Count != 0 && !fullySpecial) || (companyOperatingHour != null && !companyOperatingHour.isDayOff && (listSpecialHourArr == null || listSpecialHourArr.Count == 0)))
                {
                    //found eligible operating date
                    check = true;
                }
                else
                {
                    operatingDate = operatingDate.AddDays(-1);
                    startingDateCtr++;
                }
            }
            string dateString = "";
            // After seven failed tries operatingDate is the start minus seven days, so dayOfWeek
            // still equals the start date's, while the string is the start date from the default
            // ToString rather than dateFormatString.
            if (startingDateCtr < 7)
                dateString = operatingDate.ToString(dateFormatString);
            else
                dateString = DateTime.ParseExact(startd, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, culture, DateTimeStyles.None).ToString();
 
            var jsonObj = new { operatingDate = dateString, dayOfWeek = operatingDate.DayOfWeek };
            return new JsonResult
            {
                Data = jsonObj,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }



        /// <summary>
        /// Single-site lookup using only that branch's own weekly and special hours.
        /// </summary>
        [HttpGet]
        public JsonResult GetSiteOperatingDate(long BranchId, string startd, string dateFormatString)
        {
            if (dateFormatString == "DD/MM/YYYY")
                dateFormatString = "dd/MM/yyyy";
            else
                dateFormatString = "MM/dd/yyyy";

            var culture = new CultureInfo(MyHelper.Language);
            var check = false;
            var operatingDate = DateTime.ParseExact(startd, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, culture, DateTimeStyles.None);
     
            // There is no iteration cap; the loop ends either on an eligible date or through the
            // fallback branch below.
            while (!check)
            {
                var dayOfWeekNum = operatingDate.DayOfWeek.ToString() == "Monday" ? 1 :
                    (operatingDate.DayOfWeek.ToString() == "Tuesday" ? 2 :
                    (operatingDate.DayOfWeek.ToString() == "Wednesday" ? 3 :
                    (operatingDate.DayOfWeek.ToString() == "Thursday" ? 4 :
                    (operatingDate.DayOfWeek.ToString() == "Friday" ? 5 :
                    (operatingDate.DayOfWeek.ToString() == "Saturday" ? 6 : 7)))));

                var compareDate = operatingDate.ToString("MM/dd/yyyy");
                var specialOperatingHours = ffBranchSpecialOperatingHourService.GetSiteSpecialOperatingHour(Convert.ToInt64(Convert.ToDecimal(BranchId)));
                // Special hours are matched by calendar day through a month-first string, so any
                // time part is ignored.
                var specialOperatingHour = specialOperatingHours.FirstOrDefault(x => x.Date.ToString("MM/dd/yyyy") == compareDate);
                var storeOperatingHours = ffBranchOperatingHourService.GetStoreOperatingHour(Convert.ToInt64(Convert.ToDecimal(BranchId)));
                var operatingHour = storeOperatingHours.FirstOrDefault(x => x.Day == dayOfWeekNum);
                // A special entry for the date decides on its own; weekly hours apply only when
                // none exists. If no weekday is open and no open special lies before the current
                // date, stepping further back cannot succeed, so the start date is used.
                if ((specialOperatingHour == null && operatingHour != null && !operatingHour.isDayOff) || specialOperatingHour != null && !specialOperatingHour.isDayOff)
                {
                    //found eligible operating date
                    check = true;
                }
                else if (!storeOperatingHours.Any(x => !x.isDayOff)
                    && !specialOperatingHours.Any(x => !x.isDayOff && x.Date.Date < operatingDate.Date))
                {
                    //no eligible operating date remains, fall back to the starting date
                    operatingDate = DateTime.ParseExact(startd, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, culture, DateTimeStyles.None);
                    check = true;
                }
                else
                {
                    // Steps back one day; both hour lists are fetched again on each pass.
                    operatingDate = operatingDate.AddDays(-1);
                }
            }
            // Unlike the company version, the fallback start date is also formatted with the
            // requested format.
            string dateString = operatingDate.ToString(dateFormatString);
            var jsonObj = new { operatingDate = dateString, dayOfWeek = operatingDate.DayOfWeek };
            return new JsonResult
            {
                Data = jsonObj,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        #endregion
    }
}
