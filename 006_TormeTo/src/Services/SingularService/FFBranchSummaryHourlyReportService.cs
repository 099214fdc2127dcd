/*
 * Serves hourly branch summary reports by passing company, user, branch-list, region or date-range
 * filters to the report repository. Rows are returned as they come, or copied into new view models
 * with TurnInRate rounded to two places and, for weekly and range queries given a first day of
 * week, an IsWeekend flag. Two overloads that take selected branches also pad the result: for each
 * calendar date that has any rows, every selected branch with no row on that date gets 24
 * zero-valued hourly rows. Bulk insert and update write through the same repository and then call
 * BulkCommit. Nothing is kept between calls besides the injected dependencies.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
   public partial class FFBranchSummaryHourlyReportService: IFFBranchSummaryHourlyReportService
    {
        /// <summary>
        /// Source of every report query and the target of both bulk writes.
        /// </summary>
        private readonly IFFBranchSummaryHourlyReportRepository _branchSummaryHourlyReportRepository;
        private readonly IFFBranchOperatingHourRepository _branchOperatingHourRepository;
        private readonly IUnitOfWork _unitOfWork;
        public FFBranchSummaryHourlyReportService(IFFBranchSummaryHourlyReportRepository branchSummaryHourlyReportRepository, IUnitOfWork unitOfWork, IFFBranchOperatingHourRepository _branchOperatingHourRepository)
        {
            this._branchSummaryHourlyReportRepository = branchSummaryHourlyReportRepository;
            _unitOfWork = unitOfWork;
            // The parameter has the same name as the field, so the this. prefix is what makes this
            // line store into the field; without it the parameter would be assigned to itself and
            // the field would stay null.
            this._branchOperatingHourRepository = _branchOperatingHourRepository;
        }
        /// <summary>
        /// Single-day company report; the repository result is materialized into a new list, with
        /// no rounding or padding applied here.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReport(string companyCode, DateTime startDate,bool scReport)
        {
            var results = _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReport(companyCode, startDate, scReport).ToList();
            return results;
        }
        /// <summary>
        /// Same as the single-day form but bounded by an end date; whether the bounds are inclusive
        /// is left to the repository.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReport(string companyCode, DateTime startDate, DateTime enddate, bool scReport)
        {
            var results = _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReport(companyCode, startDate, enddate,scReport).ToList();
            return results;
        }
        /// <summary>
        /// Filters by what the named user may access; the repository's list is passed back as
        /// returned, with no ToList or mapping.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportByUserAccess(string userName, DateTime startDate, bool scReport)
        {
            return _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportByUserAccess(userName, startDate, scReport);
        }
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsByMeta(DateTime startDate, bool scReport)
        {
            return _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportByMeta(startDate, scReport);
        }
        /// <summary>
        /// Single branch by ID, passed straight through with no padding.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(long branchId, DateTime startDate, bool scReport)
        {
            return _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportWithSelectedBranch(branchId, startDate, scReport);
        }
        /// <summary>
        /// Pads the report so each selected branch appears on every date that has data for any
        /// branch. IDs are taken from selectedBranches, the repository is queried by date or date
        /// range, and missing branch-date pairs get filled with zero rows.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(List<FFBranchViewModel> selectedBranches, DateTime startDate, bool scReport, DateTime? endDate = default(DateTime?))
        {
            // Duplicates stay in this list, but Except below yields each missing ID once, so a
            // branch listed twice is still padded only once per date.
            List<long> branchId = selectedBranches.Select(s => s.ID).ToList();
            List<BranchSummaryHourlyReportViewModel> results = new List<BranchSummaryHourlyReportViewModel>();
            // With an end date the range query is used; otherwise only startDate is sent. Both
            // paths copy each row into a new view model so TurnInRate can be rounded to two
            // decimals, e.g. 0.4567 becomes 0.46.
            if (endDate.HasValue)
            {
                results = _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportWithSelectedBranch(branchId, startDate, endDate.Value, scReport).Select(s => new BranchSummaryHourlyReportViewModel
                {
                    Timestamp = s.Timestamp,
                    ValueDateTime = s.ValueDateTime,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = Math.Round(s.TurnInRate, 2),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    Day = s.Day
                }).ToList();
            }
            else
            {
                results = _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportWithSelectedBranch(branchId, startDate,scReport).Select(s => new BranchSummaryHourlyReportViewModel
                {
                    Timestamp = s.Timestamp,
                    ValueDateTime = s.ValueDateTime,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = Math.Round(s.TurnInRate, 2),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    Day = s.Day
                }).ToList();

            }
            // An empty result is returned unpadded. Padding only covers dates that already have at
            // least one row, so a date with no data for any branch never appears.
            if (results.Count() > 0)
            {
                // Rows are grouped by calendar date, and the groups are built into a list before
                // the loop runs, so appending filler rows to results inside the loop does not
                // change which dates are visited.
                results.GroupBy(g => g.ValueDateTime.Date, g => g, (key, g) => new { key, g = g.ToList() }).Select(s => s.g).ToList().ForEach(result =>
                {
                    // The first row of the date supplies Day for the filler rows, so every padded
                    // row for that date shares its value.
                    BranchSummaryHourlyReportViewModel currentSelectedBranchHourlyData = result.First();
                    DateTime currentDate = currentSelectedBranchHourlyData.ValueDateTime.Date;
                    var groupedBranchIds = result.GroupBy(g => g.BranchId).Select(s => s.Key).ToList();
                    // Selected branches with no row at all on this date; a branch with even one
                    // hour present is not topped up to 24. Example: branches 1, 2 and 3 are
                    // selected and a date has rows for branch 1 only, so this gives 2 and 3.
                    List<long> remainingBranchIds = branchId.Except(groupedBranchIds).ToList();
                    if (remainingBranchIds.Count() > 0)
                    {
                        remainingBranchIds.ForEach(branchID =>
                        {
                            // First cannot fail here because every remaining ID came from
                            // selectedBranches.
                            var currentBranchName = selectedBranches.First(w => w.ID == branchID).BranchName;
                            // One row for each hour from 0 to 23 at minute zero, with all counters
                            // zero; in the example above this appends 48 rows for that date.
                            for (int hour = 0; hour < 24; hour++)
                            {
                                DateTime valueTime = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, hour, 0, 0);
                                var item = new BranchSummaryHourlyReportViewModel()
                                {
                                    Timestamp = 0,
                                    ValueDateTime = valueTime,
                                    BranchId = branchID,
                                    BranchName = currentBranchName,
                                    ValueIn = 0,
                                    ValueOut = 0,
                                    OutsideTraffic = 0,
                                    TurnInRate = 0,
                                    TransactionCount = 0,
                                    SalesAmount = 0,
                                    AverageAmount = 0,
                                    SalesConversion = 0,
                                    Day = currentSelectedBranchHourlyData.Day
                                };
                                // Filler rows go to the end of results, after all repository rows,
                                // so once padding happens the list is not ordered by date or hour.
                                results.Add(item);
                            }
                        });
                    }
                });
                return results;
            }
            else
            {
                return results;
            }
        }
        /// <summary>
        /// Range query by branch IDs, returned as the repository gives it, with no rounding or
        /// padding.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(List<long> branchId, DateTime startDate, DateTime endDate, bool scReport)
        {
            return _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportWithSelectedBranch(branchId, startDate, endDate, scReport);
        }
        /// <summary>
        /// Range-only variant of the padding overload above. Each row also gets IsWeekend computed
        /// from its ValueDateTime and firstDayOfWeek, and the same per-date padding follows.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(List<FFBranchViewModel> selectedBranches, DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek, bool scReport)
        {
            List<long> branchId = selectedBranches.Select(s => s.ID).ToList();
            var results = _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportWithSelectedBranch(branchId, startDate, endDate,scReport).Select(s => new BranchSummaryHourlyReportViewModel
            {
                Timestamp = s.Timestamp,
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
                IsWeekend = IsWeekend(s.ValueDateTime, firstDayOfWeek)
            }).ToList();
            if (results.Count() > 0)
            {
                results.GroupBy(g => g.ValueDateTime.Date, g => g, (key, g) => new { key, g = g.ToList() }).Select(s => s.g).ToList().ForEach(result =>
                {
                    BranchSummaryHourlyReportViewModel currentSelectedBranchHourlyData = result.First();
                    DateTime currentDate = currentSelectedBranchHourlyData.ValueDateTime.Date;
                    var groupedBranchIds = result.GroupBy(g => g.BranchId).Select(s => s.Key).ToList();
                    List<long> remainingBranchIds = branchId.Except(groupedBranchIds).ToList();
                    if (remainingBranchIds.Count() > 0)
                    {
                        remainingBranchIds.ForEach(branchID =>
                        {
                            var currentBranchName = selectedBranches.First(w => w.ID == branchID).BranchName;
                            for (int hour = 0; hour < 24; hour++)
                            {
                                DateTime valueTime = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, hour, 0, 0);
                                // Besides Day, filler rows copy IsWeekend from the date's first
                                // row instead of computing it for each filler hour.
                                var item = new BranchSummaryHourlyReportViewModel()
                                {
                                    Timestamp = 0,
                                    ValueDateTime = valueTime,
                                    BranchId = branchID,
                                    BranchName = currentBranchName,
                                    ValueIn = 0,
                                    ValueOut = 0,
                                    OutsideTraffic = 0,
                                    TurnInRate = 0,
                                    TransactionCount = 0,
                                    SalesAmount = 0,
                                    AverageAmount = 0,
                                    SalesConversion = 0,
                                    Day = currentSelectedBranchHourlyData.Day,
                                    IsWeekend = currentSelectedBranchHourlyData.IsWeekend
                                };
                                results.Add(item);
                            }
                        });
                    }
                });
                return results;
            }
            else
            {
                return results;
            }

        }
        /// <summary>
        /// Reads stored entities rather than view models, with both ends of the range inclusive and
        /// no rounding; each row is kept when its BranchId is in the list.
        /// </summary>
        public List<FFBranchSummaryHourlyReport> GetBranchHourlySelectedDateReportsBySelectedBranch1(List<long> branchId, DateTime startDate, DateTime endDate)
        {
            return _branchSummaryHourlyReportRepository.GetMany(b => branchId.Contains(b.BranchId) && b.ValueDateTime >= startDate && b.ValueDateTime <= endDate).ToList();
        }
        /// <summary>
        /// companyId defaults to -1 and is passed through unchanged; how the repository treats it
        /// is decided there.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedReportsByRegion(string regionTag, DateTime startDate, bool scReport, long companyId = -1)
        {
            return _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportWithRegionalTag(regionTag, startDate,scReport, companyId);
        }
        /// <summary>
        /// Write first, then commit. If BulkUpdate throws, BulkCommit is never reached from this
        /// method.
        /// </summary>
        public void BulkUpdateBranchSummaryHourlyReport(List<FFBranchSummaryHourlyReport> model)
        {
            _branchSummaryHourlyReportRepository.BulkUpdate(model);
            BulkCommit();
        }
        /// <summary>
        /// Same write-then-commit order as the update above, using BulkInsert.
        /// </summary>
        public void BulkInsertBranchSummaryHourlyReport(List<FFBranchSummaryHourlyReport> model)
        {
            _branchSummaryHourlyReportRepository.BulkInsert(model);
            BulkCommit();
        }

        /// <summary>
        /// Weekly company report. scReport is always true here, and each row is copied with a
        /// rounded TurnInRate and IsWeekend computed from its ValueDateTime and firstDayOfWeek. No
        /// padding is done.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReports(string companyCode, DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek)
        {
            var results = _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReport(companyCode, startDate, endDate,true).Select(s => new BranchSummaryHourlyReportViewModel
            {
                Timestamp = s.Timestamp,
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
                IsWeekend = IsWeekend(s.ValueDateTime, firstDayOfWeek)
            }).ToList();
            return results;
        }
        /// <summary>
        /// Same mapping for the meta query with scReport fixed to true, except Timestamp is not
        /// copied, so it keeps the view model's default value.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsByMeta(DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek)
        {
            return _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportByMeta(startDate, endDate,true).Select(s => new BranchSummaryHourlyReportViewModel
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
                IsWeekend = IsWeekend(s.ValueDateTime, firstDayOfWeek)
            }).ToList();
        }
        /// <summary>
        /// Regional weekly report: companyId and regionTag go to the repository unchanged, scReport
        /// is fixed to true, and as with the meta query Timestamp is not copied.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsByRegion(string regionTag,DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek, long companyId = -1)
        {
            var results = _branchSummaryHourlyReportRepository.GetBranchSummaryHourlyReportWithRegionalTag(regionTag, startDate, endDate,true, companyId).Select(s => new BranchSummaryHourlyReportViewModel
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
                IsWeekend = IsWeekend(s.ValueDateTime, firstDayOfWeek)
            }).ToList();
            return results;
        }
    }
}
