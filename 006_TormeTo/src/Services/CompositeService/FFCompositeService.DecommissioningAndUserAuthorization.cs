/*
 * Handles camera decommissioning, per-role access checks and a few maintenance helpers.
 * Decommissioning removes a camera's database rows and recording files, then calls RMA on the
 * camera and saves it. Other helpers read values from delimited health-check strings, keep one
 * success-or-failure log file per method, and give branches that lack one a unique pairing keycode
 * with a default ITSetting. The async methods run their work on a task started with
 * Task.Factory.StartNew and await it. Their results come back as response objects with a success
 * flag or an error message.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns "OK" on success, otherwise a short message, so callers must check the string.
        /// Steps run in this order: health check by serial, hourly values and daily summaries by
        /// camera ID, the recording files of each schedule, then schedule rows, verification
        /// reports, check logs, and finally RMA with a camera update. No transaction is shown, so a
        /// failure partway leaves earlier deletions in place. A serial with no camera throws at
        /// camera.ID and returns "Decommissioning Failed."
        /// </summary>
        public string DecommissioningCleaning(string serial)
        {
            try
            {
                var camera = this.GetCameraBySerial(serial);
                var counterHealth = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == serial);
                if (counterHealth != null)
                {
                    counterHealthCheckService.DeleteCounterHealthCheck(counterHealth);
                }
                ffCameraHourlyValueRepository.Delete(s => s.CameraId == camera.ID);
                ffReportSummaryDailyRepository.Delete(s => s.CameraId == camera.ID);
                var schedule = ffVideoScheduleRepository.GetMany(w => w.FFCameraId == camera.ID).ToList();
                if (schedule.Count >= 1)
                    foreach (var item in schedule)
                    {
                        // Normal recordings are stored as FensaTix\FileName plus an extension. For
                        // example, FileName "cam1" gives cam1.mp4, cam1.h264, cam1.jpg and
                        // cam1.txt in that folder.
                        var pathNewCombined = this.FensaTix + "\\" + item.FileName;
                        try
                        {
                            // Offline-sim recordings live in an OfflineSim subfolder and are
                            // deleted by their stored file name, with no extension added.
                            if (item.RecordingType == (int)RecordingTypeEnum.OfflineSim)
                                System.IO.File.Delete(this.FensaTix + "\\OfflineSim\\" + item.FileName);
                            else
                            {
                                System.IO.File.Delete(pathNewCombined + ".mp4");
                                System.IO.File.Delete(pathNewCombined + ".h264");
                                System.IO.File.Delete(pathNewCombined + ".jpg");
                                System.IO.File.Delete(pathNewCombined + ".txt");
                            }
                        }
                        catch (Exception ex)
                        {
                            // The first schedule whose files cannot be deleted ends the method
                            // here. Schedule rows, reports, logs and the camera itself are then
                            // left untouched, while health-check, hourly and daily rows are
                            // already gone.
                            return "Delete Scheduled Video Failed. Please check.";
                        }
                    }
                // Schedule rows are removed only after all their files were deleted, so a file
                // failure keeps the rows that point at the remaining files.
                ffVideoScheduleRepository.Delete(s => s.FFCameraId == camera.ID);
                ffVerificationStudyReportRepository.Delete(s => s.FFCameraId == camera.ID);
                ffCameraCheckLogRepository.Delete(s => s.Serial == serial);
                camera.RMA();
                ffCameraService.UpdateCamera(camera);
            }
            catch (Exception ex)
            {
                return "Decommissioning Failed.";
            }
            return "OK";
        }
        /// <summary>
        /// s holds '|'-separated "key:value" entries, and the value of the first entry whose key
        /// equals t is returned. A null s, no match, or any exception yields "". For example, s
        /// "a:1|b:2" with t "b" gives "2". Without hasColon only the text up to the second colon is
        /// returned, so "up:10:20" gives "10".
        /// </summary>
        public string ProcessLatestCounterHealthCheckLog(string s = "", string t = "", bool hasColon = false)
        {
            if (s != null)
            {
                try
                {
                    var arr = s.Split('|').ToList();
                    foreach (var item in arr)
                    {
                        var arr2 = new List<string>();
                        arr2 = item.Split(':').ToList();
                        // With hasColon, the value is a time containing two colons, so a matching
                        // entry splits into four parts that are joined back together. For example,
                        // "up:10:20:30" gives "10:20:30". A matching entry with any other part
                        // count gets the fixed fallback timestamp string instead.
                        if(hasColon)
                        {
                            if (arr2[0] == t)
                            {
                                if (arr2.Count == 4)
                                {
                                    arr2[1] = arr2[1] + ":" + arr2[2] + ":" + arr2[3];
                                }
                                else { arr2[1] = "1900-01-01 00:00:00"; }
                            }
                        }
                        // An entry with no ':' whose key matches makes arr2[1] throw, which the
                        // catch turns into "".
                        if (arr2[0] == t)
                        {
                            return arr2[1];
                        }
                    }
                }
                catch (Exception ex)
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Keeps only the latest outcome per method name. Both the success and failed files are
        /// deleted before writing, so after a Try or Catch call at most one of them exists. It
        /// holds a single entry: local time, message, stack trace and extra information, each on
        /// its own line. Any other isTry value creates the folder but writes nothing.
        /// </summary>
        public void LogWriter(string method, int isTry, ExceptionVM ex)
        {
            var pathCPLog = RCCPPATH + "RccpBackup\\Tools\\CPLog\\";
            // The folder is created first so that AppendText, which creates the file, does not
            // fail on a missing directory.
            Utility.CreateDirectoryIfNotExists(pathCPLog);

            string path = pathCPLog + "log-" + method + "-success.txt";
            string path2 = pathCPLog + "log-" + method + "-failed.txt";

            if (isTry == (int)Enums.LogLevel.Try)
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                if (System.IO.File.Exists(path2))
                {
                    System.IO.File.Delete(path2);
                }
                using (System.IO.StreamWriter sw = System.IO.File.AppendText(path))
                {
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(ex.Message);
                    sw.WriteLine(ex.StackTrace);
                    sw.WriteLine(ex.ExtraInformation);
                }
            }
            else if (isTry == (int)Enums.LogLevel.Catch)
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                if (System.IO.File.Exists(path2))
                {
                    System.IO.File.Delete(path2);
                }
                using (System.IO.StreamWriter sw = System.IO.File.AppendText(path2))
                {
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(ex.Message);
                    sw.WriteLine(ex.StackTrace);
                    sw.WriteLine(ex.ExtraInformation);
                }
            }
        }

        /// <summary>
        /// Looks up the current user by MyHelper.UserName, then checks the table kind and the
        /// user's role. Unknown tables and roles not listed under a table stay false. Exceptions
        /// inside the try, including a null user, return false. The user lookup sits outside the
        /// try, so its exceptions reach the caller.
        /// </summary>
        public bool IsUserAuthorized(string table, long counterID = 0, long branchID = 0, long companyID = 0)
        {
            var u = userService.GetUser(MyHelper.UserName);
            bool result = false;
            try
            {
                switch (table)
                {
                    case "counter":
                        switch (u.UserRole)
                        {
                            case "superadmin":
                                result = true;
                                break;
                            // Admin and demo users may access a counter only if one exists with ID
                            // counterID and the same company code as the user record.
                            case "admin":
                            case "demo":
                                var camera = ffCameraService.GetCamera(g => g.CompanyCode == u.CompanyCode && g.ID == counterID);
                                if (camera != null)
                                {
                                    result = true;
                                }
                                break;
                            // Plain users may access a counter only if its branch is among the
                            // branches granted to them and its ID equals counterID.
                            case "user":
                                var userAccessGrantedList = ffUserAccessService.GetAllUserGrantedList(u.ID).ToList();
                                var userAccessBranchIDList = userAccessGrantedList.Select(s => s.BranchId).ToList();
                                var cameras = ffCameraService.GetCameras(w => (userAccessBranchIDList.Contains(w.BranchId) && w.ID == counterID)).ToList();
                                if (cameras.Count != 0)
                                {
                                    result = true;
                                }
                                break;
                        }
                        break;
                    case "site":
                        switch (u.UserRole)
                        {
                            case "superadmin":
                                result = true;
                                break;
                            // Here the company is resolved from MyHelper.CompanyCode rather than
                            // from the user record, and branchID must name a branch of that
                            // company.
                            case "admin":
                            case "demo":
                                var company = companyService.GetCompanyWhere(w => w.CompanyCode == MyHelper.CompanyCode);
                                if (company != null)
                                {
                                    var branch = ffBranchService.GetBranch(w => w.CompanyId == company.ID && w.ID == branchID);
                                    if (branch != null)
                                    {
                                        result = true;
                                    }
                                }
                                break;
                            // Plain users pass when any of their grants has BranchId equal to
                            // branchID.
                            case "user":
                                var userAccessGrantedList = ffUserAccessService.GetAllUserGrantedList(u.ID).ToList();
                                userAccessGrantedList = userAccessGrantedList.Where(x => x.BranchId == branchID).ToList();
                                if (userAccessGrantedList.Count != 0)
                                {
                                    result = true;
                                }
                                break;
                        }
                        break;
                    // Only superadmin and admin are handled for companies, so demo and user roles
                    // get false. If no company matches the code, reading currentCompany.ID throws
                    // and the catch returns false.
                    case "company":
                        switch (u.UserRole)
                        {
                            case "superadmin":
                                result = true;
                                break;
                            case "admin":
                                var currentCompany = companyService.GetCompanyWhere(w => w.CompanyCode == MyHelper.CompanyCode);
                                if (currentCompany.ID == companyID)
                                {
                                    result = true;
                                }
                                break;
                        }
                        break;
                    // For floors, the branchID argument is compared with the floor's own ID. The
                    // floor's branch must belong to the current company.
                    case "branchFloor":
                        switch (u.UserRole)
                        {
                            case "superadmin":
                                result = true;
                                break;
                            case "admin":
                                var currentCompany = companyService.GetCompanyWhere(w => w.CompanyCode == MyHelper.CompanyCode);
                                if (currentCompany != null)
                                {
                                    var floor = branchFloorService.GetFFBranchFloor(w => w.Branch.Company.CompanyCode == currentCompany.CompanyCode && w.ID == branchID);
                                    if (floor != null)
                                    {
                                        result = true;
                                    }
                                }
                                break;
                        }
                        break;
                    // Area configuration checks the branch the same way as the admin site check,
                    // but demo and user roles are not handled and get false.
                    case "areaConfig":
                        switch (u.UserRole)
                        {
                            case "superadmin":
                                result = true;
                                break;
                            case "admin":
                                var currentCompany = companyService.GetCompanyWhere(w => w.CompanyCode == MyHelper.CompanyCode);
                                if (currentCompany != null)
                                {
                                    var areaBranch = ffBranchService.GetBranch(w => w.CompanyId == currentCompany.ID && w.ID == branchID);
                                    if (areaBranch != null)
                                    {
                                        result = true;
                                    }
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                var u2 = new UpdateControl();
                u2.Control = "FFCompositeService > IsUserAuthorized";
                u2.Value = Utility.ProcessExceptionDetails(e) + DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm");
            }
            return result;
        }

        /// <summary>
        /// generate pairing code Composite for every branch to default
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GeneratePairingCodeForAllBranch()
        {
            // Picks the non-deleted branches with an empty KeyCode and builds a default ITSetting
            // for each. It saves all settings in one call and then all updated branches. It
            // returns true, while an exception reaches the caller through the await. With no such
            // branches, empty lists are passed to both calls.
            var task = Task<bool>.Factory.StartNew(() =>
            {
                bool result = false;

                var ffBranchList = ffBranchService.GetBranches(w => w.IsDeleted == false && String.IsNullOrEmpty(w.KeyCode)).ToList();
                // Existing keycodes are loaded once, and keycodes made during this run are checked
                // against NewITSettingList, so two branches in one run never share a code.
                var ITSettingKeycodeList = itSettingService.GetITSettings(w => !string.IsNullOrEmpty(w.KeyCode)).Select(s => s.KeyCode).ToList();

                var NewITSettingList = new List<ITSetting>();

                ffBranchList.ForEach(x =>
                {
                    var itsetting = new ITSetting();
                    itsetting.IsStaticIP = false;
                    itsetting.IP = "0.0.0.0";
                    itsetting.Port = 80;
                    itsetting.Subnet = "0.0.0.0";
                    itsetting.Gateway = "0.0.0.0";
                    itsetting.DNS1 = "8.8.8.8";
                    itsetting.DNS2 = "8.8.4.4";
                    itsetting.isProxy = false;
                    itsetting.ProxyAddress = "0.0.0.0";
                    itsetting.ProxyPort = 80;
                    itsetting.ProxyUsername = null;
                    itsetting.ProxyPassword = null;

                    //Generate ITSetting initial code keycode
                    int counter = 0;
                    int percent = 5;
                    bool NotUnque = true;
                    string keycode = Utility.GUIDGenerator(percent).ToLower();

                    // Each time a code collides, a new one is generated. After ten collisions in a
                    // row the argument to GUIDGenerator grows by one and the count starts over.
                    // For example, 5 becomes 6 after the tenth collision.
                    while (NotUnque)
                    {
                        // List<string>.Find returns null when no string matches, which is what the
                        // null check relies on.
                        var keyCodeDuplicate = ITSettingKeycodeList.Find(w => w == keycode);
                        var NewitSettingKeyCodeds = NewITSettingList.Find(f => f.KeyCode == keycode);
                        if (keyCodeDuplicate == null && NewitSettingKeyCodeds == null)
                        {
                            NotUnque = false;
                        }
                        else
                        {
                            keycode = Utility.GUIDGenerator(percent);
                            counter = counter + 1;
                            if (counter == 10)
                            {
                                percent = percent + 1;
                                counter = 0;
                            }
                        }
                    }
                    itsetting.KeyCode = keycode;
                    itsetting.BranchCode = x.BranchCode;
                    itsetting.BranchName = x.BranchName;
                    itsetting.MTU = 1400;

                    NewITSettingList.Add(itsetting);

                    // The branch gets the same keycode as its ITSetting, and this shared code
                    // links the two records.
                    x.KeyCode = keycode;      // Step 2: generate Keycode for pairing code
                });

                itSettingService.CreateITSettingList(NewITSettingList);
                ffBranchService.UpdateBranchList(ffBranchList);
                result = true;

                return result;
            });
            return await task;
        }

        /// <summary>
        /// Each UpdateControl row with Control "FaqHTMLSync" holds a zip file name in Value. A name
        /// is listed, with its download URL built by appending it to a fixed base, only if the file
        /// exists in the local FaqHTML transfer folder. IsSuccessful is set only after the whole
        /// loop completes. On an exception the error text is stored and FileList may be partial.
        /// </summary>
        public async Task<GetFAQHTMLListResponse> GetFAQHTMLList()
        {
            var task = Task<GetFAQHTMLListResponse>.Factory.StartNew(() =>
            {
                var result = new GetFAQHTMLListResponse();

                try
                {
                    var UpdateControlList = updateControlService.GetUpdateControls(w => w.Control == "FaqHTMLSync");
                    string webTransferFaqHTML = Helper.Utility.Root() + "RccpBackup\\Transfer\\FaqHTML\\";

                    result.FileList = new List<FAQHTMLZIPFile>();

                    foreach (var UpdateControl in UpdateControlList)
                    {
                        var FileExists = webTransferFaqHTML + UpdateControl.Value;
                        var FileDownloadURL = "http://transfer.vendor-downloads.example/FaqHTML/" + UpdateControl.Value;

                        if (System.IO.File.Exists(FileExists))
                        {
                            FAQHTMLZIPFile FileList = new FAQHTMLZIPFile();

                            FileList.FileName = UpdateControl.Value;
                            FileList.FileDownloadURL = FileDownloadURL;

                            result.FileList.Add(FileList);
                        }
                    }

                    result.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    result.ErrorMessage = Helper.Utility.ProcessExceptionDetails(ex);
                }
                return result;
            });
            return await task;
        }

        /// <summary>
        /// Only checks that a health-check row exists for the counter's serial and reports success
        /// if it does. Nothing is updated here. When no row exists the message is appended to
        /// ErrorMessage with +=, and IsSuccessful is left unset.
        /// </summary>
        public async Task<TormeTo.ViewModel.UpdateCounterHealthCheckResponse> UpdateCounterUsageTypeAsync(CounterUsageType counter)
        {
            var task = Task<UpdateCounterHealthCheckResponse>.Factory.StartNew(() =>
            {
                var result = new UpdateCounterHealthCheckResponse();

                var counterHealthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == counter.Serial);
                if (counterHealthCheck != null)
                {
                    result.IsSuccessful = true;
                }
                else
                {
                    result.ErrorMessage += "Counter healthcheck entry not found";
                }
                return result;
            });
            return await task;
        }
    }
}
