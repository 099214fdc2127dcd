/*
 * Serves the daily summary rows of counter cameras. Reads go through the summary repository, and
 * most of them then look up each row's camera in the camera repository and set ValueIn to 0 on the
 * returned objects when CounterCameraType is "wifi"; the raw pass-through readers skip that step.
 * Writes are staged in the repository and saved only when the shared unit of work commits.
 * Single-row create and update commit at once, while the Bulk variants leave saving to the caller.
 * Date ranges are turned into timestamps with Utility and matched as half-open intervals.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        /// <summary>
        /// Injected dependencies; in the methods below only the summary repository, the camera
        /// repository and the unit of work are called.
        /// </summary>
        private readonly IFFReportSummaryDailyRepository ffReportSummaryDailyRepository;
        private readonly IFFCameraCustomerValueRepository ffCameraCustomerValueRepository;

        private readonly IFFCameraRepository ffCameraRepository;
        private readonly IFFBranchRepository ffBranchRepository;
        private readonly IFFBranchOperatingHourRepository ffBranchOperatingHourRepository;
        private readonly ICompanyRepository companyRepository;
        private readonly ICompanySettingRepository companySettingRepository;
        private readonly IUserRepository userRepository;
        private readonly IFFUserAccessRepository userAccessRepository;
        private readonly IFFBranchRepository ffbranchRepository;
        private readonly IFFEPosTransactionDataRepository ffEposTransactionDataRepository;
        private readonly IFFCameraSettingService ffCameraSettingService;
        private readonly IUnitOfWork unitOfWork;
        public FFReportSummaryDailyService(
            IFFReportSummaryDailyRepository ffReportSummaryDailyRepository, 
            IFFCameraCustomerValueRepository ffCameraCustomerValueRepository,
            IFFCameraRepository ffCameraRepository, 
            IFFBranchRepository ffBranchRepository, 
            IFFBranchOperatingHourRepository ffBranchOperatingHourRepository, 
            ICompanyRepository companyRepository, 
            ICompanySettingRepository companySettingRepository, 
            IUserRepository userRepository, 
            IFFUserAccessRepository userAccessRepository, 
            IFFBranchRepository ffbranchRepository, 
            IFFEPosTransactionDataRepository ffEposTransactionDataRepository, 
            IFFCameraSettingService ffCameraSettingService,
            IUnitOfWork unitOfWork)
        {
            this.ffCameraCustomerValueRepository = ffCameraCustomerValueRepository;
            this.ffReportSummaryDailyRepository = ffReportSummaryDailyRepository;
            this.ffCameraRepository = ffCameraRepository;
            this.ffBranchRepository = ffBranchRepository;
            this.ffBranchOperatingHourRepository = ffBranchOperatingHourRepository;
            this.companyRepository = companyRepository;
            this.companySettingRepository = companySettingRepository;
            this.userRepository = userRepository;
            this.userAccessRepository = userAccessRepository;
            this.ffbranchRepository = ffbranchRepository;
            this.ffEposTransactionDataRepository = ffEposTransactionDataRepository;
            this.ffCameraSettingService = ffCameraSettingService;
            this.unitOfWork = unitOfWork;
        }
    
        /// <summary>
        /// Loads every summary row into a list, then fetches each distinct camera once rather than
        /// once per row, so N rows from K cameras cost K camera lookups.
        /// </summary>
        public List<FFReportSummaryDaily> GetAll()
        {
            var items = this.ffReportSummaryDailyRepository.GetAll().ToList();

            // Distinct ids come from the loaded rows, so cameras with no rows are never looked up.
            var cameraids = items.Select(s => s.CameraId).Distinct();
            foreach (var id in cameraids)
            {
                var cam = this.ffCameraRepository.GetById(id);
                if (cam != null)
                {
                    // A camera id with no camera record is skipped, and its rows keep the stored
                    // ValueIn.
                    if (cam.CounterCameraType == "wifi")
                    {
                        // The projection exists only for its side effect; ToList forces it to run
                        // and the result is discarded, but the list holds the same objects, so
                        // items carries the zeroed ValueIn.
                        items.Where(w => w.CameraId == id).Select(c=>
                        {
                            c.ValueIn = 0;
                            return c;
                        }).ToList();
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Loads the row by id, marks it deleted and commits in one call.
        /// </summary>
        public void DeleteById(long id)
        {
            FFReportSummaryDaily s = this.ffReportSummaryDailyRepository.GetById(id);
            this.ffReportSummaryDailyRepository.Delete(s);
            this.unitOfWork.Commit();
        }


        /// <summary>
        /// Removes every row of the camera whose Date is at or before the timestamp (inclusive).
        /// Each deletion is committed on its own, so an exception partway leaves the earlier
        /// deletions saved.
        /// </summary>
        public void DeleteByCameraIdandTimeStamp(long cameraId, long timestamp)
        {
            var s = this.ffReportSummaryDailyRepository.GetMany(c => c.CameraId == cameraId && c.Date <= timestamp);
            if (s != null)
            {
                foreach (var c in s)
                {
                    this.ffReportSummaryDailyRepository.Delete(c);
                    this.unitOfWork.Commit();
                }
            }
        }

        /// <summary>
        /// Hands the list to the repository's bulk delete; no unit-of-work commit is called here.
        /// </summary>
        public void DeleteBulk(List<FFReportSummaryDaily> dailydata)
        {
            this.ffReportSummaryDailyRepository.BulkDelete(dailydata);
        }

        /// <summary>
        /// Takes the row the repository's Get returns for this camera and applies the wifi rule to
        /// it.
        /// </summary>
        public FFReportSummaryDaily getIDbycameraId(long cameraid)
        {   
            var item = this.ffReportSummaryDailyRepository.Get(w => w.CameraId == cameraid);

            // i2 and item refer to the same object, so the zero set through i2 is visible in the
            // returned item.
            FFReportSummaryDaily i2 = item;
            var cameraid2 = i2.CameraId;
            var cam = this.ffCameraRepository.GetById(cameraid2);
            if (cam != null)
            {
                if (cam.CounterCameraType == "wifi")
                {
                    i2.ValueIn = 0;
                }
            }

            return item;

        }

        /// <summary>
        /// Same distinct-camera zeroing as GetAll, applied to the sequence returned for the
        /// caller's filter and turned into a list at the end.
        /// </summary>
        public List<FFReportSummaryDaily> GetMany(System.Linq.Expressions.Expression<Func<FFReportSummaryDaily, bool>> where)
        {
            IEnumerable<FFReportSummaryDaily> get = this.ffReportSummaryDailyRepository.GetMany(where);
            // f2 is the same sequence as get; the Distinct, the zeroing pass and the final ToList
            // each enumerate it.
            IEnumerable<FFReportSummaryDaily> f2 = get;
            IEnumerable <long> cameraids = f2.Select(s => s.CameraId).Distinct(); 
            foreach (var id in cameraids)
            {
                var cam = this.ffCameraRepository.GetById(id);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        f2.Where(w => w.CameraId == id).Select(c=>
                        {
                            c.ValueIn = 0;
                            return c;
                        }).ToList();
                    }
                }
            }

            return f2.ToList();
        }

        /// <summary>
        /// Returns the repository result as is: no wifi zeroing and no materialization.
        /// </summary>
        public IEnumerable<FFReportSummaryDaily> GetFFReportSummaryDailies(System.Linq.Expressions.Expression<Func<FFReportSummaryDaily, bool>> where)
        {
            IEnumerable<FFReportSummaryDaily> get = this.ffReportSummaryDailyRepository.GetMany(where);

            return get;
        }

        /// <summary>
        /// Returns the single row matching the caller's filter, with ValueIn zeroed for a wifi
        /// camera.
        /// </summary>
        public FFReportSummaryDaily GetSpecificDayAndCounter(System.Linq.Expressions.Expression<Func<FFReportSummaryDaily, bool>> where)
        {
            var get = this.ffReportSummaryDailyRepository.Get(where);
            var cameraid = get.CameraId;
            var cam = this.ffCameraRepository.GetById(cameraid);
            if (cam != null)
            {
                if (cam.CounterCameraType == "wifi")
                {
                    get.ValueIn = 0;
                }
            }
            return get;
        }

        /// <summary>
        /// Loads a row by primary key and applies the same wifi rule before returning it.
        /// </summary>
        public FFReportSummaryDaily GetFFReportSummaryDaily(long id)
        {
            FFReportSummaryDaily get = this.ffReportSummaryDailyRepository.GetById(id);

            var cameraid = get.CameraId;
            var cam = this.ffCameraRepository.GetById(cameraid);
            if (cam != null)
            {
                if (cam.CounterCameraType == "wifi")
                {
                    get.ValueIn = 0;
                }
            }

            return get;
        }

        /// <summary>
        /// Adds the row and commits immediately through SaveFFReportSummaryDaily.
        /// </summary>
        public void CreateFFReportSummaryDaily(FFReportSummaryDaily FFReportSummaryDaily)
        {
            this.ffReportSummaryDailyRepository.Add(FFReportSummaryDaily);
            this.SaveFFReportSummaryDaily();
        }

        /// <summary>
        /// Marks the row modified and commits immediately.
        /// </summary>
        public void UpdateFFReportSummaryDaily(FFReportSummaryDaily FFReportSummaryDaily)
        {
            this.ffReportSummaryDailyRepository.Update(FFReportSummaryDaily);
            this.SaveFFReportSummaryDaily();
        }

        /// <summary>
        /// Only stages the update; nothing is saved until SaveFFReportSummaryDailyBulk or
        /// SaveFFReportSummaryDaily is called, so many updates can be batched into one commit.
        /// </summary>
        public void UpdateFFReportSummaryDailyBulk(FFReportSummaryDaily FFReportSummaryDaily)
        {
            this.ffReportSummaryDailyRepository.Update(FFReportSummaryDaily);
        }

        /// <summary>
        /// Commits every pending change in the shared unit of work, including changes staged by
        /// other services on the same instance.
        /// </summary>
        public void SaveFFReportSummaryDaily()
        {
            this.unitOfWork.Commit();
        }

        /// <summary>
        /// Bulk counterpart of SaveFFReportSummaryDaily, used after UpdateFFReportSummaryDailyBulk.
        /// </summary>
        public void SaveFFReportSummaryDailyBulk()
        {
            this.unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Passes straight through to the repository's last-record date for the camera.
        /// </summary>
        public DateTime GetLastDate(long cameraId)
        {
            var lastrecord = this.ffReportSummaryDailyRepository.GetLastRecordDate(cameraId);
            return lastrecord;
        }

        /// <summary>
        /// Latest summary for one camera as a view model, with ValueIn zeroed when that camera is
        /// wifi.
        /// </summary>
        public SummaryDailyVM GetLastRecord(long cameraId)
        {
            var item =  this.ffReportSummaryDailyRepository.GetLastRecord(cameraId);
            // i2 aliases item, so the change made through it is what gets returned.
            SummaryDailyVM i2 = item;
            var cameraid2 = i2.CameraId;
            var cam = this.ffCameraRepository.GetById(cameraid2);
            if (cam != null)
            {
                if (cam.CounterCameraType == "wifi")
                {
                    i2.ValueIn = 0;
                }
            }
            return item;
        }

        /// <summary>
        /// The list overload returns the repository result without the wifi zeroing the
        /// single-camera overload applies.
        /// </summary>
        public List<SummaryDailyVM> GetLastRecord(List<long> cameraId)
        {
            return this.ffReportSummaryDailyRepository.GetLastRecord(cameraId);
        }

        /// <summary>
        /// Upserts by the pair CameraId and Date: a stored row with the same pair has its counting
        /// fields overwritten, otherwise the item is added as a new row.
        /// </summary>
        public void InsertFFReportSummaryDaily(List<FFReportSummaryDaily> list)
        {   
            foreach (var item in list)
            {
                // Match is on exact Date equality, so an item whose timestamp differs from the
                // stored one by any amount is added as a second row for that day.
                var existing = this.ffReportSummaryDailyRepository.Get(r=>r.CameraId == item.CameraId && r.Date == item.Date);
                if (existing != null)
                {
                    // Only the fields listed here are copied; the stored row keeps its own ID,
                    // CameraId, Date and any other columns. ValueIn is stored as given, with no
                    // wifi zeroing on write.
                    existing.CustomerMacs = item.CustomerMacs;
                    existing.FifteenMinWifiCount = item.FifteenMinWifiCount;
                    existing.MonthlyCustomer = item.MonthlyCustomer;
                    existing.MonthlyCustomerMacs = item.MonthlyCustomerMacs;
                    existing.NewCustomer = item.NewCustomer;
                    existing.OutsideTraffic = item.OutsideTraffic;
                    existing.OverWifiCount = item.OverWifiCount;
                    existing.ThirteenMinWifiCount = item.ThirteenMinWifiCount;
                    existing.TurnInRate = item.TurnInRate;
                    existing.ValueIn = item.ValueIn;
                    existing.ValueOut = item.ValueOut;
                    existing.WeeklyCustomer = item.WeeklyCustomer;
                    existing.WeeklyCustomerMacs = item.WeeklyCustomerMacs;
                    existing.AverageDwellTime = item.AverageDwellTime;
                    this.ffReportSummaryDailyRepository.Update(existing);
                } else
                {
                    this.ffReportSummaryDailyRepository.Add(item);
                }
            }

            // One commit at the end, so all adds and updates in the list are saved together.
            this.SaveFFReportSummaryDaily();
        }

        public List<SummaryDailyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start, DateTime end)
        {
            // Repository result is materialized into a list without wifi zeroing.
            List<SummaryDailyVM> summarydailyvms = this.ffReportSummaryDailyRepository.GetVerifiedCounterData(counterVerifiedDateList, start, end).ToList();
            return summarydailyvms;
        }

        /// <summary>
        /// Uses the camera passed in instead of looking it up, and matches the timestamp exactly; a
        /// missing row yields null without reading the camera type.
        /// </summary>
        public FFReportSummaryDaily GetReport(FFCamera camera, long timestamp)
        {
            FFReportSummaryDaily f = this.ffReportSummaryDailyRepository.Get(w => w.CameraId == camera.ID && w.Date == timestamp);
            if (f != null)
            {   if(camera.CounterCameraType == "wifi")
                {
                    f.ValueIn = 0;
                }
            }
            return f;
        }

        /// <summary>
        /// When no record exists for that date, null is returned.
        /// </summary>
        public FFReportSummaryDaily getIdbyCameraIdandDate(long cameraId, long date)
        {
            // The camera is fetched even when no row matched; the item null check below keeps that
            // case from dereferencing null.
            var item = this.ffReportSummaryDailyRepository.Get(w => w.CameraId == cameraId && w.Date == date);

            var cam = this.ffCameraRepository.GetById(cameraId);
            if (cam != null)
            {
                if (item != null && cam.CounterCameraType == "wifi")
                {
                    item.ValueIn = 0;
                }
            }

            return item;
        }


        /// <summary>
        /// All rows of one camera; the distinct-id loop runs at most once because every row shares
        /// the same CameraId.
        /// </summary>
        public List<FFReportSummaryDaily> GetAllDatabyCameraId(long cameraId)
        {
            var items = this.ffReportSummaryDailyRepository.GetMany(r=>r.CameraId == cameraId).ToList();

            var cameraids = items.Select(s => s.CameraId).Distinct();
            foreach (var id in cameraids)
            {
                var cam = this.ffCameraRepository.GetById(id);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        items.Where(w => w.CameraId == id).Select(c => 
                        {
                            c.ValueIn = 0;
                            return c;
                        }).ToList();
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Window is [timestamp(dateFrom), timestamp(dateTo + 1 day)); with dateFrom at day 1
        /// midnight and dateTo at day 3 midnight, rows from day 1 00:00 up to but excluding day 4
        /// 00:00 are returned. If dateTo carries a time of day, the window ends 24 hours after that
        /// time.
        /// </summary>
        public List<FFReportSummaryDaily> GetCounting(long cameraId, DateTime dateFrom, DateTime dateTo)
        {   
            var start = Utility.ConvertToTimestamp(dateFrom);
            var end = Utility.ConvertToTimestamp(dateTo.AddDays(1));
            var items = this.ffReportSummaryDailyRepository.GetMany(r => r.CameraId == cameraId && r.Date >= start && r.Date < end).ToList();

            var cameraids = items.Select(s => s.CameraId).Distinct();
            foreach (var id in cameraids)
            {
                var cam = this.ffCameraRepository.GetById(id);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        items.Where(w => w.CameraId == id).Select(c=>
                        {
                            c.ValueIn = 0;
                            return c;
                        }).ToList();
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Same half-open window as the single-camera overload, filtered by membership in
        /// cameraIds; each distinct camera found in the results is then fetched once for the wifi
        /// rule.
        /// </summary>
        public List<FFReportSummaryDaily> GetCounting(List<long> cameraIds, DateTime dateFrom, DateTime dateTo)
        {
            var start = Utility.ConvertToTimestamp(dateFrom);
            var end = Utility.ConvertToTimestamp(dateTo.AddDays(1));
            var items = this.ffReportSummaryDailyRepository.GetMany(r => cameraIds.Contains(r.CameraId) && r.Date >= start && r.Date < end).ToList();

            var cameraids = items.Select(s => s.CameraId).Distinct();
            foreach (var id in cameraids)
            {
                var cam = this.ffCameraRepository.GetById(id);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        items.Where(w => w.CameraId == id).Select(c=>
                        {
                            c.ValueIn = 0;
                            return c;
                        }).ToList();
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Same window, but filtering is done by the repository's lite query and rows are mapped to
        /// view models; no wifi zeroing is applied on this path.
        /// </summary>
        public List<SummaryDailyVM> GetCountingLite(List<long> cameraIds, DateTime dateFrom, DateTime dateTo)
        {
            var start = Utility.ConvertToTimestamp(dateFrom);
            var end = Utility.ConvertToTimestamp(dateTo.AddDays(1));
            // TotalCount copies ValueIn, ReturningCustomer is WeeklyCustomer plus MonthlyCustomer
            // (4 weekly and 6 monthly give 10), Timestamp repeats Date, and ValueDateTime is that
            // timestamp converted back through Utility.
            var items = this.ffReportSummaryDailyRepository.GetCountingLite(cameraIds, start, end).Select(s => new SummaryDailyVM()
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
                TotalCount = s.ValueIn,
                AverageVisitDuration = s.AverageVisitDuration,
                NewCustomer = s.NewCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                MonthlyCustomer = s.MonthlyCustomer,
                ReturningCustomer = s.WeeklyCustomer + s.MonthlyCustomer,
                ReturningRate = s.ReturningRate,
                Timestamp = s.Date,
                ValueDateTime = Utility.ConvertToDateTime(s.Date)
            }).ToList();

            return items;
        }
    }
}
