/*
 * Aggregates hourly traffic and sales rows into company-wide hourly figures, picks peak and lowest
 * hours, and trims counter rows to each branch's operating hours. GetPeakAndLowestHoursData
 * narrows rows to operating hours, then feeds them to CalculateCompanyOverview.
 * GetCounterDataWithinOperatingHour loads non-day-off operating hours for the whole company or one
 * branch and passes them to a daily or weekly filter. CalculateHourlyTrend only dispatches to one
 * of three trend builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {
        #region General Hourly Trend
        public List<BranchSummaryHourlyReportViewModel> CalculateCompanyOverview(List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime selectedDateTime, string selectedRegion = null)
        {
            // Rows are grouped by their exact timestamp and day, so branches reporting the same
            // hour are summed into one row. Timestamps with different minutes stay in separate
            // rows.
            var data = hourlyRawData.Where(w => w.ValueDateTime.Date == selectedDateTime.Date)
               .GroupBy(g => new { ValueDateTime = g.ValueDateTime, Day = g.Day })
               .Select(s => new BranchSummaryHourlyReportViewModel
               {
                   ValueDateTime = s.Key.ValueDateTime,
                   Day = s.Key.Day,
                   Hour = s.Key.ValueDateTime.Hour.ToString() + ":00",
                   OutsideTraffic = s.Sum(g => g.OutsideTraffic),
                   ValueIn = s.Sum(g => g.ValueIn), TurnInRate = s.Sum(g => g.OutsideTraffic) == 0 ? 100 : s.Sum(g => g.ValueIn) == 0 ? 0 : (((s.Sum(g => g.ValueIn) * 100d) / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic))) > 100) ? 100 : Math.Round(((s.Sum(g => g.ValueIn) * 100d) / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic))), 2),
                   TransactionCount = s.Sum(g => g.TransactionCount),
                   SalesAmount = s.Sum(g => g.SalesAmount),
                   SalesConversion = s.Sum(g => g.TransactionCount) == 0 ? 0 : s.Sum(g => g.ValueIn) == 0 ? 0 : ((s.Sum(g => g.TransactionCount) * 100d) / s.Sum(g => g.ValueIn)) > 100 ? 100 : Math.Round(((s.Sum(g => g.TransactionCount) * 100d) / s.Sum(g => g.ValueIn)), 2)
               }).ToList();
            // Sorting by timestamp gives chronological order, so ties on ValueIn in the caller
            // resolve to the earliest hour.
            return data.OrderBy(o => o.ValueDateTime).ToList();
        }

        /// <summary>
        /// Get peak and lowest hours from hourly report
        /// </summary>
        /// <param name="hourlyRawData"></param>
        /// <param name="selectedDateTime"></param>
        /// <param name="selectedRegion"></param>
        /// <returns></returns>
        public List<BranchSummaryHourlyReportViewModel> GetPeakAndLowestHoursData(List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime selectedDateTime, string selectedRegion = null)
        {

            //Get data from valid operation hours
            var operatingHour = GetDataWithinOperatingHour(hourlyRawData, true);
            var data = CalculateCompanyOverview(operatingHour, selectedDateTime, selectedRegion);

            // OrderByDescending is stable, so among equal ValueIn values the earliest hour wins.
            var peakHour = data.OrderByDescending(o => o.ValueIn).FirstOrDefault();
            // Hours with zero ValueIn are skipped, so the lowest hour is the quietest hour that
            // had any visits.
            var lowestHour = data.Where(w => w.ValueIn != 0).OrderBy(o => o.ValueIn).FirstOrDefault();
            // The list always holds two entries, peak first. Either entry is null when no
            // qualifying hour exists.
            List<BranchSummaryHourlyReportViewModel> response = new List<BranchSummaryHourlyReportViewModel> {
              peakHour,
              lowestHour
          };
            return response;
        }
        #endregion

        /// <summary>
        /// Get counter report with operating hour
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="companyWide"></param>
        /// <returns></returns>
        public List<SummaryHourlyVM> GetCounterDataWithinOperatingHour(List<SummaryHourlyVM> rawData, bool companyWide = false, bool weeklyReport = false, long selectedBranch = 0)
        {
            List<SummaryHourlyVM> data = null;
            List<FFBranchOperatingHourViewModel> operatingHours = null;
            // Company-wide mode takes branch ids from the raw rows. Otherwise only selectedBranch
            // is looked up.
            if (companyWide)
            {
                //get branchIds
                var branchIds = rawData.Select(s => s.BranchId).ToList();
                if (weeklyReport)
                {
                    operatingHours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchIds(branchIds).Where(w => w.isDayOff == false).ToList();
                }
                else
                {
                    // The daily report assumes all rows share one day and takes it from the first
                    // row.
                    var selectedDay = rawData.Select(s => s.Day).FirstOrDefault();
                    operatingHours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchIds(branchIds).Where(w => w.isDayOff == false && w.Day == selectedDay).ToList();
                }

            }
            else
            {

                if (weeklyReport)
                {
                    operatingHours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchId(selectedBranch).Where(w => w.isDayOff == false).ToList();
                }
                else
                {
                    var selectedDay = rawData.Select(s => s.Day).FirstOrDefault();
                    operatingHours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchId(selectedBranch).Where(w => w.isDayOff == false && w.Day == selectedDay).ToList();
                }

            }
            // Weekly rows go to the filter that supports operating spans crossing midnight.
            if (!weeklyReport)
            {
                data = GetCounterHourlyData(rawData, operatingHours);
            }
            else
            {
                data = GetCounterWeeklyHourData(rawData, operatingHours);
            }



            return data;
        }

        #region Counter Report Helper
        private List<SummaryHourlyVM> GetCounterHourlyData(List<SummaryHourlyVM> rawData, List<FFBranchOperatingHourViewModel> operatingHours)
        {
            var selectedDay = rawData.Select(s => s.Day).FirstOrDefault();
            // Joining on branch and day repeats a raw row once for each matching operating-hour
            // entry. The hour test is inclusive at both ends, so a 9:00–21:30 schedule keeps hours
            // 9 through 21.
            var data = rawData.Join(operatingHours.Where(o => rawData.Select(s => s.BranchId).Contains(o.BranchId)),
                t => new { t.BranchId, t.Day },
                o => new { o.BranchId, o.Day },
                (t, o) => new { t, o })
                .Where(w => w.t.ValueDateTime.Hour >= w.o.StartTime.Hour && w.t.ValueDateTime.Hour <= w.o.EndTime.Hour && w.o.Day == selectedDay)
                .Select(s => new SummaryHourlyVM
                {
                    Date = s.t.Date,
                    BranchId = s.t.BranchId,
                    BranchName = s.t.BranchName,
                    Day = s.t.Day,
                    ValueIn = s.t.ValueIn,
                    ValueOut = s.t.ValueOut,
                    OutsideTraffic = s.t.OutsideTraffic,
                    TurnInRate = s.t.TurnInRate,
                    TransactionCount = s.t.TransactionCount,
                    SalesAmount = s.t.SalesAmount,
                    AverageAmount = s.t.AverageAmount,
                    SalesConversion = s.t.SalesConversion,
                    Hour = s.t.ValueDateTime.Hour.ToString() + ":00",
                    IsWeekend = s.t.IsWeekend,
                    ValueDateTime = s.t.ValueDateTime
                }).ToList();

            return data;
        }

        private List<SummaryHourlyVM> GetCounterWeeklyHourData(List<SummaryHourlyVM> rawData, List<FFBranchOperatingHourViewModel> operatingHours)
        {
            // The matching raw rows themselves are returned, not new objects.
            var data = rawData.Join(operatingHours.Where(o => rawData.Select(s => s.BranchId).Contains(o.BranchId)),
                t => new { t.BranchId, t.Day },
                o => new { o.BranchId, o.Day },
                (t, o) => new { t, o })
                .Where(w => (w.o.StartTime.Hour < w.o.EndTime.Hour) ? (w.t.ValueDateTime.Hour >= w.o.StartTime.Hour && w.t.ValueDateTime.Hour <= w.o.EndTime.Hour) :
                    (w.t.ValueDateTime.Hour >= w.o.StartTime.Hour || w.t.ValueDateTime.Hour <= w.o.EndTime.Hour)
                )
                .Select(s => s.t).ToList();

            return data;
        }

        #endregion


        public HourlyDataViewModel CalculateHourlyTrend(List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime startDate, bool byDate = false, bool byDay = false)
        {
            var response = new HourlyDataViewModel();
            // byDate takes precedence over byDay. With neither flag set, the general trend is
            // used. The initial empty model is always replaced.
            if (byDate)
            {
                response = CalculateHourlyTrendByDate(hourlyRawData, startDate);
            }
            else if (byDay)
            {
                response = CalculateHourlyTrendByDay(hourlyRawData, startDate);
            }
            else
            {
                response = CalculateGeneralHourlyTrend(hourlyRawData, startDate);
            }

            return response;
        }
    }
}
