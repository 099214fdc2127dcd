/*
 * Reads and writes per-camera customer value records through a repository, and queues deletions
 * and inserts that an injected unit of work later commits. Single-record create and update methods
 * commit at once. The bulk add methods only stage records, and a caller must later call one of the
 * two Save methods. The query methods take time windows for one camera or several, group records
 * by calendar day, and either bucket dwell_time values or count distinct MAC strings. The
 * returning-customer lists come from repository queries and are mapped to view models with the
 * static AutoMapper Mapper.
 */
using AutoMapper;
using Newtonsoft.Json;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFCameraCustomerValueService : IFFCameraCustomerValueService
    {
        private readonly IFFCameraCustomerValueRepository ffCameraCustomerValueRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraCustomerValueService(IFFCameraCustomerValueRepository ffCameraCustomerValueRepository,
            IUnitOfWork unitOfWork
            )
        {
            this.ffCameraCustomerValueRepository = ffCameraCustomerValueRepository;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Marks every item in the list for deletion, then commits once, so all the removals are
        /// saved together; an empty list just commits nothing pending.
        /// </summary>
        public void ClearList(List<FFCameraCustomerValue> list)
        {
            foreach (var item in list)
            {
                ffCameraCustomerValueRepository.Delete(item);
            }
            SaveFFCameraCustomerValue();
        }

        /// <summary>
        /// Returns the date part of whatever record GetFirstData yields, or today's date when that
        /// record is null, so callers always get a day boundary at midnight.
        /// </summary>
        public DateTime GetFirstRecordDate()
        {
            var item = ffCameraCustomerValueRepository.GetFirstData();
            if (item != null) return item.ValueDateTime.Date;
                else return DateTime.Now.Date;
        }

        /// <summary>
        /// Loads all records for the camera into memory first, then deletes and commits them one by
        /// one, so each removal is persisted before the next starts.
        /// </summary>
        public void DeleteByCameraId(long CamId)
        {
            var FFCameraCustomerValue = ffCameraCustomerValueRepository.GetMany(w => w.CameraId == CamId).ToList();
            if (FFCameraCustomerValue != null)
            {
                foreach (var item in FFCameraCustomerValue)
                {
                    ffCameraCustomerValueRepository.Delete(item);
                    unitOfWork.Commit();
                }
            }
        }

        public void deletebulk(List<FFCameraCustomerValue> macaddress)
        {
            ffCameraCustomerValueRepository.BulkDelete(macaddress);
        }

        public IEnumerable<FFCameraCustomerValue> GetMany(Expression<Func<FFCameraCustomerValue, bool>> where)
        {
            var model = ffCameraCustomerValueRepository.GetMany(where);
            return model;
        }

        public FFCameraCustomerValue GetCameraCustomerValue(Expression<Func<FFCameraCustomerValue, bool>> where)
        {
            return ffCameraCustomerValueRepository.Get(where);
        }


        public void CreateCameraCustomerValue(FFCameraCustomerValue model)
        {
            ffCameraCustomerValueRepository.Add(model);
            SaveFFCameraCustomerValue();
        }
        /// <summary>
        /// Only stages the add; nothing is saved until SaveFFCameraCustomerValue or
        /// SaveFFCameraCustomerValueBulk is called.
        /// </summary>
        public void CreateCameraCustomerValueBulk(FFCameraCustomerValue model)
        {
            ffCameraCustomerValueRepository.Add(model);
        }
        public void CreateCameraCustomerValueBulk(List<FFCameraCustomerValue> model)
        {
            ffCameraCustomerValueRepository.BulkInsert(model);
        }

        public void UpdateCameraCustomerValue(FFCameraCustomerValue model)
        {
            ffCameraCustomerValueRepository.Update(model);
            SaveFFCameraCustomerValue();
        }

        /// <summary>
        /// Both ends are inclusive offsets from date. For example, fromHour 9 and toHour 10 select
        /// records from date+9h through date+10h, including one stamped exactly at date+10h.
        /// </summary>
        public IEnumerable<FFCameraCustomerValue> GetWifiQuarterHour(long cameraId, DateTime date, int fromHour, int toHour)
        {
            var fromDate = date.AddHours(fromHour);
            var toDate = date.AddHours(toHour);
            return ffCameraCustomerValueRepository.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= fromDate && w.ValueDateTime <= toDate).OrderBy(o => o.ValueDateTime);
        }

        public IEnumerable<FFCameraCustomerValue> GetWifi(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            // The end is moved one day forward and compared with <, so a midnight dateTo includes
            // that whole day. For example, dateFrom and dateTo both at day D give the window [D,
            // D+1).
            var tempEnd = dateTo.AddDays(1);
            return ffCameraCustomerValueRepository.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= dateFrom && w.ValueDateTime < tempEnd).OrderBy(o => o.ValueDateTime);
        }

        public List<ReturningCustomerData3> GetReturningCustomerData(long cameraId, DateTime startDate, DateTime endDate)
        {
            var FeedBack = ffCameraCustomerValueRepository.GetReturningCustomerData(cameraId, startDate, endDate);
            return Mapper.Map<List<ReturningCustomerData3>>(FeedBack);
        }

        public List<ReturningCustomerData3> GetReturningCustomerData(List<long> cameraIds, DateTime startDate, DateTime endDate)
        {
            var FeedBack = ffCameraCustomerValueRepository.GetReturningCustomerData(cameraIds, startDate, endDate);
            return Mapper.Map<List<ReturningCustomerData3>>(FeedBack);
        }

        /// <summary>
        /// Collects MACs seen in [startDate, endDate) and MACs stamped exactly at endDate.
        /// </summary>
        public void GetReturningCustomer(long cameraId, DateTime startDate, DateTime endDate)
        {
            DateTime startfun = DateTime.Now;
            var first = ffCameraCustomerValueRepository.GetMany(v => v.CameraId == cameraId && v.ValueDateTime >= startDate && v.ValueDateTime < endDate).Select(v => v.MAC).ToList();
            var second = ffCameraCustomerValueRepository.GetMany(v => v.CameraId == cameraId && v.ValueDateTime == endDate).Select(v => v.MAC).ToList();
            // Intersect keeps each MAC once if it appears in both lists, whatever its count in
            // first.
            List<string> returning = first.Intersect(second).ToList();

            var Count = returning.Count();
            var FirstMacCount = first.Distinct().Count();

            var ReturningGroupRecord = (from r in first.Where(r => { return returning.Contains(r); })
                                        group r by r into t
                                        select t).ToList();

            // Groups of first occurrences per intersected MAC: a MAC seen twice or more in the
            // window goes in the first count, a MAC seen once goes in the second.
            var ReturningRecords = ReturningGroupRecord.Count(t => t.Count() >= 2);
            var NewCustomerRecord = ReturningGroupRecord.Count(t => t.Count() == 1);
            var TotalCount = ReturningGroupRecord.Count();


            DateTime endfun = DateTime.Now;
            TimeSpan ts = endfun - startfun;
            first = null; second = null; returning = null; ReturningGroupRecord = null;
        }

        public List<DwellTimeData> GetDwellTimeDataE(long cameraId, DateTime startDate, DateTime endDate)
        {
            // Unlike GetDwellTimeData, the upper bound here is inclusive (<=), so records at
            // exactly midnight after the original endDate are also counted and form their own day
            // group.
            endDate = endDate.AddDays(1);
            var macAddress = ffCameraCustomerValueRepository.GetMany(c => c.CameraId == cameraId && c.ValueDateTime >= startDate && c.ValueDateTime <= endDate);
            // Per calendar day, counts fall into three buckets. For example, dwell_time 1800 lands
            // in Between15Till30mins and 900 in LessThan15mins. The average caps each value at
            // 86400, so a 90000 value adds 86400.
            var DayGroup = macAddress.GroupBy(g => g.ValueDateTime.Date).Select(g => new DwellTimeData()
            {
                Date = g.FirstOrDefault().ValueDateTime.Date,
                LargerThan30mins = g.Count(v => (v.dwell_time > 1800)),
                Between15Till30mins = g.Count(v => (v.dwell_time > 900 &&  v.dwell_time <= 1800)),
                LessThan15mins = g.Count(v => (v.dwell_time <= 900)),
                AverageDwellTime = g.Average(v => (v.dwell_time > 86400) ? 86400 : v.dwell_time),
                TotalCount = g.Count()
            }).ToList();
            return DayGroup;
        }
        public List<DwellTimeData> GetDwellTimeData(long cameraId, DateTime startDate, DateTime endDate)
        {
            endDate = endDate.AddDays(1);
            // The end is exclusive after adding a day, so the grouped days run from startDate's
            // day through the original endDate's day.
            var macAddress = ffCameraCustomerValueRepository.GetMany(c => c.CameraId == cameraId && c.ValueDateTime >= startDate && c.ValueDateTime < endDate);
            var DayGroup = macAddress.GroupBy(g => g.ValueDateTime.Date).Select(g => new DwellTimeData()
            {
                Date = g.FirstOrDefault().ValueDateTime.Date,
                LargerThan30mins = g.Count(v => (v.dwell_time > 1800)),
                Between15Till30mins = g.Count(v => (v.dwell_time > 900 && v.dwell_time <= 1800)),
                LessThan15mins = g.Count(v => (v.dwell_time <= 900)),
                AverageDwellTime = g.Average(v => (v.dwell_time > 86400) ? 86400 : v.dwell_time),
                TotalCount = g.Count()
            }).ToList();
            return DayGroup;
        }

        public int getMacAddressCount(List<long> cameraId, DateTime endDate)
        {
            // MACs are pulled into memory before Distinct runs, so the count is of unique MAC
            // strings across all listed cameras before endDate.
            var fromTopic = ffCameraCustomerValueRepository.GetMany(v => cameraId.Contains(v.CameraId) && v.ValueDateTime < endDate).Select(v => v.MAC).ToList();
            List<string> MacAddressList = fromTopic.Distinct().ToList();
            int MacAddress = MacAddressList.Count();
            return MacAddress;
        }

        public void SaveFFCameraCustomerValue()
        {
            unitOfWork.Commit();
        }
        public void BulkMerge(List<FFCameraCustomerValue> model)
        {
        }

        public void SaveFFCameraCustomerValueBulk()
        {
            // Commits through the unit of work's bulk path, which persists work staged by the Bulk
            // add methods.
            unitOfWork.BulkCommit();
        }
    }
}
