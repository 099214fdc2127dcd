/*
 * Builds report data and settings for the composite service: a count table of firmware upgrades
 * for cameras on this server, hourly slot labels from branch operating hours, hour labels for
 * report rows, a pipe-separated backup settings file, firmware and soft-patch distribution
 * strings, an FTP listing of backup files with their sizes, and weekly product sales totals. The
 * methods read instance fields such as the injected services, tormeToURL and RCCPPATH, and assign
 * no fields of their own. The two initiate methods write a "FileName:count|" string, which the
 * matching process methods parse back into a sorted list padded with every catalogue file.
 * UpdateServerSoftwareBackup calls CreateServerBackupConfig to write default settings when the
 * settings file does not exist.
 */
#region Using Directives
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Data.Entity;
#endregion

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        #region Firmware Report Methods
        /// <summary>
        /// Counts cameras on this server, per firmware version and per day of last update, that
        /// meet three tests: they were updated within the last 60 days, they run a listed 3DPi
        /// version, and they have a verification report at least 14 days older than that update.
        /// </summary>
        public List<FirmwareUpgradeAnalysisTableViewModel> GetCameraFirmwareTableReport()
        {
            var firmwareList = new List<FirmwareUpgradeAnalysisTableViewModel>();
            var beginningDate = DateTime.Now.AddDays(-60);
            var endDate = DateTime.Now;
            var startDateTimestamp = Helper.Utility.ConvertToTimestamp(beginningDate);
            var endDateTimestamp = Helper.Utility.ConvertToTimestamp(endDate);

            // Server values are compared after stripping the http/https scheme and every slash, so
            // a camera whose Server differs from tormeToURL only by scheme or a trailing slash
            // still matches. Cameras with BranchId 0 are left out.
            var cameraList = ffCameraService.GetCameras(w => w.UpdatedDateTime >= beginningDate && w.UpdatedDateTime < endDate && w.BranchId != 0 && (!w.CompanyCode.Equals("New") || !string.IsNullOrEmpty(w.CompanyCode)) && w.Server.Replace("https://", "").Replace("http://", "").Replace("/", "").Equals(tormeToURL.Replace("https://", "").Replace("http://", "").Replace("/", ""))).ToList();
            var cameraIDList = cameraList.Select(x => x.ID).ToList();

            // Verification reports are fetched only for the cameras kept by the filter above.
            var vvr = GetCounterVerificationReportList(cameraIDList);
            // Keeps a camera when any of its reports is dated 14 or more days before its
            // UpdatedDateTime. For example, with equal times of day, an update on the 20th passes
            // with a report on the 6th but not the 7th. Distinct leaves one ID per camera, so
            // several qualifying reports do not multiply its count in the join below.
            var verifiedCameras = vvr.Join(cameraList, veriReport => veriReport.FFCameraId, cam => cam.ID, (vr, cam) => new { CamID = vr.FFCameraId, vr.ReportDateTime, cam.UpdatedDateTime }).Where(x => x.ReportDateTime <= x.UpdatedDateTime.AddDays(-14)).Select(x => x.CamID).Distinct().ToList();
            // Only version rows with an ID of at least 154 and a CameraType of exactly "3DPi" take
            // part, so cameras on any other version drop out of the join below.
            var cameraVersionList = ffCameraVersionService.GetAllCameraVersion().Where(x => x.ID >= 154 && x.CameraType.Equals("3DPi"));
            // Matches each camera's firmware string to a version row and keeps only verified
            // cameras. It then groups by version and by the date part of UpdatedDateTime. For
            // example, three cameras on one version, all updated on the same day, give one row
            // with NumberOfCamera 3. A version string that appears in several version rows yields
            // one joined row per match.
            var firmwareStatistics = cameraList.Join(cameraVersionList, ccs => ccs.CameraFirmwareVersion, cv => cv.Version, (ccs, cv) => new { ccs.ID, ccs.CameraFirmwareVersion, ccs.UpdatedDateTime.Date }).Join(verifiedCameras, csscv => csscv.ID, verifiedCam => verifiedCam, (csscv, verifiedCam) => new { csscv.ID, csscv.CameraFirmwareVersion, csscv.Date }).GroupBy(x => new { x.CameraFirmwareVersion, x.Date }).Select(x => new FirmwareUpgradeAnalysisTableViewModel { NumberOfCamera = x.Count(), Date = x.Key.Date, CameraFirmwareVersion = x.Key.CameraFirmwareVersion }).ToList();

            return firmwareStatistics;
        }

        #endregion

        /// <summary>
        /// Turns one branch's hours for the given day into hour-slot labels. A missing entry or a
        /// day off yields an empty list, and only the first entry for the day is used.
        /// </summary>
        public List<string> GetBranchOperatingHoursList(long branchID, int dayOfWeek)
        {
            var returnList = new List<string>();
            string hrs;
            var firstOrDefault = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchID).Where(x => x.Day == dayOfWeek);
            if (firstOrDefault != null && firstOrDefault.Count() > 0)
            {
                var IsDayOff = firstOrDefault.First().isDayOff;
                if (IsDayOff == false)
                {
                    // Steps one hour at a time while the slot start is before EndTime. With 9:30
                    // to 17:30 the labels are "9:30 - 10:00", then "10:00 - 11:00" through "16:00
                    // - 17:00", then "17:00 - 17:30".
                    for (var tempEndtime = firstOrDefault.First().StartTime; tempEndtime < firstOrDefault.First().EndTime; tempEndtime = tempEndtime.AddHours(1))
                    {
                        // A whole-hour slot in the same hour as an EndTime that is not on the hour
                        // is cut at EndTime instead of running to the next hour.
                        if (tempEndtime.Minute == 0 && tempEndtime.Hour == firstOrDefault.First().EndTime.Hour && firstOrDefault.First().EndTime.Minute > 0)
                        {
                            // The format "00.##" on an integer minute prints two digits, so 5
                            // becomes "05".
                            hrs = tempEndtime.ToString("H:") + firstOrDefault.First().EndTime.Minute.ToString("00.##");
                            hrs = tempEndtime.ToString("H:00") + " - " + hrs;
                            returnList.Add(hrs);
                        }
                        else if (tempEndtime.Minute == 0)
                        {
                            returnList.Add(tempEndtime.ToString("H:00") + " - " + tempEndtime.AddHours(1).ToString("H:00"));
                        }
                        else
                        {
                            hrs = tempEndtime.ToString("H:") + tempEndtime.Minute.ToString("00.##");
                            // Rolling back to the whole hour makes the loop's next step land on
                            // the next whole hour, so only the first slot can start off the hour.
                            tempEndtime = tempEndtime.AddMinutes(-tempEndtime.Minute);
                            hrs = hrs + " - " + tempEndtime.AddHours(1).ToString("H:00");
                            returnList.Add(hrs);
                        }
                    }
                }
            }
            return returnList;
        }
        /// <summary>
        /// Builds slot labels that span all given branches for the day. They run from the earliest
        /// start time to the latest end time among rows not marked as a day off. If there are no
        /// such rows, the result is an empty list.
        /// </summary>
        public List<string> GetCompanyOperatingHoursList(List<long> branchIds, int dayOfWeek)
        {
            var returnList = new List<string>();
            string hrs;
            var ffBranchOperatingHourVM = ffBranchOperatingHourService.GetCompanyBranchOperatingHourList(branchIds).Where(x => x.isDayOff == false && x.Day == dayOfWeek);
            if (!ffBranchOperatingHourVM.Any())
                return returnList;
            var maxTime = ffBranchOperatingHourVM.Max(x => x.EndTime.TimeOfDay);
            var minTime = ffBranchOperatingHourVM.Min(x => x.StartTime.TimeOfDay);
            // Both bounds are put on the same fixed date, so only their time of day matters when
            // comparing and stepping.
            var minDateTime = new DateTime(1970, 1, 1, minTime.Hours, minTime.Minutes, 0);
            var maxDateTime = new DateTime(1970, 1, 1, maxTime.Hours, maxTime.Minutes, 0);
            var IsDayOff = ffBranchOperatingHourVM.First().isDayOff;
            if (IsDayOff == false)
            {
                // The earliest start lies after the latest end only when every end time is earlier
                // in the day than every start time. In that case, 24 slots are produced, counting
                // on from the earliest start.
                if (minTime > maxTime)
                {

                    // The slot start is recomputed from hr on each pass, so the reset in the third
                    // branch does not affect the next slot. With a start of 20:30, all 24 labels
                    // take that branch and give "20:30 - 21:00", "21:30 - 22:00" and so on. With
                    // 20:00 to 2:30, the slot at 2:00 becomes "2:00 - 2:30".
                    for (var hr = 0; hr < 24; hr++)
                    {
                        var tempMaxTime = minDateTime.AddHours(hr);

                        if (tempMaxTime.Minute == 0 && tempMaxTime.Hour == maxDateTime.Hour && maxDateTime.Minute > 0)
                        {
                            hrs = tempMaxTime.ToString("H:") + maxDateTime.Minute.ToString("00.##");
                            hrs = tempMaxTime.ToString("H:00") + " - " + hrs;
                            returnList.Add(hrs);
                        }
                        else if (tempMaxTime.Minute == 0)
                        {
                            returnList.Add(tempMaxTime.ToString("H:00") + " - " + tempMaxTime.AddHours(1).ToString("H:00"));
                        }
                        else
                        {
                            hrs = tempMaxTime.ToString("H:") + tempMaxTime.Minute.ToString("00.##");
                            tempMaxTime = tempMaxTime.AddMinutes(-tempMaxTime.Minute);
                            hrs = hrs + " - " + tempMaxTime.AddHours(1).ToString("H:00");
                            returnList.Add(hrs);
                        }
                    }
                }
                else
                {
                    // Uses the same stepping as the single-branch method, with the widest start
                    // and end across the branches. For example, branches open 9:00-17:00 and
                    // 8:30-16:00 give "8:30 - 9:00" and then whole-hour slots up to "16:00 -
                    // 17:00".
                    for (var tempEndtime = minDateTime; tempEndtime < maxDateTime; tempEndtime = tempEndtime.AddHours(1))
                    {
                        if (tempEndtime.Minute == 0 && tempEndtime.Hour == maxDateTime.Hour && maxDateTime.Minute > 0)
                        {
                            hrs = tempEndtime.ToString("H:") + maxDateTime.Minute.ToString("00.##");
                            hrs = tempEndtime.ToString("H:00") + " - " + hrs;
                            returnList.Add(hrs);
                        }
                        else if (tempEndtime.Minute == 0)
                        {
                            returnList.Add(tempEndtime.ToString("H:00") + " - " + tempEndtime.AddHours(1).ToString("H:00"));
                        }
                        else
                        {
                            hrs = tempEndtime.ToString("H:") + tempEndtime.Minute.ToString("00.##");
                            tempEndtime = tempEndtime.AddMinutes(-tempEndtime.Minute);
                            hrs = hrs + " - " + tempEndtime.AddHours(1).ToString("H:00");
                            returnList.Add(hrs);
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Builds one hour-range label per report row, in the given order. The first row and any
        /// row at hour 0 carry a dd/MM date prefix so that a change of day shows: "23:00 - 0:00" is
        /// followed by the date and then "0:00 - 1:00". An empty list gives an empty result.
        /// </summary>
        public List<String> GetOperatingHoursListTimestamp(List<BranchSummaryHourlyReportViewModel> data)
        {
            var hrs = new List<string>();
            for (int i = 0; i < data.Count(); i++)
            {
                var hr = "";
                if (i == 0)
                    hr = data[i].ValueDateTime.ToString("dd/MM H:00") + " - " + data[i].ValueDateTime.AddHours(1).ToString("H:00");
                else
                {
                    if (data[i].ValueDateTime.Hour == 0)
                        hr = data[i].ValueDateTime.ToString("dd/MM H:00") + " - " + data[i].ValueDateTime.AddHours(1).ToString("H:00");
                    else
                        hr = data[i].ValueDateTime.ToString("H:00") + " - " + data[i].ValueDateTime.AddHours(1).ToString("H:00");
                }
                hrs.Add(hr);
            }
            return hrs;
        }
        public bool CreateServerBackupConfig()
        {
            try
            {
                // The path is built by concatenation, so RCCPPATH needs a trailing separator.
                // AppendText creates the file if it is absent; if the file exists, the eight
                // default lines are added after its current content. Any exception yields false
                // instead of propagating.
                string fullPath = RCCPPATH + "RccpBackup\\Tools\\ServerBackupConfig.txt";
                using (StreamWriter sw = File.AppendText(fullPath))
                {
                    sw.WriteLine("backupFrequency" + "|" + 7);
                    sw.WriteLine("backupLocalToggle" + "|" + "on");
                    sw.WriteLine("backupRemoteToggle" + "|" + "off");
                    sw.WriteLine("backupCopyLimit" + "|" + 7);
                    // Empty values still keep the '|' separator, which UpdateServerSoftwareBackup
                    // relies on when it reads the second field of each line.
                    sw.WriteLine("ftpAddress" + "|" + "");
                    sw.WriteLine("ftpUsername" + "|" + "");
                    sw.WriteLine("ftpPassword" + "|" + "");
                    sw.WriteLine("ftpDirectory" + "|" + "");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Sets setting t to value d by rewriting the whole settings file. When the file is
        /// missing, the method writes the defaults instead, and d is not applied.
        /// </summary>
        public JsonResultVM UpdateServerSoftwareBackup(string t, string d)
        {
            JsonResultVM result = new JsonResultVM();
            try
            {
                string fullPath = RCCPPATH + "RccpBackup\\Tools\\ServerBackupConfig.txt";
                if (File.Exists(fullPath))
                {
                    string[] lines = File.ReadAllLines(fullPath);
                    string updateLine = "";
                    foreach (var line in lines)
                    {
                        // A line without '|', including a blank one, makes index 1 throw; the
                        // catch then reports failure and leaves the file unwritten. Only the text
                        // up to a second '|' survives, so "ftpPassword|a|b" is rewritten as
                        // "ftpPassword|a".
                        string setting = line.Split('|')[0];
                        string setvalue = line.Split('|')[1];
                        if (setting == t)
                        {
                            // Lines are rejoined with "\n" whatever separator the file used. If no
                            // key equals t, the content is rewritten with the same values.
                            updateLine += setting + "|" + d + "\n";
                        }
                        else
                        {
                            updateLine += setting + "|" + setvalue + "\n";
                        }
                    }
                    File.WriteAllText(fullPath, updateLine.ToString());
                    result.IsSuccessful = true;
                }
                else
                {
                    result.IsSuccessful = CreateServerBackupConfig();
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.errorMessage = ex.Message + " | " + ex.StackTrace;
            }
            return result;
        }
        //Generate Initial Firmware String for raw data all zero value
        public string InitiateCounterFirmwareDistributionControl()
        {
            //initiate release firmware string
            List<FFCameraVersion> releaseFirmwareList = new List<FFCameraVersion>();
            releaseFirmwareList = ffCameraVersionService.GetAllCameraVersion().ToList();
            // Produces "FileName:0|" for each catalogue version with a non-empty file name, so
            // a.zip and b.zip give "a.zip:0|b.zip:0|". An empty catalogue gives an empty string.
            // ProcessCounterFirmwareRawData drops the trailing '|' as an empty piece.
            string dbData = "";
            foreach (var x in releaseFirmwareList)
            {
                if (!string.IsNullOrEmpty(x.FileName))
                {
                    string temp = x.FileName + ":" + 0 + "|";
                    dbData += temp;
                }
            }
            return dbData;
        }
        public string InitiateCounterSoftPatchDistributionControl()
        {
            //initiate release soft patch string
            List<SoftPatch> releaseFirmwareList = new List<SoftPatch>();
            releaseFirmwareList = softPatchService.GetAllSoftPatch().ToList();
            // Uses the same "FileName:0|" format as the firmware string, built from the soft-patch
            // catalogue and read back by ProcessCounterSoftPatchRawData.
            string dbData = "";
            foreach (var x in releaseFirmwareList)
            {
                if (!string.IsNullOrEmpty(x.FileName))
                {
                    string temp = x.FileName + ":" + 0 + "|";
                    dbData += temp;
                }
            }
            return dbData;
        }

        //Process raw data from database to a structured data
        public List<CounterFirmwareReleaseVM> ProcessCounterFirmwareRawData(string data)
        {
            //Db Firmware List
            var releaseFirmwareList = new List<FFCameraVersion>();
            // The catalogue is loaded first so that files missing from the stored string can be
            // added with a count of 0.
            releaseFirmwareList = ffCameraVersionService.GetAllCameraVersion().ToList();
            //Cleaning Data Process
            List<CounterFirmwareReleaseVM> list = new List<CounterFirmwareReleaseVM>();
            var splitList = data.Split('|').ToList();
            foreach (var l in splitList)
            {
                //Handle Empty lines
                if (!string.IsNullOrEmpty(l))
                {
                    CounterFirmwareReleaseVM cc = new CounterFirmwareReleaseVM();
                    // Each piece splits on ':' into a name and a count. A piece without ':' or
                    // with a non-numeric count throws. A piece repeated in the string stays as
                    // separate entries.
                    cc.ZIPFileName = l.Split(':')[0];
                    cc.ReleasedForServer = Convert.ToInt32(l.Split(':')[1]);
                    list.Add(cc);
                }
            }
            //Create Track Table for the Release Firmware File Distribution
            foreach (var t in releaseFirmwareList)
            {
                // Names present in the stored string keep their counts even if they are absent
                // from the catalogue. Catalogue rows are not filtered for empty file names here,
                // unlike in the initiate method.
                var c = list.Find(f => f.ZIPFileName == t.FileName);
                if (c == null)
                {
                    CounterFirmwareReleaseVM cc = new CounterFirmwareReleaseVM();
                    cc.ZIPFileName = t.FileName;
                    cc.ReleasedForServer = 0;
                    list.Add(cc);
                }
            }
            // Sorting by name gives the same order whatever the stored order was. For example,
            // "b.zip:3|a.zip:1|" with catalogue a.zip, b.zip and c.zip yields a.zip 1, b.zip 3,
            // c.zip 0.
            list = list.OrderBy(o => o.ZIPFileName).ToList();
            return list;
        }
        public List<CounterFirmwareReleaseVM> ProcessCounterSoftPatchRawData(string data)
        {
            //Db Soft Patch List
            var releaseFirmwareList = new List<SoftPatch>();
            // Mirrors the firmware parser but pads from the soft-patch catalogue; the result
            // reuses CounterFirmwareReleaseVM for soft patches.
            releaseFirmwareList = softPatchService.GetAllSoftPatch().ToList();
            //Cleaning Data Process
            List<CounterFirmwareReleaseVM> list = new List<CounterFirmwareReleaseVM>();
            var splitList = data.Split('|').ToList();
            foreach (var l in splitList)
            {
                //Handle Empty lines
                if (!string.IsNullOrEmpty(l))
                {
                    CounterFirmwareReleaseVM cc = new CounterFirmwareReleaseVM();
                    cc.ZIPFileName = l.Split(':')[0];
                    cc.ReleasedForServer = Convert.ToInt32(l.Split(':')[1]);
                    list.Add(cc);
                }
            }
            //Create Track Table for the Release Soft Patch File Distribution
            foreach (var t in releaseFirmwareList)
            {
                var c = list.Find(f => f.ZIPFileName == t.FileName);
                if (c == null)
                {
                    CounterFirmwareReleaseVM cc = new CounterFirmwareReleaseVM();
                    cc.ZIPFileName = t.FileName;
                    cc.ReleasedForServer = 0;
                    list.Add(cc);
                }
            }
            list = list.OrderBy(o => o.ZIPFileName).ToList();
            return list;
        }

        //FTP Backup Schedule Control
        public List<FTPDirectoryListViewModel> GetFTPDirectoryInformation(string address, string username, string password)
        {
            List<string> lines = new List<string>();
            // Lists the directory at address with details, then sends one SIZE request per entry
            // whose name contains "Backup_", returning each name with its size in bytes. Any FTP
            // error from either kind of request propagates to the caller.
            FtpWebRequest listRequest = (FtpWebRequest)WebRequest.Create(address);
            listRequest.Method = System.Net.WebRequestMethods.Ftp.ListDirectoryDetails;
            listRequest.Credentials = new NetworkCredential(username, password);
            // Passive mode, binary transfer and closing the connection after use are set on the
            // listing request only; the SIZE requests set just credentials and method.
            listRequest.UsePassive = true;
            listRequest.UseBinary = true;
            listRequest.KeepAlive = false;
            //Read the directory listing
            using (FtpWebResponse listResponse = (FtpWebResponse)listRequest.GetResponse())
            using (Stream listStream = listResponse.GetResponseStream())
            using (StreamReader listReader = new StreamReader(listStream))
            {
                // The whole listing is read and its response closed before any SIZE request is
                // sent.
                while (!listReader.EndOfStream)
                {
                    lines.Add(listReader.ReadLine());
                }
            }
            //return the result
            var returnResult = new List<FTPDirectoryListViewModel>();
            foreach (string line in lines)
            {
                // Splitting into at most 9 fields keeps a file name that contains spaces whole in
                // split[8]. Lines with fewer than 9 space-separated fields are skipped.
                string[] split = line.Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                // Detail lines in the common Unix layout have nine fields with the name last; the
                // summary "total" line and lines in other layouts fall under this skip.
                if (split.Length < 9)
                    continue;
                string _name = split[8];
                if (_name.Contains("Backup_"))
                {
                    // The name is appended directly to address, so address must end with '/' for
                    // the URI to point inside the listed directory.
                    string _filename = address + _name;
                    FtpWebRequest request;
                    request = (FtpWebRequest)WebRequest.Create(new Uri(_filename));
                    request.Credentials = new NetworkCredential(username, password); // username and password  
                    request.Method = "SIZE";
                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    // The ContentLength of the SIZE reply is taken as the file size in bytes.
                    long length = response.ContentLength;
                    FTPDirectoryListViewModel x = new FTPDirectoryListViewModel
                    {
                        FileName = _name,
                        FileSize = length,
                    };
                    response.Close();
                    returnResult.Add(x);
                }

            }

            return returnResult;
        }

        // Product Analysis
        #region Product Analysis
        public double CalculateProductWeeklyTotalSales(List<ProductDailySalesViewModel> ProductSalesDataList, int Type, int Engagement = 0)
        {
            // Type 0 sums TotalQuantity, Type 1 sums TotalSales, and Type 2 gives quantity as a
            // percentage of Engagement, capped at 100; any other Type returns 0. Grouping by
            // ProductId before summing gives the same total as summing all rows.
            double totalSalesQuantity = 0;
            switch (Type)
            {
                case 0:
                    totalSalesQuantity = ProductSalesDataList.GroupBy(g => g.ProductId).Sum(s => s.Sum(v => v.TotalQuantity));
                    break;
                case 1:
                    totalSalesQuantity = ProductSalesDataList.GroupBy(g => g.ProductId).Sum(s => s.Sum(v => v.TotalSales));
                    break;
                case 2:
                    int temp = ProductSalesDataList.GroupBy(g => g.ProductId).Sum(s => s.Sum(v => v.TotalQuantity));
                    // The division uses integer arithmetic, so the fraction is dropped before
                    // conversion. Quantity 1 with Engagement 3 gives 33, and quantity 7 gives 233,
                    // which the next line caps to 100. Engagement 0 yields 0 instead of dividing.
                    totalSalesQuantity = Engagement != 0 ? (temp * 100) / Engagement : 0;
                    totalSalesQuantity = totalSalesQuantity > 100 ? 100 : totalSalesQuantity;
                    break;
            }
            return totalSalesQuantity;
        }
        #endregion
    }
}
