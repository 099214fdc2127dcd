/*
 * Builds the verification tracker page. It loads one page of counter health-check rows from the
 * repository, then loads the matching camera, commission, branch and company records through
 * services filtered by that page's serials and keys. It also posts JSON to the project API for
 * reseller and RMA ticket lists. Each row is joined in memory to those lookups and turned into an
 * FFCameraViewModel with a derived status, an elapsed-days count, a ceiling-height check, a
 * 24-hour flag and warning strings checked against thresholds in the request. Any exception is
 * logged and reported through ErrorMessage instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Hosting;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class CounterHealthCheckService : ICounterHealthCheckService
    {
        /// <summary>
        /// The two ref counts go straight to the repository, which may set them. They are then
        /// copied onto the returned model, so callers can read them from either place. A null
        /// parameter object is replaced by a default one, so the thresholds and timeZoneValue used
        /// below take that object's default values.
        /// </summary>
        public VerificationTrackerViewModel GetVerificationTrackerList(ref int TotalCounterCount, ref int TotalPageNumberCount, GetVerificationListParamObject VerificationTrackerParam = null)
        {
            VerificationTrackerViewModel CounterHealthCheckListVM = new VerificationTrackerViewModel();
            // This replacement must happen before the try block, because the projection below
            // reads thresholds and timeZoneValue from the object on every row.
            VerificationTrackerParam = VerificationTrackerParam ?? new GetVerificationListParamObject();
            try
            {
                // Cutoff for the low storage and low memory warnings. Only rows whose last
                // heartbeat is later than this value can get either warning.
                DateTime NewRecentHealthCheckReleaseDateTime = new DateTime(2018, 7, 8, 0, 0, 0);
                DateTime DateTimeUTCNow = DateTime.UtcNow;

                // Dates not later than this value count as unset in the projection. For example, a
                // last heartbeat at or before it makes the code use the camera record's heartbeat
                // instead.
                DateTime Year2000 = new DateTime(2000, 1, 1);

                DateTime UnixBaseTs = new DateTime(1970, 1, 1);
                string DateFormat = "yyyy-MMM-dd HH:mm";
                // Base URL for the two POST calls below. Both calls add their own relative path to
                // it.
                string URLAPI = Utility.GetProjectURL(2);

                // All later lookups are keyed on this page of rows only, so the extra queries and
                // API calls grow with the page size, not with the table size.
                var result = counterHealthCheckRepository.GetVerificationTrackerList(ref TotalCounterCount, ref TotalPageNumberCount, VerificationTrackerParam);
                List<String> CounterSerialList = result.counterHealthCheckViewModelList.Select(s => s.Serial).ToList();
                // Only rows with RMARequestStatus 1 or 2 are sent to the RMA API. Every other row
                // gets no ticket, and its ticket fields end up blank.
                List<String> RMACounterSerialList = result.counterHealthCheckViewModelList.Where(w => w.RMARequestStatus == 1 || w.RMARequestStatus == 2).Select(s => s.Serial).ToList();

                // Builds keys of the form GUID_BranchID; for example, GUID "abc" and branch 12
                // give "abc_12". Rows with an empty GUID or a BranchID of 0 are left out. The
                // service filter builds the same string on its side so that Contains can match.
                List<String> serverGuidBranchIdList = result.counterHealthCheckViewModelList
                    .Where(w => !w.ServerGUID.IsNullOrEmpty() && (w.BranchID != 0))
                    .Select(s => s.ServerGUID + "_" + s.BranchID)
                    .ToList();

                // Same key scheme as above, using CompanyID in place of BranchID. Rows with
                // CompanyID 0 are left out.
                List<String> serverGuidCompanyIdList = result.counterHealthCheckViewModelList
                    .Where(w => !w.ServerGUID.IsNullOrEmpty() && (w.CompanyID != 0))
                    .Select(s => s.ServerGUID + "_" + s.CompanyID)
                    .ToList();

                // Only the serial is filled in. This is the counter list sent to the reseller API.
                var thisCounterList = result.counterHealthCheckViewModelList.Select(s => new ByCounter
                {
                    Serial = s.Serial
                }).ToList();

                var FFCameraList = ffCameraService.GetCameras(w => CounterSerialList.Contains(w.Serial)).ToList();

                // Sorting by Serial and then ID means the LastOrDefault call below picks the
                // commission with the highest ID for each serial.
                var FFCommissionList = ffCommissionService.GetFFCommissions(w => CounterSerialList.Contains(w.Serial))
                    .OrderBy(o => o.Serial).ThenBy(o => o.ID).ToList();

                // Keeps only the three fields the projection reads. OperatingHour is later parsed
                // per row.
                var AllServerBranchList = allServerBranchService.GetAllServerBranchs(w => serverGuidBranchIdList.Contains(w.ServerGUID + "_" + w.BranchID))
                    .Select(s => new AllServerBranch()
                    {
                        BranchID = s.BranchID,
                        ServerGUID = s.ServerGUID,
                        OperatingHour = s.OperatingHour
                    }).ToList();

                // ServerGuidCompanyId is rebuilt in the same GUID_ID form, so each row can find
                // its company by plain string equality.
                var allServerCompanyList = allServerCompanyService.GetMany(w => serverGuidCompanyIdList.Contains(w.ServerGUID + "_" + w.CompanyID))
                    .Select(s => new AllServerCompanyViewModel
                    {
                        ServerGuidCompanyId = s.ServerGUID + "_" + s.CompanyID.ToString(),
                        IsTrialCustomer = s.IsTrialCustomer,
                        ResellerId = s.ResellerId
                    }).ToList();

                // companyList is sent as null, so the reseller lookup is driven only by the
                // counter serials.
                GetResellerListRequest req = new GetResellerListRequest()
                {
                    counterList = thisCounterList,
                    companyList = null,
                };

                GetRMATicketListRequest RMATicketRequest = new GetRMATicketListRequest()
                {
                    serials = RMACounterSerialList
                };

                List<ResellerDetailsViewModel> resellerList = new List<ResellerDetailsViewModel>();
                // UploadString posts the serialized request and returns the response body. A
                // failed call throws, which skips the rest of the try block, so CounterList is
                // never assigned and the method returns the unsuccessful model.
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    string response = webClient.UploadString(URLAPI + "/Reseller/GetResellerList", req.Serialize());
                    resellerList = response.Deserialize<List<ResellerDetailsViewModel>>();
                }

                List<RMATicketViewModel> RMATicketList = new List<RMATicketViewModel>();
                // A second client is used for the RMA call. The ticket list is taken from the Data
                // property of the wrapped response.
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    string rmaResponse = webClient.UploadString(URLAPI + "/RMACase/GetRMAInfoListUsingSerial", RMATicketRequest.Serialize());
                    RMATicketList = rmaResponse.Deserialize<RMATicketResponse>().Data;
                }

                // The lambda runs once per repository row. ToList forces it inside the try block,
                // so errors during the projection are also caught and logged.
                CounterHealthCheckListVM.CounterList =
                    result.counterHealthCheckViewModelList.Select(s =>
                    {
                        // Matches the company by the same GUID_CompanyID key. The result is null
                        // when the row had no usable key or no company record was found.
                        var thisCompany = allServerCompanyList.Where(f => f.ServerGuidCompanyId == (s.ServerGUID + "_" + s.CompanyID))
                            .FirstOrDefault();
                        var thisCounter = FFCameraList.Where(f => f.Serial == s.Serial).FirstOrDefault();
                        // Because of the earlier ordering, this is the commission with the highest
                        // ID for this serial, or null if there is none.
                        var thisCounterCommission = FFCommissionList.Where(w => w.Serial == s.Serial).LastOrDefault();
                        var counterReseller = resellerList.Where(w => w.ResellerId == Convert.ToInt64(s.ResellerID)).FirstOrDefault();
                        // When no company matched, the condition is false for every reseller, so
                        // companyReseller is null and ResellerName shows "-".
                        var companyReseller = resellerList.Where(w => !thisCompany.IsNull() && w.ResellerId == thisCompany.ResellerId).FirstOrDefault();
                        // When a serial has more than one ticket, the one with the latest
                        // CreateDateTime is used.
                        var RMATicket = RMATicketList.Where(w => w.ReportedCounterSerial == s.Serial).OrderByDescending(o=>o.CreateDateTime).FirstOrDefault();

                        // determine counter status
                        string counterStatus = "";
                        // Stays at -1 when none of the four day-count cases below applies.
                        double days = -1;
                        bool isCeilingHeightRecommended;
                        bool is24OperatingHours = false;
                        // The branch's OperatingHour text is parsed against the counter's local
                        // date time. The result is null when no branch matches or its
                        // OperatingHour is empty, and the 24-hour check below is then skipped.
                        CounterOperatingHourViewModel OperatingHourList = (AllServerBranchList.Find(f => f.ServerGUID == s.ServerGUID && f.BranchID == s.BranchID) != null) && !string.IsNullOrEmpty(AllServerBranchList.Find(f => f.ServerGUID == s.ServerGUID && f.BranchID == s.BranchID).OperatingHour)
                            ? GetCounterOperatingHour(s.CounterLocalDateTime, AllServerBranchList.Find(f => f.ServerGUID == s.ServerGUID && f.BranchID == s.BranchID).OperatingHour)
                            : null;
                        DateTime Year2000DateTime = new DateTime(2000, 01, 01);

                        // The first matching branch sets the status. For example, a counter that
                        // is both disabled and verified shows "Inactive". A verification only
                        // counts as Certified when it is not earlier than the current allocation,
                        // so a counter verified before being re-allocated falls through to
                        // Unassigned, Tuned or In Progress. Tuned needs a parameter status that
                        // parses successfully, with a tuned time earlier than the verification
                        // start.
                        if (s.IsCounterDisabled)
                        {
                            // counter status = deactivated
                            counterStatus = "Inactive";
                        }
                        else if ((!s.Verification_Try.IsNullOrEmpty()) && (s.Verification_Try.Equals("noneedverify") || s.Verification_Try.Equals("ignore")))
                        {
                            // counter status = no need to verify
                            counterStatus = "No Need to Verify";
                        }
                        else if ((s.IsVerified) && (s.AllocationDateTime <= s.CounterVerifiedDateTime))
                        {
                            //counter status = certified
                            counterStatus = "Certified";
                        }
                        else if (s.Verification_Tuner.IsNullOrEmpty())
                        {
                            //counter status unassigned
                            counterStatus = "Unassigned";
                        }
                        else if (!s.CounterParamStatus.IsNullOrEmpty() && (ParseCounterParamStatus(s.CounterParamStatus).IsSuccessful == true && CounterVerificationService.GetTunedStatus(s.CounterParamStatus, "yyyy-MM-dd HH:mm").ParamUpdatedDateTime < s.Verification_StartDateTime))
                        {
                            //counter status tuned
                            counterStatus = "Tuned";
                        }
                        else
                        {
                            //counter status in progress
                            counterStatus = "In Progress";
                        }

                        // Four cases, tried in order. First: not verified since allocation and no
                        // reverify flag gives days since allocation. Second: verified after
                        // allocation with no reverify gives allocation-to-verification days.
                        // Third: a reverify request after verification gives days since the
                        // reverify start. Fourth: verified with a reverify start and reverify date
                        // gives reverify-start-to-verification days.
                        if ((s.IsVerified == false && (s.CounterVerifiedDateTime <= s.AllocationDateTime) && (s.Reverify.IsNullOrEmpty() || !s.Reverify.Equals("1")) && (s.CounterFirstAllocationDateTime > Year2000DateTime)))
                        {
                            // Days are rounded up. For example, an allocation 3.2 days ago gives
                            // 4. This uses DateTime.Now, while the offline count below uses
                            // UtcNow.
                            days = Math.Ceiling((DateTime.Now - s.AllocationDateTime).TotalDays);
                        }
                        else if ((s.IsVerified) && (s.CounterVerifiedDateTime > s.AllocationDateTime) && (s.Reverify.IsNullOrEmpty() || !s.Reverify.Equals("1")) && (s.ReverifyDateTime < Year2000DateTime))
                        {
                            // Example: a verification 5.5 days after allocation gives 6.
                            days = Math.Ceiling((s.CounterVerifiedDateTime - s.AllocationDateTime).TotalDays);
                        }
                        else if ((s.ReverifyStartTimestamp.ConvertToDateTime() > s.CounterVerifiedDateTime) && (!s.Reverify.IsNullOrEmpty() && s.Reverify.Equals("1")))
                        {
                            //customer request after initial verification
                            days = Math.Ceiling((DateTime.Now - s.ReverifyStartTimestamp.ConvertToDateTime()).TotalDays);
                        }
                        else if ((s.IsVerified) && (s.ReverifyStartTimestamp.ConvertToDateTime() > new DateTime(2000, 1, 1)) && (s.ReverifyDateTime > Year2000DateTime))
                        {
                            // Counts from the reverify start to the verification time. This is
                            // negative if the verification came before the reverify start.
                            days = Math.Ceiling((s.CounterVerifiedDateTime - s.ReverifyStartTimestamp.ConvertToDateTime()).TotalDays);
                        }

                        // Camera <=> ceiling height validation
                        if (thisCounterCommission.IsNull())
                        {
                            // Counters without any commission record are treated as recommended.
                            isCeilingHeightRecommended = true;
                        }
                        else
                        {
                            // Each camera degree has an inclusive height range. For example,
                            // degree 100 with a height of 3.0 is recommended, with 2.4 it is not,
                            // and degree 140 with 2.4 is recommended.
                            switch (thisCounterCommission.CameraDegree)
                            {
                                case 140:
                                    if (s.CeilingHeight >= 2.1 && s.CeilingHeight <= 2.4)
                                    {
                                        isCeilingHeightRecommended = true;
                                    }
                                    else
                                    {
                                        isCeilingHeightRecommended = false;
                                    }
                                    break;
                                case 100:
                                    if (s.CeilingHeight >= 2.5 && s.CeilingHeight <= 4.5)
                                    {
                                        isCeilingHeightRecommended = true;
                                    }
                                    else
                                    {
                                        isCeilingHeightRecommended = false;
                                    }
                                    break;
                                case 65:
                                    if (s.CeilingHeight >= 4.6 && s.CeilingHeight <= 7.0)
                                    {
                                        isCeilingHeightRecommended = true;
                                    }
                                    else
                                    {
                                        isCeilingHeightRecommended = false;
                                    }
                                    break;
                                // Any camera degree other than these three is treated as
                                // recommended, whatever the height.
                                default:
                                    isCeilingHeightRecommended = true;
                                    break;
                            }
                        }

                        // determine is 24 operating hour
                        if (!OperatingHourList.IsNull())
                        {
                            // One non-day-off block at or above the threshold is enough to set the
                            // flag, and nothing resets it. Day-off blocks are never measured.
                            foreach (var block in OperatingHourList.OperatingHourList)
                            {
                                if (!block.isDayOff)
                                {
                                    // Check StarTimes and EndTime by minute - 23:50 mins is also treated as 24 hours
                                    double duration = (block.EndTime - block.StartTime).TotalMinutes;

                                    // 1430 minutes is 23 hours 50 minutes. For example, 00:00 to
                                    // 23:50 gives 1430 and sets the flag, while 08:00 to 22:00
                                    // gives 840 and does not.
                                    if (duration >= 1430)
                                    {
                                        is24OperatingHours = true;
                                    }
                                }
                            }
                        }
                        
                        // Null text fields become "" or "-" for display. The online check, offline
                        // days and heartbeat text use the row's LastHeartBeatDateTime when it is
                        // later than Year2000 or when there is no camera record. Otherwise they
                        // use the camera's LastHeartBeat timestamp. Offline days are rounded; for
                        // example, 2.6 days shows "Offline for 3 day(s)". The displayed heartbeat
                        // is shifted by timeZoneValue hours. ExpectedSLADateTime is the
                        // verification start plus 7 days. A Verification_Try of "ignore" is output
                        // as "noneedverify".
                        var counterVM = new FFCameraViewModel
                        {
                            ID = thisCounter.IsNull() ? 0 : thisCounter.ID,
                            CompanyCode = s.CompanyCode ?? "",
                            CompanyName = s.CompanyName ?? "",
                            IsTrialCustomer = !thisCompany.IsNull() && thisCompany.IsTrialCustomer ? true : false,
                            ResellerName = companyReseller.IsNull() ? "-" : (companyReseller.ResellerName.IsNullOrEmpty() ? "-" : companyReseller.ResellerName),
                            BranchId = s.BranchID,
                            BranchName = s.BranchName ?? "",
                            SiteCountersCount = s.SiteCountersCount,
                            CounterOperatingHour = OperatingHourList,
                            CameraName = s.CameraName ?? "",
                            CounterStatus = counterStatus,
                            Serial = s.Serial,
                            CompanySerial = s.CompanySerial ?? "",
                            CameraFirmwareVersion = s.CameraFirmwareVersion ?? "-",
                            CounterTimeZoneOffset = !string.IsNullOrEmpty(s.CounterTimeZoneOffset) ? s.CounterTimeZoneOffset : "-",
                            CeilingHeight = s.CeilingHeight,
                            isCeilingHeightRecommended = isCeilingHeightRecommended,
                            CameraDegree = !thisCounterCommission.IsNull() ? thisCounterCommission.CameraDegree : 0,
                            Server = s.Server ?? "",
                            CounterLocalDateTime = CHCService.GetCounterLocalDateTime(s).ToString(DateFormat),
                            CounterFirstAllocationDateTimeString = s.CounterFirstAllocationDateTime > new DateTime(2000, 1, 1) ? s.CounterFirstAllocationDateTime.ToString(DateFormat) : "",
                            AllocationDateTimeString = s.AllocationDateTime > new DateTime(2000, 1, 1) ? s.AllocationDateTime.ToString(DateFormat) : "",
                            IsVerified = s.IsVerified,
                            CounterParamStatus = !string.IsNullOrEmpty(s.CounterParamStatus) ? ParseCounterParamStatus(s.CounterParamStatus) : null,
                            CounterParamUpdateStatus = CounterVerificationService.GetTunedStatus(s.CounterParamStatus, DateFormat),
                            CounterVerifiedDateTimeString = s.CounterVerifiedDateTime >= new DateTime(2000, 1, 1) ? s.CounterVerifiedDateTime.ToString(DateFormat) : "-",
                            VerificationResultString = (((s.IsVerified) && (s.AllocationDateTime <= s.CounterVerifiedDateTime) && s.OverallSampleSizeIn != 0 && s.OverallSampleSizeOut != 0) ? "In: " + s.OverallAccuracyIn.ToString() + "% (" + s.OverallSampleSizeIn.ToString() + ") Out: " + s.OverallAccuracyOut.ToString() + "% (" + s.OverallSampleSizeOut.ToString() + ")" : ""),
                            VerificationInProgressDayCount = days,
                            UsageType = s.UsageType ?? "",
                            is24OperatingHours = is24OperatingHours,
                            CompanyID = s.CompanyID,
                            BranchCode = s.BranchCode ?? "",
                            ServerGUID = s.ServerGUID ?? "",
                            IsCounterDisabled = s.IsCounterDisabled,
                            CustomerRemark = s.HCuserRemark ?? "",
                            UserRemarks = thisCounter.IsNull() || String.IsNullOrEmpty(thisCounter.UserRemarks) ? "" : thisCounter.UserRemarks,
                            ExpectedSLADateTime = s.Verification_StartDateTime.AddDays(7),
                            ExpectedSLADateTimeString = s.Verification_StartDateTime.AddDays(7).ToString(DateFormat),
                            IsOnline = (s.LastHeartBeatDateTime > Year2000) || (thisCounter.IsNull()) ? Utility.IsCounterOnline(s.LastHeartBeatDateTime.ConvertToTimestamp(), 1440) : Utility.IsCounterOnline(thisCounter.LastHeartBeat, 0),
                            OfflineNDayString = (s.LastHeartBeatDateTime > Year2000) || thisCounter.IsNull() ? (!Utility.IsCounterOnline(s.LastHeartBeatDateTime.ConvertToTimestamp(), 1440) ? "Offline for " + Math.Round((DateTimeUTCNow - s.LastHeartBeatDateTime).TotalDays, 0).ToString() + " day(s)" : "") : (!Utility.IsCounterOnline(thisCounter.LastHeartBeat, 1440) ? "Offline for " + Math.Round((DateTimeUTCNow - Utility.ConvertToDateTime(thisCounter.LastHeartBeat)).TotalDays, 0).ToString() + " day(s)" : ""),
                            LastHeartBeatDateTimeString = (s.LastHeartBeatDateTime > Year2000) ? s.LastHeartBeatDateTime.AddHours(VerificationTrackerParam.timeZoneValue).ToString(DateFormat) : !thisCounter.IsNull() ? Utility.ConvertToDateTime(thisCounter.LastHeartBeat).AddHours(VerificationTrackerParam.timeZoneValue).ToString(DateFormat) : s.LastHeartBeatDateTime.AddHours(VerificationTrackerParam.timeZoneValue).ToString(DateFormat),
                            Reverify = s.Reverify,
                            ReverificationFrequency = s.ReverificationFrequency,
                            ReverifyStartTimestamp = s.ReverifyStartTimestamp,
                            ReverificationStartDateTimeString = (s.Reverify == "1" && s.ReverifyStartTimestamp.ConvertToDateTime() > new DateTime(2000, 1, 1)) ? s.ReverifyStartTimestamp.ConvertToDateTime().ToString(DateFormat) : "",
                            Verification_Tuner = s.Verification_Tuner.ReturnValueIfNotNullOrEmpty(),
                            Urgent = s.Urgent,
                            Verification_ProblemStatement = !String.IsNullOrEmpty(s.Verification_ProblemStatement) ? s.Verification_ProblemStatement.Replace("|", "") : "",
                            Verification_Try = s.Verification_Try.IsNullOrEmpty() ? "" : (s.Verification_Try.Equals("ignore") ? "noneedverify" : s.Verification_Try),
                            Verification_StartDateTimeString = s.Verification_StartDateTime > new DateTime(2000, 1, 1) ? s.Verification_StartDateTime.ToString(DateFormat) : "",
                            TunedDateTimeString = CounterVerificationService.GetTunedStatus(s.CounterParamStatus, "yyyy-MM-dd HH:mm") != null && CounterVerificationService.GetTunedStatus(s.CounterParamStatus, "yyyy-MM-dd HH:mm").Status == "Uploaded" ? CounterVerificationService.GetTunedStatus(s.CounterParamStatus, "yyyy-MM-dd HH:mm").ParamUpdatedDateTimeString : "",
                            ParamAppliedBeforeVerificationStart = CounterVerificationService.GetTunedStatus(s.CounterParamStatus, "yyyy-MM-dd HH:mm") != null && CounterVerificationService.GetTunedStatus(s.CounterParamStatus, "yyyy-MM-dd HH:mm").Status == "Uploaded" && CounterVerificationService.GetTunedStatus(s.CounterParamStatus, "yyyy-MM-dd HH:mm").ParamUpdatedDateTime < s.Verification_StartDateTime ? "Param uploaded before verification started, please re-upload param" : "",
                            MissingHourlyDataCount = s.MissingHourlyDataCount,
                            MissingHourlyDataCountString = s.MissingHourlyDataCount > VerificationTrackerParam.MissingCounterHourlyDataThreshold ? "Missing data (" + s.MissingHourlyDataCount.ToString() + ")" : "",
                            MissingWiFiHourlyDataCount = s.MissingWiFiHourlyDataCount,
                            MissingWiFiHourlyDataCountString = s.MissingWiFiHourlyDataCount > VerificationTrackerParam.MissingCounterWiFiHourlyDataThreshold ? "Missing WIFI (" + s.MissingWiFiHourlyDataCount.ToString() + ")" : "",
                            CounterStorageSize = s.CounterStorageSize,
                            CounterLowStorageSizeString = (((s.CounterStorageSize != 0 && s.CounterMemorySize != 0) && s.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime && ((s.CounterStorageSize / 1000000) < VerificationTrackerParam.LowCounterStorageThreshold)) ? "Low storage (" + (s.CounterStorageSize / 1000000).ToString() + "MB)" : ""),
                            CounterMemorySize = s.CounterMemorySize,
                            CounterLowMemorySizeString = (((s.CounterStorageSize != 0 && s.CounterMemorySize != 0) && s.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime && ((s.CounterMemorySize * 0.000128) < VerificationTrackerParam.LowCounterMemorySizeThreshold)) ? "Low memory (" + (s.CounterMemorySize * 0.000128).ToString() + "MB)" : ""),
                            CameraNotDetected = s.CameraNotDetected,
                            CameraNotDetectedString = s.CameraNotDetected ? "Camera not detected" : "",
                            RaspicamNotRunning = s.RaspicamNotRunning,
                            RaspicamNotRunningString = s.RaspicamNotRunning ? "Raspicam not running" : "",
                            RebootCount = s.RebootCount,
                            FrequentRebootString = s.RebootCount > VerificationTrackerParam.FrequentRebootCountThreshold ? "Frequent reboot (" + s.RebootCount.ToString() + ")" : "",
                            Temperature = s.Temperature,
                            HighTemperatureString = s.Temperature > VerificationTrackerParam.HighTemperatureThreshold ? "High temperature (" + s.Temperature.ToString() + "°C)" : "",
                            FloorSpaceCountString = s.floorSpaceCount > VerificationTrackerParam.FloorSpaceDetectionThreshold ? "Floor space count (" + s.floorSpaceCount.ToString() + ")" : "",
                            HumanDetectCountString = s.humanDetectCount > VerificationTrackerParam.HumanDetectionThreshold ? "Human Detect count (" + s.humanDetectCount.ToString() + ")" : "",
                            ObjectCountString = s.objectCount > VerificationTrackerParam.ObjectDetectionThreshold ? "Object count (" + s.objectCount.ToString() + ")" : "",

                            RMAStage = s.RMAStage,
                            RMAOpen = s.RMAOpen,
                            RMAExternalRemark = !string.IsNullOrEmpty(s.RMAExternalRemark) ? s.RMAExternalRemark : "",
                            RMARequestStatus = s.RMARequestStatus,
                            secondStageStatusString = RMATicket.IsNull() ? "" : RMATicket.secondStageStatusString,
                            RMATicketID = RMATicket.IsNull() ? "" : RMATicket.TicketPrefix + "-" +RMATicket.ID.ToString(),
                            TicketID = RMATicket.IsNull() ? "" : RMATicket.TicketID.ToString(),
                        };

                        // Each warning string is empty unless its value is above the matching
                        // threshold in the request. For example, a RebootCount above
                        // FrequentRebootCountThreshold gives "Frequent reboot (n)". The storage
                        // and memory warnings also need both sizes to be nonzero and a heartbeat
                        // after the cutoff. Storage is divided by 1000000 and shown with an MB
                        // suffix. The RMA ticket ID is the ticket prefix and ID joined by "-".
                        return counterVM;
                    })
                    .ToList();

                // Copied only after the repository call has run, so these hold whatever values it
                // left in the ref parameters.
                CounterHealthCheckListVM.TotalCounterCount = TotalCounterCount;
                CounterHealthCheckListVM.TotalPageNumberCount = TotalPageNumberCount;

                // Reached only when every step above succeeded. Otherwise IsSuccessful is not set
                // by this method.
                CounterHealthCheckListVM.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                // The exception is logged first, and its processed details become the message
                // returned to the caller.
                ex.WriteExceptionLog();
                CounterHealthCheckListVM.ErrorMessage = ex.ProcessExceptionDetails();
            }
            // Returned in both cases. On failure, CounterList and the counts may be unassigned.
            return CounterHealthCheckListVM;
        }
    }
}
