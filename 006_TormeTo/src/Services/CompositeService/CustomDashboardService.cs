/*
 * Computes footfall, visit-duration and queue-timing figures for a dashboard from stored branch
 * reports and per-camera queue records. Most methods follow one path. They pick camera or branch
 * IDs from queue usage settings or branch data, query records inside a time window and filter by
 * minimum serve or queue values. They then sum the values, or average them, divide by 60 and
 * round. The "latest" methods take the current local time from the branch's Olson timezone, the
 * graph methods pad their results into 24 hourly slots, and the journey-time methods add up three
 * other results. No state is kept between calls beyond the injected services.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace TormeTo.Services.CompositeService
{
    /// <summary>
    /// Every dependency is injected once through the constructor and only read afterwards, so each
    /// call depends only on its arguments, the clock and what the services return.
    /// </summary>
    public class CustomDashboardService : ICustomDashboardService
    {
        /// <summary>
        /// The three repositories, together with userService and companyService, are used only by
        /// the monthly footfall method; the other services feed the per-branch methods.
        /// </summary>
        private readonly IFFBranchSummaryDailyReportRepository _branchSummaryDailyReportRepository;
        private readonly IFFUserAccessRepository _userAccessRepository;
        private readonly IFFBranchRepository _branchRepository;
        private readonly IUserService userService;
        private readonly ICompanyService companyService;
        private readonly IFFBranchSummaryDailyReportService branchSummaryDailyReportService;
        private readonly IQueueUsageSettingService queueUsageSettingService;
        private readonly IFFCameraService cameraService;
        private readonly IqueueCountingService queueCountingService;
        private readonly IFFBranchSummaryHourlyReportService branchSummaryHourlyReportService;
        private readonly IFFBranchService branchService;
        private readonly IFFShopperHourlyValueService shopperHourlyValueService;
        public CustomDashboardService(IFFBranchSummaryDailyReportRepository branchSummaryDailyReportRepository, IFFUserAccessRepository userAccessRepository, IFFBranchRepository branchRepository, IUserService userService, ICompanyService companyService, IFFBranchSummaryDailyReportService branchSummaryDailyReportService, IQueueUsageSettingService queueUsageSettingService, IFFCameraService cameraService, IqueueCountingService queueCountingService, IFFBranchSummaryHourlyReportService branchSummaryHourlyReportService,IFFBranchService branchService,IFFShopperHourlyValueService shopperHourlyValueService)
        {
            _branchSummaryDailyReportRepository = branchSummaryDailyReportRepository;
            _userAccessRepository = userAccessRepository;
            _branchRepository = branchRepository;
            this.userService = userService;
            this.companyService = companyService;
            this.branchSummaryDailyReportService = branchSummaryDailyReportService;
            this.queueUsageSettingService = queueUsageSettingService;
            this.cameraService = cameraService;
            this.queueCountingService = queueCountingService;
            this.branchSummaryHourlyReportService = branchSummaryHourlyReportService;
            this.branchService = branchService;
            this.shopperHourlyValueService = shopperHourlyValueService;
        }

        /// <summary>
        /// Compares summed ValueIn month by month for the twelve calendar months ending with
        /// endDate's month against the twelve months before them. Only rows from startDate to
        /// endDate are fetched, so the last-year side is filled only when startDate reaches back
        /// far enough.
        /// </summary>
        public async Task<List<BranchSummaryDailyReportViewModel>> GetCompanyMonthlyFootfallDailyData(DateTime startDate, DateTime endDate, string companyCode, CultureInfo culture, string username)
        {
            // StartNew with an async lambda produces a task whose result is the lambda's own task;
            // this await yields that inner task, which is awaited again on return to get the list.
            var task = await Task.Factory.StartNew(async () =>
            {
                User thisUser = userService.GetUser(username);
                Company thisCompany = companyService.GetCompanyWhere(w => w.CompanyCode == companyCode);
                List<long> branchIds;
                // Only the exact, case-sensitive role "user" is limited to branches granted
                // through user access; any other role sees every branch of the company matched by
                // companyCode.
                if (thisUser.UserRole == "user")
                    branchIds = _userAccessRepository.GetBranchIdByUserAccess((long)thisUser.ID);
                else
                    branchIds = _branchRepository.GetBranchIdsByCompanyId((long)thisCompany.ID);
                // All month windows below are filtered from this single result, so no row outside
                // startDate..endDate can reach the output.
                var data = await _branchSummaryDailyReportRepository.GetSitesDailyFootfall_Async(startDate, endDate, branchIds);
                DateTime endDateMonthlyData = startDate.AddDays(6);
                MonthlyDataViewModel vm = new MonthlyDataViewModel();
                int yearNum = endDate.Year;
                int past12MonthYearNum = endDate.Year - 1;
                // Windows are whole calendar months. With endDate 2024-03-15, this year runs
                // 2023-04-01 to 2024-03-31 and last year 2022-04-01 to 2023-03-31. Starting from
                // the first of the month, adding a month and subtracting a day gives the last day
                // whatever the month's length.
                DateTime thisYearEndDate = new DateTime(yearNum, endDate.Month, 1).AddMonths(1).AddDays(-1);
                DateTime thisYearStartDate = thisYearEndDate.AddDays(1).AddYears(-1);
                DateTime lastYearEndDate = new DateTime(past12MonthYearNum, endDate.Month, 1).AddMonths(1).AddDays(-1);
                DateTime lastYearStartDate = lastYearEndDate.AddDays(1).AddYears(-1);
                // The bounds become timestamps because the rows hold Date as a timestamp; both
                // ends are inclusive in the filters below.
                long thisYeaStartTimestamp = Utility.ConvertToTimestamp(thisYearStartDate);
                long thisYearEndTimestamp = Utility.ConvertToTimestamp(thisYearEndDate);
                long LastYearStartTimestamp = Utility.ConvertToTimestamp(lastYearStartDate);
                long LastYearEndTimestamp = Utility.ConvertToTimestamp(lastYearEndDate);
                // Grouping by month number alone cannot merge two years, because each window spans
                // exactly twelve months. This year's groups are ordered by the Date of each
                // group's last row, and that sets the order of the output; last year's groups keep
                // the order in which they are met.
                var thisYearMonthlyData = data.Where(w=>w.Date>= thisYeaStartTimestamp && w.Date <= thisYearEndTimestamp).GroupBy(d => Utility.ConvertToDateTime(d.Date).Month).OrderBy(o => o.LastOrDefault().Date);
                var lastYearMonthlyData = data.Where(w => w.Date >= LastYearStartTimestamp && w.Date <= LastYearEndTimestamp).GroupBy(d => Utility.ConvertToDateTime(d.Date).Month);
                // Each month is labelled from its first row and shifted forward one year, so last
                // year's March 2023 gets the same "MMM-yy" text as this year's March 2024 and the
                // two match by label. The text follows the caller's culture.
                vm.LastYear = lastYearMonthlyData.Select(d => new MonthlyData
                {
                    Timestamp = d.FirstOrDefault().Date,
                    Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                    Month = Utility.ConvertToDateTime(d.FirstOrDefault().Date).AddYears(1).ToString("MMM-yy", culture),
                    ValueIn = d.Sum(v => v.ValueIn)
                }).ToList();
                vm.ThisYear = thisYearMonthlyData.Select(d => new MonthlyData { 
                    Timestamp = d.FirstOrDefault().Date,
                    Date  =Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                    Month = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("MMM-yy", culture),
                ValueIn = d.Sum(v => v.ValueIn) }).ToList();

                List<BranchSummaryDailyReportViewModel> output = new List<BranchSummaryDailyReportViewModel>();
                // Union lists this year's labels first in their order, then adds any last-year
                // label with no match, with no duplicates. A month found on only one side still
                // produces a row.
                List<string> monthList = vm.ThisYear.Select(s => s.Month).Union(vm.LastYear.Select(s => s.Month)).ToList();
                foreach (string month in monthList)
                {
                    var thisYear = vm.ThisYear.Find(f => f.Month.Equals(month));
                    var lastYear = vm.LastYear.Find(f => f.Month.Equals(month));
                    // A side with no group for the month reports 0 rather than dropping the row.
                    output.Add(new BranchSummaryDailyReportViewModel
                    {
                        Month = month,
                        ValueIn = thisYear == null ? 0 : thisYear.ValueIn,
                        LastValuein = lastYear == null ? 0 :lastYear.ValueIn 
                    });
                }               

               return output;
            });
            return await task;
        }

        /// <summary>
        /// Averages AverageVisitDuration for one branch. With no end date it reads the daily report
        /// for startDateTime; with an end date it reads the weekly report from startDateTime to
        /// that date.
        /// </summary>
        public double GetAverageBranchDailyVisitDuration(DateTime startDateTime,DateTime? endDateTime,long branchId)
        {
            DateTime endDate = endDateTime ?? DateTime.Today;
            List<BranchSummaryDailyReportViewModel> data =new List <BranchSummaryDailyReportViewModel>();

            if (endDateTime.IsNull())
                data = branchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDateTime).ToList();
            else
                data = branchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchId, startDateTime, endDate).ToList();

            // An empty list gives 0, which keeps Average from throwing on an empty sequence. The
            // mean is rounded to one decimal with Math.Round's default to-even rule, so rows of
            // 2.0 and 3.5 give 2.75 and then 2.8.
            double result = data.Count() > 0 ? Math.Round(data.Select(s => s).Average(a => a.AverageVisitDuration), 1) : 0;           
            return result;
        }
        /// <summary>
        /// Sums ValueIn over the branch's hourly rows in the 24 hours from startDateTime. The end
        /// is exclusive, so the next day's first hour is left out; no rows gives 0.
        /// </summary>
        public int GetBranchDailyVisitorIn_v2(DateTime startDateTime, long branchId)
        {
            DateTime endDate = startDateTime.AddDays(1);           
            List<FFBranchSummaryHourlyReport> hourlyBranches = branchSummaryHourlyReportService.GetMany(w => w.BranchId==branchId && w.ValueDateTime>=startDateTime && w.ValueDateTime < endDate).ToList();
            int result = hourlyBranches.Count() > 0 ? hourlyBranches.Select(s => s).Sum(a => a.ValueIn) : 0;
            return result;
        }
        /// <summary>
        /// Returns 24 entries, one per hour of day, built from the branch's hourly rows in the 24
        /// hours from startDateTime, with TransactionCount carried as OrderCount.
        /// </summary>
        public List<HourlyVisitorOrderCountVMs> GetBranchHourlyVisitorVsOrderCount(DateTime startDateTime, long branchId)
        {
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).Distinct().ToList();
            DateTime endDateTime = startDateTime.AddDays(1);           
            List<HourlyVisitorOrderCountVMs> queueCountings = branchSummaryHourlyReportService.GetMany(w => w.ValueDateTime >= startDateTime && w.ValueDateTime < endDateTime && w.BranchId==branchId)
                .Select(s => new HourlyVisitorOrderCountVMs
                {
                    DateTime = s.ValueDateTime,
                    Hour = s.ValueDateTime.Hour,
                    DateTimeString = s.ValueDateTime.ToString("HH:00"),
                    ValueIn = s.ValueIn,
                    OrderCount = s.TransactionCount
                }).ToList();

            List<HourlyVisitorOrderCountVMs> hourlyOrderVisitorCount = new List<HourlyVisitorOrderCountVMs>();
            // An hour with rows takes the first row whose hour matches. An hour without rows gets
            // a zero entry labelled with a two-digit hour, so 7 becomes "07:00" and 13 becomes
            // "13:00"; its DateTime keeps the default value.
            for (int i = 0; i < 24; i++) 
            {
                if (queueCountings.Any(a => a.DateTime.Hour == i))
                   hourlyOrderVisitorCount.Add(queueCountings.Where(w => w.DateTime.Hour == i).FirstOrDefault());
                else
                {                   
                    hourlyOrderVisitorCount.Add(new HourlyVisitorOrderCountVMs
                    {
                        Hour = i,
                        DateTimeString = (i < 10 ? "0" + i.ToString() : i.ToString()) + ":00",
                        ValueIn = 0,
                        OrderCount = 0                       
                    });
                }
            }
            // The entries were added for hours 0 to 23 in turn, so this sort keeps that order.
            return hourlyOrderVisitorCount.OrderBy(o => o.Hour).ToList();
        }
        /// <summary>
        /// Averages queue time over the branch's non-deleted Order cameras. The window is widened
        /// by five minutes on each side. With no end date it runs from startDateTime minus 5
        /// minutes to one day later plus 5 minutes; otherwise it ends at endDateTime plus 5
        /// minutes.
        /// </summary>
        public double GetBranchDailyAverageQueueTime(DateTime startDateTime,DateTime? endDateTime,long branchId)
        {
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).Distinct().ToList();
            List<QueueCountingVMs> queueCountings = new List<QueueCountingVMs>();
            DateTime endDate = endDateTime ?? DateTime.Today;
            DateTime tempStartTime = startDateTime.AddMinutes(-5);
            DateTime tempEndTime = (endDateTime.IsNull()) ? startDateTime.AddDays(1).AddMinutes(5) : endDateTime.Value.AddMinutes(5);
            // Records need serveTime of at least 10 and a positive queueTime, so records with a
            // zero queue cannot pull the mean down.
            queueCountings =queueCountingService.GetqueueCountingMany(w => allCameraIds.Contains(w.cameraID)
                                                                          && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime >= 10 && w.queueTime > 0)
                .Select(s => new QueueCountingVMs
                {
                    CameraID = s.cameraID,
                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                      QueueDuration = s.queueTime,
                    ServeDuration = s.serveTime,
                    QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                    ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
                }).ToList();

            // The mean queueTime is divided by 60 and rounded to one decimal, so 90 and 150 give
            // 120 and then 2.0. No records gives 0.
            double result = queueCountings.Count() > 0 ? Math.Round(queueCountings.Average(a => a.QueueDuration) / 60, 1) : 0;
            return result;
        }
        /// <summary>
        /// Uses the same Order cameras as the queue-time method but starts 10 minutes early. The
        /// end is one day plus 5 minutes after startDateTime when no end is given, otherwise
        /// endDateTime plus 10 minutes.
        /// </summary>
        public double GetBranchDailyAverageOrderTime(DateTime startDateTime, DateTime? endDateTime, long branchId)
        {
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).Distinct().ToList();
            List<QueueCountingVMs> queueCountings = new List<QueueCountingVMs>();
            DateTime endDate = endDateTime ?? DateTime.Today;
            DateTime tempStartTime = startDateTime.AddMinutes(-10);
            DateTime tempEndTime = (endDateTime.IsNull()) ? startDateTime.AddDays(1).AddMinutes(5) : endDate.AddMinutes(10);
            // Only serveTime of at least 10 is required here; records with a zero queueTime still
            // count.
            queueCountings = queueCountingService.GetqueueCountingMany(w => allCameraIds.Contains(w.cameraID)
                                                                          && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime >= 10)
                .Select(s => new QueueCountingVMs
                {
                    CameraID = s.cameraID,
                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                    QueueDuration = s.queueTime,
                    ServeDuration = s.serveTime,
                    QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                    ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
                }).ToList();

            // Averages serveTime rather than queueTime, divides by 60 and rounds to one decimal;
            // no records gives 0.
            double result = queueCountings.Count() > 0 ? Math.Round(queueCountings.Average(a => a.ServeDuration) / 60, 1) : 0;
            return result;
        }
        /// <summary>
        /// Reads Pickup cameras instead of Order ones, with the same 10-minute lead-in and end
        /// rules as the order-time method.
        /// </summary>
        public double GetBranchDailyAveragePickupTime(DateTime startDateTime, DateTime? endDateTime, long branchId)
        {
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Pickup).Select(s => s.CameraId).Distinct().ToList();
            List<QueueCountingVMs> queueCountings = new List<QueueCountingVMs>();
            DateTime endDate = endDateTime ?? DateTime.Today;
            DateTime tempStartTime = startDateTime.AddMinutes(-10);
            DateTime tempEndTime = (endDateTime.IsNull()) ? startDateTime.AddDays(1).AddMinutes(5) : endDate.AddMinutes(10);
            // Pickup records need a lower serve minimum of 3 and a positive queueTime.
            queueCountings = queueCountingService.GetqueueCountingMany(w => allCameraIds.Contains(w.cameraID)
                                                                          && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime >=3 && w.queueTime > 0)
                .Select(s => new QueueCountingVMs
                {
                    CameraID = s.cameraID,
                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                    QueueDuration = s.queueTime,
                    ServeDuration = s.serveTime,
                    QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                    ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
                }).ToList();

            // Only queueTime is averaged here, divided by 60 and rounded to one decimal; 0 when
            // nothing matches.
            double result = queueCountings.Count() > 0 ? Math.Round(queueCountings.Average(a => a.QueueDuration) / 60, 1) : 0;
            return result;
        }
        /// <summary>
        /// Builds a 24-row chart of queue, ordering and pickup times for the day starting at
        /// startDateTime. The settings are read once and split by usage type; a camera with both
        /// kinds of setting is in both lists.
        /// </summary>
        public List<HourlyQueueOrderPickupTimeVMs> GetBranchQueueOrderingPickupTimeGraph(DateTime startDateTime,long branchId)
        {
            List<QueueUsageSetting> queueUsageSetting = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted).Distinct().ToList();
            List<long> allQueueOrderCounter = queueUsageSetting.Where(w => w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).ToList();
            List<long> allPickupCounter = queueUsageSetting.Where(w => w.QueueUsageType == QueueUsageType.Pickup).Select(s => s.CameraId).ToList();
            // The window starts 10 minutes before startDateTime and ends one day after it; order
            // records exclude that end and pickup records include it.
            DateTime tempStartTime = startDateTime.AddMinutes(-10);
            DateTime tempEndTime = startDateTime.AddDays(1);
            // Here the full value from Utility.RoundDateTime is the bucket key, whereas the daily
            // averages keep only its date part. The query is lazy and runs when it is grouped
            // below.
            IEnumerable<QueueCountingVMs> allOrderCounter = queueCountingService.GetqueueCountingMany(w => allQueueOrderCounter.Contains(w.cameraID) && w.DateTime >= tempStartTime && w.DateTime <tempEndTime
                                                                                                        && w.serveTime >=10)
                                                                                                        .Select(s => new QueueCountingVMs()
                                                                                                        {
                                                                                                            CameraID = s.cameraID,
                                                                                                            DateTime = Utility.RoundDateTime(s.DateTime),
                                                                                                            QueueDuration = s.queueTime,
                                                                                                            ServeDuration = s.serveTime,
                                                                                                            QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                                                                                                            ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime),
                                                                                                        });
            // Each bucket gives its mean queueTime and mean serveTime, each divided by 60 and
            // rounded to one decimal; PickUpTime stays 0 in these rows.
            List<HourlyQueueOrderPickupTimeVMs> queueOrderingTimeGraph =allOrderCounter.GroupBy(g => g.DateTime)
                .Select(s => new HourlyQueueOrderPickupTimeVMs
                {
                    DateTime = s.Key,
                    Hour = s.Key.Hour,
                    DateTimeString = s.Key.ToString("HH:00"),
                    QueueTime = Math.Round(s.Average(a => a.QueueDuration) / 60, 1),
                    OrderingTime = Math.Round(s.Average(a => a.ServeDuration) / 60, 1),
                }).ToList();

            List<HourlyQueueOrderPickupTimeVMs> queueOrderingTime = new List<HourlyQueueOrderPickupTimeVMs>();
            // Pads to one row per hour. When two buckets share an hour of day, for instance the
            // same hour on two dates at the edges of the window, only the first one found is used.
            for (int i = 0; i < 24; i++)
            {
                if (queueOrderingTimeGraph.Any(a => a.DateTime.Hour == i))
                    queueOrderingTime.Add(queueOrderingTimeGraph.Where(w => w.DateTime.Hour == i).FirstOrDefault());
                else
                {
                    queueOrderingTime.Add(new HourlyQueueOrderPickupTimeVMs
                    {
                        Hour = i,
                        DateTimeString = (i < 10 ? "0" + i.ToString() : i.ToString()) + ":00",
                        QueueTime = 0,
                        OrderingTime = 0,
                        PickUpTime = 0
                    });
                }
            }

            // Pickup records need serveTime of at least 3 and have no queueTime condition.
            IEnumerable<QueueCountingVMs> pickupCounter = queueCountingService.GetqueueCountingMany(w => allPickupCounter.Contains(w.cameraID) && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime >= 3).Select(s => new QueueCountingVMs
            {
                CameraID = s.cameraID,
                DateTime = Utility.RoundDateTime(s.DateTime),
                QueueDuration = s.queueTime,
                ServeDuration = s.serveTime,
                QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
            }).ToList();
            // Pickup time per bucket is the mean of queueTime plus serveTime, so records of 60+30
            // and 120+30 give 120 and then 2.0.
            List<HourlyQueueOrderPickupTimeVMs> pickupTime = pickupCounter.GroupBy(g => g.DateTime)
              .Select(s => new HourlyQueueOrderPickupTimeVMs
              {
                  DateTime = s.Key,
                  Hour = s.Key.Hour,
                  DateTimeString = s.Key.ToString("HH:00"),
                  PickUpTime = Math.Round(s.Average(a => a.QueueDuration + a.ServeDuration) / 60, 1),
              }).ToList();

            List<HourlyQueueOrderPickupTimeVMs> pickupTimeGraph = new List<HourlyQueueOrderPickupTimeVMs>();
            for (int i = 0; i < 24; i++)
            {
                if (pickupTime.Any(a => a.DateTime.Hour == i))
                    pickupTimeGraph.Add(pickupTime.Where(w => w.DateTime.Hour == i).FirstOrDefault());
                else
                {
                    pickupTimeGraph.Add(new HourlyQueueOrderPickupTimeVMs
                    {
                        Hour = i,
                        DateTimeString = (i < 10 ? "0" + i.ToString() : i.ToString()) + ":00",
                        QueueTime = 0,
                        OrderingTime = 0,
                        PickUpTime = 0
                    });
                }
            }
          
            // Each padded list holds exactly one entry for each hour from 0 to 23, so the join on
            // Hour yields 24 rows in hour order. Queue and ordering times come from the order list
            // and pickup time from the pickup list; DateTime is not copied.
            List<HourlyQueueOrderPickupTimeVMs> queueorderPickupGraph = queueOrderingTime.Join(pickupTimeGraph, a => a.Hour,
                b => b.Hour, (a, b) => new HourlyQueueOrderPickupTimeVMs
                {
                    DateTimeString = a.DateTimeString,
                    Hour = a.Hour,
                    QueueTime = a.QueueTime,
                     OrderingTime = a.OrderingTime,
                    PickUpTime = b.PickUpTime,
                }).ToList();

            return queueorderPickupGraph;
        }

        /// <summary>
        /// Adds the three daily averages for the same window; each is already rounded, so 1.2, 0.8
        /// and 2.5 give 4.5. Each call reads settings and records on its own, which means three
        /// separate sets of queries.
        /// </summary>
        public double GetBranchQueueCustomerJourneyTime(DateTime startDateTime, DateTime? endDateTime, long branchId)
        {
            var queueTime = GetBranchDailyAverageQueueTime(startDateTime,endDateTime,branchId);
            var orderTime = GetBranchDailyAverageOrderTime(startDateTime, endDateTime, branchId);
            var pickupTime = GetBranchDailyAveragePickupTime(startDateTime, endDateTime, branchId);
            var result = Math.Round(queueTime+orderTime+pickupTime,1);
            return result; 
        }

        /// <summary>
        /// Counts the qualifying Order-camera records in the recent window. The current time is
        /// UtcNow converted to the branch's timezone; when no TimeZoneInfo is returned,
        /// currentDateTime keeps its default value.
        /// </summary>
        public int GetBranchLatestHourQueueLength(long branchId)
        {
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).Distinct().ToList();
            List<QueueCountingVMs> queueCountings = new List<QueueCountingVMs>();
            var branch = branchService.GetBranchByBranchId(branchId);
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            // The window runs from ten minutes before the previous full hour to 20 minutes after
            // it ends, 80 minutes in all. At 14:25 local time it covers 12:50 to 14:10.
            DateTime tempStartTime = currentDateTime.Date.AddHours(currentDateTime.Hour - 2).AddMinutes(50);
            DateTime tempEndTime = tempStartTime.AddHours(1).AddMinutes(20);
            // Only records with serveTime of at least 10 and queueTime above 10 are counted.
            queueCountings = queueCountingService.GetqueueCountingMany(w => allCameraIds.Contains(w.cameraID)
                                                                          && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime >= 10 && w.queueTime > 10)
                .Select(s => new QueueCountingVMs
                {
                    CameraID = s.cameraID,
                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                    QueueDuration = s.queueTime,
                    ServeDuration = s.serveTime,
                    QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                    ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
                }).ToList();

            int result = queueCountings.Count();
            return result;
        }

        /// <summary>
        /// Uses the same local 80-minute window as the queue-length method, but queueTime only has
        /// to exceed 5 here.
        /// </summary>
        public double GetBranchLatestHourQueueTime(long branchId)
        {
            var branch = branchService.GetBranchByBranchId(branchId);
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            DateTime tempStartTime = currentDateTime.Date.AddHours(currentDateTime.Hour - 2).AddMinutes(50);
            DateTime tempEndTime = tempStartTime.AddHours(1).AddMinutes(20);
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).Distinct().ToList();
            List<QueueCountingVMs> queueCountings = new List<QueueCountingVMs>();
            queueCountings = queueCountingService.GetqueueCountingMany(w => allCameraIds.Contains(w.cameraID)
                                                                          && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime >= 10 && w.queueTime>5)
                .Select(s => new QueueCountingVMs
                {
                    CameraID = s.cameraID,
                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                    QueueDuration = s.queueTime,
                    ServeDuration = s.serveTime,
                    QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                    ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
                }).ToList();

            // The mean queueTime is divided by 60 and rounded to one decimal. Values of 1 or more
            // are then rounded to a whole number with the to-even rule, so 3.74 gives 3.7 and then
            // 4, and 2.46 gives 2.5 and then 2. A value such as 0.4 stays as it is.
            double result = queueCountings.Count() > 0 ? Math.Round(queueCountings.Average(a => a.QueueDuration) / 60, 1) : 0;
            double result2 =result >=1 ? Math.Round(result, 0) : result;
            return result2;
        }
        /// <summary>
        /// Averages serveTime of Order cameras in the same recent window, requiring serveTime of at
        /// least 10 and no queueTime condition.
        /// </summary>
        public double GetBranchLatestHourOrderTime(long branchId)
        {
            var branch = branchService.GetBranchByBranchId(branchId);
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            DateTime tempStartTime = currentDateTime.Date.AddHours(currentDateTime.Hour - 2).AddMinutes(50);
            DateTime tempEndTime = tempStartTime.AddHours(1).AddMinutes(20);
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).Distinct().ToList();
            List<QueueCountingVMs> queueCountings = new List<QueueCountingVMs>();
            queueCountings = queueCountingService.GetqueueCountingMany(w => allCameraIds.Contains(w.cameraID)
                                                                          && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime >= 10)
                .Select(s => new QueueCountingVMs
                {
                    CameraID = s.cameraID,
                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                    QueueDuration = s.queueTime,
                    ServeDuration = s.serveTime,
                    QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                    ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
                }).ToList();

            // Applies the same two-stage rounding as the latest queue time: one decimal first,
            // then a whole number for 1 or more.
            double result = queueCountings.Count() > 0 ? Math.Round(queueCountings.Average(a => a.ServeDuration) / 60, 1) : 0;
            double result2 = result >= 1 ? Math.Round(result, 0) : result;
            return result2;
        }
        /// <summary>
        /// Reads Pickup cameras in the recent window, requiring serveTime of at least 3.
        /// </summary>
        public double GetBranchLatestHourPickupTime(long branchId)
        {
            var branch = branchService.GetBranchByBranchId(branchId);
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            DateTime tempStartTime = currentDateTime.Date.AddHours(currentDateTime.Hour - 2).AddMinutes(50);
            DateTime tempEndTime = tempStartTime.AddHours(1).AddMinutes(20);
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Pickup).Select(s => s.CameraId).Distinct().ToList();
            List<QueueCountingVMs> queueCountings = new List<QueueCountingVMs>();
            queueCountings = queueCountingService.GetqueueCountingMany(w => allCameraIds.Contains(w.cameraID)
                                                                          && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime>=3)
                .Select(s => new QueueCountingVMs
                {
                    CameraID = s.cameraID,
                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                    QueueDuration = s.queueTime,
                    ServeDuration = s.serveTime,
                    QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                    ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
                }).ToList();

            // Averages queueTime plus serveTime per record, divides by 60 and applies the same
            // two-stage rounding.
            double result = queueCountings.Count() > 0 ? Math.Round(queueCountings.Average(a => a.QueueDuration+a.ServeDuration) / 60, 1) : 0;
            double result2 = result >= 1 ? Math.Round(result, 0) : result;
            return result2;
        }

        /// <summary>
        /// Adds the three latest-hour figures, which may already be whole numbers. A total below 1
        /// keeps one decimal and anything else becomes whole, so 0.3+0.4+0.2 gives 0.9, while
        /// 2+3+0.5 gives 5.5 and then 6 under the to-even rule.
        /// </summary>
        public double GetBranchLatestHourJourneyTime(long branchId)
        {
            var queueTime = GetBranchLatestHourQueueTime(branchId);
            var orderTime = GetBranchLatestHourOrderTime(branchId);
            var pickupTime = GetBranchLatestHourPickupTime(branchId);
            double result = (queueTime + orderTime + pickupTime) < 1 ? Math.Round(queueTime + orderTime + pickupTime, 1) : Math.Round(queueTime + orderTime + pickupTime, 0);
            return result;
        }

        /// <summary>
        /// Covers today in the branch's local time, from midnight to the next midnight (exclusive),
        /// and sums ValueIn; no rows gives 0.
        /// </summary>
        public int GetBranchLatestDayVisitorCount(long branchId)
        {
            var branch = branchService.GetBranchByBranchId(branchId);
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            DateTime tempStartTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 0, 0, 0);
            DateTime tempEndTime = tempStartTime.AddDays(1);
            List<FFBranchSummaryHourlyReport> hourlyBranches = branchSummaryHourlyReportService.GetMany(w => w.BranchId == branchId && w.ValueDateTime >= tempStartTime && w.ValueDateTime<tempEndTime).ToList();
            int result = hourlyBranches.Count() > 0 ? hourlyBranches.Select(s => s).Sum(a => a.ValueIn) : 0;
            return result;
        }
        /// <summary>
        /// Averages today's stay per device across all of the branch's cameras, and returns 0 when
        /// today's visitor count is zero.
        /// </summary>
        public double GetBranchLatestVisitDuration(long branchId)
         {
            var branch = branchService.GetBranchByBranchId(branchId);
            List<long> cameraIDs = cameraService.GetCameras(w=>w.BranchId==branchId).Select(s=>s.ID).ToList();
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            DateTime tempStartTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 0, 0, 0);
            DateTime tempEndTime = tempStartTime.AddDays(1);
            // Rows are limited to local today and the branch's cameras. Ordering by ValueDateTime
            // does not affect the Max and Min below.
            List<FFShopperHourlyValue> hourlyShoppers = shopperHourlyValueService.GetManyWhere(w=>cameraIDs.Contains(w.CameraId) && w.ValueDateTime>=tempStartTime && w.ValueDateTime<tempEndTime).OrderBy(o=>o.ValueDateTime).ToList();
            // Each MAC's span is its greatest last_seen minus its smallest first_seen across the
            // day's rows, so several sightings of one device count as one continuous stay.
            List<long> accumulatedTime = hourlyShoppers.GroupBy(g => g.MAC).Select(s => s.Max(m => m.last_seen) - s.Min(m => m.first_seen)).ToList();
            // Spans outside MinDwellThreshold..MaxDwellThreshold, both ends inclusive, are dropped
            // before averaging. Spans of 300 and 900 inside the range average 600, and dividing by
            // 60 gives 10; no span in range gives 0.
            double result = accumulatedTime.Where(w=>w >=branch.MinDwellThreshold && w <=branch.MaxDwellThreshold).Count() > 0 ? accumulatedTime.Where(w => w >=branch.MinDwellThreshold && w <=branch.MaxDwellThreshold).Average(a => a) / 60 : 0;
            // Results below 1 keep one decimal and all others become whole numbers.
            double result2 = result < 1 ? Math.Round(result, 1) : Math.Round(result, 0);
            // This runs the day's visitor sum as another query; when it is zero the method returns
            // 0 whatever spans were found.
            if (GetBranchLatestDayVisitorCount(branchId)>0)
                return result2;
            else
                return 0;
         
        }
        /// <summary>
        /// Same hourly padding as the dated visitor-versus-order method, but the day is today in
        /// the branch's timezone.
        /// </summary>
        public List<HourlyVisitorOrderCountVMs> GetBranchLatestHourlyVisitorVsOrderCount(long branchId)
        {
            List<long> allCameraIds = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted && w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).Distinct().ToList();
            var branch = branchService.GetBranchByBranchId(branchId);
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            // The window runs from local midnight to the next midnight, end exclusive.
            DateTime tempStartTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 0, 0, 0);
            DateTime tempEndTime = tempStartTime.AddDays(1);          
            List<HourlyVisitorOrderCountVMs> queueCountings = branchSummaryHourlyReportService.GetMany(w => w.ValueDateTime >= tempStartTime && w.ValueDateTime < tempEndTime && w.BranchId == branchId)
                .Select(s => new HourlyVisitorOrderCountVMs
                {
                    DateTime = s.ValueDateTime,
                    Hour = s.ValueDateTime.Hour,
                    DateTimeString = s.ValueDateTime.ToString("HH:00"),
                    ValueIn = s.ValueIn,
                    OrderCount = s.TransactionCount
                }).ToList();

            List<HourlyVisitorOrderCountVMs> hourlyOrderVisitorCount = new List<HourlyVisitorOrderCountVMs>();
            for (int i = 0; i < 24; i++)
            {
                // An hour with rows takes the first match; other hours get zero entries labelled
                // like "07:00".
                if (queueCountings.Any(a => a.DateTime.Hour == i))
                    hourlyOrderVisitorCount.Add(queueCountings.Where(w => w.DateTime.Hour == i).FirstOrDefault());
                else
                {
                    hourlyOrderVisitorCount.Add(new HourlyVisitorOrderCountVMs
                    {
                        Hour = i,
                        DateTimeString = (i < 10 ? "0" + i.ToString() : i.ToString()) + ":00",
                        ValueIn = 0,
                        OrderCount = 0
                    });
                }
            }
            return hourlyOrderVisitorCount.OrderBy(o => o.Hour).ToList();
        }


        /// <summary>
        /// Builds today's 24-row chart in the branch's local time, from three separate queries for
        /// the queue, ordering and pickup columns, joined by hour at the end.
        /// </summary>
        public List<HourlyQueueOrderPickupTimeVMs> GetBranchLatestQueueOrderingPickupTimeGraph(long branchId)
        {
            List<QueueUsageSetting> queueUsageSetting = queueUsageSettingService.GetManyWhere(w => w.Camera.BranchId == branchId && !w.IsDeleted).Distinct().ToList();
            List<long> allQueueOrderCounter = queueUsageSetting.Where(w => w.QueueUsageType == QueueUsageType.Order).Select(s => s.CameraId).ToList();
            List<long> allPickupCounter = queueUsageSetting.Where(w => w.QueueUsageType == QueueUsageType.Pickup).Select(s => s.CameraId).ToList();

            var branch = branchService.GetBranchByBranchId(branchId);
            var utcNow = DateTime.UtcNow;
            TimeZoneInfo tZone = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);
            DateTime currentDateTime = default(DateTime);
            if (tZone != null)
                currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tZone);

            // The window runs from 00:50 local today to 00:10 tomorrow, which is one day minus 40
            // minutes later.
            DateTime tempStartTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 0, 50, 0);
            DateTime tempEndTime = tempStartTime.AddDays(1).AddMinutes(-40);           
            // Each record's time is moved back one hour before Utility.RoundDateTime, so a record
            // at 14:20 is bucketed from 13:20. The queue column needs serveTime of at least 10 and
            // queueTime above 10.
            IEnumerable<QueueCountingVMs> allOrderCounter = queueCountingService.GetqueueCountingMany(w => allQueueOrderCounter.Contains(w.cameraID) && w.DateTime >=tempStartTime && w.DateTime < tempEndTime
                                                                                                        && w.serveTime >=10 && w.queueTime > 10).Select(s => new QueueCountingVMs()
                                                                                                        {
                                                                                                            CameraID = s.cameraID,
                                                                                                            DateTime = Utility.RoundDateTime(s.DateTime.AddHours(-1)),
                                                                                                            QueueDuration = s.queueTime,
                                                                                                            ServeDuration = s.serveTime,                                                                                                          
                                                                                                            QueueEndTime =Utility.ConvertToDateTime(s.timestamp),
                                                                                                            ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime),
                                                                                                        });

            // Only QueueTime is filled here; the ordering column comes from its own query.
            List<HourlyQueueOrderPickupTimeVMs> queueOrderingTimeGraph =allOrderCounter.GroupBy(g => g.DateTime)
                .Select(s => new HourlyQueueOrderPickupTimeVMs
                {
                    DateTime = s.Key,
                    Hour = s.Key.Hour,
                    DateTimeString = s.Key.ToString("HH:00"),
                    QueueTime = Math.Round(s.Average(a => a.QueueDuration) / 60, 1),                    
                }).ToList();

            // Pads to 24 rows, taking the first bucket per hour and using zeros for hours without
            // data.
            List<HourlyQueueOrderPickupTimeVMs> queueOrderingTime = new List<HourlyQueueOrderPickupTimeVMs>();
            for (int i = 0; i < 24; i++)
            {
                if (queueOrderingTimeGraph.Any(a => a.DateTime.Hour == i))
                    queueOrderingTime.Add(queueOrderingTimeGraph.Where(w => w.DateTime.Hour == i).FirstOrDefault());
                else
                {
                    queueOrderingTime.Add(new HourlyQueueOrderPickupTimeVMs
                    {
                        Hour = i,
                        DateTimeString = (i < 10 ? "0" + i.ToString() : i.ToString()) + ":00",
                        QueueTime = 0,
                        OrderingTime = 0,
                        PickUpTime = 0
                    });
                }
            }

            // The ordering column re-reads the Order cameras requiring only serveTime of at least
            // 10, so records with queueTime of 10 or less count here but not in the queue column.
            IEnumerable<QueueCountingVMs> orderCounter = queueCountingService.GetqueueCountingMany(w => allQueueOrderCounter.Contains(w.cameraID) && w.DateTime >= tempStartTime && w.DateTime < tempEndTime
                                                                                                        && w.serveTime >= 10).Select(s => new QueueCountingVMs()
                                                                                                        {
                                                                                                            CameraID = s.cameraID,
                                                                                                            DateTime = Utility.RoundDateTime(s.DateTime.AddHours(-1)),
                                                                                                            QueueDuration = s.queueTime,
                                                                                                            ServeDuration = s.serveTime,
                                                                                                            QueueEndTime = Utility.ConvertToDateTime(s.timestamp),
                                                                                                            ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime),
                                                                                                        });

            // OrderingTime is each bucket's mean serveTime divided by 60 and rounded to one
            // decimal.
            List<HourlyQueueOrderPickupTimeVMs> orderingPickupTimeGraph = orderCounter.GroupBy(g => g.DateTime)
              .Select(s => new HourlyQueueOrderPickupTimeVMs
              {
                  DateTime = s.Key,
                  Hour = s.Key.Hour,
                  DateTimeString = s.Key.ToString("HH:00"),             
                  OrderingTime = Math.Round(s.Average(a => a.ServeDuration) / 60, 1),
              }).ToList();

            // Pads to 24 rows in the same way as the queue column.
            List<HourlyQueueOrderPickupTimeVMs> orderingPickupTime = new List<HourlyQueueOrderPickupTimeVMs>();
            for (int i = 0; i < 24; i++)
            {
                if (orderingPickupTimeGraph.Any(a => a.DateTime.Hour == i))
                    orderingPickupTime.Add(orderingPickupTimeGraph.Where(w => w.DateTime.Hour == i).FirstOrDefault());
                else
                {
                    orderingPickupTime.Add(new HourlyQueueOrderPickupTimeVMs
                    {
                        Hour = i,
                        DateTimeString = (i < 10 ? "0" + i.ToString() : i.ToString()) + ":00",
                        QueueTime = 0,
                        OrderingTime = 0,
                        PickUpTime = 0
                    });
                }
            }
            // Pickup records include the end of the window and need serveTime of at least 3; their
            // time is moved back one hour as well.
            List<QueueCountingVMs> pickupTimeGraphData = queueCountingService.GetqueueCountingMany(w => allPickupCounter.Contains(w.cameraID) && w.DateTime >= tempStartTime && w.DateTime <=tempEndTime && w.serveTime >= 3).Select(s => new QueueCountingVMs
            {
                CameraID = s.cameraID,
                DateTime = Utility.RoundDateTime(s.DateTime.AddHours(-1)),
                QueueDuration = s.queueTime,
                ServeDuration = s.serveTime,
                QueueEndTime=Utility.ConvertToDateTime(s.timestamp),
                ServeEndTime = Utility.ConvertToDateTime(s.lastServeTime)
            }).ToList();
          
            // PickUpTime is each bucket's mean of queueTime plus serveTime, divided by 60 and
            // rounded to one decimal.
            List<HourlyQueueOrderPickupTimeVMs> pickupTimeGraph = pickupTimeGraphData.GroupBy(g => g.DateTime)
              .Select(s => new HourlyQueueOrderPickupTimeVMs
              {
                  DateTime = s.Key,
                  Hour = s.Key.Hour,
                  DateTimeString = s.Key.ToString("HH:00"),
                  PickUpTime = Math.Round(s.Average(a => a.QueueDuration + a.ServeDuration) / 60, 1),
              }).ToList();

            // Pads to 24 rows, with zero entries for hours without pickup data.
            List<HourlyQueueOrderPickupTimeVMs> pickupTimeData = new List<HourlyQueueOrderPickupTimeVMs>();
            for (int i = 0; i < 24; i++)
            {
                if (pickupTimeGraph.Any(a => a.DateTime.Hour == i))
                    pickupTimeData.Add(pickupTimeGraph.Where(w => w.DateTime.Hour == i).FirstOrDefault());
                else
                {
                    pickupTimeData.Add(new HourlyQueueOrderPickupTimeVMs
                    {
                        Hour = i,
                        DateTimeString = (i < 10 ? "0" + i.ToString() : i.ToString()) + ":00",
                        QueueTime = 0,
                        OrderingTime = 0,
                        PickUpTime = 0
                    });
                }
            }

            // Each list has one entry per hour, so the join gives 24 rows, taking QueueTime from
            // the first list and OrderingTime from the second.
            List<HourlyQueueOrderPickupTimeVMs> queueOrderGraph = queueOrderingTime.Join(orderingPickupTime, a => a.Hour,
                b => b.Hour, (a, b) => new HourlyQueueOrderPickupTimeVMs
                {
                    DateTimeString = a.DateTimeString,
                    Hour = a.Hour,
                    QueueTime = a.QueueTime,
                    OrderingTime = b.OrderingTime,                   
                }).ToList();

            // Adds PickUpTime by hour, keeping the 0 to 23 order; DateTime is not set on the
            // returned rows.
            List<HourlyQueueOrderPickupTimeVMs> finalQueueOrderPickupGraph = queueOrderGraph.Join(pickupTimeData, a => a.Hour,
                b => b.Hour, (a, b) => new HourlyQueueOrderPickupTimeVMs
                {
                    DateTimeString = a.DateTimeString,
                    Hour = a.Hour,
                    QueueTime = a.QueueTime,
                    OrderingTime = a.OrderingTime,
                    PickUpTime = b.PickUpTime,
                }).ToList();

            return finalQueueOrderPickupGraph;
        }
    }
}
