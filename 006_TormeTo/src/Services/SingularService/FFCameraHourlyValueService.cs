/*
 * Reads, writes and summarises hourly counter rows per camera for reports. Single-row and raw
 * reads fetch rows from the hourly-value repository and, in several methods, look up each camera
 * and set ValueIn to 0 on rows of cameras whose CounterCameraType is "wifi". The store summaries
 * pick a set of cameras from the branch ID and MyHelper.Role, then fetch the hourly counts and
 * merge in point-of-sale transaction counts. They also add zero rows for hours with no data, and
 * may drop days by weekday/weekend or zero hours outside operating times. Write methods either
 * commit through the unit of work at once or leave pending changes for SaveFFCameraHourlyValue or
 * SaveFFCameraHourlyValueBulk. The Group methods collapse rows that share a timestamp into
 * labelled HourlyData sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Repositories;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Service over FFCameraHourlyValue rows; it holds no mutable state of its own, so every method
    /// works only from its arguments, MyHelper's current role, company and user, and the injected
    /// repositories.
    /// </summary>
    public class FFCameraHourlyValueService : IFFCameraHourlyValueService
    {
        /// <summary>
        /// Source of every hourly row this service reads, adds, updates or deletes; the other
        /// repositories only supply cameras, branches, companies, users, operating hours and
        /// transactions used to filter or enrich those rows.
        /// </summary>
        private readonly IFFCameraHourlyValueRepository ffCameraHourlyValueRepository;
        private readonly IFFBranchOperatingHourRepository ffBranchOperatingHourRepository;
        private readonly IFFBranchSpecialOperatingHourRepository ffBranchSpecialOperatingHourRepository;

        /// <summary>
        /// Pending Add, Update and Delete calls on the repositories are persisted only when Commit
        /// or BulkCommit is called here, so methods that skip it rely on the caller to save.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IFFCameraRepository ffCameraRepository;
        private readonly ICompanyRepository companyRepository;
        private readonly IUserRepository userRepository;
        private readonly IFFUserAccessRepository userAccessRepository;
        private readonly IFFBranchRepository ffbranchRepository;
        private readonly ICompanySettingRepository companySettingRepository;
        /// <summary>
        /// Supplies transaction counts per branch and hour that the conversion summaries add to the
        /// counter rows.
        /// </summary>
        private readonly IFFEPosTransactionDataRepository ffEposTransactionDataRepository;

        /// <summary>
        /// Stores each injected dependency as given, with no null checks; the fields are readonly,
        /// so the same instances serve every call on this service.
        /// </summary>
        public FFCameraHourlyValueService(IFFCameraHourlyValueRepository ffCameraHourlyValueRepository, IFFCameraRepository ffCameraRepository,
            IUnitOfWork unitOfWork, IFFBranchSpecialOperatingHourRepository ffBranchSpecialOperatingHourRepository, IFFBranchOperatingHourRepository ffBranchOperatingHourRepository,
            ICompanyRepository companyRepository, ICompanySettingRepository companySettingRepository, IUserRepository userRepository, IFFUserAccessRepository userAccessRepository, IFFBranchRepository ffbranchRepository, IFFEPosTransactionDataRepository ffEposTransactionDataRepository)
        {
            this.ffCameraHourlyValueRepository = ffCameraHourlyValueRepository;
            this.ffCameraRepository = ffCameraRepository;
            this.unitOfWork = unitOfWork;
            this.ffBranchSpecialOperatingHourRepository = ffBranchSpecialOperatingHourRepository;
            this.ffBranchOperatingHourRepository = ffBranchOperatingHourRepository;
            this.companyRepository = companyRepository;
            this.userRepository = userRepository;
            this.userAccessRepository = userAccessRepository;
            this.ffbranchRepository = ffbranchRepository;
            this.companySettingRepository = companySettingRepository;
            this.ffEposTransactionDataRepository = ffEposTransactionDataRepository;
        }

        /// <summary>
        /// Fetches one row by the caller's predicate and, if the row's camera exists and is of type
        /// "wifi", returns it with ValueIn set to 0; a null row is returned as is with no camera
        /// lookup.
        /// </summary>
        public FFCameraHourlyValue GetCameraHourlyValue(Expression<Func<FFCameraHourlyValue, bool>> where)
        {
            FFCameraHourlyValue result = ffCameraHourlyValueRepository.Get(where);

            if (result != null)
            {
                long cameraid = result.CameraId;
                FFCamera camera = ffCameraRepository.GetById(cameraid);

                if(camera != null)
                {
                    // Exact, case-sensitive string comparison: a camera type stored as "WiFi" or
                    // "wifi " would keep its ValueIn.
                    if(camera.CounterCameraType == "wifi")
                    {
                        result.ValueIn = 0;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Passes the repository result straight through; unlike GetCounting, no wifi adjustment is
        /// made here.
        /// </summary>
        public IEnumerable<FFCameraHourlyValue> GetCameraHourlyValues(Expression<Func<FFCameraHourlyValue, bool>> where)
        {
            return ffCameraHourlyValueRepository.GetMany(where);
        }

        /// <summary>
        /// Raw rows for several cameras in the range, returned without the wifi adjustment that
        /// GetRaw applies to the same repository call.
        /// </summary>
        public List<FFCameraHourlyValue> GetCameraHourlyValues(List<long> cameraIds, DateTime start, DateTime end)
        {
            var result = ffCameraHourlyValueRepository.GetRaw(cameraIds, start, end);
            return result;
        }

        /// <summary>
        /// Counting summary for the given camera entities; no wifi adjustment or gap filling is
        /// applied.
        /// </summary>
        public List<SummaryHourlyVM> GetCameraHourlyValues(List<FFCamera> counterList, DateTime start, DateTime end)
        {
            var result = ffCameraHourlyValueRepository.GetCountingLite(counterList, start, end);
            return result;
        }

        /// <summary>
        /// Zone rows for the cameras in the range; ValueIn is then cleared on every row of each
        /// camera typed "wifi".
        /// </summary>
        public List<SummaryHourlyVM> GetCameraZoneHourlyValues(List<long> cameraIds, DateTime start, DateTime end)
        {
            var result = ffCameraHourlyValueRepository.GetZoneRaw(cameraIds, start, end);

            // Distinct makes one camera lookup per camera rather than per row; with 24 rows from 2
            // cameras, GetById runs twice.
            IEnumerable<long> camsExceeded1000 = result.Select(s => s.CameraId).Distinct();

            foreach(long cId in camsExceeded1000)
            {
                FFCamera cam = ffCameraRepository.GetById(cId);
                if(cam != null)
                {
                    if(cam.CounterCameraType == "wifi")
                    {
                        // The Select lambda mutates each matching row in place and ToList only
                        // forces it to run; without ToList nothing would execute. The new list is
                        // discarded, and result itself holds the changed rows.
                        result.Where(w => w.CameraId == cId).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }
                
            }

            return result;
        }

        /// <summary>
        /// Same wifi adjustment as the zone read, applied to raw rows of one camera in the range.
        /// </summary>
        public List<FFCameraHourlyValue> GetCameraHourlyValue(long cameraID, DateTime start, DateTime end)
        {
            var result = ffCameraHourlyValueRepository.GetRaw(cameraID, start, end);

            IEnumerable<long> camsExceeded1000 = result.Select(s => s.CameraId).Distinct();

            foreach (long cId in camsExceeded1000)
            {
                FFCamera cam = ffCameraRepository.GetById(cId);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        result.Where(w => w.CameraId == cId).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Only stages the row in the repository; nothing is persisted until a Save method or
        /// another commit runs.
        /// </summary>
        public void AddCameraHourlyValue(FFCameraHourlyValue model)
        {
            ffCameraHourlyValueRepository.Add(model);
        }

        /// <summary>
        /// Adds the row and commits at once, so any other changes pending in the same unit of work
        /// are saved with it.
        /// </summary>
        public void CreateCameraHourlyValue(FFCameraHourlyValue model)
        {
            ffCameraHourlyValueRepository.Add(model);

            SaveFFCameraHourlyValue();
        }

        public void UpdateCameraHourlyValue(FFCameraHourlyValue model)
        {
            ffCameraHourlyValueRepository.Update(model);

            SaveFFCameraHourlyValue();
        }

        /// <summary>
        /// Behaves exactly like CreateCameraHourlyValue: one row added and committed.
        /// </summary>
        public void UploadImportCSVSetting(FFCameraHourlyValue model)
        {
            ffCameraHourlyValueRepository.Add(model);

            SaveFFCameraHourlyValue();
        }

        /// <summary>
        /// Matches the row by camera and exact ValueDateTime; the camera is loaded even when no row
        /// is found, and ValueIn is zeroed only when both exist and the type is "wifi".
        /// </summary>
        public FFCameraHourlyValue getdatabyCameraIdandValueDateTime(long cameraid, DateTime valuedatetime)
        {
            FFCameraHourlyValue result = ffCameraHourlyValueRepository.Get(w => w.ValueDateTime == valuedatetime && w.CameraId == cameraid);
            FFCamera camera = ffCameraRepository.GetById(cameraid);

            if(camera != null && result != null)
            {
                if(camera.CounterCameraType == "wifi")
                {
                    result.ValueIn = 0;
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps weekday or weekend rows, where the weekend is the two days just before
        /// firstDayOfWeek. With Thursday as first day, Tuesday and Wednesday are the weekend, so a
        /// Wednesday row is dropped when isweekdays is true and kept when false. The last parameter
        /// is not read, and the result is sorted by time.
        /// </summary>
        public List<SummaryHourlyVM> GroupWeekDayOrEndData(List<SummaryHourlyVM> data, bool isweekdays, int isStoreHourAnalytics, DayOfWeek firstDayOfWeek)
        {
            List<SummaryHourlyVM> listday1 = new List<SummaryHourlyVM>();
            List<SummaryHourlyVM> listday2 = new List<SummaryHourlyVM>();

            if (isweekdays)
            {
                // All seven DayOfWeek values have a branch, so the filter always runs; each branch
                // removes or keeps the same two days it names.
                if (firstDayOfWeek == DayOfWeek.Monday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Saturday && r.ValueDateTime.DayOfWeek != DayOfWeek.Sunday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Tuesday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Monday && r.ValueDateTime.DayOfWeek != DayOfWeek.Sunday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Wednesday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Monday && r.ValueDateTime.DayOfWeek != DayOfWeek.Tuesday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Thursday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Wednesday && r.ValueDateTime.DayOfWeek != DayOfWeek.Tuesday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Friday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Wednesday && r.ValueDateTime.DayOfWeek != DayOfWeek.Thursday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Saturday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Friday && r.ValueDateTime.DayOfWeek != DayOfWeek.Thursday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Sunday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Friday && r.ValueDateTime.DayOfWeek != DayOfWeek.Saturday).ToList();
                }

            }
            else
            {
                if (firstDayOfWeek == DayOfWeek.Monday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Saturday || r.ValueDateTime.DayOfWeek == DayOfWeek.Sunday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Tuesday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Monday || r.ValueDateTime.DayOfWeek == DayOfWeek.Sunday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Wednesday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Monday || r.ValueDateTime.DayOfWeek == DayOfWeek.Tuesday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Thursday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Wednesday || r.ValueDateTime.DayOfWeek == DayOfWeek.Tuesday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Friday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Wednesday || r.ValueDateTime.DayOfWeek == DayOfWeek.Thursday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Saturday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Friday || r.ValueDateTime.DayOfWeek == DayOfWeek.Thursday).ToList();
                }
                else if (firstDayOfWeek == DayOfWeek.Sunday)
                {
                    data = data.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Friday || r.ValueDateTime.DayOfWeek == DayOfWeek.Saturday).ToList();
                }
            }

            // Sorting happens after filtering, so the caller gets rows in time order whatever
            // order the input had.
            data = data.OrderBy(o => o.ValueDateTime).ToList();

            return data;
        }

        /// <summary>
        /// Pass-through that materialises the repository's verified-counter rows for the given
        /// verified dates and range.
        /// </summary>
        public List<SummaryHourlyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start, DateTime end)
        {
            List<SummaryHourlyVM> result = ffCameraHourlyValueRepository.GetVerifiedCounterData(counterVerifiedDateList, start, end).ToList();
            return result;
        }

        /// <summary>
        /// Builds an hourly store summary: pick cameras, load counts, add zero rows for empty
        /// hours, optionally zero hours outside operating times, keep weekday or weekend rows by
        /// the company's first day of week, then clear ValueIn for wifi cameras. Each step
        /// reassigns or mutates the same list, so the order matters.
        /// </summary>
        public List<SummaryHourlyVM> GetStoreSummaryHourly(long branchId, DateTime startDate, DateTime endDate, bool isweekdays, int isStoreHourAnalytics, string companyCode)
        {
            List<long> bIds = new List<long>();
            List<FFCamera> camList = new List<FFCamera>();

            // With branchId 0 the camera set depends on MyHelper.Role; any non-zero branchId skips
            // the role check and uses that branch's cameras.
            if (branchId == 0)
            {
                if (MyHelper.Role == "superadmin")
                {
                    camList = ffCameraRepository.GetAll().ToList();
                }
                else if (MyHelper.Role == "demo")
                {
                    // Fixed ID list; the query below matches these values against camera IDs.
                    bIds.Add(2);
                    bIds.Add(11);
                    bIds.Add(12);
                    bIds.Add(16);
                    bIds.Add(18);
                    bIds.Add(23);
                    bIds.Add(26);
                    bIds.Add(27);
                    bIds.Add(30);

                    bIds.Add(609);
                    bIds.Add(662);
                    bIds.Add(663);
                    bIds.Add(664);

                    camList = ffCameraRepository.GetMany(w => bIds.Contains(w.ID)).ToList();
                }
                else
                {
                    // An empty companyCode falls back to MyHelper.CompanyCode; the same fallback
                    // is used later for the company-settings lookup.
                    camList = ffCameraRepository.GetMany(c => c.CompanyCode == (companyCode == "" ? MyHelper.CompanyCode : companyCode)).ToList();
                }
            }
            else
            {
                camList = ffCameraRepository.GetMany(c => c.BranchId == branchId).ToList();
            }

            DateTime start = startDate.Date;
            DateTime end = endDate.Date.AddDays(0);
            // The repository range uses the date parts only, so a time on startDate does not
            // narrow the query.
            List<SummaryHourlyVM> result = ffCameraHourlyValueRepository.GetCountingLite(camList, start, end);

            #region Add empty data input gap

            // Adds a zero row for each hour from startDate up to, but not including, midnight
            // after endDate. With both on one day at 00:00 that is 24 slots, 00:00 to 23:00. A
            // slot is filled only if no row at all has that exact ValueDateTime.
            for (DateTime i = startDate; i < endDate.AddDays(1); i = i.AddHours(1))
            {
                // Find scans the whole list for each hour, and the match is exact: a row at 09:30
                // does not count for the 09:00 slot.
                SummaryHourlyVM s = result.Find(v => v.ValueDateTime == i);

                if (s == null)
                {
                    result.Add(new SummaryHourlyVM()
                    {
                        ValueDateTime = i,
                        OutsideTraffic = 0,
                        ValueIn = 0,
                        ValueOut = 0
                    });
                }
            }

            #endregion

            // Sorting puts rows of the same Day next to each other, which keeps the cached
            // operating-hour entry below valid across runs of rows.
            result = result.OrderBy(o => o.ValueDateTime).ToList();

            FFBranchOperatingHourViewModel op = null;

            // When store-hour analytics is on (value 1), hours outside the branch's operating
            // hours keep their row but get ValueIn and ValueOut set to 0.
            if (isStoreHourAnalytics == 1)
            {
                var test = ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchId(branchId);

                foreach (var raw in result)
                {
                    // The entry is re-looked up only when Day changes; a day with no entry leaves
                    // op null, and its rows are left untouched.
                    if (op == null || op.Day != raw.Day)
                    {
                        op = test.FirstOrDefault(o => o.Day == raw.Day);
                    }

                    // Both ends are hour-inclusive: with StartTime 09:00 and EndTime 17:00, rows
                    // at 09:00 and 17:00 keep their values, rows at 08:00 and 18:00 are zeroed; a
                    // day-off entry zeroes every hour of that day.
                    if (op != null && (op.isDayOff || raw.ValueDateTime.Hour < op.StartTime.Hour || raw.ValueDateTime.Hour > op.EndTime.Hour))
                    {
                        raw.ValueIn = 0;
                        raw.ValueOut = 0;
                    }
                }
            }

            List<SummaryHourlyVM> listday1 = new List<SummaryHourlyVM>();
            List<SummaryHourlyVM> listday2 = new List<SummaryHourlyVM>();

            // The company is found by code so its settings can decide which days count as weekend.
            long companyID = companyRepository.Get(w => w.CompanyCode == (companyCode == "" ? MyHelper.CompanyCode : companyCode)).ID;
            CompanySetting cs = new CompanySetting();
            cs = companySettingRepository.Get(w => w.CompanyId == companyID);

            DayOfWeek firstDayOfWeek = System.DayOfWeek.Sunday;

            // Without a settings row the week starts on Monday, so Saturday and Sunday are the
            // weekend below.
            if (cs == null)
            {
                firstDayOfWeek = System.DayOfWeek.Monday;
                cs = new CompanySetting() { FirstDayOfWeek = "Monday" };
            }
            else
            {
                // Maps the stored name to the DayOfWeek number, Monday 1 to Saturday 6; any other
                // text, including "Sunday", gives 0, which is Sunday.
                firstDayOfWeek = (DayOfWeek)(cs.FirstDayOfWeek == "Monday" ? 1 :
                    cs.FirstDayOfWeek == "Tuesday" ? 2 :
                    cs.FirstDayOfWeek == "Wednesday" ? 3 :
                    cs.FirstDayOfWeek == "Thursday" ? 4 :
                    cs.FirstDayOfWeek == "Friday" ? 5 :
                    cs.FirstDayOfWeek == "Saturday" ? 6 :
                    0);
            }

            // The filter tests the stored string, not the mapped value, so an unrecognised name
            // matches no branch and leaves all rows in place.
            if (isweekdays)
            {
                if (cs.FirstDayOfWeek == "Monday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Saturday && r.ValueDateTime.DayOfWeek != DayOfWeek.Sunday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Tuesday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Monday && r.ValueDateTime.DayOfWeek != DayOfWeek.Sunday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Wednesday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Monday && r.ValueDateTime.DayOfWeek != DayOfWeek.Tuesday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Thursday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Wednesday && r.ValueDateTime.DayOfWeek != DayOfWeek.Tuesday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Friday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Wednesday && r.ValueDateTime.DayOfWeek != DayOfWeek.Thursday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Saturday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Friday && r.ValueDateTime.DayOfWeek != DayOfWeek.Thursday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Sunday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek != DayOfWeek.Friday && r.ValueDateTime.DayOfWeek != DayOfWeek.Saturday).ToList();
                }
            }
            else
            {
                if (cs.FirstDayOfWeek == "Monday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Saturday || r.ValueDateTime.DayOfWeek == DayOfWeek.Sunday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Tuesday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Monday || r.ValueDateTime.DayOfWeek == DayOfWeek.Sunday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Wednesday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Monday || r.ValueDateTime.DayOfWeek == DayOfWeek.Tuesday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Thursday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Wednesday || r.ValueDateTime.DayOfWeek == DayOfWeek.Tuesday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Friday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Wednesday || r.ValueDateTime.DayOfWeek == DayOfWeek.Thursday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Saturday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Friday || r.ValueDateTime.DayOfWeek == DayOfWeek.Thursday).ToList();
                }
                else if (cs.FirstDayOfWeek == "Sunday")
                {
                    result = result.Where(r => r.ValueDateTime.DayOfWeek == DayOfWeek.Friday || r.ValueDateTime.DayOfWeek == DayOfWeek.Saturday).ToList();
                }
            }

            // Filtering keeps order, but the sort makes the time order explicit before the wifi
            // step.
            result = result.OrderBy(o => o.ValueDateTime).ToList();

            List<SummaryHourlyVM> resultNew = result;

            // resultNew is the same list as result, so the wifi zeroing below changes the returned
            // rows directly; gap rows carry the default CameraId.
            IEnumerable<long> camsExceeded1000 = resultNew.Select(s => s.CameraId).Distinct();

            foreach (long cId in camsExceeded1000)
            {
                FFCamera cam = ffCameraRepository.GetById(cId);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        resultNew.Where(w => w.CameraId == cId).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }

            }

            return resultNew;
        }

        /// <summary>
        /// Hourly conversion summary for one branch, or for the passed branches and counters when
        /// branchId is 0. Counter rows and transaction rows are merged per hour with turn-in rate
        /// and sales conversion, then empty hours get zero rows. The company argument is not read.
        /// </summary>
        public List<SummaryHourlyVM> GetStoreSummaryHourlyWBranchList(long branchId, DateTime startDate, DateTime endDate, 
            Company company, List<FFBranch> passedBranchList, List<FFCameraViewModel> counterList)
        {
            List<long> camIds = new List<long>();
            List<FFBranch> branchList = new List<FFBranch>();
            List<long> siteInRegionList = new List<long>();

            if (branchId == 0)
            {
                // Fixed camera IDs and branch IDs replace the passed lists for this role.
                if (MyHelper.Role == "demo")
                {
                    //for now hardcode as demo to test by using Sales Demo
                    camIds.Add(2);
                    camIds.Add(11);
                    camIds.Add(12);
                    camIds.Add(16);
                    camIds.Add(18);
                    camIds.Add(23);
                    camIds.Add(26);
                    camIds.Add(27);
                    camIds.Add(30);

                    camIds.Add(609);
                    camIds.Add(662);
                    camIds.Add(663);
                    camIds.Add(664);

                    siteInRegionList.Add(487);
                    siteInRegionList.Add(488);

                    counterList = ffCameraRepository.GetCamerasByIDs(camIds);
                }
                else
                {
                    // For other roles the caller's branch and counter lists are used as given, so
                    // an empty list yields only zero gap rows.
                    siteInRegionList = passedBranchList.Select(s => s.ID).ToList();

                    camIds = counterList.Select(s => s.ID).ToList();
                }
            }
            else
            {
                // A specific branch replaces the passed counter list with that branch's cameras,
                // and the branch itself becomes the only site for transactions.
                counterList = ffCameraRepository.GetCameraByBranchID(branchId);

                camIds = counterList.Select(s => s.ID).ToList();

                branchList = ffbranchRepository.GetMany(b => b.ID == branchId).ToList();
                siteInRegionList = branchList.Select(s => s.ID).ToList();
            }

            DateTime start = startDate.Date;
            DateTime end = endDate.Date.AddDays(0);
            // Counts are loaded from the date parts of the range.
            List<SummaryHourlyVM> result = ffCameraHourlyValueRepository.GetCountingLite(counterList, start, end);

            // Transaction rows for the chosen branches over the same dates, in the same row type
            // so they can be merged with the counts.
            List<SummaryHourlyVM> tblTransData = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchIds(siteInRegionList, start, end);

            // Union joins both lists (dropping items the type's equality treats as equal), and the
            // rows are grouped per timestamp. TurnInRate is ValueIn×100/OutsideTraffic and
            // SalesConversion is TransactionCount×100/ValueIn, each rounded to 2 places and 0 on a
            // zero divisor. With 30 in, 120 outside and 6 transactions, that gives 25 and 20.
            List<SummaryHourlyVM> conversionData = result.Union(tblTransData).GroupBy(w => w.ValueDateTime).Select(s => new SummaryHourlyVM()
            {
                ValueDateTime = s.FirstOrDefault().ValueDateTime,
                ValueIn = s.Sum(w => w.ValueIn),
                ValueOut = s.Sum(w => w.ValueOut),
                OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                TurnInRate = s.Sum(w => w.OutsideTraffic) == 0 ? 0 : s.Sum(w => w.ValueIn) == 0 ? 0 : Math.Round(((s.Sum(w => w.ValueIn) * 100) / (double)s.Sum(w => w.OutsideTraffic)), 2),
                TransactionCount = s.Sum(w => w.TransactionCount),
                SalesConversion = s.Sum(w => w.ValueIn) == 0 ? 0 : Math.Round(((s.Sum(w => w.TransactionCount) * 100) / (double)s.Sum(w => w.ValueIn)), 2),
            }).ToList();


            #region Add empty data input gap

            // Gap rows run hourly from startDate as passed, time included, to midnight after
            // endDate.
            for (DateTime i = startDate; i < endDate.AddDays(1); i = i.AddHours(1))
            {
                SummaryHourlyVM s = conversionData.Find(v => v.ValueDateTime == i);

                if (s == null)
                {
                    conversionData.Add(new SummaryHourlyVM()
                    {
                        ValueDateTime = i,
                        OutsideTraffic = 0,
                        ValueIn = 0,
                        ValueOut = 0
                    });
                }
            }

            #endregion

            conversionData = conversionData.OrderBy(o => o.ValueDateTime).ToList();

            return conversionData;
        }

        /// <summary>
        /// Per-counter hourly summary with branch name and transactions. It picks cameras and
        /// branches by role or region, joins counts to cameras, gives each counter row the
        /// transactions of its branch and hour, fills empty hours and sorts by time. Unlike the
        /// other overload, rows stay per camera rather than being summed per hour.
        /// </summary>
        public List<SummaryHourlyVM> GetStoreSummaryHourly(long branchId, DateTime startDate, DateTime endDate, 
            Company company, bool getRegionalReport, List<long> siteInRegionList)
        {
            List<FFCameraViewModel> camList = new List<FFCameraViewModel>();
            List<long> camIds = new List<long>();
            List<FFBranch> branchList = new List<FFBranch>();
            List<long> branchIds = new List<long>();

            if (branchId == 0)
            {
                // Every camera attached to a branch whose company code is not "New", plus every
                // branch.
                if (MyHelper.Role == "superadmin")
                {
                    camList = ffCameraRepository.GetCameras(w => w.CompanyCode != "New" && w.BranchId > 0);

                    camIds = camList.Select(s => s.ID).ToList();

                    branchList = ffbranchRepository.GetAll().ToList();
                    branchIds = branchList.Select(s => s.ID).ToList();
                }
                else if (MyHelper.Role == "demo")
                {
                    //for now hardcode as demo to test by using Sales Demo
                    camIds.Add(2);
                    camIds.Add(11);
                    camIds.Add(12);
                    camIds.Add(16);
                    camIds.Add(18);
                    camIds.Add(23);
                    camIds.Add(26);
                    camIds.Add(27);
                    camIds.Add(30);

                    camIds.Add(609);
                    camIds.Add(662);
                    camIds.Add(663);
                    camIds.Add(664);

                    branchIds.Add(487);
                    branchIds.Add(488);

                    camList = ffCameraRepository.GetCamerasByIDs(camIds);
                }
                else if (MyHelper.Role == "user")
                {
                    // A user sees the branches listed in their access rows, and only those
                    // branches' cameras.
                    string cc = MyHelper.CompanyCode;
                    var userDetail = userRepository.Get(w => w.UserName == MyHelper.UserName);

                    List<FFUserAccess> accessList = userAccessRepository.GetMany(w => w.UserId == userDetail.ID).ToList();
                    List<FFCamera> camListFull = new List<FFCamera>();

                    branchIds = accessList.Select(s => s.BranchId).ToList();
                    camList = ffCameraRepository.GetAllCameraByBranchIDList(branchIds,true,false,false);
                    camIds = camList.Select(s => s.ID).ToList();
                }
                else
                {
                    // Regional reports limit cameras and transactions to siteInRegionList;
                    // otherwise all cameras with the current company code and all the company's
                    // branches are used.
                    if (getRegionalReport)
                    {
                        camList = ffCameraRepository.GetAllCameraByBranchIDList(siteInRegionList, true, false, false);
                        camIds = camList.Select(s => s.ID).ToList();

                        branchList = ffbranchRepository.GetMany(b => b.CompanyId == company.ID).ToList();
                        branchIds = siteInRegionList;
                    }
                    else
                    {
                        camList = ffCameraRepository.GetCameras(c => c.CompanyCode == MyHelper.CompanyCode);
                        camIds = camList.Select(s => s.ID).ToList();

                        branchList = ffbranchRepository.GetMany(b => b.CompanyId == company.ID).ToList();
                        branchIds = branchList.Select(s => s.ID).ToList();
                    }
                }
            }
            else
            {
                // A specific branchId overrides the role: only that branch's cameras and that
                // branch.
                camList = ffCameraRepository.GetCameraByBranchID(branchId);
                camIds = camList.Select(s => s.ID).ToList();

                branchList = ffbranchRepository.GetMany(b => b.ID == branchId).ToList();
                branchIds = branchList.Select(s => s.ID).ToList();
            }

            DateTime start = startDate.Date;

            // The start is truncated to the date but endDate is passed with its time.
            List<SummaryHourlyVM> exceededCamHourlyValueData = ffCameraHourlyValueRepository.GetCountingLite(camList, start, endDate);

            // Each transaction's Timestamp is converted and truncated to the whole hour, so 14:37
            // becomes 14:00, matching the hourly counter rows it is compared with.
            List<SummaryHourlyVM> tblTransData = ffEposTransactionDataRepository.GetEPosTransactionDataByBranchIdsLite(branchIds, start, endDate)
                .Select(s => new SummaryHourlyVM
                {
                    ValueDateTime = new DateTime(Utility.ConvertToDateTime(s.Timestamp).Year, Utility.ConvertToDateTime(s.Timestamp).Month, Utility.ConvertToDateTime(s.Timestamp).Day, Utility.ConvertToDateTime(s.Timestamp).Hour, 0, 0),
                    BranchId = s.BranchId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount
                }).ToList();

            List<SummaryHourlyVM> conversionData = new List<SummaryHourlyVM>();

            // The join keeps only counter rows whose camera is in camList and copies that camera's
            // branch ID and name onto the row; a camera listed twice would yield its rows twice.
            foreach (var sh in exceededCamHourlyValueData.Join(camList, f => f.CameraId, c => c.ID, (f, c) => new { f, c }))
            {       
                SummaryHourlyVM data = new SummaryHourlyVM();

                data.BranchId = sh.c.BranchId;
                data.BranchName = sh.c.BranchName;
                data.ValueDateTime = sh.f.ValueDateTime;
                data.ValueIn = sh.f.ValueIn;
                data.ValueOut = sh.f.ValueOut;
                data.CameraId = sh.f.CameraId;
                data.OutsideTraffic = sh.f.OutsideTraffic;
                // Here the rate is ValueIn×100/(ValueIn+OutsideTraffic), rounded to 2 places: 30
                // in and 90 outside give 25. It is 0 when OutsideTraffic is 0.
                data.TurnInRate = sh.f.OutsideTraffic == 0 ? 0 : (sh.f.ValueIn + sh.f.OutsideTraffic == 0 ? 0 : Math.Round(((sh.f.ValueIn * 100) / (double)(sh.f.ValueIn + sh.f.OutsideTraffic)), 2));
                // Day holds the day of the month, 1 to 31.
                data.Day = sh.f.ValueDateTime.Day;
                data.TransactionCount = 0;
                data.SalesAmount = 0;
                data.SalesConversion = 0;

                conversionData.Add(data);
            }

            List<SummaryHourlyVM> finalData = new List<SummaryHourlyVM>();
            SummaryHourlyVM cdSingle = new SummaryHourlyVM();

            // Each counter row is checked against every transaction row, so the work grows with
            // rows times transactions.
            for (int i = 0; i < conversionData.Count(); i++)
            {
                // cdSingle is the same object as the conversionData element, so the values set
                // below also show in that list.
                cdSingle = conversionData[i];

                int dataSum = 0;

                for (int j = 0; j < tblTransData.Count(); j++)
                {
                    var td = tblTransData[j];

                    // A transaction is matched on branch, calendar date and hour only. The first
                    // counter row of that branch in that hour receives the transaction sum for the
                    // hour; the used transactions are zeroed, so later counter rows receive none.
                    if (td.BranchId == cdSingle.BranchId && td.ValueDateTime.Date == cdSingle.ValueDateTime.Date  && td.ValueDateTime.Hour == cdSingle.ValueDateTime.Hour)
                    {
                        dataSum = dataSum + td.TransactionCount;
                        tblTransData[j].Timestamp = 0;
                        tblTransData[j].TransactionCount = 0;
                    }
                }

                cdSingle.TransactionCount = dataSum;
                // Sales conversion is transactions×100/ValueIn, rounded to 2 places: 4
                // transactions and 50 in give 8; 0 when ValueIn is 0.
                cdSingle.SalesConversion = cdSingle.ValueIn == 0 ? 0 : Math.Round(((dataSum * 100) / (double)cdSingle.ValueIn), 2);

                dataSum = 0;
                finalData.Add(cdSingle);
            }

            // A gap row is added only for hours with no counter row at all; hours with several
            // cameras keep one row per camera.
            for (DateTime i = startDate; i < endDate.AddDays(1); i = i.AddHours(1))
            {
                SummaryHourlyVM s = finalData.Find(v => v.ValueDateTime == i);

                if (s == null)
                {
                    finalData.Add(new SummaryHourlyVM()
                    {
                        ValueDateTime = i,
                        OutsideTraffic = 0,
                        ValueIn = 0,
                        ValueOut = 0
                    });
                }
            }

            // After sorting, rows of the same hour are adjacent but stay separate per camera.
            finalData = finalData.OrderBy(o => o.ValueDateTime).ToList();

            return finalData;
        }

        /// <summary>
        /// Returns one day of hourly counts, limited to the branch's operating window for that
        /// weekday when one is defined, otherwise the whole loaded range minus its latest row; wifi
        /// cameras then get ValueIn 0.
        /// </summary>
        public List<SummaryHourlyVM> GetOneDayStoreSummaryHourlyByOperatingHour(long branchId, DateTime startDate)
        {
            List<FFCameraViewModel> camList = new List<FFCameraViewModel>();
            List<long> Ids = new List<long>();
            if (branchId == 0)
            {
                if (MyHelper.Role == "superadmin")
                {
                    camList = ffCameraRepository.GetAllCameras();
                }
                else if (MyHelper.Role == "demo")
                {
                    //for now hardcode as demo to test by using Sales Demo
                    Ids.Add(2);
                    Ids.Add(11);
                    Ids.Add(12);
                    Ids.Add(16);
                    Ids.Add(18);
                    Ids.Add(23);
                    Ids.Add(26);
                    Ids.Add(27);
                    Ids.Add(30);

                    camList = ffCameraRepository.GetCameraByIds(Ids);
                }
                else
                {
                    camList = ffCameraRepository.GetCameras(c => c.CompanyCode == MyHelper.CompanyCode);
                }
            }
            else
            {
                camList = ffCameraRepository.GetCameras(c => c.BranchId == branchId);
            }

            DateTime dt = startDate.Date;
            // DayOfWeek as a number, Sunday 0 to Saturday 6, compared with the Day of the
            // operating-hour entries and counter rows.
            int day = (int)dt.DayOfWeek;

            var BranchOperatingHour = ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchId(branchId);
            var BranchSpecialOperatingHour = ffBranchSpecialOperatingHourRepository.GetBranchSpecialOperatingHourByBranchId(branchId);
            List<SummaryHourlyVM> tempsummary = new List<SummaryHourlyVM>();
            // Counts from midnight of startDate to midnight of the next day.
            List<SummaryHourlyVM> result = ffCameraHourlyValueRepository.GetCountingLite(camList, dt, dt.AddDays(1));

            // op starts as an empty object rather than null, and the check below also tests Count
            // first before using op.Day.
            FFBranchOperatingHourViewModel op = new FFBranchOperatingHourViewModel();
            if (BranchOperatingHour.Count > 0)
            {
                // Falls back to the first entry when none matches the weekday; that fallback never
                // passes op.Day == day, so its filtered rows are not returned.
                op = BranchOperatingHour.FirstOrDefault(o => o.Day == day) ?? BranchOperatingHour[0];
                // The entry for the requested weekday is consulted, else the first entry. The
                // narrow window applies only when that entry is for the requested weekday and
                // neither its start hour nor its end hour is 0.
                if (op.StartTime.Hour != 0 && op.EndTime.Hour != 0 && op.Day == day)
                {
                    // The end hour is exclusive here: StartTime 09:00 and EndTime 17:00 keep rows
                    // from 09:00 through 16:00. A day-off entry keeps none.
                    tempsummary.AddRange(result.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= op.StartTime.Hour && v.ValueDateTime.Hour < op.EndTime.Hour && !op.isDayOff));

                }
                else
                {
                    // Whole-day case: every hour of rows whose Day matches the entry, unless it is
                    // a day off.
                    tempsummary.AddRange(result.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= 0 && v.ValueDateTime.Hour <= 23 && !op.isDayOff));
                }
            }

            result = result.OrderBy(o => o.ValueDateTime).ToList();

            tempsummary = tempsummary.OrderBy(o => o.ValueDateTime).ToList();

            // Drops the single row with the latest ValueDateTime, one row only even if several
            // cameras share that hour; this affects only the fallback list.
            if (result.Count > 0)
                result.Remove(result.Last());

            // The operating-hour list is returned only when an entry exists for the requested
            // weekday; otherwise the trimmed full result is returned.
            var x = (BranchOperatingHour.Count > 0 && op.Day == day) ? tempsummary : result;
            IEnumerable<long> camsExceeded1000 = x.Select(s => s.CameraId).Distinct();

            foreach (long cId in camsExceeded1000)
            {
                FFCamera cam = ffCameraRepository.GetById(cId);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        x.Where(w => w.CameraId == cId).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }

            }

            return x;
        }

        /// <summary>
        /// Stages one row without committing; pair with SaveFFCameraHourlyValue or
        /// SaveFFCameraHourlyValueBulk.
        /// </summary>
        public void CreateCameraHourlyValueBulk(FFCameraHourlyValue model)
        {
            ffCameraHourlyValueRepository.Add(model);
        }
        /// <summary>
        /// Inserts the whole list through the repository's bulk path and commits with BulkCommit
        /// rather than Commit.
        /// </summary>
        public void CreateCameraHourlyValueBulk(List<FFCameraHourlyValue> model)
        {
            ffCameraHourlyValueRepository.BulkInsert(model);

            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Stages an update only; nothing is saved until a Save method runs.
        /// </summary>
        public void UpdateCameraHourlyValueBulk(FFCameraHourlyValue model)
        {
            ffCameraHourlyValueRepository.Update(model);
        }

        /// <summary>
        /// Loads every hourly row into memory, with no filter or wifi adjustment.
        /// </summary>
        public List<FFCameraHourlyValue> GetAll()
        {
            return ffCameraHourlyValueRepository.GetAll().ToList();
        }

        /// <summary>
        /// Deletes all rows of the camera, committing after each row, so an error partway leaves
        /// the earlier deletions saved.
        /// </summary>
        public void DeleteByCameraId(long CamId)
        {
            List<FFCameraHourlyValue> result = ffCameraHourlyValueRepository.GetMany(w => w.CameraId == CamId).ToList();
            if (result != null)
            {
                foreach (FFCameraHourlyValue r in result)
                {
                    ffCameraHourlyValueRepository.Delete(r);
                    unitOfWork.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes the camera's rows with Timestamp at or before the given value, inclusive,
        /// committing after each one.
        /// </summary>
        public void DeleteByCameraIdandTimeStamp(long CamId, long timestamp)
        {
            List<FFCameraHourlyValue> result = ffCameraHourlyValueRepository.GetMany(w => w.CameraId == CamId && w.Timestamp <= timestamp).ToList();
            if (result != null)
            {
                foreach (FFCameraHourlyValue r in result)
                {
                    ffCameraHourlyValueRepository.Delete(r);
                    unitOfWork.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes the one row matching camera and exact ValueDateTime and commits.
        /// </summary>
        public void DeleteByCameraIdandValueDateTime(long cameraid, DateTime valuedatetime)
        {
            var camHV = ffCameraHourlyValueRepository.Get(w => w.CameraId == cameraid && w.ValueDateTime == valuedatetime);

            ffCameraHourlyValueRepository.Delete(camHV);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Hands the rows to the repository's bulk delete; no commit is issued here.
        /// </summary>
        public void DeleteBulk(List<FFCameraHourlyValue> hourlydata)
        {
            ffCameraHourlyValueRepository.BulkDelete(hourlydata);
        }

        /// <summary>
        /// Materialised rows for the predicate, without wifi adjustment.
        /// </summary>
        public List<FFCameraHourlyValue> GetMany(Expression<Func<FFCameraHourlyValue, bool>> where)
        {
            var exceedCamData = ffCameraHourlyValueRepository.GetMany(where).ToList();
            return exceedCamData;
        }

        /// <summary>
        /// Same as GetMany, but ValueIn is cleared on every row of each camera typed "wifi".
        /// </summary>
        public List<FFCameraHourlyValue> GetCounting(Expression<Func<FFCameraHourlyValue, bool>> where)
        {
            var camHV = ffCameraHourlyValueRepository.GetMany(where).ToList();

            var x = camHV;
            IEnumerable<long> camsExceeded1000 = x.Select(s => s.CameraId).Distinct();

            foreach (long cId in camsExceeded1000)
            {
                FFCamera cam = ffCameraRepository.GetById(cId);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        x.Where(w => w.CameraId == cId).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }
                
            }

            return x;
        }

        /// <summary>
        /// Same as GetMany: materialised rows, no wifi adjustment.
        /// </summary>
        public List<FFCameraHourlyValue> GetCountingList(Expression<Func<FFCameraHourlyValue, bool>> where)
        {
            var camHV = ffCameraHourlyValueRepository.GetMany(where).ToList();

            return camHV;
        }

        /// <summary>
        /// Sums last-year and this-year rows per exact timestamp, so several cameras in one hour
        /// become one HourlyData entry per year. Groups keep the order in which each timestamp
        /// first appears.
        /// </summary>
        public HourlyDataViewModel GroupHourlyData(List<SummaryHourlyVM> lastYearData, List<SummaryHourlyVM> thisYearData)
        {
            HourlyDataViewModel result = new HourlyDataViewModel();

            var lastYear = lastYearData.GroupBy(d => d.ValueDateTime);
            var thisYear = thisYearData.GroupBy(d => d.ValueDateTime);

            // The "H:00 (ddd)" label gives the hour without a leading zero and the short day name
            // in the current culture, such as "9:00 (Mon)"; Date keeps the full timestamp.
            result.LastYear = lastYear.Select(d => new HourlyData()
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                Date = d.FirstOrDefault().ValueDateTime
            }).ToList();

            result.ThisYear = thisYear.Select(d => new HourlyData()
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                Date = d.FirstOrDefault().ValueDateTime
            }).ToList();

            long cid = result.CameraId;
            FFCamera camera = ffCameraRepository.GetById(cid);

            if (camera != null)
            {
                if (camera.CounterCameraType == "wifi")
                {
                    result.LastYear.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    result.ThisYear.Select(c => { c.ValueIn = 0; return c; }).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Same per-timestamp summing for a single series, ordered by the timestamp.
        /// </summary>
        public HourlyDataViewModel GroupWeekdaysHourlyData(List<SummaryHourlyVM> thisYearData)
        {
            HourlyDataViewModel result = new HourlyDataViewModel();

            var thisYear = thisYearData.GroupBy(d => d.ValueDateTime);

            result.ThisYear = thisYear.Select(d => new HourlyData()
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                Date = d.FirstOrDefault().ValueDateTime
            }).OrderBy(c => c.Date).ToList();

            long cid = result.CameraId;
            FFCamera camera = ffCameraRepository.GetById(cid);

            if(camera != null)
            {
                if(camera.CounterCameraType == "wifi")
                {                   
                    result.ThisYear.Select(c => { c.ValueIn = 0; return c; }).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Same grouping and ordering as the weekday version, with no wifi step.
        /// </summary>
        public HourlyDataViewModel GroupWeekEndHourlyData(List<SummaryHourlyVM> thisYearData)
        {
            HourlyDataViewModel result = new HourlyDataViewModel();

            var thisYear = thisYearData.GroupBy(d => d.ValueDateTime);

            result.ThisYear = thisYear.Select(d => new HourlyData()
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                Date = d.FirstOrDefault().ValueDateTime
            }).OrderBy(o => o.Date).ToList();

            return result;
        }

        /// <summary>
        /// Commits everything pending in the unit of work, not only hourly rows.
        /// </summary>
        public void SaveFFCameraHourlyValue()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Bulk commit counterpart, used after bulk updates.
        /// </summary>
        public void SaveFFCameraHourlyValueBulk()
        {
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Per-timestamp sums that also total TransactionCount; the result keeps first-appearance
        /// order and is not sorted.
        /// </summary>
        public HourlyDataViewModel GroupThisWeekHourlyData(List<SummaryHourlyVM> data)
        {
            HourlyDataViewModel result = new HourlyDataViewModel();

            var thisYear = data.GroupBy(d => d.ValueDateTime);

            result.ThisYear = thisYear.Select(d => new HourlyData()
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("H:00 (ddd)"),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                Date = d.FirstOrDefault().ValueDateTime,
                TransactionCount = d.Sum(v => v.TransactionCount)
            }).ToList();

            return result;
        }

        /// <summary>
        /// Groups by calendar date and hour, so rows at 09:00 and 09:15 on the same day merge into
        /// one cell labelled with date, hour and day name.
        /// </summary>
        public HourlyDataViewModel GroupHeatMapData(List<SummaryHourlyVM> data)
        {
            HourlyDataViewModel result = new HourlyDataViewModel();

            var thisYear = data.GroupBy(d => new { d1 = d.ValueDateTime.Date, d2 = d.ValueDateTime.Hour });

            result.ThisYear = thisYear.Select(d => new HourlyData()
            {
                ValueDateTime = d.FirstOrDefault().ValueDateTime.ToString("(dd/MM/yyyy) H:00 (ddd)"),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                Date = d.FirstOrDefault().ValueDateTime,
                DayOfTheWeek = d.FirstOrDefault().ValueDateTime.ToString("ddd")
            }).ToList();

            long cid = result.CameraId;
            FFCamera camera = ffCameraRepository.GetById(cid);

            if(camera != null)
            {
                if(camera.CounterCameraType == "wifi")
                {                                       
                    result.ThisYear.Select(c => { c.ValueIn = 0; return c; }).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Raw rows for several cameras, with ValueIn cleared on rows of cameras typed "wifi".
        /// </summary>
        public List<FFCameraHourlyValue> GetRaw(List<long> cameraIds, DateTime start, DateTime end)
        {
            var result = ffCameraHourlyValueRepository.GetRaw(cameraIds, start, end);


            IEnumerable<long> camsExceeded1000 = result.Select(s => s.CameraId).Distinct();

            foreach (long cId in camsExceeded1000)
            {
                FFCamera cam = ffCameraRepository.GetById(cId);
                if(cam != null)
                {
                    if(cam.CounterCameraType == "wifi")
                    {
                        result.Where(w => w.CameraId == cId).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }               
            }

            return result;
        }

        /// <summary>
        /// Maps the repository's heatmap rows, adding dwell in minutes (the dwell value divided by
        /// 60, rounded to 2 places) and a 24-hour "HH:mm:ss" time string.
        /// </summary>
        public List<SummaryHourlyVM> GetBranchHeatmapHourlyData(List<long> camIDs, DateTime start, DateTime end)
        {
            var result = ffCameraHourlyValueRepository.GetHeatmapCountingLite(camIDs, start, end)
                .Select(s => new SummaryHourlyVM
                {
                    CameraId = s.CameraId,
                    HeatMapStay = s.HeatMapStay,
                    HeatMapPassBy = s.HeatMapPassBy,
                    HeatMapAvgDwell = s.HeatMapAvgDwell,
                    HeatMapAvgDwellMin = Math.Round((s.HeatMapAvgDwell / 60), 2),
                    ValueDateTime = s.ValueDateTime,
                    ValueDateTimeString = s.ValueDateTime.ToString("HH:mm:ss"),
                    Day = s.Day
                }).ToList();

            return result;
        }

        /// <summary>
        /// Heatmap rows filtered to each operating-hour entry's weekday and window, added to the
        /// result in the entry order, each block sorted by camera then time.
        /// </summary>
        public List<SummaryHourlyVM> GetBranchHeatmapDailyData(List<long> camIDs, DateTime start, DateTime end,
            List<FFBranchOperatingHourViewModel> optHour)
        {
            // The end passed to the repository is moved back one day; rows are sorted by camera
            // and time before filtering.
            var result = ffCameraHourlyValueRepository.GetHeatmapCountingLite(camIDs, start, end.AddDays(-1)).Select(s => new SummaryHourlyVM
                {
                    CameraId = s.CameraId,
                    HeatMapStay = s.HeatMapStay,
                    HeatMapPassBy = s.HeatMapPassBy,
                    HeatMapAvgDwell = s.HeatMapAvgDwell,
                    HeatMapAvgDwellMin = Math.Round((s.HeatMapAvgDwell / 60), 2),
                    ValueDateTime = s.ValueDateTime,
                    ValueDateTimeString = s.ValueDateTime.ToString("HH:mm:ss"),
                    Day = s.Day
                }).OrderBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();

            List<SummaryHourlyVM> finalResult = new List<SummaryHourlyVM>();

            foreach (var thisDay in optHour)
            {
                // Both ends are inclusive by time of day: a 09:00–17:00 entry keeps rows at 09:00
                // and 17:00. Two entries for the same Day would add matching rows twice.
                IEnumerable<SummaryHourlyVM> thisDayData = result.Where(w => w.Day == thisDay.Day && w.ValueDateTime.TimeOfDay >= thisDay.StartTime.TimeOfDay && w.ValueDateTime.TimeOfDay <= thisDay.EndTime.TimeOfDay);

                thisDayData = thisDayData.OrderBy(o => o.CameraId).ThenBy(o => o.ValueDateTime);

                finalResult.AddRange(thisDayData);
            }

            return finalResult;
        }

        /// <summary>
        /// Pass-through of the repository's heatmap rows for one counter.
        /// </summary>
        public List<SummaryHourlyVM> GetCounterHeatmapHourlyData(long counterID, DateTime start, DateTime end)
        {
            var result = ffCameraHourlyValueRepository.GetCounterHeatmapCountingLite(counterID, start, end);

            return result;
        }

        /// <summary>
        /// Company-wide hourly totals. Rows are loaded by date, summed per timestamp with turn-in
        /// rate, given zero rows for hours without data, and sorted.
        /// </summary>
        public List<SummaryHourlyVM> GetHourlyReportRawData(string companyCode, DateTime startDateTime, DateTime endDateTime)
        {
            List<FFCameraViewModel> counterList = new List<FFCameraViewModel>();
            List<long> camIds = new List<long>();
            List<FFBranch> branchList = new List<FFBranch>();
            List<long> siteInRegionList = new List<long>();


            DateTime start = startDateTime.Date;
            DateTime end = endDateTime.Date;
            List<SummaryHourlyVM> result = ffCameraHourlyValueRepository.GetHourlyReportRawData(companyCode, start, end);

            // TurnInRate is ValueIn×100/OutsideTraffic, rounded to 2 places: 45 in with 150
            // outside gives 30; 0 if either sum is 0.
            var test = result.GroupBy(w => w.ValueDateTime).Select(s => new SummaryHourlyVM()
            {
                ValueDateTime = s.FirstOrDefault().ValueDateTime,
                ValueIn = s.Sum(w => w.ValueIn),
                ValueOut = s.Sum(w => w.ValueOut),
                OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                TurnInRate = s.Sum(w => w.OutsideTraffic) == 0 ? 0 : s.Sum(w => w.ValueIn) == 0 ? 0 : Math.Round(((s.Sum(w => w.ValueIn) * 100) / (double)s.Sum(w => w.OutsideTraffic)), 2)
            }).ToList();

            #region Add empty data input gap

            // Gap rows run hourly from midnight of the start date up to midnight after the end
            // date, so a one-day range gives 24 slots.
            for (DateTime i = start; i < end.AddDays(1); i = i.AddHours(1))
            {
                SummaryHourlyVM s = test.Find(v => v.ValueDateTime == i);

                if (s == null)
                {
                    test.Add(new SummaryHourlyVM()
                    {
                        ValueDateTime = i,
                        OutsideTraffic = 0,
                        ValueIn = 0,
                        ValueOut = 0
                    });
                }
            }

            #endregion

            test = test.OrderBy(o => o.ValueDateTime).ToList();


            return test;
        }

        /// <summary>
        /// Update all existing counter hourly dates with new values
        /// </summary>
        /// <param name="model"></param>
        public void UpdateCounterHourlyValueList(List<FFCameraHourlyValue> model)
        {
            // All rows go through the repository's bulk update and are saved by BulkCommit, not
            // Commit.
            ffCameraHourlyValueRepository.BulkUpdate(model);

            SaveFFCameraHourlyValueBulk();
        }
    }
}
