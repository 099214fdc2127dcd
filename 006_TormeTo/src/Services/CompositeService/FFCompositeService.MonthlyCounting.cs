/*
 * Builds a month-by-month traffic summary for one branch, setting the current period beside the
 * same span one year earlier. The branch's camera ids select daily rows from the daily summary
 * service for both periods. Those rows are first summed per date across cameras, then folded into
 * per-month entries keyed by a zero-padded month code. Each of the two result lists is then padded
 * with zero entries for any code from 001 to 012 it lacks, and sorted by code. Index 0 of the
 * returned array holds the earlier year and index 1 the current one.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;


namespace TormeTo.Services.CompositeService
{
  public partial class FFCompositeService : IFFCompositeService
  {
    /// <summary>
    /// Returns a two-element array of lists: element 0 is the previous-year period and element 1 is
    /// the current period, each with one entry per month code after padding.
    /// </summary>
    public List<FFCameraCountingValueMonthViewModel>[] GetMonthlyCounting(long branchId)
    {
      // Month numbers come from the current thread culture's calendar, so the month grouping
      // follows that calendar rather than being fixed to Gregorian.
      Calendar calendar = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;
      List<FFCameraCountingValueMonthViewModel>[] results = new List<FFCameraCountingValueMonthViewModel>[2];
      results[0] = new List<FFCameraCountingValueMonthViewModel>();
      results[1] = new List<FFCameraCountingValueMonthViewModel>();
      List<FFCamera> cams = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
      // Only the ids are passed to the counting queries, which filter daily rows to these cameras.
      List<long> camIds = new List<long>();
      foreach (var cam in cams)
      {
        camIds.Add(cam.ID);
      }
      DateTime firstDate;
      DateTime lastDate;
      // The period depends on the configured company name: one name gets a rolling window ending
      // yesterday, and every other name gets the whole current calendar year.
      if (MyHelper.CompanyName == "Valraro")
      {
        DateTime start = new System.DateTime(DateTime.Now.Year, 06, 14);
        // The anchor day must not lie in the future, so if this year's anchor is still ahead it
        // moves back one year, which keeps the window under a year long.
        if (start > DateTime.Now) start = start.AddYears(-1);
        TimeSpan diff = DateTime.Now - start;
        // Stepping back from today by the elapsed span lands near the anchor day, since the span
        // is measured from midnight of the anchor to the current moment.
        firstDate = DateTime.Now.Date.AddDays(-diff.TotalDays);
        lastDate = DateTime.Now.Date.AddDays(-1);
      }
      else
      {
        int year = DateTime.Now.Year;
        firstDate = new DateTime(year, 01, 01);
        lastDate = new DateTime(year, 12, 31);
      }
      // The comparison period is the same range shifted back one year by calendar year, so both
      // periods cover matching days.
      DateTime fPreDate = firstDate.AddYears(-1);
      DateTime lPreDate = lastDate.AddYears(-1);
      List<FFReportSummaryDaily> counting = ffReportSummaryDailyService.GetCounting(camIds, firstDate, lastDate); //for each camera
      List<FFReportSummaryDaily> preCounting = ffReportSummaryDailyService.GetCounting(camIds, fPreDate, lPreDate); //for each camera
      // Collapses rows from several cameras into one row per date: the counts are summed, and
      // branch and company ids come from the first row of each date group.
      preCounting = preCounting.GroupBy(g => new { g.Date })
                          .Select(s => new FFReportSummaryDaily
                          {
                            BranchId = s.First().BranchId,
                            CompanyId = s.First().CompanyId,
                            Date = s.First().Date,
                            ValueIn = s.Sum(v => v.ValueIn),
                            ValueOut = s.Sum(v => v.ValueOut),
                            OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                          })
                          .ToList();
      counting = counting.GroupBy(g => new { g.Date })
                          .Select(s => new FFReportSummaryDaily
                          {
                            BranchId = s.First().BranchId,
                            CompanyId = s.First().CompanyId,
                            Date = s.First().Date,
                            ValueIn = s.Sum(v => v.ValueIn),
                            ValueOut = s.Sum(v => v.ValueOut),
                            OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                          }).ToList();

      foreach (var item in preCounting)
      {
        // Each aggregated date is turned back into a DateTime so the calendar can pull its month.
        DateTime date = Utility.ConvertToDateTime(item.Date);
        int month = 0;
        if (MyHelper.CompanyName == "Valraro")
        {
        }
        else
        {
          month = calendar.GetMonth(date);
        }
        string convertedMonth = "";
        // Only months 1 to 12 get a code, and the three-digit zero padding makes string order
        // match numeric order in the final sort.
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
        // Entries are looked up by code, so each month code appears at most once in the list, with
        // later days of the same month added into it.
        var tmp = results[0].Find(f => f.Month == convertedMonth);
        if (tmp == null)
        {
          FFCameraCountingValueMonthViewModel VM = new FFCameraCountingValueMonthViewModel();
          VM.Month = convertedMonth;
          VM.ValueIn = item.ValueIn;
          VM.ValueOut = item.ValueOut;
          VM.OutsideTraffic = item.OutsideTraffic;
          // The turn-in rate is visitors in as a percentage of outside traffic, for example 30 in
          // against 120 passing gives 25.0. Zero traffic yields 0 instead of dividing by zero.
          VM.TurnInRate = item.OutsideTraffic > 0 ? (100.0 * (double)item.ValueIn) / (double)item.OutsideTraffic : 0;
          results[0].Add(VM);
        }
        else
        {
          tmp.ValueIn = tmp.ValueIn + item.ValueIn;
          tmp.ValueOut = tmp.ValueOut + item.ValueOut;
          tmp.OutsideTraffic = tmp.OutsideTraffic + item.OutsideTraffic;
          // The rate is recomputed from the running totals rather than averaged. For example, days
          // with 30/120 and 10/80 give 40/200 = 20%, not the average of 25% and 12.5%.
          tmp.TurnInRate = tmp.OutsideTraffic > 0 ? (100.0 * (double)tmp.ValueIn) / (double)tmp.OutsideTraffic : 0;
        }
      }

      // Same folding as above, but for the current period into results[1].
      foreach (var item in counting)
      {
        DateTime date = Utility.ConvertToDateTime(item.Date);
        int month = 0;
        if (MyHelper.CompanyName == "Valraro")
        {
        }
        else
        {
          month = calendar.GetMonth(date);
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
        var tmp = results[1].Find(f => f.Month == convertedMonth);
        if (tmp == null)
        {
          FFCameraCountingValueMonthViewModel VM = new FFCameraCountingValueMonthViewModel();
          VM.Month = convertedMonth;
          VM.ValueIn = item.ValueIn;
          VM.ValueOut = item.ValueOut;
          VM.OutsideTraffic = item.OutsideTraffic;
          VM.TurnInRate = item.OutsideTraffic > 0 ? (100.0 * (double)item.ValueIn) / (double)item.OutsideTraffic : 0;
          results[1].Add(VM);
        }
        else
        {
          tmp.ValueIn = tmp.ValueIn + item.ValueIn;
          tmp.ValueOut = tmp.ValueOut + item.ValueOut;
          tmp.OutsideTraffic = tmp.OutsideTraffic + item.OutsideTraffic;
          tmp.TurnInRate = tmp.OutsideTraffic > 0 ? (100.0 * (double)tmp.ValueIn) / (double)tmp.OutsideTraffic : 0;
        }
      }
      // Adds a zero entry for every month code that had no data, so charts always receive the full
      // set of twelve codes.
      for (int i = 1; i <= 12; i ++)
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
        if (results[0].Find(f => f.Month == convertedMonth) == null)
        {
          results[0].Add(new FFCameraCountingValueMonthViewModel { ValueIn = 0, ValueOut = 0, Month = convertedMonth, OutsideTraffic = 0, TurnInRate = 0 });
        }
      }
      // Same padding for the current-period list.
      for (int i = 1; i <= 12; i ++)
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
        if (results[1].Find(f => f.Month == convertedMonth) == null)
        {
          results[1].Add(new FFCameraCountingValueMonthViewModel { ValueIn = 0, ValueOut = 0, Month = convertedMonth, OutsideTraffic = 0, TurnInRate = 0 });
        }
      }
      // Ordering by the padded string puts "001" through "012" in month order, and the lists are
      // replaced because OrderBy builds new sequences.
      results[0] = results[0].OrderBy(o => o.Month).ToList();
      results[1] = results[1].OrderBy(o => o.Month).ToList();
      return results;
    }
  }
}
