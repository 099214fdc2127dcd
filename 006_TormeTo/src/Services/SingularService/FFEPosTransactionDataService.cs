/*
 * Stores point-of-sale transaction rows and turns fetched rows into hourly, daily, weekly and
 * monthly sales series for reporting. The write methods add or delete rows through the transaction
 * repository and then call unitOfWork.Commit. The exceptions are BulkInsertTransactionData2 and
 * BulkDeleteTransactionData2, which hand the whole list to the repository. The read methods pull
 * rows by branch and time range and cut each Timestamp down to an hour or day start with the
 * Utility conversions. Depending on the method, they then merge rows that share a bucket, drop
 * rows outside branch opening hours and pad missing hours with zero rows. The Calculate and Group
 * methods take such lists and split them into this-year and last-year, weekly or daily windows,
 * summing counts and sales and deriving averages through AverageAmountOf.
 * GetCompanySalesConversionSummaryDaily picks branches from the current MyHelper role before it
 * queries rows and joins them to branch names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;


namespace TormeTo.Services.SingularService
{
    public class FFEPosTransactionDataService : IFFEPosTransactionDataService
    {
        /// <summary>
        /// Every transaction query and write in this class goes through this repository; the
        /// Calculate and Group methods only work on lists passed in.
        /// </summary>
        private readonly IFFEPosTransactionDataRepository ffEposTransactionDataRepository;
        private readonly ICompanyRepository companyRepository;
        private readonly ICompanySettingRepository companySettingRepository;
        private readonly IFFCameraRepository ffCameraRepository;
        private readonly IFFBranchRepository ffBranchRepository;
        private readonly IUserRepository userRepository;
        private readonly IFFUserAccessRepository userAccessRepository;
        private readonly IFFReportSummaryDailyRepository ffReportSummaryDailyRepository;
        /// <summary>
        /// Operating-hour rows are matched by BranchId and by Day, compared as a DayOfWeek number.
        /// They decide which records the opening-hour filtered overloads keep.
        /// </summary>
        private readonly IFFBranchOperatingHourRepository ffBranchOperatingHourRepository;
        /// <summary>
        /// Saves pending Add and Delete calls. Only InsertTransactionData, UploadCSVData,
        /// BulkInsertTransactionData and DeleteTransactionData call Commit on it.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        
        
        
        /// <summary>
        /// Stores all ten dependencies as given and checks none of them, so a null one shows up
        /// only when a method that uses it runs.
        /// </summary>
        public FFEPosTransactionDataService(IFFEPosTransactionDataRepository ffEposTransactionDataRepository,ICompanyRepository companyRepository,ICompanySettingRepository companySettingRepository, IFFCameraRepository ffCameraRepository, IFFBranchRepository ffBranchRepository,
            IUserRepository userRepository,IFFUserAccessRepository userAccessRepository, IFFReportSummaryDailyRepository ffReportSummaryDailyRepository, IFFBranchOperatingHourRepository ffBranchOperatingHourRepository, IUnitOfWork unitOfWork)
        {
            this.ffEposTransactionDataRepository = ffEposTransactionDataRepository;
            this.companyRepository = companyRepository;
            this.companySettingRepository = companySettingRepository;
            this.ffBranchRepository = ffBranchRepository;
            this.userRepository = userRepository;
            this.userAccessRepository = userAccessRepository;
            this.ffCameraRepository = ffCameraRepository;
            this.ffReportSummaryDailyRepository = ffReportSummaryDailyRepository;
            this.ffBranchOperatingHourRepository = ffBranchOperatingHourRepository;
            this.unitOfWork = unitOfWork;

        }

        /// <summary>
        /// One Add and an immediate Commit, so each call is saved on its own rather than batched
        /// with other pending work.
        /// </summary>
        public void InsertTransactionData(FFEPosTransactionData data)
        {
            
            ffEposTransactionDataRepository.Add(data);
            unitOfWork.Commit();
            
        }

        /// <summary>
        /// Takes the same two steps as InsertTransactionData: one Add, then a Commit for that
        /// single row.
        /// </summary>
        public void UploadCSVData(FFEPosTransactionData csvData)
            {
              
             ffEposTransactionDataRepository.Add(csvData);
             unitOfWork.Commit();         
         
            }

        /// <summary>
        /// Adds every item before a single Commit, so the whole list is saved in one commit. An
        /// empty list skips the loop but still calls Commit.
        /// </summary>
        public void BulkInsertTransactionData(List<FFEPosTransactionData> list)
        {
            foreach (var item in list)
            {
                ffEposTransactionDataRepository.Add(item);
            }
            unitOfWork.Commit();
        }
        /// <summary>
        /// Hands the whole list to the repository's BulkInsert. No Commit follows here, unlike
        /// BulkInsertTransactionData, so saving rests entirely on that repository call.
        /// </summary>
        public void BulkInsertTransactionData2(List<FFEPosTransactionData> list)
        {
            ffEposTransactionDataRepository.BulkInsert(list);
        }
        /// <summary>
        /// Passes the list to the repository's BulkDelete with no Commit afterwards; any saving
        /// happens inside that call.
        /// </summary>
        public void BulkDeleteTransactionData2(List<FFEPosTransactionData> list)
        {
            ffEposTransactionDataRepository.BulkDelete(list);
        }
        /// <summary>
        /// Loads the row by id first because the repository's Delete takes an entity rather than an
        /// id, then commits the removal.
        /// </summary>
        public void DeleteTransactionData(long id)
        {
            var getCs = ffEposTransactionDataRepository.GetById(id);
            ffEposTransactionDataRepository.Delete(getCs);

            unitOfWork.Commit();
        }
        /// <summary>
        /// Looks up one row on all three keys together; timestamp, branch code and branch id must
        /// each be equal for a match.
        /// </summary>
        public FFEPosTransactionData GetEPosTransactionDataByTimestamp(long timestamp, string branchCode, long branchId)
        {
            var vm = ffEposTransactionDataRepository.Get(w => w.Timestamp == timestamp && w.BranchCode == branchCode && w.BranchId == branchId);
            return vm;
        }

        /// <summary>
        /// Passes the dates on with branchCode first, as the repository method expects; how the
        /// range bounds are treated is up to that method.
        /// </summary>
        public List<FFEPosTransactionData> GetEPosTransactionDataByDate(DateTime startDate, DateTime endDate, string branchCode)
        {
            var vm = ffEposTransactionDataRepository.GetEPosTransactionData(branchCode, startDate, endDate);
            return vm;
        }
        /// <summary>
        /// Forwards to the repository's branch-id query with the id first and the two dates after
        /// it.
        /// </summary>
        public List<FFEPosTransactionData> GetEPosTransactionDataByDateAndBranchID(DateTime startDate, DateTime endDate, long bID)
        {
            var vm = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchID(bID,startDate, endDate);
            return vm;
        }

        /// <summary>
        /// Returns one row per calendar day for the branch. Each record is moved to midnight of its
        /// day, records outside that day's opening hours are dropped, and records on the same day
        /// are summed. Example: two in-hours records on one day at 10:00 (5 transactions, 100
        /// sales) and 14:00 (3 transactions, 60 sales) give one row at midnight with 8
        /// transactions, 160 sales and an average of 20.
        /// </summary>
        public List<FFEPosTransactionDataViewModel> GetEPosTransactionData(long branchId, DateTime startDate, DateTime endDate)
        {
            var vm = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchId(branchId, startDate, endDate);
            List<FFEPosTransactionDataViewModel> lstSETS = new List<FFEPosTransactionDataViewModel>();

            // The branch's operating hours are fetched once and then searched in memory for each
            // record.
            var sOD = ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchId(branchId);
            foreach (var ts in vm)
            {
                var date = Utility.ConvertToDateTime(ts.Timestamp);
                // Cuts the time to midnight, so a record at 14:37 falls into the bucket for 00:00
                // of its day; that midnight, as a timestamp, is the bucket key.
                var removeMin = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                var timeStampremoveMin = Utility.ConvertToTimestamp(removeMin);
                // Day is matched against the DayOfWeek number, so Sunday is 0 and Saturday is 6.
                // If no operating-hour row matches, bO is null and the record is skipped.
                var bO = sOD.Find(f => f.BranchId == ts.BranchId && f.Day == Convert.ToInt32(date.DayOfWeek));
                // Buckets are found by Timestamp alone, which separates days because the rows were
                // requested for one branchId.
                var datevalid = lstSETS.Find(ts2 => ts2.Timestamp == timeStampremoveMin);
                // The time-of-day check is inclusive at both ends, so a record exactly at
                // EndTime's time is kept. A row whose StartTime is later in the day than its
                // EndTime lets no record through.
                if (bO != null && date.TimeOfDay >= bO.StartTime.TimeOfDay && date.TimeOfDay <= bO.EndTime.TimeOfDay)
                {
                    // A later record for an existing bucket adds its count and sales to that
                    // bucket; the average is then recomputed from the running totals.
                    if (datevalid != null)
                    {
                        datevalid.TransactionCount += ts.TransactionCount;
                        datevalid.SalesAmount += ts.SalesAmount;
                        // AverageAmount is worked out again from the bucket's totals.
                        datevalid.AverageAmount = AverageAmountOf(datevalid.SalesAmount, datevalid.TransactionCount);

                    }
                    else
                    {

                        // Overwrites the fetched record's own Timestamp with the bucket start
                        // before it is copied into the new bucket.
                        ts.Timestamp = timeStampremoveMin;
                        // In this overload, ValueDateTime keeps the first record's actual time of
                        // day while Timestamp holds midnight.
                        lstSETS.Add(new FFEPosTransactionDataViewModel()
                        {

                            Timestamp = ts.Timestamp,
                            TransactionCount = ts.TransactionCount,
                            SalesAmount = ts.SalesAmount,
                            AverageAmount = ts.AverageAmount,
                            BranchId = branchId,
                            ValueDateTime = date,
                            BranchCode = ts.BranchCode,
                            PatchStatus = ts.PatchStatus
                        });
                    }
                }
            }
            // Buckets come out in the order their first record appeared; nothing here sorts them.
            return lstSETS;
        }

        /// <summary>
        /// Buckets the branch's records by hour with no opening-hour filter. It then keeps either
        /// weekday or weekend hours, pads every hour of the range with zero rows and sorts the
        /// result by time.
        /// </summary>
        public List<FFEPosTransactionDataViewModel> GetEPosTransactionData(long branchId, DateTime startDate, DateTime endDate, bool isweekdays)
        {
            var vm = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchId(branchId,startDate, endDate);
            List<FFEPosTransactionDataViewModel> hourlyBus = new List<FFEPosTransactionDataViewModel>();
            List<FFEPosTransactionDataViewModel> lstSETS = new List<FFEPosTransactionDataViewModel>();
            foreach (var ts in vm)
            {
                var date = Utility.ConvertToDateTime(ts.Timestamp);
                // Cuts the time to the hour start, so 14:37 becomes 14:00; the DayOfWeek of that
                // hour is stored in weekdays on the new bucket.
                var removeMin = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                var weeks = removeMin.DayOfWeek;
                var timeStampremoveMin = Utility.ConvertToTimestamp(removeMin);
                // The search is by Timestamp only, since all rows were requested for one branch.
                var datevalid = lstSETS.Find(ts2 => ts2.Timestamp == timeStampremoveMin);
                
                    // On a match, counts and sales are added and the average is rebuilt from the
                    // new totals. Example: 4 transactions and 80 sales plus 6 and 70 gives 10 and
                    // 150, so the average is 15.
                    if (datevalid != null)
                    {
                        datevalid.TransactionCount += ts.TransactionCount;
                        datevalid.SalesAmount += ts.SalesAmount;
                        datevalid.AverageAmount = AverageAmountOf(datevalid.SalesAmount, datevalid.TransactionCount);

                    }
                    else
                    {

                        // Writes the hour start back onto the fetched record before copying it.
                        // ValueDateTime is set to that hour start, which the gap filling below
                        // relies on.
                        ts.Timestamp = timeStampremoveMin;
                        lstSETS.Add(new FFEPosTransactionDataViewModel()
                        {

                            Timestamp = ts.Timestamp,
                            TransactionCount = ts.TransactionCount,
                            SalesAmount = ts.SalesAmount,
                            AverageAmount = ts.AverageAmount,
                            BranchId = branchId,
                            ValueDateTime = removeMin,
                            BranchCode = ts.BranchCode,
                            PatchStatus = ts.PatchStatus,
                            weekdays = Convert.ToInt32(weeks)
                        });
                    }
                
            }
            // weekdays holds the DayOfWeek number, so 6 and 0 are Saturday and Sunday. True drops
            // those buckets; false keeps only them.
            if (isweekdays)
            {
                // Loops over a copy made by ToList because items are removed from lstSETS inside
                // the loop, and removing from the list being enumerated would throw.
                foreach (var tt in lstSETS.ToList())
                {
                    if (tt.weekdays == 6 || tt.weekdays == 0)
                    {
                        lstSETS.Remove(tt);
                    }
                }
            }
            else
            {
                // Weekend buckets are moved into hourlyBus, which then replaces lstSETS, so the
                // weekday buckets left behind are discarded.
                foreach (var tt in lstSETS.ToList())
                {
                    if (tt.weekdays == 6 || tt.weekdays == 0)
                    {
                        hourlyBus.Add(tt);
                        lstSETS.Remove(tt);
                    }
                }
                lstSETS = hourlyBus;
            }
            // Gap filling matches on ValueDateTime, which each bucket holds as its hour start. The
            // filled zero rows ignore the weekday filter, so every hour in the range appears.
            for (var increment = startDate; increment <= endDate; increment = increment.AddHours(1))
            {
                // A bucket matches only when its hour start equals increment exactly, so startDate
                // must fall on an hour boundary. For example, a startDate at 9:30 steps through
                // 9:30, 10:30 and so on, and each step adds a zero row.
                var timestampo = lstSETS.Find(v => v.ValueDateTime == increment);
                if (timestampo == null)
                {


                    // Zero rows carry Timestamp 0 and weekdays 0, so only ValueDateTime tells them
                    // apart; code keyed on Timestamp treats them all as one value.
                    lstSETS.Add(new FFEPosTransactionDataViewModel

                    {
                        ValueDateTime = increment,
                        Timestamp = 0,
                        TransactionCount = 0,
                        SalesAmount = 0,
                        AverageAmount = 0,
                        BranchId = 0,
                        BranchCode = "",
                        PatchStatus = "",
                        weekdays = 0,



                    });
                }
            }

            // Sorting by ValueDateTime puts the padded rows among the real buckets in time order.
            lstSETS = lstSETS.OrderBy(o => o.ValueDateTime).ToList();
            return lstSETS;
        }

        /// <summary>
        /// Filters the list already built and returns a new list from ToList. The caller's list is
        /// left as it was, and rows are not regrouped.
        /// </summary>
        public List<FFEPosTransactionDataViewModel> GetWeekEndOrDayData(List<FFEPosTransactionDataViewModel> data,bool isweekdays)
        {
            if (isweekdays)
            {
                data = data.Where(d => d.weekdays != 6 && d.weekdays != 5).ToList();
            }
            else
            {
                data = data.Where(d => d.weekdays == 6 || d.weekdays == 5).ToList();
            }
            return data;
        }

        /// <summary>
        /// Has the same shape as the single-branch hourly overload but spans several branches.
        /// Buckets are keyed by hour and BranchId, so each branch keeps its own row for an hour.
        /// </summary>
        public List<FFEPosTransactionDataViewModel> GetCompanyEPosTransactionData(List<long> branchId, DateTime startDate, DateTime endDate,bool isweekdays)
        {
            List<FFEPosTransactionDataViewModel> hourlyBus = new List<FFEPosTransactionDataViewModel>();
            List<FFEPosTransactionDataViewModel> lstSETS = new List<FFEPosTransactionDataViewModel>();
            // The transaction rows for all listed branches are fetched in one repository call.
            var vm = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchId(branchId, startDate, endDate);
            foreach (var ts in vm)
            {
                var date = Utility.ConvertToDateTime(ts.Timestamp);
                var removeMin = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                var weeks = removeMin.DayOfWeek;
                var timeStampremoveMin = Utility.ConvertToTimestamp(removeMin);
                // A match needs both Timestamp and BranchId, so two branches active in the same
                // hour stay in separate buckets.
                var datevalid = lstSETS.Find(ts2 => ts2.Timestamp == timeStampremoveMin && ts2.BranchId == ts.BranchId);
                if (datevalid != null)
                    {
                        // Only count and sales are added to the existing bucket here; its
                        // AverageAmount stays as copied from the bucket's first record.
                        datevalid.TransactionCount += ts.TransactionCount;
                        datevalid.SalesAmount += ts.SalesAmount;

                    }
                    else
                    {

                        // Writes the hour start back onto the fetched record; the bucket's
                        // ValueDateTime takes the record's own time rather than that hour start.
                        ts.Timestamp = timeStampremoveMin;
                        lstSETS.Add(new FFEPosTransactionDataViewModel()
                        {

                            Timestamp = ts.Timestamp,
                            TransactionCount = ts.TransactionCount,
                            SalesAmount = ts.SalesAmount,
                            ValueDateTime = date,
                            AverageAmount = ts.AverageAmount,
                            BranchCode = ts.BranchCode,
                            BranchId = ts.BranchId,
                            weekdays = Convert.ToInt32(weeks)
                        });
                    }
                
            }
            // Applies the same weekday split as the single-branch overload: true drops Saturday
            // and Sunday buckets, false keeps only them, through hourlyBus.
            if (isweekdays)
            {
                foreach (var tt in lstSETS.ToList())
                {
                    if (tt.weekdays == 6 || tt.weekdays == 0)
                    {
                        lstSETS.Remove(tt);
                    }
                }
            }
            else
            {
                foreach (var tt in lstSETS.ToList())
                {
                    if (tt.weekdays == 6 || tt.weekdays == 0)
                    {
                        hourlyBus.Add(tt);
                        lstSETS.Remove(tt);
                    }
                }
                lstSETS = hourlyBus;
            }
            for (var increment = startDate; increment <= endDate; increment= increment.AddHours(1))
            {
                    // A zero row is added only when no bucket of any branch has a ValueDateTime
                    // equal to increment.
                    var timestampo = lstSETS.Find(v => v.ValueDateTime == increment);
                    if (timestampo == null)
                    {


                        lstSETS.Add(new FFEPosTransactionDataViewModel

                        {
                            ValueDateTime = increment,
                            Timestamp = 0,
                            TransactionCount = 0,
                            SalesAmount = 0,
                            AverageAmount = 0,
                            BranchId = 0,
                            BranchCode = "",
                            PatchStatus = "",
                            weekdays = 0,



                        });
                    }
              }

            // Sorts the real buckets and zero rows together by ValueDateTime before returning.
            lstSETS = lstSETS.OrderBy(o => o.ValueDateTime).ToList();
            return lstSETS;
        }

        /// <summary>
        /// Groups the lite rows by hour start and BranchId in one pass. It sums the three count and
        /// sales pairs and derives each average from its own sums. Example: one group with sales
        /// 300 over 12 transactions gives AverageAmount 25; a pair with 0 transactions gives 0.
        /// </summary>
        public List<FFEPosTransactionDataViewModel> GetEPOSTransactionByBranchIds(List<long> branchId, DateTime startDate, DateTime endDate)
        {
            var vm = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchIdsLite(branchId, startDate, endDate);

            // ConvertToDateTimeInHour supplies the hour start used both as the group key and as
            // ValueDateTime, so padding below can match it.
            var hourly = vm.GroupBy(g => new { DateTime = Utility.ConvertToDateTimeInHour(g.Timestamp), g.BranchId }).Select(s => new FFEPosTransactionDataViewModel
            {
                Timestamp = Utility.ConvertToTimestamp(s.Key.DateTime),
                TransactionCount = s.Sum(x => x.TransactionCount),
                TransactionCount2 = s.Sum(x => x.TransactionCount2),
                TransactionCount3 = s.Sum(x => x.TransactionCount3),
                SalesAmount = s.Sum(x => x.SalesAmount),
                SalesAmount2 = s.Sum(x => x.SalesAmount2),
                SalesAmount3 = s.Sum(x => x.SalesAmount3),
                AverageAmount = AverageAmountOf(s.Sum(x => x.SalesAmount), s.Sum(x => x.TransactionCount)),
                AverageAmount2 = AverageAmountOf(s.Sum(x => x.SalesAmount2), s.Sum(x => x.TransactionCount2)),
                AverageAmount3 = AverageAmountOf(s.Sum(x => x.SalesAmount3), s.Sum(x => x.TransactionCount3)),
                BranchId = s.Key.BranchId,
                weekdays = (int)s.Key.DateTime.DayOfWeek,
                ValueDateTime = s.Key.DateTime
            }).ToList();
            // Padding checks every branch together, so an hour present for any branch gets no zero
            // row. Zero rows are appended after the grouped rows, and the result is not sorted.
            for (var increment = startDate; increment <= endDate; increment = increment.AddHours(1))
            {
                var timestampo = hourly.Find(v => v.ValueDateTime == increment);
                if (timestampo == null)
                {


                    // Unlike the earlier overloads, a zero row's weekdays comes from increment's
                    // own DayOfWeek, so weekday filters can still classify it.
                    hourly.Add(new FFEPosTransactionDataViewModel

                    {
                        ValueDateTime = increment,
                        Timestamp = 0,
                        TransactionCount = 0,
                        SalesAmount = 0,
                        AverageAmount = 0,
                        BranchId = 0,
                        BranchCode = "",
                        PatchStatus = "",
                        weekdays = (int)increment.DayOfWeek,



                    });
                }
            }
            // Grouped rows come first in group order, followed by the zero rows in increasing hour
            // order.
            return hourly;
        }

        /// <summary>
        /// Uses the same hourly grouping, averages and padding as GetEPOSTransactionByBranchIds,
        /// but for a single branch and through the full branch query instead of the lite one.
        /// </summary>
        public List<FFEPosTransactionDataViewModel> GetEPOSTransactionByBranchId(long branchId, DateTime startDate, DateTime endDate)
        {
            var vm = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchId(branchId,startDate, endDate);

            // Grouping by hour and BranchId gives one row per hour for the single branch; the
            // three count and sales pairs are each summed.
            var hourly = vm.GroupBy(g => new { DateTime = Utility.ConvertToDateTimeInHour(g.Timestamp), g.BranchId }).Select(s => new FFEPosTransactionDataViewModel
            {
                Timestamp = Utility.ConvertToTimestamp(s.Key.DateTime),
                TransactionCount = s.Sum(x => x.TransactionCount),
                TransactionCount2 = s.Sum(x => x.TransactionCount2),
                TransactionCount3 = s.Sum(x => x.TransactionCount3),
                SalesAmount = s.Sum(x => x.SalesAmount),
                SalesAmount2 = s.Sum(x => x.SalesAmount2),
                SalesAmount3 = s.Sum(x => x.SalesAmount3),
                AverageAmount = AverageAmountOf(s.Sum(x => x.SalesAmount), s.Sum(x => x.TransactionCount)),
                AverageAmount2 = AverageAmountOf(s.Sum(x => x.SalesAmount2), s.Sum(x => x.TransactionCount2)),
                AverageAmount3 = AverageAmountOf(s.Sum(x => x.SalesAmount3), s.Sum(x => x.TransactionCount3)),
                BranchId = s.Key.BranchId,
                weekdays = (int)s.Key.DateTime.DayOfWeek,
                ValueDateTime = s.Key.DateTime
            }).ToList();
            // Padding steps one hour at a time from startDate to endDate inclusive, with the same
            // hour-boundary rule as the other overloads.
            for (var increment = startDate; increment <= endDate; increment = increment.AddHours(1))
            {
                var timestampo = hourly.Find(v => v.ValueDateTime == increment);
                if (timestampo == null)
                {


                    hourly.Add(new FFEPosTransactionDataViewModel

                    {
                        ValueDateTime = increment,
                        Timestamp = 0,
                        TransactionCount = 0,
                        SalesAmount = 0,
                        AverageAmount = 0,
                        BranchId = 0,
                        BranchCode = "",
                        PatchStatus = "",
                        weekdays = (int)increment.DayOfWeek,



                    });
                }
            }
            return hourly;
        }

        /// <summary>
        /// Unlike the isweekdays overload, rows are not merged here. Each record inside opening
        /// hours becomes its own row, moved to its hour start, so several rows can share an hour
        /// and a branch.
        /// </summary>
        public List<FFEPosTransactionDataViewModel> GetCompanyEPosTransactionData(List<long> branchId, DateTime startDate, DateTime endDate, bool getRegional, List<long> siteInRegionList)
        {
            List<FFEPosTransactionDataViewModel> lstSETS = new List<FFEPosTransactionDataViewModel>();
            // With getRegional true, the region's site list replaces branchId for both the
            // transaction query and the operating-hour lookup.
            if (getRegional)
            {
                branchId = siteInRegionList;
                
            }
            var vm = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchId(branchId, startDate, endDate);
            // Records are first projected to new view models, with ValueDateTime at the exact
            // record time and weekdays taken from it, for the opening-hour check below. The
            // projection is deferred and is run once by the loop.
            var d = vm.Select(s => new FFEPosTransactionDataViewModel
            {
                Timestamp = s.Timestamp,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                BranchCode = s.BranchCode,
                BranchId = s.BranchId,
                ValueDateTime = Utility.ConvertToDateTime(s.Timestamp),
                weekdays = (int)Utility.ConvertToDateTime(s.Timestamp).DayOfWeek

            });
            // Operating hours for every branch in the list come back in one query and are then
            // searched per record.
            var branchHourly = ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchIds(branchId);
            foreach (var ts in d)
            {
                var date = Utility.ConvertToDateTime(ts.Timestamp);
                // Cuts the record's time to its hour start; this becomes both the row's Timestamp
                // key and its ValueDateTime.
                var removeMin = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                var timeStampremoveMin = Utility.ConvertToTimestamp(removeMin);
                var bO = branchHourly.Find(f => f.BranchId == ts.BranchId && f.Day == ts.weekdays);
                // The full time of day is compared, inclusive at both ends. A missing
                // operating-hour row for that branch and weekday leaves bO null, and the record is
                // skipped.
                if (bO != null && ts.ValueDateTime.TimeOfDay >= bO.StartTime.TimeOfDay && ts.ValueDateTime.TimeOfDay <= bO.EndTime.TimeOfDay)
                {
                    if (ts != null)
                    {
                        // The hour start is written onto the projected view model, not onto a
                        // fetched entity, because the projection builds new objects.
                        ts.Timestamp = timeStampremoveMin;
                        lstSETS.Add(new FFEPosTransactionDataViewModel()
                        {

                            Timestamp = ts.Timestamp,
                            TransactionCount = ts.TransactionCount,
                            SalesAmount = ts.SalesAmount,
                            AverageAmount = ts.AverageAmount,
                            BranchCode = ts.BranchCode,
                            BranchId = ts.BranchId,
                            weekdays = (int)removeMin.DayOfWeek,
                            ValueDateTime = removeMin,
                        });
                    }
                    else
                    {

                        ts.Timestamp = timeStampremoveMin;
                        lstSETS.Add(new FFEPosTransactionDataViewModel()
                        {

                            Timestamp = ts.Timestamp,
                            TransactionCount = ts.TransactionCount,
                            SalesAmount = ts.SalesAmount,
                            AverageAmount = ts.AverageAmount,
                            BranchCode = ts.BranchCode,
                            BranchId = ts.BranchId,
                            weekdays = (int)removeMin.DayOfWeek,
                            ValueDateTime = removeMin,

                        });
                    }
                }
            }
            var firstTransaction = lstSETS.Where(w => w.ValueDateTime.Day == 1).Sum(s => s.TransactionCount);
            // Steps hourly from startDate to endDate inclusive; startDate must fall on an hour
            // boundary for matches to occur.
            for (var increment = startDate; increment <= endDate; increment = increment.AddHours(1))
            {
                // Several branches can share an hour. A zero row is added only when none of them
                // has a row whose ValueDateTime equals increment.
                var timestampo = lstSETS.Find(v => v.ValueDateTime == increment);
                if (timestampo == null)
                {


                    lstSETS.Add(new FFEPosTransactionDataViewModel

                    {
                        ValueDateTime = increment,
                        Timestamp = 0,
                        TransactionCount = 0,
                        SalesAmount = 0,
                        AverageAmount = 0,
                        BranchId = 0,
                        BranchCode = "",
                        PatchStatus = "",
                        weekdays = (int)increment.DayOfWeek,
                    });
                }
            }

            // Rows are returned in record order, followed by the padding rows; no sort is applied.
            return lstSETS;
        }

        /// <summary>
        /// Looks up the current company's setting, which is not used, and returns what the overload below returns.
        /// </summary>
        public MonthlyDataViewModel CalculateMonthlyTrend(List<FFEPosTransactionDataViewModel> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse)
        {
            // The company setting is looked up but not used; kept so this form behaves as before.
            var companyID = companyRepository.Get(g => g.CompanyCode == MyHelper.CompanyCode).ID;
            var companySetting = companySettingRepository.Get(w => w.CompanyId == companyID);
            return CalculateMonthlyTrend(data, startDate, firstDayOfWeek, fse, companySetting);
        }

        /// <summary>
        /// Splits data into last calendar year and this calendar year, keyed by startDate's year,
        /// and totals each by month number. A month with no rows gets no entry.
        /// The companySetting argument is accepted but not read, so this form makes no repository calls.
        /// </summary>
        public MonthlyDataViewModel CalculateMonthlyTrend(List<FFEPosTransactionDataViewModel> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting)
        {
            var vm = new MonthlyDataViewModel();
            var thisYearCompanyFinancialWeekStart = new DateTime(startDate.Year, 1, 1);
            var thisYearCompanyFinancialWeekEnd = new DateTime(startDate.Year, 12, 31);
            var lastYearCompanyFinancialWeekStart = new DateTime(startDate.Year - 1, 1, 1);
            var lastYearCompanyFinancialWeekEnd = new DateTime(startDate.Year - 1, 12, 31);
            var thisYear = startDate.Year;
                thisYearCompanyFinancialWeekStart = fse.ThisYear.FinancialStartDate;
                thisYearCompanyFinancialWeekEnd = fse.ThisYear.FinancialEndDate;
                lastYearCompanyFinancialWeekStart = fse.LastYear.FinancialStartDate;
                lastYearCompanyFinancialWeekEnd = fse.LastYear.FinancialEndDate;

            // Both windows are whole calendar years taken from startDate's year; the financial
            // dates read from fse above do not move them.
            int cureYr = startDate.Year;
            int lastYr = startDate.AddYears(-1).Year;

            #region

            long thisYeaStartTimestamp = Utility.ConvertToTimestamp(new DateTime(cureYr, 1, 1));
            // The end bound is midnight at the start of 1 January of the next year and is
            // exclusive, so all of 31 December is kept.
            long thisYearEndTimestamp = Utility.ConvertToTimestamp(new DateTime(cureYr + 1, 1, 1));

            long LastYearStartTimestamp = Utility.ConvertToTimestamp(new DateTime(lastYr, 1, 1));
            long LastYearEndTimestamp = Utility.ConvertToTimestamp(new DateTime(lastYr + 1, 1, 1));

            // Last year's slice spans the previous calendar year. Its start is inclusive and its
            // end, the midnight that opens startDate's year, is exclusive.
            var d1 = data.Where(d => d.Timestamp >= LastYearStartTimestamp && d.Timestamp < LastYearEndTimestamp);
            // Here d2 has only a lower bound; the upper bound for this year is applied inside g2.
            var d2 = data.Where(d => d.Timestamp >= thisYeaStartTimestamp);

            // Grouping by month number is unambiguous because d1 covers a single calendar year.
            // For example, rows from month 3 fall into one group.
            var g1 = d1.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Month);

            // Rows after this year's end are dropped here. The month groups are then ordered by
            // their last row's Timestamp, which the final OrderBy on Timestamp overrides anyway.
            var g2 = d2.Where(w => w.Timestamp < thisYearEndTimestamp)
                .GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Month)
                .OrderBy(o => o.LastOrDefault().Timestamp);

            // Each month entry takes Timestamp and Date from its first row, not from the start of
            // the month. A month whose first row is on the 5th therefore shows the 5th. Example:
            // 1,200 sales over 48 transactions gives an average of 25.
            vm.LastYear = g1.Select(d => new MonthlyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp),
                Month = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).OrderBy(o => o.Timestamp).ToList();

            // The Month label here comes from the last row, while Timestamp and Date come from the
            // first. Both rows lie in the same month of one year, so the label agrees with the
            // date.
            vm.ThisYear = g2.Select(d => new MonthlyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp),
                Month = Utility.ConvertToDateTime(d.LastOrDefault().Timestamp).ToString("MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).OrderBy(o => o.Timestamp).ToList();
            #endregion

            return vm;
        }

        /// <summary>
        /// Looks up the current company's setting, which is not used, and returns what the overload below returns.
        /// </summary>
        public WeeklyDataViewModel CalculateWeeklyTrend(List<FFEPosTransactionDataViewModel> data,
            DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse)
        {
            // The company setting is looked up but not used; kept so this form behaves as before.
            var companyID = companyRepository.Get(g => g.CompanyCode == MyHelper.CompanyCode).ID;
            var companySetting = companySettingRepository.Get(w => w.CompanyId == companyID);
            return CalculateWeeklyTrend(data, startDate, firstDayOfWeek, fse, companySetting);
        }

        /// <summary>
        /// Totals data per financial week for this and last financial year as given by fse. Week
        /// groups keep source order and are not sorted.
        /// companySetting is accepted but not read, so this form makes no repository calls.
        /// </summary>
        public WeeklyDataViewModel CalculateWeeklyTrend(List<FFEPosTransactionDataViewModel> data,
            DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting)
        {
            WeeklyDataViewModel vm = new WeeklyDataViewModel();
            System.Globalization.Calendar calendar = System.Globalization.CultureInfo.CurrentCulture.Calendar;

            var thisYearCompanyFinancialWeekStart = new DateTime(startDate.Year, 1, 1);
            var thisYearCompanyFinancialWeekEnd = new DateTime(startDate.Year, 12, 31);
            var lastYearCompanyFinancialWeekStart = new DateTime(startDate.Year - 1, 1, 1);
            var lastYearCompanyFinancialWeekEnd = new DateTime(startDate.Year - 1, 12, 31);
            var thisYear = startDate.Year;

                thisYearCompanyFinancialWeekStart = fse.ThisYear.FinancialStartDate;
                thisYearCompanyFinancialWeekEnd = fse.ThisYear.FinancialEndDate;
                lastYearCompanyFinancialWeekStart = fse.LastYear.FinancialStartDate;
                lastYearCompanyFinancialWeekEnd = fse.LastYear.FinancialEndDate;

            #region
            // Last year's slice runs from last year's financial start up to this year's financial
            // start, start inclusive and end exclusive. This year's slice has no upper bound until
            // the next step.
            var LastYearTimestamp = Utility.ConvertToTimestamp(lastYearCompanyFinancialWeekStart);
            var thisYearTimestamp = Utility.ConvertToTimestamp(thisYearCompanyFinancialWeekStart);
            var d1 = data.Where(d => d.Timestamp >= LastYearTimestamp && d.Timestamp < thisYearTimestamp);
            var d2 = data.Where(d => d.Timestamp >= thisYearTimestamp);

            // Each slice is trimmed to its own financial year, with the end date kept whole by
            // comparing against the following midnight. It is then grouped by the week number that
            // Utility.GetWeekCount returns from that year's start month, start day and
            // firstDayOfWeek.
            var Lastweekgroup = d1.Where(w => w.Timestamp >= Utility.ConvertToTimestamp(lastYearCompanyFinancialWeekStart) && w.Timestamp < Utility.ConvertToTimestamp(lastYearCompanyFinancialWeekEnd.AddDays(1))).GroupBy(d => Utility.GetWeekCount(Utility.ConvertToDateTime(d.Timestamp), lastYearCompanyFinancialWeekStart.Month, lastYearCompanyFinancialWeekStart.Day, firstDayOfWeek));

            var g2 = d2.Where(w => w.Timestamp >= Utility.ConvertToTimestamp(thisYearCompanyFinancialWeekStart) && w.Timestamp < Utility.ConvertToTimestamp(thisYearCompanyFinancialWeekEnd.AddDays(1))).GroupBy(d => Utility.GetWeekCount(Utility.ConvertToDateTime(d.Timestamp), thisYearCompanyFinancialWeekStart.Month, thisYearCompanyFinancialWeekStart.Day, firstDayOfWeek));

            // Week and Date come from each group's first row; the sums and AverageAmountOf supply
            // the totals.
            vm.LastYear = Lastweekgroup.Select(d => new WeeklyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp),
                Week = Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp), lastYearCompanyFinancialWeekStart.Month, lastYearCompanyFinancialWeekStart.Day, firstDayOfWeek),
                WeekString = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).Year + " " + Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp), thisYearCompanyFinancialWeekStart.Month, thisYearCompanyFinancialWeekStart.Day, firstDayOfWeek),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            // This year's weeks are numbered from this year's financial start; the entries keep
            // group order and are not sorted.
            vm.ThisYear = g2.Select(d => new WeeklyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp),
                Week = Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp), thisYearCompanyFinancialWeekStart.Month, thisYearCompanyFinancialWeekStart.Day, firstDayOfWeek),
                WeekString = Utility.ConvertToDateTime(d.LastOrDefault().Timestamp).Year + " " + Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp), thisYearCompanyFinancialWeekStart.Month, thisYearCompanyFinancialWeekStart.Day, firstDayOfWeek),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();
            #endregion

            return vm;
        }

        /// <summary>
        /// Sums rows per calendar day over a window of 21 days on either side of endDate for this
        /// year, and over the same window one year earlier, for comparison.
        /// </summary>
        public DailyDataViewModel CalculateDailyTrend(List<FFEPosTransactionDataViewModel> data, DateTime endDate)
        {
            DailyDataViewModel vm = new DailyDataViewModel();

            // AddYears(-1) keeps the month and day. On a leap day it moves to the 28th, so the
            // last-year window can shift by a day.
            var lastYearEndDate = endDate.AddYears(-1);
            // Example: with endDate at midnight, each window starts 21 days before it and stops
            // just before midnight 21 days after it, so endDate's own day is inside the window.
            var lastYearLast21DaysTimestamp = Utility.ConvertToTimestamp(lastYearEndDate.AddDays(-21));
            var lastYearNext21DaysTimestamp = Utility.ConvertToTimestamp(lastYearEndDate.AddDays(21));

            var thisYearLast21DaysTimestamp = Utility.ConvertToTimestamp(endDate.AddDays(-21));
            var thisYearNext21DaysTimestamp = Utility.ConvertToTimestamp(endDate.AddDays(21));

            // The lower bound is inclusive and the upper bound is exclusive in both slices.
            var d1 = data.Where(d => d.Timestamp >= lastYearLast21DaysTimestamp && d.Timestamp < lastYearNext21DaysTimestamp);
            var d2 = data.Where(d => d.Timestamp >= thisYearLast21DaysTimestamp && d.Timestamp < thisYearNext21DaysTimestamp);

            // Grouping is by calendar date, so each day in the 42-day window gets its own entry.
            var g1 = d1.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);
            var g2 = d2.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);

            // Day entries keep the order in which each date was first seen in data; nothing here
            // sorts them.
            vm.LastYear = g1.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            vm.ThisYear = g2.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            return vm;
        }

        /// <summary>
        /// Parses the JSON text with Newtonsoft.Json, then adds a display string in yyyy-MMM-dd
        /// HH:mm form. For example, 14:05 on the 3rd of a month shows the day as 03 and the time as
        /// 14:05.
        /// </summary>
        public SalesConversionAggregationStatus ParseSalesConversionAggregationStatus(
            string rawSalesConversionAggregationStatus)
        {
            SalesConversionAggregationStatus saScO = new SalesConversionAggregationStatus();
            // Any exception, whether from the JSON or from formatting, is caught. The method then
            // returns saScO as it stands at that point, which is the fresh default object if
            // deserializing threw.
            try
            {
                saScO = Newtonsoft.Json.JsonConvert
                    .DeserializeObject<SalesConversionAggregationStatus>(rawSalesConversionAggregationStatus);
                saScO.dateTimeString =
                    saScO.dateTime.ToString("yyyy-MMM-dd HH:mm");
                bool workDone = true;
                return saScO;
            }
            catch (Exception e)
            {
                bool workDone = false;
                string errorMessage = e.Message + " | " + e.StackTrace;
                return saScO;
            }

        }

        /// <summary>
        /// Totals this year's rows per day for the month that ends with endDate; LastYear is not
        /// set here.
        /// </summary>
        public DailyDataViewModel CalculateOverviewDailyTrend(List<FFEPosTransactionDataViewModel> data, DateTime endDate)
        {
            DailyDataViewModel vm = new DailyDataViewModel();

            // The window runs from the day after the same day one month earlier up to the end of
            // endDate. With endDate on the 15th, it covers the 16th of the previous month through
            // the 15th.
            var d2 = data.Where(d => d.Timestamp >= Utility.ConvertToTimestamp(endDate.AddMonths(-1).AddDays(1)) && d.Timestamp < Utility.ConvertToTimestamp(endDate.AddDays(1)));

            // Grouping by day-of-month number is enough, because the window never holds the same
            // day number twice.
            var g2 = d2.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Day);

            vm.ThisYear = g2.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            return vm;
        }
        /// <summary>
        /// Works like CalculateDailyTrend, but the window ends with endDate's day instead of
        /// reaching 21 days past it.
        /// </summary>
        public DailyDataViewModel newCalculateDailyTrend(List<FFEPosTransactionDataViewModel> data, DateTime endDate)
        {
            DailyDataViewModel vm = new DailyDataViewModel();

            var lastYearEndDate = endDate.AddYears(-1);
            // The window covers the 30 days before endDate plus endDate itself, 31 days in all.
            // The same span applies to last year. Grouping is by calendar date, so each day gets
            // its own entry.
            var lastYearLast21DaysTimestamp = Utility.ConvertToTimestamp(lastYearEndDate.AddDays(-30));
            var lastYearNext21DaysTimestamp = Utility.ConvertToTimestamp(lastYearEndDate.AddDays(+1));

            var thisYearLast21DaysTimestamp = Utility.ConvertToTimestamp(endDate.AddDays(-30));
            var thisYearNext21DaysTimestamp = Utility.ConvertToTimestamp(endDate.AddDays(1));

            var d1 = data.Where(d => d.Timestamp >= lastYearLast21DaysTimestamp && d.Timestamp < lastYearNext21DaysTimestamp);
            var d2 = data.Where(d => d.Timestamp >= thisYearLast21DaysTimestamp && d.Timestamp < thisYearNext21DaysTimestamp);

            var g1 = d1.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);
            var g2 = d2.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);

            // Entries follow first-seen order in both lists and are not sorted.
            vm.LastYear = g1.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            vm.ThisYear = g2.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            return vm;
        }

        /// <summary>
        /// Totals one arbitrary span per day with no last-year comparison; only ThisYear is filled.
        /// </summary>
        public DailyDataViewModel CalculateDynamicDaysTrend(List<FFEPosTransactionDataViewModel> data,DateTime SD, DateTime ED)
        {
            DailyDataViewModel vm = new DailyDataViewModel();
            var start = Utility.ConvertToTimestamp(SD);
            var end= Utility.ConvertToTimestamp(ED);
            // Both ends are inclusive and taken at the exact times given. Grouping is by calendar
            // date, so each day gets its own entry.
            var d1 = data.Where(d => d.Timestamp >=start && d.Timestamp <= end);


            var g1 = d1.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);


            vm.ThisYear = g1.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            return vm;
        }

        /// <summary>
        /// Totals the current month up to, but not including, today.
        /// </summary>
        public DailyDataViewModel CalculateMTDTrend(List<FFEPosTransactionDataViewModel> data)
        {
            DailyDataViewModel vm = new DailyDataViewModel();

            // DateTime.Today is midnight, so the exclusive upper bound leaves out all of today's
            // rows. On the first of a month the window is empty and ThisYear is an empty list.
            var today = DateTime.Today;
            var MTDfirstDay = new DateTime(today.Year, today.Month, 1);
            var TodayTimestamp = Utility.ConvertToTimestamp(today);
            var ThisMonthFirstDayTimestamp = Utility.ConvertToTimestamp(MTDfirstDay);

            var d2 = data.Where(d => d.Timestamp >= ThisMonthFirstDayTimestamp && d.Timestamp < TodayTimestamp);

            // Grouping by day number is safe because the window stays inside a single month.
            var g1 = d2.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Day);

            vm.ThisYear = g1.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            return vm;
        }

        /// <summary>
        /// Totals the current year from its first day up to, but not including, today. On the first
        /// day of the year the window is empty.
        /// </summary>
        public DailyDataViewModel CalculateYTDTrend(List<FFEPosTransactionDataViewModel> data)
        {
            DailyDataViewModel vm = new DailyDataViewModel();

            var today = DateTime.Today;
            var MTDfirstDay = new DateTime(today.Year, 1, 1);
            var TodayTimestamp = Utility.ConvertToTimestamp(today);
            var ThisMonthFirstDayTimestamp = Utility.ConvertToTimestamp(MTDfirstDay);

            // The upper bound is today's midnight and is exclusive, so today's rows are left out.
            var d2 = data.Where(d => d.Timestamp >= ThisMonthFirstDayTimestamp && d.Timestamp < TodayTimestamp);

            // Grouping is by calendar date, so each day of the year gets its own entry.
            var g1 = d2.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);

            vm.ThisYear = g1.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            return vm;
        }

        /// <summary>
        /// Groups are not sorted; they follow the order in which each Timestamp first appears. Only
        /// TransactionCount is summed.
        /// </summary>
        public HourlyDataViewModel GroupHourlyData(List<FFEPosTransactionDataViewModel> data)
        {
            HourlyDataViewModel vm = new HourlyDataViewModel();
            // Groups by the raw Timestamp. Padded zero rows all carry Timestamp 0 and so collapse
            // into one group. The label is formatted from ValueDateTime.
            var hData = data.GroupBy(d => d.Timestamp);
            // The label format H:00 (ddd) renders hour 9 on a Monday as 9:00 (Mon) in an English
            // culture.
            vm.ThisYear = hData.Select(d => new HourlyData
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                Timestamp = d.FirstOrDefault().Timestamp,
                TransactionCount = d.Sum(v => v.TransactionCount),
                Date = d.FirstOrDefault().ValueDateTime
            }).ToList();

            return vm;

        }

        /// <summary>
        /// Groups rows that share an exact ValueDateTime and sorts them by it. No weekday filter is
        /// applied here, so for the same input it returns the same result as
        /// GroupHourlyDatabyWeekdays.
        /// </summary>
        public HourlyDataViewModel GroupHourlyDatabyWeekends(List<FFEPosTransactionDataViewModel> data)
        {
            HourlyDataViewModel vm = new HourlyDataViewModel();
            var hData = data.GroupBy(d => d.ValueDateTime);
            vm.ThisYear = hData.Select(d => new HourlyData
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                Timestamp = d.FirstOrDefault().Timestamp,
                TransactionCount = d.Sum(v => v.TransactionCount),
                Date = d.FirstOrDefault().ValueDateTime
            }).OrderBy(o=>o.Date).ToList();

            return vm;

        }

        /// <summary>
        /// Uses the same grouping and sort as GroupHourlyDatabyWeekends; any weekday selection has
        /// to be present in the input list.
        /// </summary>
        public HourlyDataViewModel GroupHourlyDatabyWeekdays(List<FFEPosTransactionDataViewModel> data)
        {
            HourlyDataViewModel vm = new HourlyDataViewModel();
            var hData = data.GroupBy(d => d.ValueDateTime);
            vm.ThisYear = hData.Select(d => new HourlyData
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                Timestamp = d.FirstOrDefault().Timestamp,
                TransactionCount = d.Sum(v => v.TransactionCount),
                Date = d.FirstOrDefault().ValueDateTime
            }).OrderBy(o=>o.Date).ToList();

            return vm;

        }


        /// <summary>
        /// Builds two seven-day windows, each running from its start inclusive to seven days later
        /// exclusive, and sums each per calendar day. If the two starts are less than seven days
        /// apart, the windows overlap and a row counts in both.
        /// </summary>
        public LastWeekAndThisWeekDailyDataViewModel CompareLastWeekAndThisWeekTrend(List<FFEPosTransactionDataViewModel> data, DateTime lastWeekStart, DateTime thisWeekStart)
        {
            LastWeekAndThisWeekDailyDataViewModel vm = new LastWeekAndThisWeekDailyDataViewModel();

            var lastWeekStartTimeStamp = Utility.ConvertToTimestamp(lastWeekStart);
            var lastWeekEndTimeStamp = Utility.ConvertToTimestamp(lastWeekStart.AddDays(7));
            var thisWeekStartTimeStamp = Utility.ConvertToTimestamp(thisWeekStart);
            var thisWeekEndTimeStamp = Utility.ConvertToTimestamp(thisWeekStart.AddDays(7));

            var d1 = data.Where(d => d.Timestamp >= lastWeekStartTimeStamp && d.Timestamp < lastWeekEndTimeStamp);
            var d2 = data.Where(d => d.Timestamp >= thisWeekStartTimeStamp && d.Timestamp < thisWeekEndTimeStamp);

            var g1 = d1.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);
            var g2 = d2.GroupBy(d => Utility.ConvertToDateTime(d.Timestamp).Date);

            vm.LastWeek = g1.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            vm.ThisWeek = g2.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount),
                AverageAmount = AverageAmountOf(d.Sum(v => v.SalesAmount), d.Sum(v => v.TransactionCount))
            }).ToList();

            return vm;
        }

        /// <summary>
        /// Compares the two weeks before thisFirstDay per branch. It builds daily totals and weekly
        /// totals for each week, with the week numbers taken from the financial years in fse.
        /// </summary>
        public LastTwoWeeksDailySalesConversionData SalesConversionWeekly(List<FFEPosTransactionDataViewModel> data, List<long> branchId, DateTime thisFirstDay, DayOfWeek firstDayOfWeek, FinancialYearVM fse)
        {
            LastTwoWeeksDailySalesConversionData vm = new LastTwoWeeksDailySalesConversionData();

            // There are three cut points, at 14, 7 and 0 days before thisFirstDay. d1 covers the 7
            // days just before thisFirstDay and d2 the 7 days before that, so thisFirstDay itself
            // falls in neither.
            var lastTwoWeekFirstDay = Utility.ConvertToTimestamp(thisFirstDay.AddDays(-14));
            var lastWeekFirstDay = Utility.ConvertToTimestamp(thisFirstDay.AddDays(-7));
            var thisWeekFirstDay = Utility.ConvertToTimestamp(thisFirstDay);

            var d1 = data.Where(d => d.Timestamp >= lastWeekFirstDay && d.Timestamp < thisWeekFirstDay);
            var d2 = data.Where(d => d.Timestamp >= lastTwoWeekFirstDay && d.Timestamp < lastWeekFirstDay);

            // Daily groups are keyed by branch and calendar date, so each branch gets its own row
            // per day.
            var g1 = d1.GroupBy(d => new { d.BranchId, Date = Utility.ConvertToDateTime(d.Timestamp).Date });
            var g2 = d2.GroupBy(d => new { d.BranchId, Date = Utility.ConvertToDateTime(d.Timestamp).Date });

            var thisYearCompanyFinancialWeekStart = new DateTime(thisFirstDay.Year, 1, 1);
            var thisYearCompanyFinancialWeekEnd = new DateTime(thisFirstDay.Year, 12, 31);
            var lastYearCompanyFinancialWeekStart = new DateTime(thisFirstDay.Year - 1, 1, 1);
            var lastYearCompanyFinancialWeekEnd = new DateTime(thisFirstDay.Year - 1, 12, 31);
            var thisYear = thisFirstDay.Year;
            
                thisYearCompanyFinancialWeekStart = fse.ThisYear.FinancialStartDate;
                thisYearCompanyFinancialWeekEnd = fse.ThisYear.FinancialEndDate;
                lastYearCompanyFinancialWeekStart = fse.LastYear.FinancialStartDate;
                lastYearCompanyFinancialWeekEnd = fse.LastYear.FinancialEndDate;
            
            // Week numbers for the recent week, d1, count from this financial year's start month
            // and day.
            var thisWeekData = d1.GroupBy(d => new { d.BranchId, week = Utility.GetWeekCount(Utility.ConvertToDateTime(d.Timestamp), thisYearCompanyFinancialWeekStart.Month, thisYearCompanyFinancialWeekStart.Day, firstDayOfWeek) });
            var lastYearCompanyFinancialWeekStartMonth = 0;
            var lastYearCompanyFinancialWeekStartDay = 0;
            // This is the week number of the day 7 days before thisFirstDay, which is the first
            // day of d1.
            var lastWeekGroupInWeekRange = Utility.GetWeekCount(thisFirstDay.AddDays(-7), thisYearCompanyFinancialWeekStart.Month, thisYearCompanyFinancialWeekStart.Day,
                firstDayOfWeek);
            // When that day is in week 1, lastWeekGroupInWeekRange - 1 is 0 and the older week,
            // d2, is numbered from last year's financial start month and day. Otherwise d2 is
            // numbered from this year's.
            if (lastWeekGroupInWeekRange - 1 == 0)
            {
                lastYearCompanyFinancialWeekStartMonth = lastYearCompanyFinancialWeekStart.Month;
                lastYearCompanyFinancialWeekStartDay = lastYearCompanyFinancialWeekStart.Day;
            }
            else
            {
                lastYearCompanyFinancialWeekStartMonth = thisYearCompanyFinancialWeekStart.Month;
                lastYearCompanyFinancialWeekStartDay = thisYearCompanyFinancialWeekStart.Day;
            }

            var lastWeekData = d2.GroupBy(d => new { d.BranchId, week = Utility.GetWeekCount(Utility.ConvertToDateTime(d.Timestamp), lastYearCompanyFinancialWeekStartMonth, lastYearCompanyFinancialWeekStartDay, firstDayOfWeek) });

            // ThisWeek and LastWeek hold one entry per branch and week number, with counts and
            // sales but no averages. BranchCode and Date come from each group's first row.
            vm.ThisWeek = thisWeekData.Select(d => new WeeklyData
            {
                BranchCode = d.FirstOrDefault().BranchCode,
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp),
                Week = Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp), thisYearCompanyFinancialWeekStart.Month, thisYearCompanyFinancialWeekStart.Day, firstDayOfWeek),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount)
            }).ToList();

            vm.LastWeek = lastWeekData.Select(d => new WeeklyData
            {
                BranchCode = d.FirstOrDefault().BranchCode,
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp),
                Week = Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp), lastYearCompanyFinancialWeekStartMonth, lastYearCompanyFinancialWeekStartDay, firstDayOfWeek),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount)
            }).ToList();

            vm.LastWeekDaily = g2.Select(d => new DailyData
            {
                BranchCode = d.FirstOrDefault().BranchCode,
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
            }).ToList();

            vm.ThisWeekDaily = g1.Select(d => new DailyData
            {
                BranchCode = d.FirstOrDefault().BranchCode,
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Timestamp,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Timestamp).ToString("dd MMM"),
                TransactionCount = d.Sum(v => v.TransactionCount),
                SalesAmount = d.Sum(v => v.SalesAmount)
            }).ToList();

            return vm;
        }

        /// <summary>
        /// Chooses branches according to MyHelper.Role, fetches their sales rows for the date range
        /// and returns one summary row per transaction row, labelled with the branch name and
        /// company.
        /// </summary>
        public List<SummaryDailyVM> GetCompanySalesConversionSummaryDaily (string companyCode, DateTime startDate, DateTime endDate,bool getRegional,List<long> siteInRegionList)
        {
            List<long> branchIds = new List<long>();
            List<long> BranchIDs = new List<long>();
            List<FFCamera> cameras = new List<FFCamera>();
            List<FFBranch> branches = new List<FFBranch>();
            // The company is looked up from MyHelper.CompanyCode, the code of the current context.
            var company = companyRepository.Get(w => w.CompanyCode == MyHelper.CompanyCode);
            // Each role case fills branchIds with camera ids and BranchIDs with branch ids, along
            // with the camera and branch entities. Only BranchIDs and branches shape the result.
            if (MyHelper.Role == "superadmin")
            {
                // superadmin takes cameras whose CompanyCode is not "New" and whose BranchId is
                // positive, and takes every branch regardless of company.
                cameras = ffCameraRepository.GetMany(w => w.CompanyCode != "New" && w.BranchId > 0).ToList();
                branches = ffBranchRepository.GetAll().ToList();
                branchIds = cameras.Select(c => c.ID).ToList();
                BranchIDs = branches.Select(b => b.ID).ToList();
            }
            else if (MyHelper.Role == "reseller")
            {
                // A reseller with getRegional uses the given region list for branches; otherwise
                // it uses all branches of the company.
                if (getRegional)
                {
                    cameras = ffCameraRepository.GetMany(w => w.ResellerCompanyCode == company.CompanyCode).ToList();
                    branchIds = cameras.Select(c => c.ID).ToList();
                    branches = ffBranchRepository.GetMany(w => siteInRegionList.Contains(w.ID)).ToList();
                    BranchIDs = siteInRegionList;
                }
                else
                {
                    cameras = ffCameraRepository.GetMany(w => w.ResellerCompanyCode == company.CompanyCode).ToList();
                    branchIds = cameras.Select(c => c.ID).ToList();
                    branches = ffBranchRepository.GetMany(w => w.CompanyId == company.ID).ToList();
                    BranchIDs = branches.Select(b => b.ID).ToList();
                }
            }

           else if (MyHelper.Role == "demo")
            {
                // These fixed ids are matched against camera ID to find the branches those cameras
                // belong to.
                branchIds.Add(2);
                branchIds.Add(11);
                branchIds.Add(12);
                branchIds.Add(16);
                branchIds.Add(18);
                branchIds.Add(23);
                branchIds.Add(26);
                branchIds.Add(27);
                branchIds.Add(29);
                branchIds.Add(30);
                branchIds.Add(609);
                branchIds.Add(662);
                branchIds.Add(663);
                branchIds.Add(664);
                var demoBranchIds = ffCameraRepository.GetMany(w => branchIds.Contains(w.ID)).Select(c => c.BranchId).ToList();
                branches = ffBranchRepository.GetMany(w => demoBranchIds.Contains(w.ID)).ToList();
                BranchIDs = branches.Select(b => b.ID).ToList();
            }
            else if (MyHelper.Role == "user")           
            {
                // A user's branches come from that user's access rows; the cameras of each granted
                // branch are gathered one query at a time.
                var userDetail = userRepository.Get(w => w.UserName == MyHelper.UserName);
             var users= userAccessRepository.GetMany(w => w.UserId == userDetail.ID).ToList();
                cameras = new List<FFCamera>();
                foreach (var user in users)
                {
                    var camera = ffCameraRepository.GetMany(w => w.BranchId == user.BranchId);
                    foreach (var cam in camera)
                    {
                        cameras.Add(cam);
                        branchIds.Add(cam.ID);
                    }
                }
                // A branch granted twice appears twice in BranchIDs. The branches list is filtered
                // with Contains, so that branch appears in it only once.
                BranchIDs = users.Select(u => u.BranchId).ToList();
                branches = ffBranchRepository.GetMany(w => BranchIDs.Contains(w.ID)).ToList();
            }
            else
            {
                // Any other role uses either the region list or all of the company's branches.
                if (getRegional)
                {
                    var existingBranch = siteInRegionList;
                    cameras = ffCameraRepository.GetMany(w => existingBranch.Contains(w.BranchId)).ToList();
                    branchIds = cameras.Select(c => c.ID).ToList();
                    foreach (var site in siteInRegionList)
                    {
                        // Each site id is fetched separately. A repeated id adds its branch twice,
                        // and the join below then emits that branch's rows twice.
                        var branch = ffBranchRepository.Get(w => w.ID == site);
                        branches.Add(branch);
                    }
                    BranchIDs = siteInRegionList;
                }
                else
                {
                    var existingBranch = ffBranchRepository.GetMany(w => w.CompanyId == company.ID).Select(b => b.ID).ToList();
                    cameras = ffCameraRepository.GetMany(w => existingBranch.Contains(w.BranchId)).ToList();
                    branchIds = cameras.Select(c => c.ID).ToList();

                    branches = ffBranchRepository.GetMany(w => w.CompanyId == company.ID).ToList();
                    BranchIDs = branches.Select(b => b.ID).ToList();
                }
            }

            // Both bounds are cut to midnight of their dates, so any time of day on startDate or
            // endDate is dropped before the query.
            var startTimestamp = Utility.ConvertToTimestamp(startDate.Date);
            var endTimestamp = Utility.ConvertToTimestamp(endDate.Date);

            // The query is filtered by BranchIDs, which holds branch ids. branchIds holds camera
            // ids and is not passed on.
            var data = ffEposTransactionDataRepository.GetCompanySalesData(BranchIDs, startTimestamp, endTimestamp);
            List<SummaryDailyVM> sdvm = new List<SummaryDailyVM>();

            // Each transaction row is paired with its branch by BranchId, so a row whose branch is
            // not in the branches list is left out of the summary. For the superadmin role,
            // branches is every branch.
            foreach (var item in data.Join(branches, c => c.BranchId, b => b.ID, (c, b) => new { c, b }))
            {
                // Date carries the raw Timestamp number of the row rather than a formatted date.
                var temp = new SummaryDailyVM();
                temp.BranchId = item.c.BranchId;
                temp.BranchName = item.b.BranchName;
                temp.CompanyId = item.b.CompanyId;
                temp.Date = item.c.Timestamp;
                temp.TransactionCount = item.c.TransactionCount;
                temp.AverageAmount = item.c.AverageAmount;
                temp.SalesAmount = item.c.SalesAmount;
                sdvm.Add(temp);

            }


            return sdvm;

        }
        /// <summary>
        /// Runs the caller's filter through the repository and calls ToList, so the query executes
        /// before this method returns.
        /// </summary>
        public List<FFEPosTransactionData> GetMany(System.Linq.Expressions.Expression<Func<FFEPosTransactionData, bool>> where)
        {
            return ffEposTransactionDataRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// Average sale per transaction: salesAmount divided by transactionCount, or 0 when there
        /// are no transactions.
        /// </summary>
        private static double AverageAmountOf(double salesAmount, int transactionCount)
        {
            // Example: sales of 250 over 10 transactions give 25, and 0 transactions give 0
            // whatever the sales, which avoids dividing by zero.
            return transactionCount == 0 ? 0 : salesAmount / transactionCount;
        }
    }
}
