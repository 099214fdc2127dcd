/*
 * Sums camera in/out counts per corridor and keeps video schedule records for cameras, as part of
 * the FFCompositeService partial class. The two corridor queries run their work through
 * Task.Factory.StartNew, load the readings for one branch and total them per corridor. A reading
 * counts toward every corridor its camera belongs to. Any failure in those queries comes back in
 * the view model's ErrorMessage rather than as an exception. The three schedule upsert methods
 * look up a schedule by camera and exact time, then update it or create one inside a ReadCommitted
 * TransactionScope that is completed only after all their writes. The remaining methods read
 * schedules back, verify study reports and group schedules per camera for reporting.
 */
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
using System.Transactions;

namespace TormeTo.Services.CompositeService
{
  public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns per-corridor hourly totals for readings from startDateTime up to but not
        /// including endDateTime. On success IsSuccessful is set; on any exception only
        /// ErrorMessage is filled, from Utility.ProcessExceptionDetails.
        /// </summary>
        public async Task<TaskCorridorCameraViewModel> GetCorridorHourlyCounting(long branchId, DateTime startDateTime, DateTime endDateTime)
        {
            Task<TaskCorridorCameraViewModel> task = Task.Factory.StartNew(() =>
            {
                var taskCorridorCameraViewModel = new TaskCorridorCameraViewModel();
                try
                {
                    // Loads every hourly reading of the branch's cameras in the half-open range
                    // before any filtering.
                    var allData = ffCameraHourlyValueService.GetMany(g => g.Camera.BranchId == branchId && g.ValueDateTime >= startDateTime && g.ValueDateTime < endDateTime).ToList();
                    // Readings go through FilterCameraHourlyOperatingHours with the start time,
                    // the branch and an empty string. Readings from cameras linked to no corridor
                    // are then dropped, since they could never match a corridor below.
                    var filteredData = FilterCameraHourlyOperatingHours(allData, startDateTime, branchId, "").Where(w => w.Camera.FFCorridors.Count() != 0);
                    // A corridor counts as part of the branch by the BranchId of its first camera.
                    // Grouping by Id leaves one group per corridor, and each group's first item
                    // supplies the name.
                    var corridorList = corridorService.GetMany(w => w.FFCameras.FirstOrDefault().BranchId == branchId).GroupBy(g => g.Id).ToList();
                    List<CorridorCameraViewModel> FinalCorridorList = new List<CorridorCameraViewModel>();

                    foreach (var corridor in corridorList)
                    {
                        // Sums the readings of every camera linked to this corridor per timestamp:
                        // two cameras with 5 and 3 in at 14:00 give ValueIn 8 and Hour "14:00".
                        // Hour is not zero padded, so nine o'clock shows as "9:00".
                        var dataList = from a in filteredData.Where(w => w.Camera.FFCorridors.Any(c => c.Id == corridor.Key)) group a by a.ValueDateTime into g
                                       select new CorridorCameraViewModel
                                       {
                                           ValueDateTime = g.Key,
                                           ValueIn = g.Sum(v => v.ValueIn),
                                           ValueOut = g.Sum(v => v.ValueOut),
                                           Hour = g.Key.Hour.ToString() + ":00",
                                           CorridorName = corridor.FirstOrDefault().Name
                                       };
                        // AddRange enumerates the query at once, so it reads the current corridor
                        // before the loop moves on.
                        FinalCorridorList.AddRange(dataList);
                    }
                    taskCorridorCameraViewModel.CorridorCameraData = FinalCorridorList;
                    taskCorridorCameraViewModel.IsSuccessful = true;
                }
                catch (Exception exc)
                {
                    taskCorridorCameraViewModel.ErrorMessage = Utility.ProcessExceptionDetails(exc);
                }
                return taskCorridorCameraViewModel;
            });
            return await task;
        }

        /// <summary>
        /// Builds, per corridor, the in/out totals for selectedDate plus comparison entries for the
        /// day before and six days before, taken from the daily summary rows.
        /// </summary>
        public async Task<TaskCorridorCameraViewModel> GetCorridorDailyCounting(long branchId, DateTime selectedDate)
        {
            Task<TaskCorridorCameraViewModel> task = Task.Factory.StartNew(() =>
            {
                var taskCorridorCameraViewModel = new TaskCorridorCameraViewModel();
                try
                {
                    // The three dates are converted to the timestamp form that summary rows store
                    // in Date, so they can be matched exactly.
                    long longDate = Utility.ConvertToTimestamp(selectedDate);
                    long ytdLongDate = Utility.ConvertToTimestamp(selectedDate.AddDays(-1));
                    long lastWeekLongDate = Utility.ConvertToTimestamp(selectedDate.AddDays(-6));
                    var toListDate = ffReportSummaryDailyRepository.GetMany(w => w.Camera.BranchId == branchId && (w.Date == longDate || w.Date == ytdLongDate || w.Date == lastWeekLongDate)).ToList();
                    var allData = new List<CorridorCameraViewModel>();
                    var corridorList = corridorService.GetMany(w => w.FFCameras.FirstOrDefault().BranchId == branchId).GroupBy(g => g.Id).ToList();
                    foreach (var corridor in corridorList)
                    {
                        // Sums the summary rows of the corridor's cameras per date, giving at most
                        // three entries per corridor.
                        var value = from a in toListDate.Where(w => w.Camera.FFCorridors.Any(c => c.Id == corridor.Key)) group a by a.Date into g
                                    select new CorridorCameraViewModel
                                    {
                                        ValueDateTime = Utility.ConvertToDateTime(g.Key),
                                        ValueIn = g.Sum(v => v.ValueIn),
                                        ValueOut = g.Sum(v => v.ValueOut),
                                        CorridorName = corridor.FirstOrDefault().Name
                                    };
                        // Newest first, so the selected day's entry is in allData before the older
                        // days look it up. PastData then holds yesterday first and six days back
                        // second.
                        value = value.OrderByDescending(o => o.ValueDateTime);

                        foreach (var temp in value)
                        {
                            // Exact DateTime equality: the converted date must equal selectedDate,
                            // including its time part.
                            if (temp.ValueDateTime == selectedDate)
                            {
                                allData.Add(temp);
                                continue;
                            }
                            // Older days attach to the entry whose corridor name matches, and Find
                            // takes the first such entry. If the selected day has no row for this
                            // corridor, its older entries are dropped.
                            var selectedData = allData.Find(f => f.CorridorName == temp.CorridorName);
                            if (selectedData != null)
                            {
                                if (selectedData.PastData == null)
                                {
                                    selectedData.PastData = new List<PastCorridorCameraVM>();
                                }
                                // Changes is the percentage difference between the selected day's
                                // ValueIn and the past day's, relative to the selected day: 120
                                // now and 100 then gives (120-100)/120*100 = 16.67. Because the
                                // division is done in double, a selected ValueIn of zero yields an
                                // infinite or NaN value.
                                selectedData.PastData.Add(new PastCorridorCameraVM
                                {
                                    Count = temp.ValueIn,
                                    Changes = Math.Round(((double)(selectedData.ValueIn - temp.ValueIn) / selectedData.ValueIn) * 100, 2)
                                });
                            }
                        }

                    }
                    // Corridors are returned in ascending order of the selected day's ValueIn.
                    // Unlike the hourly method, only exc.Message is kept on failure.
                    taskCorridorCameraViewModel.CorridorCameraData = allData.OrderBy(o => o.ValueIn).ToList();
                    taskCorridorCameraViewModel.IsSuccessful = true;
                }
                catch (Exception exc)
                {
                    taskCorridorCameraViewModel.ErrorMessage = exc.Message;
                }
                return taskCorridorCameraViewModel;
            });
            return await task;
        }
        /// <summary>
        /// Stores the system in/out counts on the schedule for this camera at videoDateTime, and
        /// creates a schedule with Duration 30 and Status 2 when none exists. A string not in
        /// "dd-MM-yyyy HH-mm-ss" form throws FormatException before any transaction starts.
        /// </summary>
        public void UpdateVideoSchedulePiInOut(FFCamera camera, string videoDateTime, int totalIn, int totalOut)
        {

            var videoDate = DateTime.ParseExact(videoDateTime, "dd-MM-yyyy HH-mm-ss", CultureInfo.InvariantCulture);

            // This lookup runs before the scope opens and needs an exact match on the parsed time,
            // seconds included.
            FFVideoSchedule videoSchedule = ffVideoScheduleService.GetVideoSchedule(w => w.ScheduleDateTime ==videoDate &&  w.FFCameraId == camera.ID);

            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            });
   
            // Without Complete the scope rolls back on dispose and the exception reaches the caller.
            using (scope)
            {
                if (videoSchedule != null)
                {
                    videoSchedule.SystemCountIn = totalIn;
                    videoSchedule.SystemCountOut = totalOut;
                    ffVideoScheduleService.UpdateVideoSchedule(videoSchedule);
                    scope.Complete();
                }
                else
                {
                    // The new record gets a fresh session key and server timestamp, empty FileName
                    // and VerifyBy, and the camera's company code.
                    var tempVideoSchedule = new FFVideoSchedule();
                    tempVideoSchedule.Duration = 30;
                    tempVideoSchedule.ScheduleDateTime = DateTime.ParseExact(videoDateTime, "dd-MM-yyyy HH-mm-ss", CultureInfo.InvariantCulture);
                    tempVideoSchedule.FFCamera = camera;
                    tempVideoSchedule.SessionKey = Utility.CreateSessionKey();
                    tempVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                    tempVideoSchedule.FileName = "";
                    tempVideoSchedule.VerifyBy = "";
                    tempVideoSchedule.CompanyCode = camera.CompanyCode;
                    tempVideoSchedule.Status = 2;
                    tempVideoSchedule.SystemCountIn = totalIn;
                    tempVideoSchedule.SystemCountOut = totalOut;
                    ffVideoScheduleService.CreateVideoSchedule(tempVideoSchedule);
                    scope.Complete();
                }
            }
        }
        /// <summary>
        /// Creates or refreshes the schedule for a camera's file at minute precision. When
        /// needConvert is set it also resets the file's conversion row, and all of this happens in
        /// one transaction.
        /// </summary>
        public void CreateVideoScheduleSB(FFCamera camera, string fileName, string videoDateTime, bool needConvert =false)
        {
           
            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            });
            using (scope)
            {
                var tempVideoSchedule = new FFVideoSchedule();
                tempVideoSchedule.Duration = 30;
                // The last three characters (the seconds part, such as "-ss") are cut off so
                // the time parses to the minute. Only the schedule time uses the trimmed
                // string.
                videoDateTime = videoDateTime.Substring(0, videoDateTime.Length - 3);
                tempVideoSchedule.ScheduleDateTime = DateTime.ParseExact(videoDateTime, "dd-MM-yyyy HH-mm", CultureInfo.InvariantCulture);
                tempVideoSchedule.FFCamera = camera;
                tempVideoSchedule.SessionKey = Utility.CreateSessionKey();
                tempVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                tempVideoSchedule.FileName = fileName;
                tempVideoSchedule.VerifyBy = "";
                tempVideoSchedule.CompanyCode = camera.CompanyCode;
                tempVideoSchedule.Status = 2;
                tempVideoSchedule.SBStatus = 2;
                FFVideoSchedule tmpVideoSch = null;
                // The existing schedule is matched by camera and the minute-precision time, so any
                // two strings within the same minute hit the same record.
                if (camera != null)
                    tmpVideoSch = ffVideoScheduleService.GetVideoSchedule(w => w.ScheduleDateTime == tempVideoSchedule.ScheduleDateTime && w.FFCamera.ID == camera.ID);
                if (tmpVideoSch == null)
                {
                    ffVideoScheduleService.CreateVideoSchedule(tempVideoSchedule);
                }
                else
                {
                    // An existing schedule keeps its ID, SessionKey and Duration. A
                    // NormalFrom90SecondsReset recording type is turned back to Normal, and the
                    // file, timestamp, company and both statuses are overwritten.
                    if (tmpVideoSch.RecordingType == (int)RecordingTypeEnum.NormalFrom90SecondsReset)
                        tmpVideoSch.RecordingType = (int)RecordingTypeEnum.Normal;
                    tmpVideoSch.Timestamp = tempVideoSchedule.Timestamp;
                    tmpVideoSch.FileName = tempVideoSchedule.FileName;
                    tmpVideoSch.CompanyCode = tempVideoSchedule.CompanyCode;
                    tmpVideoSch.Status = tempVideoSchedule.Status;
                    tmpVideoSch.SBStatus = tempVideoSchedule.SBStatus;
                    ffVideoScheduleService.UpdateVideoSchedule(tmpVideoSch);
                }
                // The conversion row is upserted by file name: a new row and an existing one both
                // end with Converted false and UploadedDateTime set to the local time now.
                if (needConvert)
                {
                    // The lookup searches by the bare file name, the same name a new record is
                    // stored with.
                    var videoConvert = videoConversionService.GetVideoConversion(w => w.FileName == fileName);
                    if (videoConvert == null)
                    {
                        VideoConversion videoDate = new VideoConversion
                        {
                            Converted = false,
                            FileName = fileName,
                            UploadedDateTime = DateTime.Now
                        };
                        videoConversionService.CreateVideoConversion(videoDate);
                    }
                    else
                    {
                        videoConvert.Converted = false;
                        videoConvert.UploadedDateTime = DateTime.Now;
                        videoConversionService.UpdateVideoConversion(videoConvert);
                    }
                }

                // One Complete covers both the schedule and conversion writes, so an exception in
                // either one rolls both back.
                scope.Complete();
            }
        }
        /// <summary>
        /// Creates or refreshes the schedule named companyCode_cameraName_videoDateTime for a
        /// camera found by company code and name. The camera lookup runs outside the transaction.
        /// If no camera matches, no existing schedule is searched for and a new one is always
        /// created with no camera.
        /// </summary>
        public void CreateVideoSchedulePi(string companyCode, string cameraName, string videoDateTime)
        {

            var tempCamera = ffCameraService.GetCamera(w => w.CompanyCode == companyCode && w.CameraName == cameraName);
  

            TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            });
            using (scope)
            {
                var tempVideoSchedule = new FFVideoSchedule();
                tempVideoSchedule.Duration = 30;
                // Unlike CreateVideoScheduleSB, the time keeps its seconds, and FileName below
                // uses the untrimmed string.
                tempVideoSchedule.ScheduleDateTime = DateTime.ParseExact(videoDateTime, "dd-MM-yyyy HH-mm-ss", CultureInfo.InvariantCulture);
                tempVideoSchedule.FFCamera = tempCamera;
                tempVideoSchedule.SessionKey = Utility.CreateSessionKey();
                tempVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                tempVideoSchedule.FileName = companyCode + "_" + cameraName + "_" + videoDateTime;
                tempVideoSchedule.VerifyBy = "";
                tempVideoSchedule.CompanyCode = companyCode;
                tempVideoSchedule.Status = 2;
                FFVideoSchedule tmpVideoSch = null;
                if(tempCamera != null)
                    tmpVideoSch =ffVideoScheduleService.GetVideoSchedule(w => w.ScheduleDateTime == tempVideoSchedule.ScheduleDateTime && w.FFCamera.ID == tempCamera.ID);
                if (tmpVideoSch == null)
                    ffVideoScheduleService.CreateVideoSchedule(tempVideoSchedule);
                else
                {
                    // Only the timestamp, file name, company code and status are refreshed;
                    // RecordingType and SBStatus stay as they were.
                    tmpVideoSch.Timestamp = tempVideoSchedule.Timestamp;
                    tmpVideoSch.FileName = tempVideoSchedule.FileName;
                    tmpVideoSch.CompanyCode = tempVideoSchedule.CompanyCode;
                    tmpVideoSch.Status = tempVideoSchedule.Status;
                    ffVideoScheduleService.UpdateVideoSchedule(tmpVideoSch);
                }
      
                scope.Complete();
            }
        }
        /// <summary>
        /// Applies a progress report to the schedule found by session key. A progress or status of
        /// zero leaves that field unchanged. This write runs without a TransactionScope.
        /// </summary>
        public void UpdateVideoScheduleProgress(FFVideoScheduleProgress model)
        {
            var tempVideoSchedule = ffVideoScheduleService.GetVideoScheduleByKey(model.SessionKey);
            
            if (model.progress != 0)
            {
                tempVideoSchedule.Progress = model.progress;
            }
            if (model.status != 0)
                tempVideoSchedule.Status = model.status;
            ffVideoScheduleService.UpdateVideoSchedule(tempVideoSchedule);
        }

        public List<FFVideoSchedule> GetVideoSchedule()
        {
            var result = ffVideoScheduleService.GetVideoSchedule();
            return result.ToList();
        }
        public List<FFVideoSchedule> GetVideoSchedule(string cameraName)
        {
            // Schedules for the camera name, newest scheduled time first.
            var result = ffVideoScheduleService.GetVideoScheduleByName(cameraName).OrderByDescending(o=>o.ScheduleDateTime);
            return result.ToList();
        }
        /// <summary>
        /// Returns one schedule per scheduled time for the camera, newest first. Duplicates of a
        /// camera and time collapse to the row with the lowest ID, so rows 7 and 9 at the same time
        /// keep row 7.
        /// </summary>
        public List<FFVideoSchedule> GetVideoSchedule(long cameraId) {
            var tmpVideoScheduleList = ffVideoScheduleService.GetVideoSchedule(cameraId).GroupBy(g => new { g.FFCameraId, g.ScheduleDateTime }).Select(s => (from v in s
                                                                                                                                                         select v.ID).Min()).ToList();
            
            // The kept IDs are fetched in a second query, passed in as an in-memory list.
            var result = ffVideoScheduleService.GetVideoScheduleList(w => tmpVideoScheduleList.Contains(w.ID)).OrderByDescending(o => o.ScheduleDateTime);
            return result.ToList();
        }
        /// <summary>
        /// Fills the view model with the report's videos and the report itself for the given ID.
        /// The camera is looked up only when the report exists; otherwise ffcamera stays unset.
        /// </summary>
        public FFVerificationStudyReportViewModel VerifyStudyReport(Nullable<long> VerifyStudyReportId)
        {
            var VerificationStudyReport = new FFVerificationStudyReportViewModel();

            VerificationStudyReport.VerificationStudyReportVideo = ffVideoStudyReportVideoService.VerifyStudyReport(VerifyStudyReportId);


            VerificationStudyReport.ffverificationstudyreport =  ffVideoStudyReportService.VerifyStudyReport(VerifyStudyReportId);

            if (VerificationStudyReport.ffverificationstudyreport != null)
            {
               
                VerificationStudyReport.ffcamera = ffCameraService.VerifyStudyReport(VerificationStudyReport.ffverificationstudyreport);

            }


            return VerificationStudyReport;
        }
        /// <summary>
        /// Groups all schedules by camera ID. LINQ grouping preserves source order, so sorting
        /// first makes groups appear in the branch-name order of their first record and keeps each
        /// group's schedules in time order.
        /// </summary>
        public IEnumerable<Group<long, FFVideoSchedule>> CreateReport()
        {
            List<FFVideoSchedule> data = new List<FFVideoSchedule>();
            data = ffVideoScheduleService.GetVideoSchedule().ToList();

            // The query is deferred over the loaded list and runs only when the caller enumerates
            // the result.
            var grouped = from postalCode in data.OrderBy(m => m.FFCamera.BranchName).ThenBy(m => m.ScheduleDateTime).GroupBy(m => m.FFCameraId)
                          select new Group<long, FFVideoSchedule>()
                          {
                              Key = postalCode.Key,
                              Values = postalCode
                          };
            return grouped;
        }
    }
}
