/*
 * Computes per-day counts of returning and new visitors, identified by MAC, from camera records,
 * and finds the earliest stored record. Each overload loads the requested range into memory and
 * groups it by day, and also by camera in the list overload. It then runs two lookback queries per
 * group: one for the prior week and one for the month before that. Week hits are kept out of the
 * month result, so New is whatever remains.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class FFCameraCustomerValueRepository : RepositoryBase<FFCameraCustomerValue>, IFFCameraCustomerValueRepository
    {
        public FFCameraCustomerValueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// Returns one entry per calendar day that has records for this camera, so days without
        /// records produce no entry.
        /// </summary>
        public List<ReturningCustomerData> GetReturningCustomerData(long cameraId, DateTime startDate, DateTime endDate)
        {
            List<ReturningCustomerData> returningCustomerDataList = new List<ReturningCustomerData>();

            // Comparing truncated dates keeps whole days at both ends of the range when startDate
            // and endDate carry no time of day.
            var customerData = this.dbset.Where(d => System.Data.Entity.DbFunctions.TruncateTime(d.ValueDateTime) >= startDate && System.Data.Entity.DbFunctions.TruncateTime(d.ValueDateTime) <= endDate && d.CameraId == cameraId).ToList();

            // The key is the record's date at midnight, so all records from one calendar day share
            // a group. visitor holds that day's distinct MACs and is enumerated again by each
            // later use.
            var visitData = customerData.GroupBy(g => new DateTime(g.ValueDateTime.Date.Ticks)).Select(a => new { date = a.FirstOrDefault().ValueDateTime.Date, visitor = a.Select(ag => ag.MAC).Distinct() }).ToList();

            foreach (var item in visitData)
            {
                var returningCustomerData = new ReturningCustomerData();
                returningCustomerData.Date = item.date.Date;
                var start = item.date.Date.AddDays(-7);
                var end = item.date.Date;
                returningCustomerData.TotalCount = item.visitor.Count();
                List<string> visitorLastWeek;
                // This lookback matches on MAC and time only, with no camera filter, so a visit on
                // any camera in the seven days before this day counts. ToList runs the query at
                // once, which matters because the closure reads start and end, and those are
                // reassigned below.
                visitorLastWeek = this.dbset.Where(c => c.ValueDateTime >= start && c.ValueDateTime < end && item.visitor.Contains(c.MAC)).Select(s => s.MAC).Distinct().ToList();
                returningCustomerData.VisitedLastWeek = visitorLastWeek.Count;

                start = item.date.Date.AddMonths(-1);
                end = item.date.Date.AddDays(-7);
                // Removing last week's MACs first keeps the month count from overlapping the week
                // count.
                var temp = item.visitor.Where(c => !visitorLastWeek.Contains(c));
                var visitorLastMonth = this.dbset.Where(c => c.ValueDateTime >= start && c.ValueDateTime < end && temp.Contains(c.MAC)).Select(s => s.MAC).Distinct().ToList();
                returningCustomerData.VisitedLastMonth = visitorLastMonth.Count;

                // For example, 10 distinct MACs today, 3 of them seen in the prior week and 2 more
                // seen between a month and a week back, gives New = 10 - 3 - 2 = 5.
                returningCustomerData.New = returningCustomerData.TotalCount - returningCustomerData.VisitedLastWeek - returningCustomerData.VisitedLastMonth;
                returningCustomerData.Visitors = String.Join(",", item.visitor.ToArray());
                returningCustomerData.VisitorLastWeek = String.Join(",", visitorLastWeek.ToArray());
                returningCustomerData.VisitorLastMonth = String.Join(",", visitorLastMonth.ToArray());
                returningCustomerData.CameraId = cameraId;


                returningCustomerDataList.Add(returningCustomerData);
            }

            return returningCustomerDataList;
        }

        /// <summary>
        /// Same calculation as the single-camera overload, but for several cameras at once. Each
        /// result takes its camera from its group, while the lookback queries still match any
        /// camera.
        /// </summary>
        public List<ReturningCustomerData> GetReturningCustomerData(List<long> cameraIds, DateTime startDate, DateTime endDate)
        {
            List<ReturningCustomerData> returningCustomerDataList = new List<ReturningCustomerData>();

            var customerData = this.dbset.Where(d => System.Data.Entity.DbFunctions.TruncateTime(d.ValueDateTime) >= startDate && System.Data.Entity.DbFunctions.TruncateTime(d.ValueDateTime) <= endDate && cameraIds.Contains(d.CameraId)).ToList();

            // This groups by camera and calendar day, so each camera yields one entry per day. Its
            // date is taken from the first record in the group, and its visitors are that day's
            // distinct MACs.
            var visitData = customerData.GroupBy(g => new { g.CameraId, Date = g.ValueDateTime.Date }).Select(a => new { cameraId = a.FirstOrDefault().CameraId, date = a.FirstOrDefault().ValueDateTime.Date, visitor = a.Select(ag => ag.MAC).Distinct() }).ToList();

            foreach (var item in visitData)
            {
                var returningCustomerData = new ReturningCustomerData();
                returningCustomerData.Date = item.date.Date;
                var start = item.date.Date.AddDays(-7);
                var end = item.date.Date;
                returningCustomerData.TotalCount = item.visitor.Count();
                List<string> visitorLastWeek;
                visitorLastWeek = this.dbset.Where(c => c.ValueDateTime >= start && c.ValueDateTime < end && item.visitor.Contains(c.MAC)).Select(s => s.MAC).Distinct().ToList();
                returningCustomerData.VisitedLastWeek = visitorLastWeek.Count;

                start = item.date.Date.AddMonths(-1);
                end = item.date.Date.AddDays(-7);
                // Here last week's MACs are excluded inside the query rather than filtered
                // beforehand, which gives the same non-overlapping result.
                var visitorLastMonth = this.dbset.Where(c => c.ValueDateTime >= start && c.ValueDateTime < end && item.visitor.Contains(c.MAC) && !visitorLastWeek.Contains(c.MAC)).Select(s => s.MAC).Distinct().ToList();
                returningCustomerData.VisitedLastMonth = visitorLastMonth.Count;

                returningCustomerData.New = returningCustomerData.TotalCount - returningCustomerData.VisitedLastWeek - returningCustomerData.VisitedLastMonth;
                returningCustomerData.Visitors = String.Join(",", item.visitor.ToArray());
                returningCustomerData.VisitorLastWeek = String.Join(",", visitorLastWeek.ToArray());
                returningCustomerData.VisitorLastMonth = String.Join(",", visitorLastMonth.ToArray());
                returningCustomerData.CameraId = item.cameraId;

                returningCustomerDataList.Add(returningCustomerData);
            }

            return returningCustomerDataList;
        }

        /// <summary>
        /// Returns the record with the earliest ValueDateTime, or null when the set is empty. The
        /// Count check is a separate query that runs before the ordered one.
        /// </summary>
        public FFCameraCustomerValue GetFirstData()
        {
            if (this.dbset.Count() > 0)
                return this.dbset.OrderBy(o => o.ValueDateTime).Take(1).FirstOrDefault();
            else
                return null;
        }
    }
}
