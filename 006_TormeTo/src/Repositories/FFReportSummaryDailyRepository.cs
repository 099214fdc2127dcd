using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Daily footfall summaries kept per camera; Date is the day's timestamp.
    /// </summary>
    public class FFReportSummaryDailyRepository : RepositoryBase<FFReportSummaryDaily>, IFFReportSummaryDailyRepository
    {
        public FFReportSummaryDailyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        static readonly Expression<Func<FFReportSummaryDaily, SummaryDailyVM>> ToSummary = s => new SummaryDailyVM
        {
            ID = s.ID,
            Date = s.Date,
            CameraId = s.CameraId,
            CameraName = s.CameraName,
            BranchId = s.BranchId,
            CompanyId = s.CompanyId,
            ValueIn = s.ValueIn,
            ValueOut = s.ValueOut,
            OutsideTraffic = s.OutsideTraffic,
            TurnInRate = s.TurnInRate,
            FifteenMinWifiCount = s.FifteenMinWifiCount,
            ThirteenMinWifiCount = s.ThirteenMinWifiCount,
            OverWifiCount = s.OverWifiCount,
            NewCustomer = s.NewCustomer,
            WeeklyCustomer = s.WeeklyCustomer,
            MonthlyCustomer = s.MonthlyCustomer,
            CustomerMacs = s.CustomerMacs,
            WeeklyCustomerMacs = s.WeeklyCustomerMacs,
            MonthlyCustomerMacs = s.MonthlyCustomerMacs,
            AverageDwellTime = s.AverageDwellTime,
            AverageVisitDuration = s.AverageDwellTime
        };

        /// <summary>
        /// The day of the camera's latest summary; the default date when it has none.
        /// </summary>
        public DateTime GetLastRecordDate(long cameraId)
        {
            var last = dbset.Where(w => w.CameraId == cameraId).OrderByDescending(o => o.Date).Select(s => (long?)s.Date).FirstOrDefault();
            return last.HasValue ? Utility.ConvertToDateTime(last.Value) : Utility.DefaultDateTime();
        }

        /// <summary>
        /// The cameras' days from start up to, not including, end.
        /// </summary>
        public List<SummaryDailyVM> GetCountingLite(List<long> cameraIds, long start, long end)
        {
            return dbset.AsNoTracking().Where(w => cameraIds.Contains(w.CameraId) && w.Date >= start && w.Date < end).Select(ToSummary).ToList();
        }

        /// <summary>
        /// The cameras' days from start to end, both included.
        /// </summary>
        public List<SummaryDailyVM> GetCountingLiteEqualRange(List<long> cameraIds, long start, long end)
        {
            return dbset.AsNoTracking().Where(w => cameraIds.Contains(w.CameraId) && w.Date >= start && w.Date <= end).Select(ToSummary).ToList();
        }

        /// <summary>
        /// The camera's latest day; null when it has none.
        /// </summary>
        public SummaryDailyVM GetLastRecord(long cameraId)
        {
            return dbset.AsNoTracking().Where(w => w.CameraId == cameraId).OrderByDescending(o => o.Date).Select(ToSummary).FirstOrDefault();
        }

        /// <summary>
        /// The latest day of each camera that has one.
        /// </summary>
        public List<SummaryDailyVM> GetLastRecord(List<long> cameraIds)
        {
            return dbset.AsNoTracking().Where(w => cameraIds.Contains(w.CameraId)).Select(ToSummary).ToList()
                .GroupBy(g => g.CameraId).Select(g => g.OrderByDescending(o => o.Date).First()).ToList();
        }

        /// <summary>
        /// As the hourly counterpart: the days of the cameras flagged GetDailyData, from three
        /// weeks before start up to, not including, end, by camera and day.
        /// </summary>
        public List<SummaryDailyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start, DateTime end)
        {
            var cameraIds = counterVerifiedDateList.Where(w => w.GetDailyData).Select(s => s.CameraID).ToList();
            long from = Utility.ConvertToTimestamp(start.AddDays(-21)), to = Utility.ConvertToTimestamp(end);
            return dbset.AsNoTracking().Where(w => cameraIds.Contains(w.CameraId) && w.Date >= from && w.Date < to).Select(ToSummary).ToList()
                .OrderBy(o => o.CameraId).ThenBy(o => o.Date).ToList();
        }

        /// <summary>
        /// The days from start to end (both included) of the company's cameras, with branch names.
        /// </summary>
        public List<SummaryDailyVM> GetDailyReportRawData(string companyCode, long start, long end)
        {
            var companyIds = DataContext.company.Where(w => w.CompanyCode == companyCode).Select(s => s.ID);
            return WithBranchNames(dbset.AsNoTracking().Where(w => companyIds.Contains(w.CompanyId) && w.Date >= start && w.Date <= end));
        }

        /// <summary>
        /// The days from start to end (both included) of the branches the user has access to.
        /// </summary>
        public List<SummaryDailyVM> GetDailyReportRawDataByUserAccess(string userName, long start, long end)
        {
            var branchIds = DataContext.ffUserAccess.Where(w => w.User.UserName == userName).Select(s => s.BranchId);
            return WithBranchNames(dbset.AsNoTracking().Where(w => branchIds.Contains(w.BranchId) && w.Date >= start && w.Date <= end));
        }

        List<SummaryDailyVM> WithBranchNames(IQueryable<FFReportSummaryDaily> days)
        {
            var list = days.Select(ToSummary).ToList();
            var branchIds = list.Select(s => s.BranchId).Distinct().ToList();
            var branches = DataContext.ffBranch.Where(w => branchIds.Contains(w.ID)).ToDictionary(d => d.ID);
            foreach (var item in list)
            {
                FFBranch branch;
                if (branches.TryGetValue(item.BranchId, out branch))
                {
                    item.BranchName = branch.BranchName;
                    item.BranchCode = branch.BranchCode;
                }
            }
            return list;
        }

        public void BulkMerge(List<FFReportSummaryDaily> reportSummaryDaily)
        {
            DataContext.BulkMerge(reportSummaryDaily, options => options.ColumnPrimaryKeyExpression = c => new { c.CameraId, c.Date, c.ID });
        }
    }
}
