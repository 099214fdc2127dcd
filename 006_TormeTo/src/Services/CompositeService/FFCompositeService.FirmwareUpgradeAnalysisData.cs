/*
 * Gathers the data behind a firmware upgrade analysis through the injected services.
 * GetVerifiedCounterData picks cameras that are online, were not updated in the last three days,
 * and whose counters were verified on this server at least 14 days ago. Two methods build per-day
 * series over a date range, padding missing days with zero rows: one for health-check memory,
 * storage and camera error, and one for daily value-in and outside-traffic counts. Further methods
 * list health-check counters for given serials, and send an accuracy report file and mark the
 * camera's newest verification study report as sent.
 */
using TormeTo.Controllers;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Sends the file at path as the report for camera ID, then sets ReportSent to 1 on that
        /// camera's verification study report with the newest Timestamp.
        /// </summary>
        public void sendAccuracyReport(string path, long ID)
        {
            List<accuracyTuningViewModel> test = new List<accuracyTuningViewModel>();
            // The whole file is read before anything is sent, so a missing file throws before any
            // report is marked as sent.
            byte[] bytes = System.IO.File.ReadAllBytes(path);
            test.Add(new accuracyTuningViewModel()
            {
                camID = ID,
                Report = bytes
            });
            // The controller is resolved from the MVC DependencyResolver and given a one-item list
            // with the flag true.
            DependencyResolver.Current.GetService<ActionController>().AccuracyTuningCompleteModule(test, true);
            var latestReport = ffVerificationStudyReportService.GetVerificationStudyReports(w => w.FFCameraId == ID).OrderByDescending(o => o.Timestamp).FirstOrDefault();
            latestReport.ReportSent = 1;
            ffVerificationStudyReportService.UpdateFFVerificationStudyReport(latestReport);
        }

        /// <summary>
        /// Returns one page of candidate cameras ordered by newest heartbeat; a negative
        /// noOfCounter returns every match and ignores noOfCounterSkip.
        /// </summary>
        public List<FFCameraViewModel> GetVerifiedCounterData(string selectedCameraVersion, int noOfCounter, int noOfCounterSkip, int branchID = 0)
        {
            // Cameras count as online only if their last heartbeat is later than three days before
            // now, compared as a timestamp from Utility.ConvertToTimestamp.
            long lastOnlineThrehold = Utility.ConvertToTimestamp(DateTime.UtcNow.AddDays(-3));
            List<FFCameraViewModel> camera = new List<FFCameraViewModel>();
            // Health checks are matched only against the GUID of the first server identification
            // record with a non-empty GUID.
            var serverGUID = serverIdentificationService.GetServerIdentification(w => !string.IsNullOrEmpty(w.GUID)).GUID;
            // A branchID of 0 means all branches; the two queries differ only in the branch
            // filter. DiffDays >= 3 keeps cameras whose UpdatedDateTime is at least three calendar
            // days before now.
            if (branchID != 0)
            {
                camera = ffCameraService.GetCameras(w => w.BranchId == branchID && DbFunctions.DiffDays(w.UpdatedDateTime, DateTime.UtcNow) >= 3 && w.LastHeartBeat > lastOnlineThrehold).OrderByDescending(o => o.LastHeartBeat).Select(s => new FFCameraViewModel()
                {
                    ID = s.ID,
                    Serial = s.Serial,
                    CameraName = s.CameraName,
                    UpdatedDateTime = s.UpdatedDateTime,
                    LastHeartBeat = s.LastHeartBeat,
                    BranchName = s.BranchName,
                    CompanyCode = s.CompanyCode,
                    CameraFirmwareVersion = s.CameraFirmwareVersion,
                    BranchId = s.BranchId,
                    CompanySerial = s.CompanySerial,
                }).ToList();
            }
            else
            {
                camera = ffCameraService.GetCameras(w => DbFunctions.DiffDays(w.UpdatedDateTime, DateTime.UtcNow) >= 3 && w.LastHeartBeat > lastOnlineThrehold).OrderByDescending(o => o.LastHeartBeat).Select(s => new FFCameraViewModel()
                {
                    ID = s.ID,
                    Serial = s.Serial,
                    CameraName = s.CameraName,
                    UpdatedDateTime = s.UpdatedDateTime,
                    LastHeartBeat = s.LastHeartBeat,
                    BranchName = s.BranchName,
                    CompanyCode = s.CompanyCode,
                    CameraFirmwareVersion = s.CameraFirmwareVersion,
                    BranchId = s.BranchId,
                    CompanySerial = s.CompanySerial,
                }).ToList();
            }
            // An empty string skips the version filter; otherwise the filter runs in memory on the
            // already loaded cameras.
            if (selectedCameraVersion != "")
            {
                camera = camera.Where(w => w.CameraFirmwareVersion == selectedCameraVersion).ToList();
            }
            var allCameraSerial = camera.Select(s => s.Serial).ToList();

            // Keeps serials of verified health checks for this server whose
            // CounterVerifiedDateTime is at least 14 days old and that belong to the candidate
            // cameras above.
            var verifiedCounterSerial = counterHealthCheckService.GetCounterHealthChecks(w => w.ServerGUID == serverGUID && w.IsVerified == true && DbFunctions.DiffDays(w.CounterVerifiedDateTime, DateTime.UtcNow) >= 14 && allCameraSerial.Contains(w.Serial)).Select(s => s.Serial).ToList();
            // Example: noOfCounter -1 with 5 verified serials becomes Take(5) after Skip(0), which
            // returns all of them.
            if (noOfCounter < 0)
            {
                noOfCounter = verifiedCounterSerial.Count;
                noOfCounterSkip = 0;
            }
            // Paging comes after the newest-heartbeat ordering, so skip 10 and take 10 return the
            // 11th to 20th most recently seen cameras.
            List<FFCameraViewModel> filterVerifiedCounterList = camera.Where(w => verifiedCounterSerial.Contains(w.Serial)).Select(s => new FFCameraViewModel()
            {
                ID = s.ID,
                Serial = s.Serial,
                CameraName = s.CameraName,
                UpdatedDateTime = s.UpdatedDateTime,
                LastHeartBeat = s.LastHeartBeat,
                BranchName = s.BranchName,
                CompanyCode = s.CompanyCode,
                CameraFirmwareVersion = s.CameraFirmwareVersion,
                BranchId = s.BranchId,
                CompanySerial = s.CompanySerial,
            }).OrderByDescending(o => o.LastHeartBeat).Skip(noOfCounterSkip).Take(noOfCounter).ToList();
            return filterVerifiedCounterList;
        }

        /// <summary>
        /// Builds one row per serial per day with that day's latest health-check entry; a non-null
        /// verifiedCounterSerials replaces the single verifiedCounterSerial in the query.
        /// </summary>
        public List<FirmwareUpgradeAnalysisReportViewModel> GetCcHCMemoryStorageEachDateLatest(string verifiedCounterSerial, DateTime startDate, DateTime endDate, List<string> verifiedCounterSerials = null)
        {
            List<string> ccHSerial = null;
            if (verifiedCounterSerials == null)
            {
                ccHSerial = new List<string>() { verifiedCounterSerial };
            }
            else
            {
                ccHSerial = verifiedCounterSerials;
            }
            // DateTimeEntry is parsed from the log's string time and cut to the minute, with
            // seconds set to 0.
            var result = peltaRaHealthChecksService.GetHealthCheckLogs(ccHSerial, startDate, endDate)
                         .Select(s => new FirmwareUpgradeAnalysisReportViewModel()
                         {
                             DateTimeEntry = new DateTime(DateTime.Parse(s.DateTime).Year, DateTime.Parse(s.DateTime).Month, DateTime.Parse(s.DateTime).Day, DateTime.Parse(s.DateTime).Hour, DateTime.Parse(s.DateTime).Minute, 0),
                             Serial = s.Serial,
                             CameraError = s.cameraError,
                             Storage = s.Storage,
                             Memory = s.Memory,
                             entryId = s.ID,
                         })
                         .OrderBy(o => o.Serial)
                         .ThenByDescending(o => o.DateTimeEntry)
                         .ToList();

            // Rows arrive sorted by serial, then newest first. Grouping on serial plus calendar
            // date therefore makes FirstOrDefault pick each serial's latest entry of that day.
            // Entries outside the start and end dates are dropped first.
            var reduceResult = result
                  .Where(w => w.DateTimeEntry.Date >= startDate.Date && w.DateTimeEntry.Date <= endDate.Date)
                  .GroupBy(g => new { g.Serial, g.DateTimeEntry.Date })
                  .Select(s => new FirmwareUpgradeAnalysisReportViewModel()
                  {
                      DateTimeEntry = s.FirstOrDefault().DateTimeEntry,
                      Serial = s.FirstOrDefault().Serial,
                      CameraError = s.FirstOrDefault().CameraError,
                      Storage = s.FirstOrDefault().Storage,
                      Memory = s.FirstOrDefault().Memory,
                      entryId = s.FirstOrDefault().entryId
                  })
                  .OrderBy(o => o.Serial)
                  .ThenBy(o => o.DateTimeEntry)
                  .ToList();
            // The day count includes both ends, so a start on the 1st and an end on the 3rd gives
            // 3.
            int dayLength = (int)(endDate.Date - startDate.Date).TotalDays + 1;
            // Padding runs only when there are fewer rows than days. With several serials the row
            // count can reach dayLength even when one serial lacks a day. A day is treated as
            // missing only when no serial has a row for it.
            if (reduceResult.Count < dayLength)
            {
                for (DateTime date = startDate.Date; date.Date <= endDate.Date; date = date.AddDays(1))
                {
                    // Placeholder rows carry the single verifiedCounterSerial, the error text
                    // "NULL", zero storage, zero memory and entryId 0. They are appended after the
                    // sorted rows, and the list is not sorted again.
                    FirmwareUpgradeAnalysisReportViewModel newData = new FirmwareUpgradeAnalysisReportViewModel();
                    newData.CameraError = "NULL";
                    newData.Storage = 0;
                    newData.Memory = 0;
                    newData.entryId = 0;
                    newData.Serial = verifiedCounterSerial;
                    newData.DateTimeEntry = date;
                    var filterData = reduceResult.Where(w => w.DateTimeEntry.Date == date).FirstOrDefault();
                    if (filterData == null)
                    {
                        reduceResult.Add(newData);
                    }
                }
            }
            return reduceResult;
        }
        /// <summary>
        /// Builds daily value-in and outside-traffic rows per camera; a non-null counterIds
        /// replaces counterId in the query.
        /// </summary>
        public List<FirmwareUpgradeAnalysisReportViewModel> GetRSDWifiValueInDateLatest(long counterId, DateTime startDate, DateTime endDate, List<long> counterIds = null)
        {
            List<long> cameraId = null;
            if (counterIds == null)
            {
                cameraId = new List<long>() { counterId };
            }
            else
            {
                cameraId = counterIds;
            }
            // The summary query is given endDate minus one day, but padding below runs through
            // endDate itself. For a range from the 1st to the 4th, the query covers the 1st to the
            // 3rd, and the 4th can receive a zero row. Wifi is filled from OutsideTraffic.
            var result = ffReportSummaryDailyService.GetCounting(cameraId, startDate, endDate.AddDays(-1))
             .Select(s => new FirmwareUpgradeAnalysisReportViewModel()
             {
                 ID = s.CameraId,
                 TimestampEntry = s.Date,
                 DateTimeEntry = Utility.ConvertToDateTime(s.Date),
                 ValueIn = s.ValueIn,
                 Wifi = s.OutsideTraffic
             }).OrderBy(o => o.ID).ThenBy(o => o.DateTimeEntry).ToList();
            // Same inclusive day count as in the health-check series, and padding again runs only
            // while the row count is below it.
            int dayLength = (int)(endDate.Date - startDate.Date).TotalDays + 1;
            if (result.Count < dayLength)
            {
                for (DateTime date = startDate.Date; date.Date <= endDate.Date; date = date.AddDays(1))
                {
                    FirmwareUpgradeAnalysisReportViewModel newData = new FirmwareUpgradeAnalysisReportViewModel();
                    newData.ValueIn = 0;
                    newData.Wifi = 0;
                    newData.TimestampEntry = Utility.ConvertToTimestamp(date);
                    newData.DateTimeEntry = date;
                    // Zero rows always take the single counterId, even when counterIds was
                    // supplied.
                    newData.ID = counterId;
                    var filterData = result.Where(w => w.DateTimeEntry.Date == date).FirstOrDefault();
                    if (filterData == null)
                    {
                        result.Add(newData);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Maps every counter health-check row whose serial is in the list, with no server GUID or
        /// verification filter, so a serial with several rows gives several results.
        /// </summary>
        public List<FirmwareUpgradeAnalysisReportViewModel> GetCounterHealthChecksData(List<string> verifiedCounterSerial)
        {
            var result = counterHealthCheckService.GetCounterHealthChecks(w => verifiedCounterSerial.Contains(w.Serial)).Select(s => new FirmwareUpgradeAnalysisReportViewModel()
            {
                BranchName = s.BranchName,
                CounterName = s.CameraName,
                Serial = s.Serial,
                RasPiNotRunningCount = s.RaspicamNotRunningCount,
                WifiNotRunningCount = s.WifiNotRunningCount,
                RebootCount = s.RebootCount,
                CameraFirmwareVersion = s.CameraFirmwareVersion
            }).ToList();
            return result;
        }
    }
}
