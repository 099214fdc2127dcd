/*
 * Turns camera heat readings into hourly heat rows, reports on registered servers, and prunes old
 * update archives and compiled files. InsertHeatmapData loads every stored heat row in the time
 * window of a batch once, then sorts each reading into an update of a row already in that hour or
 * a new row. It writes both groups inside one transaction. GetFFServerList turns each server row
 * into a display model and reuses LimitLastAggregationMaxLength to trim aggregation text.
 * SyncUpdateArchive asks a central endpoint for a minimum version and hands it to
 * ClearUpdateArchive; the remaining methods pass hourly counting queries and writes through to the
 * hourly value service.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Transactions;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns 0 when the batch is written, even if some readings were marked status 2, and -1
        /// when a bulk write or the commit throws, in which case nothing is kept.
        /// </summary>
        public int InsertHeatmapData(FFCamera ffCamera, heatMapDataViewModel counting)
        {
            TimeSpan currentZone = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            bool IsDaylightSavings = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);
            // The offset is in hours and is added to every converted reading time, so stored
            // ValueDateTime values are in the camera's shifted time rather than in the raw
            // timestamp's time.
            double timeOffset = counting.cameraData.Offset;
            double localOffset = IsDaylightSavings ? currentZone.TotalHours - 1 : currentZone.TotalHours;

            // Sorting puts the earliest reading first and the latest last, so the next two lines
            // can take the window bounds from the ends of the list.
            counting.data = counting.data.OrderBy(o => o.timestamp).ToList();
            // The window is widened by one hour on each side of the shifted first and last
            // readings. For example, with offset 8 and a first reading converting to 02:30, the
            // query starts at 09:30, so a stored row early in the 10:00 hour is still loaded.
            var fromHeatMaps = Helper.Utility.ConvertToDateTime(counting.data.FirstOrDefault().timestamp).AddHours(timeOffset - 1);
            var toHeatMaps = Helper.Utility.ConvertToDateTime(counting.data.LastOrDefault().timestamp).AddHours(timeOffset + 1);

            // A single query loads all candidate rows, and each reading is then matched in memory.
            // Rows from this list are modified in place, so the update list holds these same
            // objects.
            List<FFCameraHeatValue> currentList = ffCameraHeatValueService.GetMany(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= fromHeatMaps && w.ValueDateTime <= toHeatMaps).ToList();
            DateTime currentValueDateTime;
            if (currentList.Count() != 0)
            {
                currentValueDateTime = currentList.First().ValueDateTime;
            }
            else
            {
                currentValueDateTime = DateTime.Now;
            }

            // Operating hours and special operating hours are fetched once per batch and used only
            // for new rows, to derive ValueTimestamp and PatchStatus.
            List<FFBranchOperatingHourViewModel> branchOperatingHours = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);

            List<FFBranchOperatingHourViewModel> branchSpecialOperatingHours = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);

            // Readings are only collected in the loop, and the database is written afterwards in
            // at most two bulk calls.
            List<FFCameraHeatValue> toInsertHeatList = new List<FFCameraHeatValue>();
            List<FFCameraHeatValue> toUpdateHeatList = new List<FFCameraHeatValue>();

            // ReadCommitted scope; both bulk calls below run while this ambient transaction is
            // open, and unless Complete is reached, disposing the scope rolls them back.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions()
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            }))
            {
                try
                {
                    foreach (var item in counting.data)
                    {
                        // The inner catch isolates one reading. A reading that throws is marked
                        // with status 2 and skipped, and the loop goes on with the rest.
                        try
                        {
                            var tempTime = Helper.Utility.ConvertToDateTime(item.timestamp).AddHours(timeOffset);
                            // Existing rows are matched anywhere within the hour, so a reading at
                            // 10:47 after the offset is matched against a row stored at 10:05.
                            var tempDate2 = new DateTime(tempTime.Year, tempTime.Month, tempTime.Day, tempTime.Hour, 0, 0);

                            // Find returns the first match only. When two readings fall in the
                            // same hour, both update the same object, the later reading's values
                            // are kept, and that object is added to the update list twice.
                            FFCameraHeatValue existingCameraHeat = currentList.Find(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= tempDate2 && w.ValueDateTime < tempDate2.AddHours(1));
                            if (existingCameraHeat != null)
                            {
                                // ValueDateTime, Timestamp, Day, ValueTimestamp and PatchStatus of
                                // an existing row are left unchanged, so the row keeps the time of
                                // the reading that created it.
                                existingCameraHeat.HeatMapAvgDwell = item.avgdwell;
                                existingCameraHeat.HeatMapPassBy = item.passby;
                                existingCameraHeat.HeatMapStay = item.stay;
                                existingCameraHeat.ROIHeatMapAvgDwell = item.DwellRoi;
                                existingCameraHeat.ROIHeatMapPassBy = item.passbyRoi;
                                existingCameraHeat.ROIHeatMapStay = item.stayRoi;
                                existingCameraHeat.ROICustomerServiceHeatMapAvgDwell = item.CustomerServiceDwellRoi;
                                existingCameraHeat.CustomerServiceHeatMapAvgDwell = item.CustomerServiceDwell;
                                existingCameraHeat.StaffRespondTime = item.CustomerServiceStaffRespondTime;
                                existingCameraHeat.StaffServeTime = item.CustomerServiceStaffServeTime;
                                existingCameraHeat.ESLPosition = item.ESLPosition;
                                existingCameraHeat.IsActive = item.isactive;
                                toUpdateHeatList.Add(existingCameraHeat);
                            }
                            else
                            {
                                //if there is no existing record for this camera at this hour, insert a new record
                                FFCameraHeatValue newCameraHeat = new FFCameraHeatValue();

                                newCameraHeat.CameraId = ffCamera.ID;
                                newCameraHeat.HeatMapAvgDwell = item.avgdwell;
                                newCameraHeat.HeatMapPassBy = item.passby;
                                newCameraHeat.HeatMapStay = item.stay;
                                newCameraHeat.ROIHeatMapAvgDwell = item.DwellRoi;
                                newCameraHeat.ROIHeatMapPassBy = item.passbyRoi;
                                newCameraHeat.ROIHeatMapStay = item.stayRoi;
                                newCameraHeat.CustomerServiceHeatMapAvgDwell = item.CustomerServiceDwell;
                                newCameraHeat.ROICustomerServiceHeatMapAvgDwell = item.CustomerServiceDwellRoi;
                                newCameraHeat.StaffRespondTime = item.CustomerServiceStaffRespondTime;
                                newCameraHeat.StaffServeTime = item.CustomerServiceStaffServeTime;
                                newCameraHeat.ESLPosition = item.ESLPosition;

                                // The new row keeps the exact shifted time, not the hour start. A
                                // second reading in the same hour of this batch does not see it,
                                // because only currentList is searched, so it becomes another new
                                // row.
                                newCameraHeat.ValueDateTime = tempTime;
                                // DayOfWeek is cast to its enum value, with Sunday as 0 and
                                // Saturday as 6.
                                newCameraHeat.Day = (int)newCameraHeat.ValueDateTime.DayOfWeek;
                                newCameraHeat.ValueTimestamp =
                                    CompositeOperatingHourService.AssignDate(tempTime, branchOperatingHours, branchSpecialOperatingHours);
                                newCameraHeat.Timestamp = item.timestamp;
                                newCameraHeat.PatchStatus =
                                    CompositeOperatingHourService.AssignOperatingStatus(tempTime, branchOperatingHours,
                                    branchSpecialOperatingHours, true);
                                newCameraHeat.IsActive = item.isactive;
                                toInsertHeatList.Add(newCameraHeat);
                            }

                            // Status 0 marks a reading as accepted into one of the two lists. It
                            // is set before any write, so it does not mean the row has been saved
                            // yet.
                            item.status = 0;
                        }
                        catch (Exception ex)
                        {
                            item.status = 2;
                        }
                    }

                    // Empty lists are skipped so the service is not called with nothing to write.
                    if (toInsertHeatList.Count() != 0)
                    {
                        ffCameraHeatValueService.CreateCameraHeatValueList(toInsertHeatList);
                    }

                    if (toUpdateHeatList.Count() != 0)
                    {
                        ffCameraHeatValueService.UpdateCameraHeatValueList(toUpdateHeatList);
                    }

                    // Complete is reached only after both writes succeed. An exception from either
                    // write goes to the catch below.
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    scope.Dispose();
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns true only when the central server replies with a non-zero version, whatever
        /// ClearUpdateArchive reports. A reply of "0" deletes nothing and returns false.
        /// </summary>
        public bool SyncUpdateArchive(int type)
        {
            bool success = false;
            string projectURL = Helper.Utility.GetProjectURL(0);
            // type is passed through unchanged to the endpoint and then to ClearUpdateArchive,
            // where 0 and 1 pick the archive folder.
            string url = projectURL + "/api/action/CentralServerMinimumVersion?type=" + type;
            int versionToKeep = 0;

            using (WebClient client = new WebClient())
            {
                // The reply body must be a whole number. A non-numeric reply makes Convert.ToInt32
                // throw FormatException, and nothing here catches it.
                versionToKeep = Convert.ToInt32(client.DownloadString(url));
                if (versionToKeep != 0)
                {
                    this.ClearUpdateArchive(versionToKeep, type);
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Limit one server(counter) lastaggregation raw data to be shown in GridView.
        /// </summary>
        /// <param name="lastAggregationRawContent">Raw lastAggregationContent to be processed.</param>
        /// <param name="maxLength">maximum number of lines to be shown.</param>
        /// <returns>Processed ServerAggregationStatus viewModel ready to be displayed in Grid view.</returns>
        public ServerAggregationStatus LimitLastAggregationMaxLength(string lastAggregationRawContent = null, int maxLength = 30)
        {
            // The marker is the text that precedes the last run time at the start of the stored
            // aggregation status.
            string[] StringDelimiter = new string[] { "LastAggregation:" };
            ServerAggregationStatus result = new ServerAggregationStatus();
            if (String.IsNullOrEmpty(lastAggregationRawContent))
            {
                lastAggregationRawContent = "";
            }
            else
            {
                // The content is split on backslashes and only the first maxLength segments are
                // kept. For example, "A\B\C" with maxLength 2 becomes "A\B". A maxLength of zero
                // or less keeps nothing, and the result is then "N/A".
                string[] lineSplitted = lastAggregationRawContent.Split('\\').Take(maxLength).Select(i => i.ToString()).ToArray();
                lastAggregationRawContent = String.Join(@"\", lineSplitted);
            }
            result.AggregationStatus = String.IsNullOrEmpty(lastAggregationRawContent) ? "N/A" : lastAggregationRawContent;
            // The run time is the text after "LastAggregation:" in the first segment, with the
            // rest of the line left as is; a first segment without the marker gives "N/A". Null or
            // empty input gives "N/A" for both fields.
            result.LastDataAggregationRunDateTime = String.IsNullOrEmpty(lastAggregationRawContent) ? "N/A" : lastAggregationRawContent.Split('\\').ToList().First().Trim().Split(StringDelimiter, StringSplitOptions.None).ElementAtOrDefault(1) ?? "N/A";

            return result;
        }

        /// <summary>
        /// Get all FFServers and convert to View Model acceptable format, (Read only)
        /// </summary>
        /// <param name="tz">Timezone adjustment</param>
        /// <param name="type">Counter page, or server page processingmethod, 0 to processed server page list (mainly ffserver related information) result, 1 to process counter page information</param>
        /// <returns></returns>
        public List<FFServerViewModel> GetFFServerList(int tz, int type = 0)
        {
            List<string> PathLocation = new List<string>();
            List<FFServerViewModel> vmlist = new List<FFServerViewModel>();
            string[] StringDelimiter = new string[] { "LastAggregation:" };

            switch (type)
            {
                case 0:
                    {
                        // Only servers with a non-null, non-empty ServerGUID are listed. Type 0
                        // includes the server address and strips NUL characters from Version, but
                        // leaves table usage empty and the firmware lists unset.
                        vmlist = ffServerService.GetFFServers(w => w.ServerGUID != null && w.ServerGUID != "").Select(s =>
                        {
                            FFServerViewModel result = new FFServerViewModel
                            {
                                FFServerIP = s.ServerAddress,
                                ServerName = s.ServerName,
                                LastHeartBeat = s.LastHeartBeat,
                                ServerGUID = s.ServerGUID,
                                ResellerCompanyCode = s.ResellerCompanyCode,
                                CompanyCode = s.CompanyCode
                            };

                            // tz shifts the heartbeat for display only. The Online/Offline test
                            // below compares the unshifted heartbeat with DateTime.UtcNow.
                            DateTime lastOnlineTime = Helper.Utility.ConvertToDateTime(s.LastHeartBeat);
                            lastOnlineTime = lastOnlineTime.AddHours(tz);
                            result.LastOnlineTime = lastOnlineTime.ToString("yyyy-MMM-dd HH:mm");
                            TimeSpan ts = DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat);
                            // A heartbeat more than 60 minutes old is "Offline". For example, a
                            // gap of 61 minutes gives Offline and a gap of exactly 60 gives
                            // Online.
                            result.Status = (ts.TotalMinutes) > 60 ? "Offline" : "Online";
                            result.Version = s.Version.Replace("\0", "");
                            result.SBVersion = s.SBVersion.Trim();
                            result.SchedulerVersion = s.SchedulerVersion;
                            result.SchedulerLastHeartBeat = s.SchedulerLastHeartBeat;
                            result.ShouldUpdateSB = s.ShouldUpdateSB;
                            result.ShouldUpdate = s.ShouldUpdate;
                            result.BackupFileName = s.BackupFileName == null ? "" : s.BackupFileName;
                            // Backup strings are filled only when a backup file name is recorded.
                            // Otherwise both show "N/A".
                            result.LastBackupDateTimeString = (s.BackupFileName != null && s.BackupFileName != "") ? s.LastBackupDateTime.AddHours(tz).ToString("yyyy-MMM-dd HH:mm") : "N/A";
                            // Convert.ToInt32 rounds the hours to the nearest even number on a
                            // tie, so 2.5 hours shows "2 hour(s) ago" and 3.5 shows "4 hour(s)
                            // ago".
                            result.LastBackupSinceString = (s.BackupFileName != null && s.BackupFileName != "") ? Convert.ToInt32((DateTime.UtcNow - s.LastBackupDateTime).TotalHours).ToString() + " hour(s) ago" : "N/A";
                            // The overdue flag is computed from LastBackupDateTime even when no
                            // backup file name is set. It is true once more than 24 hours have
                            // passed.
                            result.DefaultDBBackupOverdue = (DateTime.UtcNow - s.LastBackupDateTime).TotalHours > 24;
                            // A stored value of "null" in any letter case is treated the same as
                            // an empty value and shown as "".
                            result.ServerDriveInformation = (s.ServerDriveInformation != null && s.ServerDriveInformation != "" && s.ServerDriveInformation.ToLower() != "null") ? s.ServerDriveInformation : "";
                            result.FFCCPUsage = (s.FFCCPUsage != null && s.FFCCPUsage != "" && s.FFCCPUsage.ToLower() != "null") ? s.FFCCPUsage : "";
                            result.AllDBTableUsageDetails = "";
                            // Both fields come from the same trimming call, made once for each
                            // field, with a limit of 30 segments.
                            result.AggregationStatus = (LimitLastAggregationMaxLength(s.AggregationStatus, 30)).AggregationStatus;
                            result.LastDataAggregationRunDateTime = (LimitLastAggregationMaxLength(s.AggregationStatus, 30)).LastDataAggregationRunDateTime;
                            result.ShouldReboot = s.ShouldReboot;
                            result.DatabaseInformation = s.DatabaseInformation;
                            result.Remark = s.Remark;
                            return result;
                        }).OrderByDescending(o => o.ServerName == "FensaTix").ThenBy(o => o.ServerName).ToList();
                        break;
                    }
                case 1:
                    {
                        // Type 1 omits the server address and keeps Version raw. It fills table
                        // usage and the firmware and soft patch lists, using an empty list when
                        // the raw status is null or empty. Any other type value returns an empty
                        // list.
                        vmlist = ffServerService.GetFFServers(w => w.ServerGUID != null && w.ServerGUID != "").Select(s =>
                        {
                            FFServerViewModel result = new FFServerViewModel
                            {
                                ServerName = s.ServerName,
                                LastHeartBeat = s.LastHeartBeat,
                                ServerGUID = s.ServerGUID,
                                ResellerCompanyCode = s.ResellerCompanyCode,
                                CompanyCode = s.CompanyCode
                            };

                            DateTime lastOnlineTime = Helper.Utility.ConvertToDateTime(s.LastHeartBeat);
                            lastOnlineTime = lastOnlineTime.AddHours(tz);
                            result.LastOnlineTime = lastOnlineTime.ToString("yyyy-MMM-dd HH:mm");
                            TimeSpan ts = DateTime.UtcNow - Helper.Utility.ConvertToDateTime(s.LastHeartBeat);
                            result.Status = (ts.TotalMinutes) > 60 ? "Offline" : "Online";
                            result.Version = s.Version;
                            result.SBVersion = s.SBVersion.Trim();
                            result.SchedulerVersion = s.SchedulerVersion;
                            result.SchedulerLastHeartBeat = s.SchedulerLastHeartBeat;
                            result.ShouldUpdateSB = s.ShouldUpdateSB;
                            result.ShouldUpdate = s.ShouldUpdate;
                            result.BackupFileName = s.BackupFileName == null ? "" : s.BackupFileName;
                            result.LastBackupDateTimeString = (s.BackupFileName != null && s.BackupFileName != "") ? s.LastBackupDateTime.AddHours(tz).ToString("yyyy-MMM-dd HH:mm") : "N/A";
                            result.LastBackupSinceString = (s.BackupFileName != null && s.BackupFileName != "") ? Convert.ToInt32((DateTime.UtcNow - s.LastBackupDateTime).TotalHours).ToString() + " hour(s) ago" : "N/A";
                            result.DefaultDBBackupOverdue = (DateTime.UtcNow - s.LastBackupDateTime).TotalHours > 24;
                            result.ServerDriveInformation = (s.ServerDriveInformation != null && s.ServerDriveInformation != "" && s.ServerDriveInformation.ToLower() != "null") ? s.ServerDriveInformation : "";
                            result.FFCCPUsage = (s.FFCCPUsage != null && s.FFCCPUsage != "" && s.FFCCPUsage.ToLower() != "null") ? s.FFCCPUsage : "";
                            result.AllDBTableUsageDetails = (s.AllDBTableUsageDetails != null && s.AllDBTableUsageDetails != "" && s.AllDBTableUsageDetails.ToLower() != "null") ? s.AllDBTableUsageDetails : "";
                            result.CounterFirmwareList = !String.IsNullOrEmpty(s.FirmwareReleaseStatus) ? ProcessCounterFirmwareRawData(s.FirmwareReleaseStatus) : new List<CounterFirmwareReleaseVM>();
                            result.CounterSoftPatchList = !String.IsNullOrEmpty(s.CounterSoftPatchReleaseStatus) ? ProcessCounterSoftPatchRawData(s.CounterSoftPatchReleaseStatus) : new List<CounterFirmwareReleaseVM>();
                            result.ShouldReboot = s.ShouldReboot;
                            result.DatabaseInformation = s.DatabaseInformation;
                            result.Remark = s.Remark;
                            return result;

                        }).OrderByDescending(o => o.ServerName == "FensaTix").ThenBy(o => o.ServerName).ToList();
                        break;
                    }
            }

            return vmlist;
        }

        /// <summary>
        ///  Delete compiled effective liveview files created by previously
        /// </summary>
        public void ClearCompiledCounterLiveviewFiles()
        {
            try
            {
                // Errors from cleaning the folder are logged and not rethrown, so callers get no
                // sign of failure.
                string mapPath = Utility.Root() + "BranchList\\";
                Utility.CleanUpOldFileByDays(mapPath, 2, 30);
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex);
            }
        }

        /// <summary>
        /// Clear update archive older than specific version
        /// </summary>
        /// <param name="versionToKeep"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ExceptionVM ClearUpdateArchive(int versionToKeep, int type)
        {
            // Errors are not thrown from here but returned in this object. Message is set on
            // failure, and ExtraInformation lists the deleted file names separated by " | ".
            ExceptionVM exception = new ExceptionVM();

            try
            {

                string targetDirectory = "";
                string targetPattern = "";
                int splitIndex = 0;
                switch (type)
                {
                    case 0:
                        // For "Update_Archive_12", splitting on '_' gives three parts, so the
                        // version is at index 2.
                        targetDirectory = RCCPPATH + "RccpBackup\\Update_Archive\\";
                        targetPattern = "Update_Archive_*";
                        splitIndex = 2;
                        break;
                    case 1:
                        targetDirectory = RCCPPATH + "RccpBackup\\Update_Archive_QuadeVia\\";
                        targetPattern = "Update_Archive_QuadeVia_*";
                        // For "Update_Archive_QuadeVia_12", splitting on '_' gives five parts,
                        // so the version is at index 4.
                        splitIndex = 4;
                        break;
                    // Any other type leaves the directory empty. Directory.Exists then returns
                    // false, and the "Cant find" message is returned.
                    default:
                        break;
                }

                string extraInformation = "";
                if (Directory.Exists(targetDirectory))
                {
                    DirectoryInfo dir = new DirectoryInfo(targetDirectory);
                    FileInfo[] allFiles = dir.GetFiles(targetPattern);
                    foreach (FileInfo file in allFiles)
                    {
                        // The chosen part of the name must parse as a whole number. If one does
                        // not, the FormatException goes to the catch and ends the loop, so files
                        // already deleted stay deleted but their names are not reported.
                        int version = Convert.ToInt32(file.Name.Split('_')[splitIndex]);
                        // Only versions strictly below the minimum are deleted. A file whose
                        // version equals versionToKeep is kept.
                        if (version < versionToKeep)
                        {
                            extraInformation = extraInformation + file.Name + " | ";
                            // Attributes are reset to Normal first, so that a read-only file can
                            // still be deleted.
                            File.SetAttributes(file.FullName, FileAttributes.Normal);
                            file.Delete(); //delete file version below the minimum
                        }
                    }
                    exception.ExtraInformation = extraInformation;
                }
                else
                {
                    exception.Message = "Cant find update archive directory: " + targetDirectory;
                }




                return exception;
            }
            catch (Exception ex)
            {
                exception.Message = ex.Message;
                exception.StackTrace = ex.StackTrace;
                return exception;
            }
        }

        public List<FFCameraHourlyValue> GetDailyCounting2(long cameraId, DateTime start, DateTime end)
        {
            // Hourly rows in the half-open range [start, end) are collapsed into one row per date.
            // For example, 09:00 and 10:00 rows with ValueIn 5 and 7 become one midnight row with
            // ValueIn 12. Day comes from the first row of the group, and ValueTimestamp is the
            // time of this call.
            List<FFCameraHourlyValue> ResultList = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == cameraId && w.ValueDateTime >= start && w.ValueDateTime < end).GroupBy(g => new { g.CameraId, g.ValueDateTime.Date }).Select(s => new FFCameraHourlyValue
            {
                CameraId = s.FirstOrDefault().CameraId,
                Day = s.FirstOrDefault().Day,
                OutsideTraffic = s.Sum(r => r.OutsideTraffic),
                Timestamp = Utility.ConvertToTimestamp(s.FirstOrDefault().ValueDateTime.Date),
                ValueDateTime = s.FirstOrDefault().ValueDateTime.Date,
                ValueIn = s.Sum(r => r.ValueIn),
                ValueOut = s.Sum(r => r.ValueOut),
                ValueTimestamp = DateTime.Now
            }).ToList();

            return ResultList;
        }

        public List<FFCameraHourlyValue> GetHourlyCounting(long cameraId, DateTime start, DateTime end)
        {
            // The range is half-open on ValueDateTime, so a row exactly at end is excluded.
            List<FFCameraHourlyValue> ResultList = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == cameraId && w.ValueDateTime >= start && w.ValueDateTime < end).ToList();

            return ResultList;
        }

        public List<FFCameraHourlyValue> GetHourlyCountingbyTimestamp(long cameraId, long start, long end)
        {
            // The same half-open filter as GetHourlyCounting, applied to the numeric Timestamp
            // column instead of ValueDateTime.
            List<FFCameraHourlyValue> ResultList = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == cameraId && w.Timestamp >= start && w.Timestamp < end).ToList();

            return ResultList;
        }

        public void InsertCountingHourlyPi(List<FFCameraHourlyValue> list)
        {
            // Passes the whole list to the service's bulk create in a single call.
            ffCameraHourlyValueService.CreateCameraHourlyValueBulk(list);
        }

        public void UpdateCountingHourlyPi(FFCameraHourlyValue existing)
        {
            // Passes a single existing row to the service's bulk update method.
            ffCameraHourlyValueService.UpdateCameraHourlyValueBulk(existing);
        }

        public void saveHourlyPi()
        {
            // Saving is its own call to the hourly value service, separate from the insert and
            // update methods above.
            ffCameraHourlyValueService.SaveFFCameraHourlyValue();
        }

    }
}
