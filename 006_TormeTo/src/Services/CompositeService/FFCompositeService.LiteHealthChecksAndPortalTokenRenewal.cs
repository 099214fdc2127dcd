/*
 * Builds the camera health dashboard list and issues support portal access token cookies.
 * GetCameraHealthChecksLite picks the cameras the current role may see and bulk-loads their
 * related data: companies, today's latest health check per serial, settings, recent check logs,
 * branch operating hours, last daily summaries, verification reports and video schedules. It then
 * walks each camera once to work out a local hour, an out-of-hours flag, a verification label and
 * a status code with message, and finally sorts the results. The token methods form a chain:
 * GetCurrentSessionSupportPortalToken calls RenewSupportPortalAccessToken with default arguments.
 * That method asks GenerateSupportPortalAccessToken for a token and writes it into the current
 * HTTP response's cookies only when generation succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.Web.Security;
using SimpleInjector.Advanced;
using AutoMapper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services;
using System.Web.UI;
using System.Web.Mvc;
using TormeTo.ViewModel;
using Z.EntityFramework.Extensions;
using TormeTo.Enums;
using System.Linq.Expressions;
using OfficeOpenXml;
using System.Drawing.Imaging;
using TormeTo.Helper;
using System.Data.Entity;
using System.Windows.Forms;
using System.Data;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns one view model per visible camera with its latest health data and a derived
        /// status. Lookup lists are loaded before the loop and searched per camera by Serial, ID,
        /// CompanyCode or BranchId. Within each path, the status comes from the first rule that
        /// matches in a fixed order, so reordering the rules changes which problem a camera reports
        /// when it has several.
        /// </summary>
        public List<CameraHealthCheckVM> GetCameraHealthChecksLite()
        {
            List<FFCamera> cams = null;
            List<Company> cs = null;
            // Fixed camera IDs shown to the demo role; that branch ignores camera status and
            // company.
            List<long> demoIds = new List<long> { 609, 662, 663, 664 };
            // Start of the local day as a timestamp: only health checks at or after it are loaded,
            // and a last heartbeat before it puts the camera on the failed path.
            long timestampToday = Utility.ConvertToTimestamp(DateTime.Today);
            long timestampLastMonth = Utility.ConvertToTimestamp(DateTime.Today.AddMonths(-1));
            // Holds the timestamp 18 hours before the current UTC time, used by the first rule on
            // the path where a health check exists.
            long sevenDaysAgoTimestamp = Utility.ConvertToTimestamp(DateTime.UtcNow.AddHours(-18));    //Less than 18 hours will be yellow
            // Only check logs newer than this cutoff are counted, which is where "the past 4
            // hours" in the check-log count message comes from.
            DateTime fourHoursAgoTimestamp = DateTime.UtcNow.AddHours(-4);
            // True means the camera's branch is currently outside its operating hours or has a day
            // off; false means within hours or unknown.
            bool isWithinOH = false;
            // Superadmins and users of company code "1" see every active camera that has a branch
            // code and is not in the "New" company.
            if (MyHelper.Role == "superadmin" || MyHelper.CompanyCode == "1")
            {
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode != "New" && c.BranchCode != null).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (MyHelper.Role == "demo")
            {
                cams = ffCameraService.GetCameras(c => demoIds.Contains(c.ID)).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (MyHelper.Role == "admin")
            {
                // Admins see the active cameras of their own company.
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode == MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (MyHelper.Role == "TestLab")
            {
                // TestLab sees only cameras in the "New" company, whatever their status; the
                // newest-ID-first order here is replaced by the final sort.
                cams = ffCameraService.GetCameras(c => c.CompanyCode == "New").OrderByDescending(o => o.ID).ToList();
            }
            else
            {
                // Any other role is limited to active cameras of its own company whose branch code
                // appears in the user's branch access, which AutoMapper maps to UserAccessVM.
                var userFFBranchAccessList = userService.GetUser(MyHelper.UserName).FFBranchAccess;
                UserAccessVM userAccess = Mapper.Map<UserAccessVM>(userFFBranchAccessList);
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode == MyHelper.CompanyCode && userAccess.branchCodes.Contains(c.BranchCode)).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();



            }
            // Companies are loaded only for the codes present among the selected cameras; repeated
            // codes in the list make no difference to Contains.
            List<string> getCompanyCode = cams.Select(h => h.CompanyCode).ToList();
            cs = companyService.GetMany(comp => getCompanyCode.Contains(comp.CompanyCode)).ToList();

            List<string> cids = cams.Select(c => c.Serial).ToList();
            // Keeps today's health checks that have a code and ErrorType 0 for the selected
            // serials, then takes the record with the highest ID for each serial, so each camera
            // has at most one latest check.
            IEnumerable<FFCounterCameraHC> hcs = peltaRaHealthChecksService.GetHealthChecks(hc => hc.Code != null && hc.Timestamp >= timestampToday && hc.ErrorType == 0 && cids.Contains(hc.Serial))
                .GroupBy(g => new { g.Serial })
                .Select(s => s.OrderByDescending(o => o.ID).First());
            // Copies the listed fields into new FFCounterCameraHC objects; any field not listed
            // here keeps its default value in ths.
            List<FFCounterCameraHC> ths = hcs.Select(hcheck => new FFCounterCameraHC
            {
                Code = hcheck.Code,
                Name = hcheck.Name,
                BranchName = hcheck.BranchName,
                CompanyCode = hcheck.CompanyCode,
                Mac = hcheck.Mac,
                Timestamp = hcheck.Timestamp,
                ExternalIP = hcheck.ExternalIP,
                ExternalPort = hcheck.ExternalPort,
                InternalIP = hcheck.InternalIP,
                Gateway = hcheck.Gateway,
                Temp = hcheck.Temp,
                Raspicam = hcheck.Raspicam,
                Memory = hcheck.Memory,
                Storage = hcheck.Storage,
                CountingData = hcheck.CountingData,
                WifiData = hcheck.WifiData,
                NTP = hcheck.NTP,
                Softether = hcheck.Softether,
                LastBoot = hcheck.LastBoot,
                Version = hcheck.Version,
                DHCP = hcheck.DHCP,
                IsVideoUploaded = hcheck.IsVideoUploaded,
                Serial = hcheck.Serial,
                cameraError = hcheck.cameraError
            }).ToList();
            // IDs and serials drive the settings, summary, study-report and check-log lookups
            // below.
            List<long> camIDs = cams.Select(c => c.ID).ToList();
            List<string> serials = cams.Select(c => c.Serial).ToList();
            //get from DB CameraSettings using llambda expression that contains camIDs
            List<FFCameraSetting> camSettList = ffCameraSettingService.GetCameraSettings(sett => camIDs.Contains(sett.CameraId)).ToList();

            // Check logs newer than the four-hour cutoff for these serials; their count per camera
            // feeds the more-than-ten rule.
            IEnumerable<FFCameraCheckLog> logL = ffCameraCheckLogService.GetCheckLogs(cl => serials.Contains(cl.Serial) && cl.TimeLogged > fourHoursAgoTimestamp);
            List<CameraHealthCheckVM> cdLite = new List<CameraHealthCheckVM>();
            DateTime todaydateConvert = DateTime.Today;
            int hourdateConvert = (int)todaydateConvert.DayOfWeek;
            // Operating-hour rows where the start hour or the end hour, or both, is non-zero.
            List<FFBranchOperatingHour> camTimezones = ffBranchOperatingHourService.GetBranchOperatingHour(o => o.StartTime.Hour != 0 || o.EndTime.Hour != 0);
            //get the yesterday trun in rate
            List<SummaryDailyVM> summaryDailyVM = ffReportSummaryDailyService.GetLastRecord( camIDs);
            // A study report for a camera marks it Verified; otherwise a video schedule marks it
            // In progress; otherwise it is New.
            List<FFVerificationStudyReport> videoStudyReports = ffVideoStudyReportService.GetVerificationStudyReport(camIDs).ToList();
            List<FFVideoSchedule> videoSchedules = ffVideoScheduleService.GetAllVideoSchedule().ToList();
            foreach (FFCamera cam in cams)
            {
                CameraHealthCheckVM tempCC = new CameraHealthCheckVM();
                string usetTimezone = "";
                // Starts from the UTC hour and is shifted below by the camera's offset into a
                // local hour in the range 0–23, which the operating-hour check uses.
                int currentHr = DateTime.UtcNow.Hour;
                // check the camera setting timezone is olson tiemzone or time zone
                tempCC.Camera = cam;
                // Null when no qualifying health check arrived today, which sends the camera down
                // the failed path.
                tempCC.HealthCheckFull = ths.Find(hc => hc.Serial == cam.Serial);

                tempCC.CheckLogs = logL.Where(cl => cl.Serial == cam.Serial).ToList();
                tempCC.HealthCheckStatus = new CameraHealthCheckStatus();

                // The timezone code below reads CameraSettings.TimeZone without first checking
                // CameraSettings itself, so every camera is expected to have a settings row.
                tempCC.CameraSettings = camSettList.Find(sett => sett.CameraId == cam.ID);
                if (videoStudyReports.Find(sr => sr.FFCameraId == cam.ID) != null)
                {
                    tempCC.VerificationStatus = "Verified";

                }
                else
                {
                    if (videoSchedules.Find(vs => vs.FFCameraId == cam.ID) != null)
                    {
                        tempCC.VerificationStatus = "In progress";

                    }
                    else
                    {
                        tempCC.VerificationStatus = "New";
                    }
                }
                // Company lookup by code; a miss is replaced with an empty Company further down.
                tempCC.Companies = cs.Find(com => com.CompanyCode == cam.CompanyCode);
                if (tempCC.CameraSettings.TimeZone != null)
                {
                    if (tempCC.CameraSettings.TimeZone.Contains("tmz")) // if is time zone 
                    {
                        usetTimezone = tempCC.CameraSettings.TimeZone;
                    }
                    else //if olson time zone
                    {
                        // An Olson name is turned into a TimeZoneInfo and then into the same
                        // offset text form as stored tmz values, so the parsing below handles both
                        // kinds.
                        TimeZoneInfo timezone = Utility.OlsonTimeZoneToTimeZoneInfo(tempCC.CameraSettings.TimeZone);

                        usetTimezone = Utility.ToTmzOffset(timezone);//extract timezone offset of olson format tzone
                    }

                    // The offset text has its sign at index 3 and its hour digits from index 4.
                    // Six characters, such as "tmz+08", give two digits, here 8. Seven characters
                    // are parsed as a number and truncated, so "tmz+5.5" gives 5. Longer values
                    // match neither branch and shift by 0.
                    if (!(usetTimezone.Length < 6))
                    {
                        string charRetrieve = "";
                        int retrieHr = 0;
                        if (usetTimezone.Length == 6)
                        {
                            charRetrieve = usetTimezone.Substring(4, 2);
                            retrieHr = int.Parse(charRetrieve);
                        }
                        else if (usetTimezone.Length == 7)
                        {
                            charRetrieve = usetTimezone.Substring(4, 3);
                            retrieHr = (int)Convert.ToDouble(charRetrieve);

                        }
                        // Wraps the shifted hour into 0–23: UTC hour 20 with +08 gives 28, and 28
                        // minus 24 is 4. UTC hour 16 with +08 gives exactly 24, which becomes 0.
                        if (usetTimezone[3].ToString() == "+")
                        {
                            currentHr += retrieHr;
                            if (currentHr == 24)
                            {
                                currentHr = 0;
                            }
                            else if (currentHr > 24)
                            {
                                currentHr -= 24;
                            }
                            else if (currentHr < 0)
                            {
                                currentHr += 24;
                            }

                        }
                        else if (usetTimezone[3].ToString() == "-")
                        {
                            // Subtracting can go below zero: UTC hour 2 with -05 gives -3, and -3
                            // plus 24 is 21.
                            currentHr -= retrieHr;
                            if (currentHr == 24)
                            {
                                currentHr = 0;
                            }
                            else if (currentHr > 24)
                            {
                                currentHr -= 24;
                            }
                            else if (currentHr < 0)
                            {
                                currentHr += 24;
                            }

                        }
                    }
                    else
                    {
                        // Values shorter than six characters are read as a single hour digit at
                        // index 4, so "tmz-5" subtracts 5. This branch needs the value to have at
                        // least five characters.
                        if (usetTimezone[3].ToString() == "+")
                        {
                            int charRetrieveHr = int.Parse(usetTimezone[4].ToString());
                            currentHr += charRetrieveHr;
                            if (currentHr == 24)
                            {
                                currentHr = 0;
                            }
                            else if (currentHr > 24)
                            {
                                currentHr -= 24;
                            }
                            else if (currentHr < 0)
                            {
                                currentHr += 24;
                            }

                        }
                        else if (usetTimezone[3].ToString() == "-")
                        {
                            int charRetrieveHr = int.Parse(usetTimezone[4].ToString());
                            currentHr -= charRetrieveHr;
                            if (currentHr == 24)
                            {
                                currentHr = 0;
                            }
                            else if (currentHr > 24)
                            {
                                currentHr -= 24;
                            }
                            else if (currentHr < 0)
                            {
                                currentHr += 24;
                            }

                        }
                    }

                }
                // Looks up the branch's operating hours by BranchId and uses the first matching
                // row.
                if (camTimezones != null || camTimezones.Count > 0)
                {
                    FFBranchOperatingHour tempDateCon = camTimezones.Find(o => o.BranchId == cam.BranchId);
                    if (tempDateCon != null)
                    {
                        // A day off counts as outside operating hours.
                        if (tempDateCon.isDayOff)
                        {
                            isWithinOH = true;
                        }
                        else if (tempDateCon.StartTime.Hour == 0 && tempDateCon.EndTime.Hour == 0)
                        {
                            isWithinOH = false;
                        }
                        else if (tempDateCon.StartTime.Hour > currentHr || tempDateCon.EndTime.Hour < currentHr)
                        {
                            isWithinOH = true;
                        }

                    }
                    else
                    {
                        // No operating-hour row means the camera is treated as within hours, so a
                        // missed heartbeat is reported as critical.
                        isWithinOH = false;
                    }
                }
                // A missing company is replaced by an empty Company so consumers of Companies need
                // not handle null.
                if (tempCC.Companies == null)
                {
                    tempCC.Companies = new Company();
                }
                // Failed when there is no health check today or the last heartbeat is before the
                // start of today.
                if (tempCC.HealthCheckFull == null || cam.LastHeartBeat < timestampToday)
                {
                    tempCC.HealthCheckStatus.Status = "Failed";
                    // A heartbeat of 0 is treated as the camera never having reported.
                    if (cam.LastHeartBeat == 0L)
                    {
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.INIT;
                        tempCC.HealthCheckStatus.Message = "Failed: No recent heartbeat received.";

                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(cam.CameraFirmwareVersion))
                            tempCC.HealthCheckStatus.Version = cam.CameraFirmwareVersion;
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.ERROR;
                        // With today's start at T, a heartbeat at T - 90000 is more than a day old
                        // and shows its date. A heartbeat at T - 3600, or a missing health check
                        // with a heartbeat after T, falls through to the operating-hour test.
                        if (timestampToday - cam.LastHeartBeat > 86400) //last day
                            tempCC.HealthCheckStatus.Message = "Failed: No heartbeat since " + Utility.ConvertToDateTime(cam.LastHeartBeat).ToString("dd-MM-yyyy") + ".";
                        else
                        {
                            //if camera not within operating hour default refer on server side isWithinOH = false; isWithinOH meaning not within operating hour
                            if (isWithinOH)
                            {
                                // Outside operating hours a missing heartbeat is expected, so it
                                // gets its own code instead of CRITICAL.
                                tempCC.HealthCheckStatus.Message = "Not in Operating Hour";
                                tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.NOT_WITHIN_OH;
                            }
                            else
                            {
                                tempCC.HealthCheckStatus.Message = "*";
                                tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                            }
                            
                        }
                    }
                }
                else
                {
                    // The rules below run in order and only the first match sets the status; a
                    // camera that matches none keeps CameraHealthCheckStatus's default values.
                    if (!string.IsNullOrEmpty(cam.CameraFirmwareVersion))
                        tempCC.HealthCheckStatus.Version = cam.CameraFirmwareVersion;

                    if (cam.LastHeartBeat < sevenDaysAgoTimestamp)  //Less than 18 hours will be yellow, more than 18 hours will be red
                    {
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.ERROR;
                        tempCC.HealthCheckStatus.Status = "Failed";
                        tempCC.HealthCheckStatus.Message = "Failed: No heartbeat since " + Utility.ConvertToDateTime(cam.LastHeartBeat).ToString("dd-MM-yyyy") + ".";
                    }
                    else if (tempCC.HealthCheckFull.DatabaseStatus == "SafeMode")
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "S";
                    }
                    else if (tempCC.HealthCheckFull.cameraError == "no data received from sensor" || tempCC.HealthCheckFull.cameraError == "Received unexpected camera control callback event" || tempCC.HealthCheckFull.cameraError == "failed to detect camera")
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "CE ";
                    }
                    else if (!tempCC.HealthCheckFull.Raspicam)
                    {
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.ERROR;
                        tempCC.HealthCheckStatus.Status = "Failed";
                        tempCC.HealthCheckStatus.Message = "P ";
                    }
                    else if (tempCC.HealthCheckFull.Memory != 0L && (tempCC.HealthCheckFull.Memory * 0.000128) < 10)  //convert to MegaBytes
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "M : " + ((int)Math.Round(tempCC.HealthCheckFull.Memory * 0.000128)).ToString() + "MB";
                    }
                    else if (tempCC.HealthCheckFull.Storage != 0L && (tempCC.HealthCheckFull.Storage / 1000000) < 100)  //convert to MegaBytes
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "D : " + ((tempCC.HealthCheckFull.Storage / 1000000)).ToString() + "MB";
                    }
                    else if (!tempCC.HealthCheckFull.CountingData)
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "C ";
                    }
                    else if (!tempCC.HealthCheckFull.WifiData)
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "W ";
                    }
                    else if (tempCC.CheckLogs.Count() > 10)
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "R " + tempCC.CheckLogs.Count().ToString() + " times in the past 4 hours";
                    }
                    else if (tempCC.CameraSettings.Recording && !tempCC.HealthCheckFull.IsVideoUploaded)
                    {
                        tempCC.HealthCheckStatus.Status = "Warning";
                        tempCC.HealthCheckStatus.StatusCode = (int)CameraErrorStatusCodes.CRITICAL;
                        tempCC.HealthCheckStatus.Message = "NV ";
                    }
                    // The turn-in rate check runs only on this path, after the status rules. It
                    // appends to UserRemarks and leaves the status unchanged.
                    try
                    {
                        // Find returns the camera's last daily summary or null; a rate of 100 or
                        // more adds the abnormal-data remark.
                        SummaryDailyVM summaryDailyVM1 = summaryDailyVM.Find(w => w.CameraId == cam.ID);
                        if (summaryDailyVM1 != null)
                        {
                            // if it is empty by default is false
                            if (summaryDailyVM1.TurnInRate >= 100)
                            {
                                // tempCC.Camera is the same cam instance as in the loop, so the
                                // remark is appended onto that FFCamera object's existing text.
                                tempCC.Camera.UserRemarks = tempCC.Camera.UserRemarks + " -Abnormal Data(Turn in Rate is 100% one day ago)";
                            }
                        }
                    }
                    catch
                    {
                        // Any exception while checking the summary appends this remark instead of
                        // the abnormal-data one.
                        tempCC.Camera.UserRemarks = tempCC.Camera.UserRemarks + "New Camera, No data to check, please wait for tomorrow";
                    }

                }
                cdLite.Add(tempCC);
                // Reset so the next camera starts as within hours unless its own operating-hour
                // row says otherwise.
                isWithinOH = false;

            }
            List<CameraHealthCheckVM> cdLitePaged;




            // Privileged users sort first by the camera's own HealthCheckStatus property, not the
            // computed view-model status. They then sort by computed code descending, message,
            // branch, verification label and name. Everyone else sorts by computed code
            // descending, message, branch and name.
            if (MyHelper.Role == "superadmin" || MyHelper.CompanyCode == "1")
                cdLitePaged = cdLite.OrderByDescending(c => c.Camera.HealthCheckStatus).ThenByDescending(hc => hc.HealthCheckStatus.StatusCode).ThenBy(hc => hc.HealthCheckStatus.Message).ThenBy(hc => hc.Camera.BranchName).ThenBy(hc => hc.VerificationStatus).ThenBy(hc => hc.Camera.CameraName).ToList();
            else
                cdLitePaged = cdLite.OrderByDescending(c => c.HealthCheckStatus.StatusCode).ThenBy(hc => hc.HealthCheckStatus.Message).ThenBy(hc => hc.Camera.BranchName).ThenBy(hc => hc.Camera.CameraName).ToList();
            return cdLitePaged;
        }

        /// <summary>This function re/generates/renews a support portal access token that will be saved as a cookie with an expiry date until the next midnight.</summary>
        /// <param name="c">Company.</param>
        /// <param name="u">User.</param>
        /// <returns>The access token, wrapped in a ViewModel so that it can also be used to display messages.</returns>
        public SupportPortalAccessTokenViewModel RenewSupportPortalAccessToken(Company c, User u, bool fromPartnerPortal = false, string serverGUIDList = null, long odooUserId = 0, string odooUserDisplayName = "")
        {
            // Three cookies are built up front but added to the response only when generation
            // succeeds. On failure no cookies are sent, and an empty view model is returned.
            HttpCookie supportPortalAccessTokenCookie = new HttpCookie("SupportPortalAccessToken");
            HttpCookie supportPortalAccessTokenCookieOdooUserId = new HttpCookie("SupportPortalAccessTokenOdooUserId");
            HttpCookie supportPortalOdooUserDisplayName = new HttpCookie("SupportPortalOdooUserDisplayName");

            // fromPartnerPortal, serverGUIDList and odooUserId are only passed through to the
            // generator here.
            CreateSupportPortalTokenResponse tokenResponse = GenerateSupportPortalAccessToken(c, u, fromPartnerPortal, serverGUIDList, odooUserId);

            SupportPortalAccessTokenViewModel token =
                tokenResponse.IsSuccessful
                ? tokenResponse.SupportPortalAccessToken
                : new SupportPortalAccessTokenViewModel();

            if (tokenResponse.IsSuccessful)
            {
                // Access token and expiry go into one cookie as two named values. The expiry
                // format ends in a literal ".000", so milliseconds are always written as zero.
                supportPortalAccessTokenCookie["SupportPortalAccessToken"] = token.AccessToken.ToString();
                supportPortalAccessTokenCookie["SupportPortalAccessTokenExpiryDateTime"] = token.ExpiryDateTime.ToString("yyyy-MM-dd HH:mm:ss.000");
                // The user id cookie is filled from the returned token, not from the odooUserId
                // argument.
                supportPortalAccessTokenCookieOdooUserId.Value = token.odooUserId.ToString();
                // The display name comes straight from the argument;
                // GetCurrentSessionSupportPortalToken leaves it as an empty string.
                supportPortalOdooUserDisplayName.Value = odooUserDisplayName;
                // Only the token cookie gets an expiry; the other two carry no Expires value, so
                // they are session cookies.
                supportPortalAccessTokenCookie.Expires = token.ExpiryDateTime;

                // Needs a non-null HttpContext.Current, so this works only inside a web request.
                HttpContext.Current.Response.Cookies.Add(supportPortalAccessTokenCookie);
                HttpContext.Current.Response.Cookies.Add(supportPortalAccessTokenCookieOdooUserId);
                HttpContext.Current.Response.Cookies.Add(supportPortalOdooUserDisplayName);
            }

            return token;
        }

        /// <summary>This function returns a newly generated support portal access token for the current session. This function should only be used in the context of a web request.</summary>
        /// <param name="c">Company.</param>
        /// <param name="u">User.</param>
        /// <returns>The access token, wrapped in a ViewModel so that it can also be used to display messages.</returns>
        public SupportPortalAccessTokenViewModel GetCurrentSessionSupportPortalToken(Company c, User u)
        {
            SupportPortalAccessTokenViewModel token = new SupportPortalAccessTokenViewModel();

            // Delegates with all optional arguments at their defaults: the partner-portal flag is
            // false, the server list is null, the user id is 0 and the display-name cookie is
            // written empty.
            token = RenewSupportPortalAccessToken(c, u);

            // Return the token.
            return token;
        }
    }
}
