/*
 * Builds month-by-month returning-customer figures for one branch, comparing a current period with
 * the same period one year earlier. It collects the branch's camera IDs, fetches daily summary
 * rows for both windows through ffReportSummaryDailyService.GetCounting, and turns each day into
 * percentage shares of new, weekly and monthly customers plus a traffic total. The daily rows are
 * then folded into per-month rows keyed by a zero-padded month string. Months with no data get
 * zero-filled rows, and each list is sorted by that key. The returned two-element array holds the
 * earlier year at index 0 and the current window at index 1.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Globalization;
using System.Threading;
using System;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public List<ReturningCustomerData3>[] GetReturningCustomerMonthlyCounting(long branchId)
        {
            // Month numbers come from the current thread culture's calendar, so a non-Gregorian
            // culture on the thread would change which month key a day falls into.
            var dateTimeFormat = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;

            // Slot 0 is filled from FromDate/ToDate (one year back) and slot 1 from
            // FromDateLastYear/ToDateLastYear (the current window); callers depend on this order.
            List<ReturningCustomerData3>[] ReturningCustomerDaysArray = new List<ReturningCustomerData3>[2];
            ReturningCustomerDaysArray[0] = new List<ReturningCustomerData3>();
            ReturningCustomerDaysArray[1] = new List<ReturningCustomerData3>();
            // GetCounting filters by camera ID rather than branch, so the branch is first reduced
            // to the IDs of its cameras.
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var cameraListID = new List<long>();
            foreach (var c in cameras)
            {
                cameraListID.Add(c.ID);
            }
            TimeSpan t;
            DateTime FromDateLastYear;
            DateTime ToDateLastYear;
            // For this company the current period runs from the most recent June 14 up to yesterday.
            // t includes the time of day, so the start is today's midnight minus a fractional
            // number of days. All other companies use the whole calendar year.
            if (MyHelper.CompanyName == "Valraro")
            {
                // Worked example: at 15:00 on a day 270 days after the last June 14, t is 270.625
                // days, so FromDateLastYear lands at 09:00 on the day before June 14.
                t = DateTime.Now - new DateTime(DateTime.Now < new DateTime(DateTime.Now.Year, 6, 14) ? DateTime.Now.Year - 1 : DateTime.Now.Year, 6, 14);
                FromDateLastYear = DateTime.Now.Date.AddDays(-t.TotalDays);
                // The window ends at yesterday's midnight, so today's partial figures are left
                // out.
                ToDateLastYear = DateTime.Now.Date.AddDays(-1);
            }
            else
            {
                // For other companies the current window is the whole calendar year, with the end
                // set at midnight on December 31.
                FromDateLastYear = new DateTime(DateTime.Now.Year, 1, 1);
                ToDateLastYear = new DateTime(DateTime.Now.Year, 12, 31);
            }

            // The comparison window is the current one shifted back a year; AddYears turns
            // February 29 into February 28 when the earlier year is not a leap year.
            DateTime FromDate = FromDateLastYear.AddYears(-1);
            DateTime ToDate = ToDateLastYear.AddYears(-1);

            // Rows are grouped by Date, one group per day, and summed across all cameras. A day
            // whose OutsideTraffic sums to zero gets all fields set to 0. Otherwise each share is
            // truncated to an int percentage of New+Weekly+Monthly. Example: 30 new, 15 weekly and
            // 5 monthly give 60, 30 and 10; 1 of 3 gives 33. The extra zero check keeps that sum
            // from being a divisor of zero.
            var pad0NewCustomerResult = (from s in ffReportSummaryDailyService.GetCounting(cameraListID, FromDate, ToDate).GroupBy(g => new { g.Date })
                                         select new ReturningCustomerData3
                                         {
                                             // DateString comes from the first row in the group,
                                             // formatted through Utility.ConvertToDateTime with a
                                             // fixed dd/MM/yyyy HH:mm pattern.
                                             Date = s.First().Date,
                                             DateString = (Utility.ConvertToDateTime(s.First().Date)).ToString("dd/MM/yyyy HH:mm"),
                                             New = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)((s.Sum(v => v.NewCustomer) * 1.0) / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100) : 0 : 0,
                                             VisitedLastWeek = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)((s.Sum(v => v.WeeklyCustomer) * 1.0) / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100) : 0 : 0,
                                             VisitedLastMonth = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)((s.Sum(v => v.MonthlyCustomer) * 1.0) / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100) : 0 : 0,
                                             TotalCount = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) : 0
                                         }).ToList();

            // Same per-day projection as the previous query, applied to the current window; the
            // two queries must stay identical so the two years can be compared.
            var pad0NewCustomerResult2 = (from s in ffReportSummaryDailyService.GetCounting(cameraListID, FromDateLastYear, ToDateLastYear).GroupBy(g => new { g.Date })
                                          select new ReturningCustomerData3
                                          {
                                              Date = s.First().Date,
                                              DateString = (Utility.ConvertToDateTime(s.First().Date)).ToString("dd/MM/yyyy HH:mm"),
                                              New = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)((s.Sum(v => v.NewCustomer) * 1.0) / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100) : 0 : 0,
                                              VisitedLastWeek = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)((s.Sum(v => v.WeeklyCustomer) * 1.0) / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100) : 0 : 0,
                                              VisitedLastMonth = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)((s.Sum(v => v.MonthlyCustomer) * 1.0) / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100) : 0 : 0,
                                              TotalCount = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) : 0
                                          }).ToList();

            // Folds the earlier year's daily rows into one row per month key in slot 0.
            foreach (var d in pad0NewCustomerResult)
            {
                DateTime dt = Utility.ConvertToDateTime(d.Date);
                int month = 0;
                if (MyHelper.CompanyName == "Valraro")
                {

                }
                else
                {
                    // Only this branch sets month; month stays 0 until a calendar month is
                    // assigned here.
                    month = dateTimeFormat.GetMonth(dt);
                }
                
                // Keys are three-digit, zero-padded strings so that the string sort at the end
                // gives calendar order; unpadded "10" would sort before "9".
                string convertedMonth = "";
                if (month == 1)
                {
                    convertedMonth = "001";
                }
                if (month == 2)
                {
                    convertedMonth = "002";
                }
                if (month == 3)
                {
                    convertedMonth = "003";
                }
                if (month == 4)
                {
                    convertedMonth = "004";
                }
                if (month == 5)
                {
                    convertedMonth = "005";
                }
                if (month == 6)
                {
                    convertedMonth = "006";
                }
                if (month == 7)
                {
                    convertedMonth = "007";
                }
                if (month == 8)
                {
                    convertedMonth = "008";
                }
                if (month == 9)
                {
                    convertedMonth = "009";
                }
                if (month == 10)
                {
                    convertedMonth = "010";
                }
                if (month == 11)
                {
                    convertedMonth = "011";
                }
                if (month == 12)
                {
                    convertedMonth = "012";
                }

                // A linear Find on the month key decides whether this day starts a new month row
                // or adds to an existing one.
                var curData = ReturningCustomerDaysArray[0].Find(f => f.Month == convertedMonth);
                if (curData == null)
                {
                    // The first day seen for a month creates its row, and that day's DateString is
                    // kept as the month's DateString.
                    var top = new ReturningCustomerData3();

                    top.Month = convertedMonth;
                    top.TotalCount = d.TotalCount;
                    top.New = d.New;
                    top.DateString = d.DateString;
                    top.VisitedLastWeek = d.VisitedLastWeek;
                    top.VisitedLastMonth = d.VisitedLastMonth;

                    ReturningCustomerDaysArray[0].Add(top);
                }
                else
                {
                    // Later days of the same month add their counts and shares into the existing
                    // row; DateString is not updated.
                    curData.TotalCount += d.TotalCount;
                    curData.New += d.New;
                    curData.VisitedLastWeek += d.VisitedLastWeek;
                    curData.VisitedLastMonth += d.VisitedLastMonth;
                }
            }

            // Same monthly fold as the loop over the earlier year, writing the current window's
            // rows into slot 1.
            foreach (var d in pad0NewCustomerResult2)
            {
                DateTime dt = Utility.ConvertToDateTime(d.Date);
                int month = 0;
                if (MyHelper.CompanyName == "Valraro")
                {

                }
                else
                {
                    month = dateTimeFormat.GetMonth(dt);
                }
                string convertedMonth = "";
                if (month == 1)
                {
                    convertedMonth = "001";
                }
                if (month == 2)
                {
                    convertedMonth = "002";
                }
                if (month == 3)
                {
                    convertedMonth = "003";
                }
                if (month == 4)
                {
                    convertedMonth = "004";
                }
                if (month == 5)
                {
                    convertedMonth = "005";
                }
                if (month == 6)
                {
                    convertedMonth = "006";
                }
                if (month == 7)
                {
                    convertedMonth = "007";
                }
                if (month == 8)
                {
                    convertedMonth = "008";
                }
                if (month == 9)
                {
                    convertedMonth = "009";
                }
                if (month == 10)
                {
                    convertedMonth = "010";
                }
                if (month == 11)
                {
                    convertedMonth = "011";
                }
                if (month == 12)
                {
                    convertedMonth = "012";
                }

                // Lookups here use slot 1, so the current window's months never mix with the
                // earlier year's.
                var curData = ReturningCustomerDaysArray[1].Find(f => f.Month == convertedMonth);
                if (curData == null)
                {
                    var top = new ReturningCustomerData3();

                    top.Month = convertedMonth;
                    top.TotalCount = d.TotalCount;
                    top.New = d.New;
                    top.DateString = d.DateString;
                    top.VisitedLastWeek = d.VisitedLastWeek;
                    top.VisitedLastMonth = d.VisitedLastMonth;

                    ReturningCustomerDaysArray[1].Add(top);
                }
                else
                {
                    curData.TotalCount += d.TotalCount;
                    curData.New += d.New;
                    curData.VisitedLastWeek += d.VisitedLastWeek;
                    curData.VisitedLastMonth += d.VisitedLastMonth;
                }
            }

            // Adds a zero row, with DateString null, for each month key 001 to 012 that has no
            // data in slot 0, so all twelve calendar keys appear even for months without summary
            // rows.
            for (int i = 1; i <= 12; i++)
            {
                string convertedMonth = "";
                if (i == 1)
                {
                    convertedMonth = "001";
                }
                if (i == 2)
                {
                    convertedMonth = "002";
                }
                if (i == 3)
                {
                    convertedMonth = "003";
                }
                if (i == 4)
                {
                    convertedMonth = "004";
                }
                if (i == 5)
                {
                    convertedMonth = "005";
                }
                if (i == 6)
                {
                    convertedMonth = "006";
                }
                if (i == 7)
                {
                    convertedMonth = "007";
                }
                if (i == 8)
                {
                    convertedMonth = "008";
                }
                if (i == 9)
                {
                    convertedMonth = "009";
                }
                if (i == 10)
                {
                    convertedMonth = "010";
                }
                if (i == 11)
                {
                    convertedMonth = "011";
                }
                if (i == 12)
                {
                    convertedMonth = "012";
                }
                // Months that already have a row from the data are left unchanged.
                var r = ReturningCustomerDaysArray[0].Find(f => f.Month == convertedMonth);
                if (r != null) continue;

                ReturningCustomerDaysArray[0].Add(new ReturningCustomerData3()
                {
                    Month = convertedMonth.ToString(),
                    TotalCount = 0,
                    New = 0,
                    DateString = null,
                    VisitedLastWeek = 0,
                    VisitedLastMonth = 0
                });
            }

            // Same month padding for slot 1.
            for (int i = 1; i <= 12; i++)
            {
                string convertedMonth = "";
                if (i == 1)
                {
                    convertedMonth = "001";
                }
                if (i == 2)
                {
                    convertedMonth = "002";
                }
                if (i == 3)
                {
                    convertedMonth = "003";
                }
                if (i == 4)
                {
                    convertedMonth = "004";
                }
                if (i == 5)
                {
                    convertedMonth = "005";
                }
                if (i == 6)
                {
                    convertedMonth = "006";
                }
                if (i == 7)
                {
                    convertedMonth = "007";
                }
                if (i == 8)
                {
                    convertedMonth = "008";
                }
                if (i == 9)
                {
                    convertedMonth = "009";
                }
                if (i == 10)
                {
                    convertedMonth = "010";
                }
                if (i == 11)
                {
                    convertedMonth = "011";
                }
                if (i == 12)
                {
                    convertedMonth = "012";
                }
                var r = ReturningCustomerDaysArray[1].Find(f => f.Month == convertedMonth);
                if (r != null) continue;

                ReturningCustomerDaysArray[1].Add(new ReturningCustomerData3()
                {
                    Month = convertedMonth.ToString(),
                    TotalCount = 0,
                    New = 0,
                    DateString = null,
                    VisitedLastWeek = 0,
                    VisitedLastMonth = 0
                });
            }

            // Sorting by the padded string key puts 001 through 012 in calendar order, whatever
            // order the data loops and padding loops added the rows in.
            ReturningCustomerDaysArray[0] = (ReturningCustomerDaysArray[0].OrderBy(o => o.Month)).ToList();
            ReturningCustomerDaysArray[1] = (ReturningCustomerDaysArray[1].OrderBy(o => o.Month)).ToList();

            // The array holds the earlier year in slot 0 and the current window in slot 1.
            return ReturningCustomerDaysArray;
        }
    }
}
