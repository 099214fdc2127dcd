/*
 * Serves the control panel settings page and several JSON endpoints for this controller. These
 * cover support-plan and reseller lookups, a daily in/out trend, the email scheduler list, and the
 * creation of verification video schedules. ControlPanelSettingPage calls ThisCompanyReseller over
 * HTTP on localhost and, when no reseller comes back, calls GetCompanySupportPlan through a
 * project URL, so those two anonymous actions feed the page's ViewBag. The other actions read
 * through injected service fields and shape the results into view models.
 * InsertVerificationSchedule replaces a camera's active schedules day by day across a date range
 * and then updates that camera's settings.
 */
using TormeTo.Databases;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using System.Net;
using System.ComponentModel.DataAnnotations;
using log4net;
using AutoMapper;

using System.IO.Compression;
using System.Web.Script.Serialization;
using Ionic.Zip;

namespace TormeTo.Controllers
{ 
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Anonymous GET that returns the company's support plan as JSON. The service result's data
        /// is cast to SupportPlan only when IsSuccessful is true. Any exception is swallowed, so
        /// every failure path reaches ToJsonResult with null.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public JsonResult GetCompanySupportPlan(string sId, long cId)
        {
            SupportPlan supportPlanVM = null;
            try {
                MethodResponse response = SupportPlanServices.GetCompanySupportPlan(sId, cId);
                if (response.IsSuccessful)
                     supportPlanVM = (SupportPlan) response.data;
            } catch (Exception Ex) {
            }
            return supportPlanVM.ToJsonResult();

        }


        /// <summary>
        /// Anonymous GET that finds the reseller for one server GUID and company id. It posts to
        /// another project's Reseller/GetResellerList endpoint and picks the matching entry; any
        /// exception, including a failed call, leaves the result null.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
         public JsonResult ThisCompanyReseller(string serverGuid, long companyId)
        {
            ResellerDetailsViewModel reseller = null;

            try {
                // The remote request filters by company only, so counterList is left null and
                // companyList holds the single server and company pair.
                var companyList = new List<ByCompany>();
                companyList.Add(new ByCompany() {
                        ServerGuid = serverGuid, CompanyId = companyId
                    });
                GetResellerListRequest rq = new GetResellerListRequest() {
                    counterList = null, companyList = companyList
                };

                string projectURL = Utility.GetProjectURL(2);
                List<ResellerDetailsViewModel> resellers = new List<ResellerDetailsViewModel>();
                using (WebClient client = new WebClient()) {
                    // UploadString sends the serialized request as the body of a POST and returns
                    // the raw response, which is deserialized as a list of resellers.
                    string responseString = client.UploadString(projectURL + "/Reseller/GetResellerList", VariableExtension.Serialize(rq));
                    resellers = VariableExtension.Deserialize <List<ResellerDetailsViewModel>>(responseString);
                }
                // GUIDs are compared case-insensitively with null treated as empty, so an
                // upper-case GUID in the response still matches a lower-case query. Find returns
                // null when nothing matches.
                reseller = resellers.Find(f => (f.ServerGuid ?? "").ToLower() == (serverGuid ?? "").ToLower() && f.CompanyId == companyId);
                // A ResellerId of 0 is treated as no reseller, so callers see either a reseller
                // with a non-zero id or null.
                reseller = reseller.ResellerId != 0 ? reseller : null;
            } catch (Exception Ex) {
            }

            return reseller.ToJsonResult();

        }
         /// <summary>
         /// Builds the control panel settings page. It resolves the current company, decides
         /// between reseller and support-plan data, then copies company and counter settings into
         /// the ComSettinPage model.
         /// </summary>
         [HttpGet]
        public ActionResult ControlPanelSettingPage()
        {
        Session["passcode"]="failed";
            ComSettinPage usersetting = new ComSettinPage();
            CompanyCounterSettingViewModel comSetting = new CompanyCounterSettingViewModel();
            FFCamera camera=new FFCamera();
            // When no company matches the current CompanyCode, an empty Company stands in, so the
            // later lookups run with its default ID instead of throwing.
            Company company=companyService.GetCompany(MyHelper.CompanyCode);
            company = company.IsNull() ? new Company() : company;
            AllServerCompany serverCompany = allServerCompanyService.GetAllServerCompany(w => w.CompanyID == company.ID && w.CompanyCode == company.CompanyCode);
            serverCompany = serverCompany.IsNull() ? new AllServerCompany() : serverCompany;
            string AccountPlanType = "";
            SupportPlanViewModel supportPlanVM = new SupportPlanViewModel();

            ResellerDetailsViewModel reseller = null;
            ServerIdentification thisServer = serverIdentificationService.ThisServer();
            using (WebClient webClient = new WebClient()) {
                try {
                    // Calls this application's own ThisCompanyReseller action over HTTP with this
                    // server's GUID. A failed request or an empty body leaves reseller null.
                    string s = webClient.DownloadString("http://localhost:11111/FensaTix/ThisCompanyReseller?serverGuid=" + thisServer.GUID + "&companyId=" + company.ID);

                    if (!s.IsNullOrEmpty()) {
                        reseller = s.Deserialize<ResellerDetailsViewModel>();
                    }
                } catch (Exception Ex) {
                }
            }

            // A null reseller, or one with ResellerId 0, means the company has no reseller, so the
            // support plan is fetched. Otherwise only IsResellerEndClient is set and the plan
            // fields keep their defaults.
            if (reseller.IsNull() || reseller.ResellerId == 0) {
                supportPlanVM.IsResellerEndClient = false;
                using (WebClient webClient = new WebClient()) {
                    try {
                        // The plan's JSON is deserialized and copied into a fresh
                        // SupportPlanViewModel by AutoMapper. If the call fails, the instance
                        // created above with IsResellerEndClient false is kept.
                        string s = webClient.DownloadString(Utility.GetProjectURL(0) + "/FensaTix/GetCompanySupportPlan?sId=" + thisServer.GUID + "&cId=" + company.ID);

                        if (!s.IsNullOrEmpty()) {
                            SupportPlanViewModel supportPlan = s.Deserialize<SupportPlanViewModel>();
                            supportPlanVM = Mapper.Map<SupportPlanViewModel, SupportPlanViewModel>(supportPlan);
                        }
                    } catch (Exception Ex) {
                    }
                }
            } else {
                supportPlanVM.IsResellerEndClient = true;
            }
            // ViewBag.SupportPlan is set before the settings block, so the view gets it even when
            // that block throws.
            ViewBag.SupportPlan = supportPlanVM;
            
         try
            {
                CompanySetting companySetting =companySettingService.GetCompanySetting(w=>w.CompanyId==company.ID);
                CompanyCounterSetting comsetting= companyCounterSettingService.GetCompanyCounterSetting(w=>w.CompanyId==company.ID);
                // Counter settings are copied field by field only when a row exists; otherwise
                // comSetting stays an empty view model.
                if(comsetting!=null)
                {
                    comSetting.CompanyId=company.ID;
                    comSetting.crontabValue=comsetting.crontabValue;
                    comSetting.dataNameDateFormat=comsetting.dataNameDateFormat;
                    comSetting.dataserializeoutput=comsetting.dataserializeoutput;
                    comSetting.dataType=comsetting.dataType;
                    comSetting.delimiters=comsetting.delimiters;
                    comSetting.directory=comsetting.directory;
                    comSetting.fileFormat=comsetting.fileFormat;
                    comSetting.fileName=comsetting.fileName;
                    comSetting.fileNameDateFormat=comsetting.fileNameDateFormat;
                    comSetting.host=comsetting.host;
                    comSetting.isCrontab=comsetting.isCrontab;
                    comSetting.isDataFormat=comsetting.isDataFormat;
                    comSetting.isFileName=comsetting.isFileName;
                    comSetting.isFTP=comsetting.isFTP;
                    comSetting.password=comsetting.password;
                    comSetting.username=comsetting.username;
                    comSetting.chipsetCodeType=comsetting.chipsetCodeType;
                }
                // The counter settings are attached to the page model only inside this block. When
                // the company has no CompanySetting row, the view receives neither the company
                // name nor the counter settings.
                if(companySetting!=null)
                {
                    usersetting.companyName=company.CompanyName;
                    usersetting.comCounterSettin=comSetting;
                    usersetting.sqlU=companySetting.SQLAccountUsername;
                    usersetting.sqlP=companySetting.SQLAccountPassword;
                    usersetting.FirstDayOfWeek=companySetting.FirstDayOfWeek;
                    usersetting.dateFormat=companySetting.DateFormat;
                    usersetting.StartOfFinancialWeek=companySetting.FinancialWeekDate;
                    usersetting.cameraUpdate=companySetting.cameraUpdate;
                    usersetting.SMTPServer=companySetting.SMTPServer;
                    usersetting.SMTPPort=companySetting.SMTPPort;
                    usersetting.SMTPPassword=companySetting.SMTPPassword;
                    usersetting.SMTPFrom=companySetting.SMTPFrom;
                    usersetting.SMTPRequiredAuthentication=companySetting.SMTPRequiredAuthentication;
                    usersetting.SMTPUse=companySetting.SMTPUse;
                    usersetting.SMTPUsername=companySetting.SMTPUsername;
                    // SMTPUseSSL is converted to a 16-bit integer for the view model.
                    usersetting.SMTPUseSSL=Convert.ToInt16(companySetting.SMTPUseSSL);
                    // AccType holds every name of the accType enum, while MyAccType is the name
                    // matching the company's stored value.
                    usersetting.AccType=Enum.GetNames(typeof(accType));
                    usersetting.MyAccType=Enum.GetName(typeof(accType), companySetting.accType);
                    usersetting.optOutUpdate=companySetting.optOutUpdate;
                    usersetting.betaRelease=companySetting.betaRelease;
                    usersetting.currency=companySetting.currency;
                    usersetting.wifithreshold=companySetting.wifithreshold;
                    usersetting.wifiRadius=companySetting.wifiRadius;
                    usersetting.shopperthreshold=companySetting.shopperthreshold;
                }
                // The camera and installation pin go to the ViewBag only when present, so the view
                // must cope with their absence.
                camera=ffCameraService.getCamerabyCompanyCode(MyHelper.CompanyCode);
                if(camera!=null)
                {
                    ViewBag.camera=camera;
                }
                AccountPlanType = company.InstallationPin;
                if(AccountPlanType!=null){
                    ViewBag.InstallationPin = AccountPlanType;
                }
            }

            catch (Exception ex)
            {
                // Any failure here is logged, and the view is still returned with whatever fields
                // were filled before the exception.
                ex.WriteExceptionLog();
            }
            return View(usersetting);
        }
        //for convertion
        [HttpGet]
        [AllowAnonymous]
        public ActionResult SalesConversionSetting(HttpPostedFileBase file)
        {
            // Renders the SalesConversionSetting view by name and loads no data.
            return View("SalesConversionSetting");
        }
           //new daily trend
        [HttpGet]
        public JsonResult DailyTrendStandardReportNew(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            // Returns one row per day from startDate to endDate inclusive, summing in and out
            // counts over the branch's cameras plus the single camera given. Dates must be in
            // d/M/yyyy form or ParseExact throws.
            DateTime fromDate = DateTime.ParseExact(startDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime toDate = DateTime.ParseExact(endDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            List<long> cameraIds = new List<long>();
            // With branchId 0 and cameraId 0 the id list stays empty, and the counting query is
            // given no camera ids.
            if (branchId > 0)
            {
                List<FFCamera> camerasByBranch = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (FFCamera c in camerasByBranch)
                {
                    cameraIds.Add(c.ID);
                }
            }
            if (cameraId > 0)
                cameraIds.Add(cameraId);

            FFBranch ffBranch = ffBranchService.GetBranch(branchId);
            // Counting rows are grouped by their Date timestamp, so several cameras' values for
            // the same day add into one row. Country and City come from the branch looked up by
            // branchId.
            List<FFCameraCountingValueDayViewModel> items = ffReportSummaryDailyService.GetCounting(cameraIds, fromDate, toDate)
                .GroupBy(g => g.Date).
                Select(s => new FFCameraCountingValueDayViewModel
                {
                    Date = s.First().Date.ConvertToDateTime().ToShortDateString(),
                    DateTime = s.First().Date,
                    ValueIn = s.Sum(v => v.ValueIn),
                    ValueOut = s.Sum(v => v.ValueOut),
                    Country = ffBranch.Country,
                    City = ffBranch.City
                })
                .ToList();

            // Fills gaps: any day in the range without a counting row gets a zero row, matched by
            // converting the day to the same timestamp form. For a three-day range with counts
            // only on the middle day, the first and last days are added with ValueIn and ValueOut
            // of 0.
            for (DateTime date = fromDate; date <= toDate; date = date.AddDays(1))
            {                          
                if (items.Find(r => r.DateTime == Utility.ConvertToTimestamp(date)) == null)
                {
                    items.Add(new FFCameraCountingValueDayViewModel
                    {
                        Date = date.Date.ToShortDateString(),
                        DateTime = Utility.ConvertToTimestamp(date.Date),
                        ValueIn = 0,
                        ValueOut = 0,
                        Country = ffBranch.Country,
                        City = ffBranch.City
                    });
                }
            }
            // Gap rows are appended at the end, so the list is re-sorted by timestamp to restore
            // day order.
            items = items.OrderBy(o => o.DateTime).ToList();

            return new JsonResult
            {
                Data = items,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };
        }

        /// <summary>
        /// Lists the current company's email report schedules as JSON, grouped by recipient
        /// address.
        /// </summary>
        [HttpGet]
        public JsonResult EmailSchedulerList()
        {
            // SendTime keeps only the hour with ":00" appended, so a 9:30 send time shows as
            // "9:00" and hours are not zero-padded.
            List<FFEmailReportViewModel2> items=ffEmailReportService.GetEmailSchedulerList(MyHelper.CompanyCode)
            .Select(s=>new FFEmailReportViewModel2
            {
                 ID=s.ID,
                 ReportId=s.ReportId,
                 CreatedDateTime=s.CreatedDateTime,
                 CompanyCode=s.CompanyCode,
                 BranchId=s.BranchId,
                 BranchName=s.BranchName,
                 Email=s.Email,
                 ReportName=s.FFReport.ReportName,
                 SendTime=s.SendTime.Hour+":00"
                 
            }).ToList();
            // Sorting by email then ReportId before grouping keeps each address's reports in
            // ascending report order inside its group.
            items=items.OrderBy(o=>o.Email).ThenBy(o=>o.ReportId).ToList();
            var emailSchedList= from r in items
                                group r by r.Email into g select g;
            return new JsonResult
            {
                 Data=emailSchedList,
                 JsonRequestBehavior=JsonRequestBehavior.AllowGet,
            };
              
            
        }

        //verification setting
         [HttpPost]
        public JsonResult InsertVerificationSchedule(int cameraId, VideoScheduleVM data)
        {
            // Replaces the camera's active verification schedules from recordingStartDate to
            // recordingEndDate (dd/MM/yyyy) with up to three recordings per day taken from the
            // slots in data. Only slots later than data.counterLocalTime are kept. The camera,
            // health-check and schedule lookups happen before the try block, so their failures do
            // not become a Message 0 response.
            var counter = ffCameraService.GetCamera(w => w.ID == cameraId);
            var counterHealth = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == counter.Serial);
            List<FFVideoSchedule> ffVideoSchedules = new List<FFVideoSchedule>();
            // Only schedules with Status 1 are loaded, so only those can be removed by the
            // day-by-day replacement below.
            ffVideoSchedules = ffVideoScheduleService.GetVideoScheduleList(w => w.FFCameraId == cameraId && w.Status == 1).ToList();
            DateTime startDate = DateTime.ParseExact(data.recordingStartDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime endDate = DateTime.ParseExact(data.recordingEndDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // Picks the latest start hour of the three slots using strict comparisons, with slot
            // three as the final fallback; start hours 9, 13 and 17 yield 17.
            int maxDB = data.recordingOne.StartTime > data.recordingTwo.StartTime && data.recordingOne.StartTime > data.recordingThree.StartTime ? data.recordingOne.StartTime :
                        data.recordingTwo.StartTime > data.recordingOne.StartTime && data.recordingTwo.StartTime > data.recordingThree.StartTime ? data.recordingTwo.StartTime :
                        data.recordingThree.StartTime > data.recordingOne.StartTime && data.recordingThree.StartTime > data.recordingTwo.StartTime ? data.recordingThree.StartTime :
                        data.recordingThree.StartTime;
            // The last day's end is set to that hour, so the day loop, which steps from startDate
            // at midnight, still includes the final day.
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, maxDB, 0 , 0);

            FFVideoSchedule ffverVideoSchedule = new FFVideoSchedule();
            List<FFVideoSchedule> deleteScheduleFiles = new List<FFVideoSchedule>();
            List<FFVideoSchedule> ffVerificationLatest = new List<FFVideoSchedule>();

            try
            {
                DateTime curDate = startDate;
                // Each pass builds one schedule for each of the three slots on curDate, with
                // zeroed counts and progress and Status 1.
                for (; curDate <= endDate; curDate = curDate.AddDays(1))
                {
                    DateTime recordingOne = new DateTime(curDate.Year, curDate.Month, curDate.Day, data.recordingOne.StartTime, data.recordingOne.StartTime_Min, 0);
                    DateTime recordingOneEnd = recordingOne.AddMinutes((double)data.recordingOne.Duration);
                    ffverVideoSchedule.ScheduleDateTime = recordingOne;
                    ffverVideoSchedule.Duration = data.recordingOne.Duration;
                    ffverVideoSchedule.FFCameraId = cameraId;
                    ffverVideoSchedule.Timestamp = 0;
                    ffverVideoSchedule.Progress = 0;
                    ffverVideoSchedule.Status = 1;
                    ffverVideoSchedule.VerificationStudyTimestamp = 0;
                    ffverVideoSchedule.SystemCountIn = 0;
                    ffverVideoSchedule.SystemCountOut = 0;
                    ffverVideoSchedule.ManualCountIn = 0;
                    ffverVideoSchedule.ManualCountOut = 0;
                    ffverVideoSchedule.AccuracyIn = 0;
                    ffverVideoSchedule.AccuracyOut = 0;
                    ffverVideoSchedule.VerifyBy = null;
                    ffverVideoSchedule.CompanyCode = null;
                    ffverVideoSchedule.OverallComment = null;
                    ffverVideoSchedule.FileName = null;
                    ffverVideoSchedule.RecordingType = data.recordingType;

                    DateTime tmpRecordingTimeslotOneDay = new DateTime(recordingOne.Year, recordingOne.Month, recordingOne.Day);
                    // Every loaded active schedule on this calendar day is queued for deletion,
                    // whatever its time, so the existing slots on each day in the range are fully
                    // replaced. This check runs once per day, alongside slot one.
                    List<FFVideoSchedule> scheduleDeleteOne = ffVideoSchedules.Where(w => w.ScheduleDateTime >= tmpRecordingTimeslotOneDay && w.ScheduleDateTime < tmpRecordingTimeslotOneDay.AddDays(1)).ToList();
                    if (scheduleDeleteOne.Count != 0)
                    {
                        deleteScheduleFiles.AddRange(scheduleDeleteOne);
                    }
                    // Slots at or before the counter's local time are not created, though that
                    // day's old schedules are still deleted. On a day where the counter time is
                    // 12:00, a 9:00 slot is dropped while a 13:00 slot is kept.
                    if (ffverVideoSchedule.ScheduleDateTime > data.counterLocalTime)
                    {
                        ffVerificationLatest.Add(ffverVideoSchedule);
                    }

                    // A new instance is created before each slot, so the list holds separate
                    // objects rather than one object changed three times.
                    ffverVideoSchedule = new FFVideoSchedule();
                    DateTime recordingTwo = new DateTime(curDate.Year, curDate.Month, curDate.Day, data.recordingTwo.StartTime, data.recordingTwo.StartTime_Min, 0);
                    DateTime recordingTwoEnd = recordingTwo.AddMinutes((double)data.recordingTwo.Duration);
                    ffverVideoSchedule.ScheduleDateTime = recordingTwo;
                    ffverVideoSchedule.Duration = data.recordingTwo.Duration;
                    ffverVideoSchedule.FFCameraId = cameraId;
                    ffverVideoSchedule.Timestamp = 0;
                    ffverVideoSchedule.Progress = 0;
                    ffverVideoSchedule.Status = 1;
                    ffverVideoSchedule.VerificationStudyTimestamp = 0;
                    ffverVideoSchedule.SystemCountIn = 0;
                    ffverVideoSchedule.SystemCountOut = 0;
                    ffverVideoSchedule.ManualCountIn = 0;
                    ffverVideoSchedule.ManualCountOut = 0;
                    ffverVideoSchedule.AccuracyIn = 0;
                    ffverVideoSchedule.AccuracyOut = 0;
                    ffverVideoSchedule.VerifyBy = null;
                    ffverVideoSchedule.CompanyCode = null;
                    ffverVideoSchedule.OverallComment = null;
                    ffverVideoSchedule.FileName = null;
                    ffverVideoSchedule.RecordingType = data.recordingType;
                    if (ffverVideoSchedule.ScheduleDateTime > data.counterLocalTime)
                    {
                        ffVerificationLatest.Add(ffverVideoSchedule);
                    }
                    ffverVideoSchedule = new FFVideoSchedule();
                    DateTime recordingThree = new DateTime(curDate.Year, curDate.Month, curDate.Day, data.recordingThree.StartTime, data.recordingThree.StartTime_Min, 0);
                    DateTime recordingThreeEnd = recordingThree.AddMinutes((double)data.recordingThree.Duration);
                    ffverVideoSchedule.ScheduleDateTime = recordingThree;
                    ffverVideoSchedule.Duration = data.recordingThree.Duration;
                    ffverVideoSchedule.FFCameraId = cameraId;
                    ffverVideoSchedule.Timestamp = 0;
                    ffverVideoSchedule.Progress = 0;
                    ffverVideoSchedule.Status = 1;
                    ffverVideoSchedule.VerificationStudyTimestamp = 0;
                    ffverVideoSchedule.SystemCountIn = 0;
                    ffverVideoSchedule.SystemCountOut = 0;
                    ffverVideoSchedule.ManualCountIn = 0;
                    ffverVideoSchedule.ManualCountOut = 0;
                    ffverVideoSchedule.AccuracyIn = 0;
                    ffverVideoSchedule.AccuracyOut = 0;
                    ffverVideoSchedule.VerifyBy = null;
                    ffverVideoSchedule.CompanyCode = null;
                    ffverVideoSchedule.OverallComment = null;
                    ffverVideoSchedule.FileName = null;
                    ffverVideoSchedule.RecordingType = data.recordingType;
                    if (ffverVideoSchedule.ScheduleDateTime > data.counterLocalTime)
                    {
                        ffVerificationLatest.Add(ffverVideoSchedule);
                    }
                    ffverVideoSchedule = new FFVideoSchedule();
                }
                // Deletion runs before creation, so the old rows for those days are removed before
                // the replacement set is written.
                if (deleteScheduleFiles.Count != 0)
                {
                    ffVideoScheduleService.DeleteVideoScheduleBulk(deleteScheduleFiles);
                }

                // CreateVideoSchedules is called even when the list is empty, for example when
                // every slot falls before the counter time.
                ffVideoScheduleService.CreateVideoSchedules(ffVerificationLatest);

                // After scheduling, the camera's setting has depth-map recording turned off and
                // takes the requested recording type.
                var cameraSetting = ffCamerasettingservice.GetCameraSetting(w => w.CameraId == cameraId);
                cameraSetting.DepthMapRecording = false;
                cameraSetting.RecordingType = data.recordingType;
                ffCamerasettingservice.UpdateCameraSetting(cameraSetting);

                // Message 1 signals success; the catch returns Message 0 together with the
                // exception object.
                return new JsonResult
                {
                    Data = new { Message = 1 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception Ex)
            {
                return new JsonResult
                {
                    Data = new { Message = 0, Exception = Ex },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

            }
        }
    }
}
