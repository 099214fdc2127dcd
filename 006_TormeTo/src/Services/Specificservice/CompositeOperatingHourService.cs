using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SpecificService
{
    /// <summary>
    /// Combines weekly hours from the database, dated special hours, and file-based hours for
    /// certain companies to decide which business date a timestamp belongs to and whether the
    /// branch was open then.
    /// </summary>
    public class CompositeOperatingHourService : ICompositeOperatingHourService
    {
        private readonly IFFBranchService ffBranchService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService;
        private readonly IBranchOperatingHourArchiveService ffBranchOperatingHourArchiveService;

        public CompositeOperatingHourService(IFFCameraService ffCameraService, IFFBranchService ffBranchService, IBranchOperatingHourArchiveService ffBranchOperatingHourArchiveService, IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService)
        {
            this.ffCameraService = ffCameraService;
            this.ffBranchService = ffBranchService;
            this.ffBranchSpecialOperatingHourService = ffBranchSpecialOperatingHourService;
            this.ffBranchOperatingHourArchiveService = ffBranchOperatingHourArchiveService;
        }

        /// <summary>
        /// This method for retrieving Multiple Branch Operating Hour. This method retrieves operating
        /// hour for the days specified at dates.
        /// </summary>
        /// <param name="BranchIds">Collection of Branch Object that Unique identifiers.</param>
        public List<FFBranchOperatingHourViewModel> GetMultipleBranchOperatingHour(IEnumerable<long> BranchIds)
        {
            List<FFBranchOperatingHourViewModel> operatingHours = new List<FFBranchOperatingHourViewModel>();
            //Get companies whose branches have file based operating hours
            List<long> CompanyIDList = new List<long> { 16566L, 17567L };
            List<FFBranch> branches = ffBranchService.GetBranches(BranchIds);

            //Branches belonging to those companies
            var SpecificBranches = branches.Where(x => CompanyIDList.Contains(x.CompanyId)).Select(x => x.ID);

            // File-based hours are looked up only for branches of the listed companies.
            if (SpecificBranches.Count() > 0)
            {
                //Special operation start 
                List<FFBranchOperatingHourViewModel> SpecialBranchOperatingHour = SpecialProcessBranchOperatingHour(SpecificBranches);
                operatingHours.AddRange(SpecialBranchOperatingHour);

            }

            //Ids to exclude
            IEnumerable<long> ToExclude = operatingHours.Select(x => x.BranchId).Distinct();

            //Id to include
            var ToInclude = BranchIds.Where(x => !ToExclude.Contains(x)).ToList();

            //Normal Process with Database
            operatingHours.AddRange(ffBranchOperatingHourArchiveService.GetBranchOperatingHourVM(ToInclude));
            return operatingHours;

        }


        /// <summary>
        /// This method for retrieving Branch Operating Hour. This method retrieves operating
        /// hour for the days specified at dates.
        /// </summary>
        /// <param name="BranchId">Branch unique identifier.</param>
        public List<FFBranchOperatingHourViewModel> GetBranchOperatingHour(long BranchId)
        {
            return GetMultipleBranchOperatingHour(new List<long> { BranchId });
        }

        /// <summary>
        /// This method retrieves all the speical operating hours for the given branchId.
        /// </summary>
        /// <param name="BranchIds">Branch unique identifiers.</param>
        public List<FFBranchOperatingHourViewModel> GetMultipleBranchSpecialOperatingHour(IEnumerable<long> BranchIds)
        {
            // BranchId is not copied into the view models, so hours for several branches come back
            // merged in one list without a way to tell them apart.
            return ffBranchSpecialOperatingHourService.GetSiteSpecialOperatingHourList(w => BranchIds.Contains(w.BranchId))
                 .Select(s => new FFBranchOperatingHourViewModel()
                 {
                     Day = (int)s.Date.DayOfWeek,
                     isDayOff = s.isDayOff,
                     StartTime = s.StartTime,
                     EndTime = s.EndTime,
                     Date = s.Date,
                     isRecurrence = s.isRecurrence
                 }).ToList();

        }

        /// <summary>
        /// This method retrieves all the speical operating hours for the given branchId.
        /// </summary>
        /// <param name="BranchId">Branch unique identifier.</param>
        public List<FFBranchOperatingHourViewModel> GetBranchSpecialOperatingHour(long BranchId)
        {
            return GetMultipleBranchSpecialOperatingHour(new List<long> { BranchId });
        }

        /// <summary>
        /// This method for retrieving Specific Date Branch Operating Hour. This method retrieves operating
        /// hour for the specified date.
        /// </summary>
        /// <param name="BranchId">Branch unique identifier.</param>
        /// <param name="date">Date.</param>
        /// <param name="isDaily">Daily or Hourly data.</param>
        public List<FFBranchOperatingHourViewModel> GetSpecificDateBranchOperatingHour(long BranchId, DateTime date, bool isDaily = false)
        {
            List<FFBranchOperatingHourViewModel> operatingHours = GetBranchOperatingHour(BranchId);
            List<FFBranchOperatingHourViewModel> specialHours = GetBranchSpecialOperatingHour(BranchId);

            return GetSpecificDateBranchOperatingHour(date, operatingHours, specialHours, isDaily);

        }

        /// <summary>
        /// This method for retrieving Specific Date Branch Operating Hour. This method retrieves operating
        /// hour for the specified date.
        /// </summary>
        public List<FFBranchOperatingHourViewModel> GetSpecificDateBranchOperatingHour(DateTime date, List<FFBranchOperatingHourViewModel> operatingHours, List<FFBranchOperatingHourViewModel> specialHours, bool isDaily = false)
        {
            //Get Special Operation hours which lies between the specified date.
            IEnumerable<FFBranchOperatingHourViewModel> specialDates = new List<FFBranchOperatingHourViewModel>();
            //Check Date belongs to special Operation hour
            var GetSpecialOperationHour = specialHours == null ? null : specialHours.Where(x =>
            {
                //Remove Time And Assign Provided Date.Date
                var curFormattedDate = new DateTime(date.Year, date.Month, date.Day);

                // Now Assign Specific date Operating hour
                x.StartTime = curFormattedDate.AddHours(x.StartTime.Hour).AddMinutes(x.StartTime.Minute);
                // This lambda overwrites StartTime and EndTime on the caller's special-hour
                // objects, rebasing them onto the requested date. It runs again every time the
                // query is enumerated (the Count below and the final ToList), so the caller's list
                // stays rebased to the last date asked for.
                x.EndTime = curFormattedDate.AddHours(x.EndTime.Hour).AddMinutes(x.EndTime.Minute);
                if (x.EndTime < x.StartTime)
                {
                    x.EndTime = x.EndTime.AddDays(1);
                }

                //Check Special Date comes with recurrence
                if (x.isRecurrence)
                {
                    //recurrence confirmation with Month and day Ignoring() year
                    return x.Date.Month == date.Month && x.Date.Day == date.Day;

                }
                else
                {
                    //without recurrence But check Date 
                    return x.Date == date.Date;

                }
            });

            // Any matching special entry replaces the weekly hours entirely, including a day-off
            // entry.
            if (GetSpecialOperationHour != null && GetSpecialOperationHour.Count() > 0)
            {
                specialDates = GetSpecialOperationHour;
            }
            else
            {
                // StartTime dates mark which set of weekly hours an entry belongs to. Sorting by
                // StartTime descending puts the newest set first.
                var SpecificWeekOperatingHours = operatingHours.OrderByDescending(x => x.StartTime).ThenBy(x => x.Day);

                //Fixed Operating Hour Timing because Cameras get stuck that's why it's not giving correct date
                FFBranchOperatingHourViewModel ClosestOperatingHour = SpecificWeekOperatingHours.Where(x => x.StartTime.Date <= date.Date).FirstOrDefault();


                //Assuming no Operating Hour on or before the date, get Closest Operating hour after it
                if (ClosestOperatingHour == null)
                {

                    // In a descending list, LastOrDefault picks the earliest set dated after the
                    // requested date.
                    ClosestOperatingHour = SpecificWeekOperatingHours.Where(x => x.StartTime.Date > date.Date).LastOrDefault();
                }
                // Null when there are no weekly hours at all. The filter below then matches
                // nothing and the result is empty.
                DateTime? ClosestOperatingHourDateTime = ClosestOperatingHour == null ? null : new DateTime?(ClosestOperatingHour.StartTime.Date);
                var SpecificWeekOperatingHoursWithDateTime = operatingHours.Where(x => x.StartTime.Date == ClosestOperatingHourDateTime).ToList();

                //Check End Time Less than Start Time
                bool IsEndDateLessThanStart = SpecificWeekOperatingHoursWithDateTime.Any(x => x.EndTime.Hour < x.StartTime.Hour);

                //This is done to create a range of date between different weekdays
                var SpecificWeekOperatingHourList = SpecificWeekOperatingHoursWithDateTime.Select(specificWeekOperatingHour =>
                {
                    //Remove Time And Assign Provided Date.Date
                    var curFormattedDate = new DateTime(date.Year, date.Month, date.Day);

                    // Moves each weekday entry onto the latest occurrence of that weekday on or
                    // before the requested date. For example, with Day 5 (Friday) and a date on
                    // Wednesday (3): 5 - 3 = 2, which is positive, so it becomes -5, the previous
                    // Friday. The same weekday gives 0.
                    int DayDifference = specificWeekOperatingHour.Day - (int)date.DayOfWeek;
                    DayDifference = DayDifference > 0 ? DayDifference - 7 : DayDifference;

                    var dateTime = curFormattedDate.AddDays(DayDifference);

                    var startTime = dateTime.AddHours(specificWeekOperatingHour.StartTime.Hour).AddMinutes(specificWeekOperatingHour.StartTime.Minute);
                    var endTime = dateTime.AddHours(specificWeekOperatingHour.EndTime.Hour).AddMinutes(specificWeekOperatingHour.EndTime.Minute);

                    //Sometimes End hour is lesser than Start hour i.e 10:00 - 6:00 plus a day so Date time SHOULD BE INCLUDED
                    if (endTime.Hour < startTime.Hour)
                    {
                        // Overnight closing falls on the next day, e.g. 22:00 to 06:00 becomes
                        // 22:00 to 06:00 the following day.
                        endTime = endTime.AddDays(1);
                    }

                    if (endTime.Minute == 0)
                    {
                        // A closing time on the hour is made one minute earlier, e.g. 18:00
                        // becomes 17:59. This keeps the inclusive comparisons from counting the
                        // hour that starts at closing time as open.
                        endTime = endTime.AddMinutes(-1);
                    }

                    return new FFBranchOperatingHourViewModel()
                    {
                        Day = specificWeekOperatingHour.Day,
                        isDayOff = specificWeekOperatingHour.isDayOff,
                        StartTime = startTime,
                        EndTime = endTime,
                        BranchId = specificWeekOperatingHour.BranchId

                    };
                }).ToList();

                // With no overnight entries, or for daily data, only the entry for the requested
                // weekday is used.
                if (!IsEndDateLessThanStart || isDaily)
                {
                    specialDates = SpecificWeekOperatingHourList.Where(x => x.Day == (int)date.DayOfWeek);
                }
                else
                {
                    //This is done to get closest operating hour from the specified date
                    //If more than one time period included between range of date then it got fetched by date
                    //For Example 2018 Aug 1  Weekday - Thursday (12:30 PM - 15:30 PM), 2018 Aug 1 Weekday - Thrusday (13:00 PM - 18:30) 


                    var DateList = SpecificWeekOperatingHourList.GroupBy(x => x.Day).OrderByDescending(x => x.Min(y => y.StartTime));
                    // Groups are ordered by earliest start, newest first. This picks the period
                    // that most recently began at or before the timestamp, so 02:00 on Saturday
                    // falls under Friday's 22:00 to 06:00 period.
                    var GetDateFromEnumerable = DateList.Where(x => date >= x.Min(y => y.StartTime)).FirstOrDefault();

                    //Else Get last operating hour i.e (2018 Aug 1 Weekday - Thrusday 13:00 PM - 18:30)
                    specialDates = GetDateFromEnumerable != null ? GetDateFromEnumerable :
                        DateList.Where(x => date < x.Min(y => y.StartTime)).LastOrDefault();
                }

            }

            return specialDates.ToList();
        }


        /// <summary>
        /// This method used to retrieve along with date and also for checking which date belongs
        /// to. This method retrieves operating hour for the specified date.
        /// </summary>
        /// <param name="BranchId">Branch unique identifier.</param>
        /// <param name="dateTime">Date.</param>
        public DateTime AssignDate(DateTime dateTime, long BranchId)
        {
            List<FFBranchOperatingHourViewModel> operatingHours = GetBranchOperatingHour(BranchId);
            List<FFBranchOperatingHourViewModel> specialHours = GetBranchSpecialOperatingHour(BranchId);

            return AssignDate(dateTime, operatingHours, specialHours);
        }

        /// <summary>
        /// This method used to retrieve along with date and also for checking which date belongs
        /// to. This method retrieves operating hour for the specified date.
        /// </summary>
        /// <param name="dateTime">Date.</param>
        /// <param name="operatingHours">Normal Operating Hour From Database.</param>
        /// <param name="specialHours">Speical Operating Hour From Special Operating Hour.</param>
        public DateTime AssignDate(DateTime dateTime, List<FFBranchOperatingHourViewModel> operatingHours, List<FFBranchOperatingHourViewModel> specialHours)
        {
            List<FFBranchOperatingHourViewModel> specialDates = GetSpecificDateBranchOperatingHour(dateTime, operatingHours, specialHours, false);
            // With no entry for the date, the value keeps its own calendar date. The business date
            // is the date of the matched period's start, so an overnight period's early hours keep
            // the previous day.
            return specialDates.FirstOrDefault()?.StartTime.Date ?? dateTime.Date;
        }

        /// <summary>
        /// This method used to retrieve along with operating status and also for checking which date belongs
        /// to. This method retrieves operating hour for the specified date.
        /// </summary>
        /// <param name="dateTime">Date.</param>
        /// <param name="BranchId">Branch unique identifier.</param>
        /// <param name="IsHourly">Daily or Hourly data.</param>
        public string AssignOperatingStatus(DateTime dateTime, long BranchId, bool IsHourly = true)
        {
            List<FFBranchOperatingHourViewModel> operatingHours = GetBranchOperatingHour(BranchId);
            List<FFBranchOperatingHourViewModel> specialHours = GetBranchSpecialOperatingHour(BranchId);

            return AssignOperatingStatus(dateTime, operatingHours, specialHours, IsHourly);
        }

        /// <summary>
        /// This method used to retrieve along with operating status and also for checking which date belongs
        /// to. This method retrieves operating hour for the specified date.
        /// </summary>
        /// <param name="dateTime">Date.</param>
        /// <param name="operatingHours">Normal Operating Hour From Database.</param>
        /// <param name="specialHours">Speical Operating Hour From Special Operating Hour.</param>
        /// <param name="IsHourly">Daily or Hourly data.</param>
        public string AssignOperatingStatus(DateTime dateTime, List<FFBranchOperatingHourViewModel> operatingHours, List<FFBranchOperatingHourViewModel> specialHours, bool IsHourly = true)
        {
            // Considering Store is closed
            string OperatingStatus = "Closed";

            // Always uses weekday/range matching (isDaily false), so overnight periods are taken
            // into account for the status too.
            List<FFBranchOperatingHourViewModel> specialDates = GetSpecificDateBranchOperatingHour(dateTime, operatingHours, specialHours, false);

            OperatingStatus = specialDates.Any(x =>
            {
                bool isOpen = false;
                // A day-off entry never counts as open, whatever its times.
                if (!x.isDayOff)
                {
                    if (IsHourly)
                    {
                        // For hourly buckets the start is rounded down to the hour, so with
                        // opening at 09:30 the 09:00 bucket counts as open. The end is shifted
                        // back by the same minutes: with start 09:30 and end 17:59, the end
                        // becomes 17:29.
                        isOpen = dateTime >= x.StartTime.AddMinutes(-(x.StartTime.Minute)) &&
                        dateTime <= x.EndTime.AddMinutes(-(x.StartTime.Minute));
                    }
                    else
                    {
                        // Daily or exact comparison uses the period bounds unchanged, both
                        // inclusive.
                        isOpen = dateTime >= x.StartTime && dateTime <= x.EndTime;
                    }
                }
                return isOpen;
            }) ? "Opened" : OperatingStatus;


            return OperatingStatus;
        }

        /// <summary>
        /// This method used to retrieve along with operating status and date of multiple branch.
        /// </summary>
        /// <param name="cameraHourlyValue">Database Camera Hourly Value.</param>
        public List<FFCameraHourlyValue> AssignDateAndOperatingStatusBulk(List<FFCameraHourlyValue> cameraHourlyValue)
        {
            List<long> CameraIdList = cameraHourlyValue.Select(x => x.CameraId).Distinct().ToList();
            var cameras = ffCameraService.GetCameras(x => CameraIdList.Contains(x.ID)).ToList();
            var branchIDs = cameras.Select(x => x.BranchId).Distinct().ToList();
            List<FFBranch> branches = ffBranchService.GetBranches(branchIDs);

            // Values are ordered by time before grouping by branch, so First and Last in each
            // group give the earliest and latest timestamps used for the month filter below.
            var allValues = from camHourly in cameraHourlyValue.OrderBy(x => x.ValueDateTime)
                            group camHourly by cameras.FirstOrDefault(cam => cam.ID == camHourly.CameraId).BranchId;

            List<FFBranchOperatingHourViewModel> operatingHour = new List<FFBranchOperatingHourViewModel>();
            List<FFBranchOperatingHourViewModel> specialHour = new List<FFBranchOperatingHourViewModel>();
            List<FFCameraHourlyValue> patchUpdatedCameraHourlyValue = new List<FFCameraHourlyValue>();
            foreach (var CameraHourlyInBranch in allValues)
            {
                // The lists are reset for each branch, so a branch that is not found is processed
                // with empty hours.
                operatingHour.Clear();
                specialHour.Clear();
                var branch = branches.FirstOrDefault(x => x.ID == CameraHourlyInBranch.Key);
                if (branch != null)
                {
                    //Assign Normal Operating Hour
                    operatingHour = branch.OperatingHours.Select(s => new FFBranchOperatingHourViewModel
                    {
                        Day = s.Day,
                        isDayOff = s.isDayOff,
                        StartTime = s.StartTime,
                        EndTime = s.EndTime

                    }).ToList();


                    //Assign Special Operating Hour
                    int firstMonth = CameraHourlyInBranch.First().ValueDateTime.Month;
                    int lastMonth = CameraHourlyInBranch.Last().ValueDateTime.Month;
                    specialHour = branch.SpecialOperatingHours.Where(w => firstMonth <= lastMonth
                        ? (w.Date.Month >= firstMonth && w.Date.Month <= lastMonth)
                        : (w.Date.Month >= firstMonth || w.Date.Month <= lastMonth))
                         .Select(s => new FFBranchOperatingHourViewModel
                         {
                             Day = (int)s.Date.DayOfWeek,
                             isDayOff = s.isDayOff,
                             StartTime = s.StartTime,
                             EndTime = s.EndTime,
                             Date = s.Date,
                             isRecurrence = s.isRecurrence
                         }).ToList();
                }

                //Now Assign Date and Operating Hour for each Collection
                patchUpdatedCameraHourlyValue.AddRange(CameraHourlyInBranch.Select(camHourly =>
                {
                    // The input objects are updated in place and also returned.
                    camHourly.ValueTimestamp =
                    AssignDate(camHourly.ValueDateTime, operatingHour, specialHour);

                    camHourly.PatchStatus =
                        AssignOperatingStatus(camHourly.ValueDateTime, operatingHour, specialHour, true);

                    return camHourly;
                }));

            }

            return patchUpdatedCameraHourlyValue;
        }

        /// <summary>
        /// Reads hours from a local JSON file. A branch is returned only if the file holds at least
        /// seven entries for it. Branches with fewer entries, or absent from the file, are left out
        /// here and are resolved from the database by the caller.
        /// </summary>
        public List<FFBranchOperatingHourViewModel> SpecialProcessBranchOperatingHour(IEnumerable<long> BranchIDs)
        {
            List<FFBranchOperatingHourViewModel> operatingHour = new List<FFBranchOperatingHourViewModel>();

            // Any failure while reading or parsing the file is swallowed and yields an empty list,
            // so every branch falls back to the database path.
            try
            {
                //From JSON File
                string FilePath = Utility.Root() + "cyroren-operating-hour\\operating-hour-list.json";
                var convertFileContentToObjects = new Utility.ConvertFileContentToObjects<FFBranchOperatingHourViewModel>();
                List<FFBranchOperatingHourViewModel> OperatingHourViewModels = new List<FFBranchOperatingHourViewModel>();

                if (System.IO.File.Exists(FilePath))
                {

                    OperatingHourViewModels = !string.IsNullOrEmpty(FilePath) ? convertFileContentToObjects.MapContentToObjects(FilePath) : operatingHour;

                    //Get Distinct BranchIds in which operating Hour exist
                    var hourBasedBranches = OperatingHourViewModels.Select(s => s.BranchId).Distinct().ToList();

                    // Only the requested branch IDs are taken from the file. Other branches in the
                    // file are ignored.
                    foreach (var BranchID in BranchIDs)
                    {
                        if (hourBasedBranches.Contains(BranchID))
                        {
                            //if Branches exist in retrieved list then check whether it comes with complete days 
                            if (OperatingHourViewModels.Count(w => w.BranchId == BranchID) >= 7)
                            {
                                operatingHour.AddRange(OperatingHourViewModels.Where(w => w.BranchId == BranchID));
                            }
                            else
                            {
                                //else then try Normal Process for getting operating hour 
                            }

                        }
                    }

                }

            }
            catch (Exception)
            {

            }

            return operatingHour;
        }

    }


}
