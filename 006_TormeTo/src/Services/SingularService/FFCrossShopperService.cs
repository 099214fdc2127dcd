/*
 * Builds and reads per-branch cross-shopping statistics: the share of a branch's customer device
 * MACs that were also seen at other branches of the same company. InsertWeeklyCrossShopperReport
 * reads daily summary rows through the summary repository, writes one cross-shopper row per day
 * and commits once at the end. The Get methods query those stored rows by branch and date range.
 * They return either a percentage per group (per day or per week), or, for several branches,
 * per-week lists of daily percentages with missing days filled in. Both repositories and the unit
 * of work are injected and shared by all methods.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace TormeTo.Services.SingularService
{
    public class FFCrossShopperService : IFFCrossShopperService
    {
        private readonly IFFCrossShopperRepository ffCrossShopperRepository;
        private readonly IFFReportSummaryDailyRepository ffReportSummaryDailyRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFCrossShopperService(IFFCrossShopperRepository ffCrossShopperRepository,IFFReportSummaryDailyRepository ffReportSummaryDailyRepository, IUnitOfWork unitOfWork)
        {
            this.ffCrossShopperRepository = ffCrossShopperRepository;
            this.ffReportSummaryDailyRepository = ffReportSummaryDailyRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Groups the branch's rows by exact ValueDateTime, so rows with the same date but a
        /// different time form separate entries. The week field is copied from the group's first
        /// row.
        /// </summary>
        public List<FFCrossShopperVM> GetCrossShoppingDailyData(long branchId, DateTime startDate, DateTime endDate)
        {
            List<FFCrossShopperVM> proInfo = new List<FFCrossShopperVM>();
            var data = ffCrossShopperRepository.GetMany(c => c.BranchId == branchId && c.ValueDateTime >= startDate && c.ValueDateTime <= endDate );
            var resultSet = data.GroupBy(g => g.ValueDateTime);
            foreach (var res in resultSet)
            {
                FFCrossShopperVM model = new FFCrossShopperVM();
                model.week = res.First().Week;
                // Cross-shopping percentage, truncated by the int cast: TotalCrossShop 2 and
                // NoCrossShop 5 give 200/7 = 28.57, stored as 28. A group whose two sums are zero
                // gets 0 instead of dividing by zero.
                model.moreThanTwoStores = (res.Sum(r => r.TotalCrossShop) + res.Sum(r => r.NoCrossShop)) > 0 ? (int)(res.Sum(r => r.TotalCrossShop) * 100.0 / (res.Sum(r => r.TotalCrossShop) + res.Sum(r => r.NoCrossShop))) : 0;

                model.totalCount = res.Sum(r => r.TotalValueIn);
                proInfo.Add(model);
            }
            return proInfo;
        }

        /// <summary>
        /// Same calculation as GetCrossShoppingDailyData, but it groups on the stored Week value,
        /// so the sums cover every row in that week within the range.
        /// </summary>
        public List<FFCrossShopperVM> GetCrossShoppingData(long branchId, DateTime startDate, DateTime endDate)
        {
            List<FFCrossShopperVM> proInfo = new List<FFCrossShopperVM>();
            var data = ffCrossShopperRepository.GetMany(c => c.BranchId == branchId && c.ValueDateTime >= startDate && c.ValueDateTime <= endDate);
            var resultSet = data.GroupBy(g => g.Week);
            foreach(var res in resultSet)
            {
                FFCrossShopperVM model = new FFCrossShopperVM();
                model.week = res.First().Week;
                model.moreThanTwoStores = (res.Sum(r =>r.TotalCrossShop) + res.Sum(r =>r.NoCrossShop)) > 0 ? (int)(res.Sum(r =>r.TotalCrossShop) *100.0 /(res.Sum(r =>r.TotalCrossShop) + res.Sum(r =>r.NoCrossShop))) : 0;
                
                model.totalCount = res.Sum(r =>r.TotalValueIn);
                proInfo.Add(model);
            }
            return proInfo;
        }
        /// <summary>
        /// Returns one entry per branch that has at least one row in the range. Each entry holds
        /// one list of daily percentages per week number. Branches with no rows at all do not
        /// appear in the result.
        /// </summary>
        public List<OverallComparisonViewModelCombine> GetCrossShoppingData2(List<long> branchId, DateTime startDate, DateTime endDate )
        {
            // Like the other queries, endDate itself is included here, matching the gap filling
            // below that runs through endDate inclusive.
            var data = ffCrossShopperRepository.GetMany(r => 
                                                    branchId.Contains(r.BranchId)
                                                    && r.ValueDateTime >= startDate
                                                    && r.ValueDateTime <= endDate).ToList();

            var valueList = new List<OverallComparisonViewModel>();

            foreach (var s in data)
            {
                // A row with no MACs counted gets 0 rather than a division by zero. Other rows get
                // an unrounded percentage, for example 3 and 7 give 30.0.
                if (s.TotalCrossShop + s.NoCrossShop != 0)
                {
                    OverallComparisonViewModel value = new OverallComparisonViewModel
                    {
                        Date = s.ValueDateTime,
                        BranchId = s.BranchId,
                        BranchName = s.Branch.BranchName,
                        CrossShopping = s.TotalCrossShop * 100.0 / (s.TotalCrossShop + s.NoCrossShop),
                    };
                    valueList.Add(value);
                }
                else
                {
                    OverallComparisonViewModel value = new OverallComparisonViewModel
                    {
                        Date = s.ValueDateTime,
                        BranchId = s.BranchId,
                        BranchName = s.Branch.BranchName,
                        CrossShopping = 0
                    };
                    valueList.Add(value);
                }
            }
                

                // Gap filling. Every calendar day from startDate through endDate that a branch
                // lacks gets a placeholder whose CrossShopping keeps its default value. This keeps
                // each week's list one value per day. Days are compared by Date only, so time
                // components are ignored.
                var branch = valueList.GroupBy(s => s.BranchId).ToList();

                foreach (var b in branch)
                {
                    List<DateTime> datelist = new List<DateTime>();
                    foreach (var m in b)
                        datelist.Add(m.Date.Date);
                    for (var day = startDate; day <= endDate; day = day.AddDays(1))
                    {
                        if (!datelist.Contains(day.Date))
                        {
                            OverallComparisonViewModel remainingItems = new OverallComparisonViewModel();
                            remainingItems.Date = day;
                            remainingItems.BranchId = b.First().BranchId;
                            remainingItems.BranchName = b.First().BranchName;
                            valueList.Add(remainingItems);
                        }
                    }
            }

            var branch2 = valueList.GroupBy(s => s.BranchId).ToList();

            CalendarWeekRule weekRule = CalendarWeekRule.FirstFourDayWeek;
            DayOfWeek firstWeekDay = DayOfWeek.Monday;
            Calendar calendar = Thread.CurrentThread.CurrentCulture.Calendar;
            List<OverallComparisonViewModelCombine> proInfo = new List<OverallComparisonViewModelCombine>();
            foreach (var b in branch2)
            {
                // The day's values are sorted by date before grouping, so each week's list runs in
                // day order. The grouping key is the week number alone, so days from different
                // years that share a number fall into the same group.
                var resultSet = b.OrderBy(s => s.Date).GroupBy(g => calendar.GetWeekOfYear(g.Date.Date, weekRule, firstWeekDay)).ToList();
                var array = new OverallComparisonViewModelCombine();
                array.BranchId = b.First().BranchId;
                array.WeekOverallData = new List<WeeklyOverallComparisonViewModel>();
                foreach (var res in resultSet)
                {

                    WeeklyOverallComparisonViewModel entry2 = new WeeklyOverallComparisonViewModel();
                    entry2.Week = res.Key;
                    array.BranchName = b.First().BranchName;
                    
                    entry2.storesCrossShopping = new List<double>();

                    foreach (var value in res)
                    {
                        entry2.storesCrossShopping.Add(value.CrossShopping);
                    }
                    array.WeekOverallData.Add(entry2);
                }
                proInfo.Add(array);
            }
            return proInfo;

           
        }
        public DateTime GetLastDate(long branchId)
        {
            return ffCrossShopperRepository.GetLastDate(branchId);
        }

        /// <summary>
        /// Writes one row per day from previousDate + 1 through end inclusive; if end is before
        /// that first day, nothing is added. Rows are only added inside the loop and are committed
        /// together by the single Commit after it.
        /// </summary>
        public void InsertWeeklyCrossShopperReport(long branchId, long companyId, DateTime previousDate, DateTime end)
        {
            var tomorrow = previousDate.AddDays(1);
            CalendarWeekRule weekRule = CalendarWeekRule.FirstFourDayWeek;
            DayOfWeek firstWeekDay = DayOfWeek.Monday;
            Calendar calendar = Thread.CurrentThread.CurrentCulture.Calendar;
            for (; (end - tomorrow).TotalDays >= 0; tomorrow = tomorrow.AddDays(1))
            {
                var getManyMac = new List<string>();
                var getIntersect = new List<string>();
                var dictionary = new Dictionary<long, List<string>>();


                // The week uses FirstFourDayWeek starting Monday with the current culture's
                // calendar, the same rule GetCrossShoppingData2 groups by.
                var week = calendar.GetWeekOfYear(tomorrow, weekRule, firstWeekDay);
                var start = Helper.Utility.ConvertToTimestamp(tomorrow);
                var end2 = Helper.Utility.ConvertToTimestamp(tomorrow.AddDays(1));


                // This branch's summary rows for the current day only, as the half-open range
                // [start, end2).
                var filteredBranch = ffReportSummaryDailyRepository.GetMany(r =>
                                                      r.BranchId == branchId
                                                      && r.CompanyId == companyId
                                                      && r.Date >= start
                                                      && r.Date < end2).ToList();

                // Other branches' rows over roughly a month ending with the current day. For
                // example, a day of 15 March gives a window of 16 February through 15 March. A MAC
                // seen anywhere in that window counts as cross-shopping.
                var startDay = Helper.Utility.ConvertToTimestamp(tomorrow.AddMonths(-1).AddDays(1));
                var allBranch = ffReportSummaryDailyRepository.GetMany(r =>
                                                       r.BranchId != branchId
                                                       && r.CompanyId == companyId
                                                       && r.Date >= startDay
                                                       && r.Date < end2).ToList();
                int intervalIn = 0;
                int intervalOut = 0;
                // Each row overwrites intervalIn and intervalOut, so the values kept come from the
                // last row returned. The MAC lists of all rows are concatenated.
                foreach (var item in filteredBranch)
                {
                    intervalIn = item.ValueIn;
                    intervalOut = item.ValueOut;
                    if (item.CustomerMacs != null)
                    {
                        getManyMac.AddRange(item.CustomerMacs.Split(','));
                    }
                }
                // Collects the other branches' MACs per branch id, skipping rows without a MAC
                // list. A MAC can repeat here until it is deduplicated below.
                foreach (var item in allBranch)
                {
                    if (item.CustomerMacs != null)
                    {
                        if (!dictionary.ContainsKey(item.BranchId))
                        {

                            dictionary.Add(item.BranchId, new List<string>());
                            dictionary[item.BranchId].AddRange(item.CustomerMacs.Split(','));
                        }
                        else
                        {
                            dictionary[item.BranchId].AddRange(item.CustomerMacs.Split(','));
                        }
                    }
                }
                if (getManyMac.Count > 0)
                    getManyMac = getManyMac.Distinct().ToList();
                if (dictionary.Count > 0)
                {
                    foreach (var singleDic in dictionary)
                    {
                        var singleDictionaryList = singleDic.Value.Distinct().ToList();
                        // Intersect yields each shared MAC once per other branch. After
                        // concatenation, a MAC therefore appears once for every other branch where
                        // it was seen.
                        getIntersect.AddRange(getManyMac.Intersect(singleDictionaryList));
                    }


                    // Each group's size is the number of other branches sharing that MAC. For
                    // example, this branch has {a,b,c}, branch X has {a,b} and branch Y has {a}.
                    // That gives a in 2 branches and b in 1, so the total is 2, the one-shop count
                    // is 1, the two-shop count is 1 and no-cross is 3 - 2 = 1. Five or more
                    // branches fall into the multiple bucket.
                    var resultSet = getIntersect.GroupBy(g => g);

                    int macCountInTotal = resultSet.Count();
                    int firstcrossShop = resultSet.Where(g => g.Count() == 1).Count();
                    int secondcrossShop = resultSet.Where(g => g.Count() == 2).Count();
                    int thirdcrossShop = resultSet.Where(g => g.Count() == 3).Count();
                    int fourcrossShop = resultSet.Where(g => g.Count() == 4).Count();
                    int multiplecrossShop = resultSet.Where(g => g.Count() >= 5).Count();
                    ffCrossShopperRepository.Add(new FFCrossShopper()
                    {
                        BranchId = branchId,
                        CompanyId = companyId,
                        CrossMultipleShop = multiplecrossShop,
                        CrossOneShop = firstcrossShop,
                        CrossTwoShop = secondcrossShop,
                        CrossThreeShop = thirdcrossShop,
                        CrossFourShop = fourcrossShop,
                        NoCrossShop = getManyMac.Count - macCountInTotal,
                        TotalCrossShop = macCountInTotal,
                        ValueDateTime = tomorrow,
                        ValueTimeStamp = Helper.Utility.ConvertToTimestamp(tomorrow),
                        Week = week,
                        TotalValueIn = intervalIn,
                        TotalValueOut = intervalOut

                    });
                }
                else
                {
                    // No other branch had any MACs in the window, so every distinct MAC of this
                    // branch counts as not cross-shopping.
                    ffCrossShopperRepository.Add(new FFCrossShopper()
                    {
                        BranchId = branchId,
                        CompanyId = companyId,
                        CrossMultipleShop = 0,
                        CrossOneShop = 0,
                        CrossTwoShop = 0,
                        CrossThreeShop =0,
                        CrossFourShop = 0,
                        NoCrossShop = getManyMac.Count,
                        TotalCrossShop = 0,
                        ValueDateTime = tomorrow,
                        ValueTimeStamp = Helper.Utility.ConvertToTimestamp(tomorrow),
                        Week = week,
                        TotalValueIn = intervalIn,
                        TotalValueOut = intervalOut
                    });
                }
                
            }

            unitOfWork.Commit();
        }
    }
}
