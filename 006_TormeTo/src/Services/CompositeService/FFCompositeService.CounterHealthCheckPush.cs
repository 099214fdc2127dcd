/*
 * Merges a batch of counter health-check view models into the stored health-check records, keyed
 * by each item's Serial. The single method first loads the stored rows whose serials appear in the
 * batch. It overwrites a stored row in memory when the incoming LastHeartBeat is not older, and
 * builds a new entity for each serial that has no stored row. New entities are reduced to one per
 * serial, keeping the highest LastHeartBeat, and are inserted before the loaded list is written
 * back as an update. Both lists are dumped as JSON files under RCCPPATH, a count summary goes to
 * LogWriter, and the caller gets a JSON tuple whose first item reports success.
 */
namespace TormeTo.Services.CompositeService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Script.Serialization;
    using System.Web.Security;

    using TormeTo.Models;
    using TormeTo.Helper;
    using TormeTo.ViewModel;
    using RestSharp;
    using TormeTo.Services.SingularService;
    using System.Data;
    using QRCoder;
    using System.Linq.Expressions;
    using System.Data.SqlClient;
    using MongoDB.Bson;
    using MongoDB.Driver;
    using Z.EntityFramework.Extensions;
    using System.Data.Entity.Infrastructure;

    public partial class FFCompositeService : IFFCompositeService
    {


        /// <summary>
        /// Returns a JsonResult whose Data is Tuple&lt;bool&gt;(true) once the insert and update
        /// both finish, or Tuple&lt;bool, string&gt;(false, ...) when anything inside the outer try
        /// throws. Each incoming item is mapped field by field onto a CounterHealthCheck entity in
        /// one of three near-identical copy blocks, so a column added to the entity must be added
        /// to all three to be stored on both insert and update. A null CounterHealthCheckData
        /// throws at the Select below and comes back as the false tuple; an empty list issues no
        /// insert or update and still returns true.
        /// </summary>
        public JsonResult PushCounterHealthCheckTable(string server, List<CounterHealthCheckViewModel> CounterHealthCheckData, bool fromClientServer)
        {
            var jss = new JavaScriptSerializer();
            jss.MaxJsonLength = Int32.MaxValue;
            // Message is reused for every log call in this method: the two snapshot-write
            // failures, the final count summary and the outer exception each overwrite its Message
            // text before handing it to LogWriter.
            ExceptionVM Message = new ExceptionVM();
            // Starting all three text fields as empty strings means the object carries empty text
            // rather than null in StackTrace and ExtraInformation, which this method never fills.
            Message.Message = ""; Message.StackTrace = ""; Message.ExtraInformation = "";
            try
            {
                // Bounds for the range guard used on six date fields. A value before MinDate or
                // after MaxDate is replaced with MinDate, and values inside the range, both bounds
                // included, pass unchanged. For example, a default DateTime in year 1 is stored as
                // MinDate.
                DateTime MinDate = new DateTime(1900, 1, 1, 0, 0, 0); DateTime MaxDate = new DateTime(5000, 12, 31, 0, 0, 0);
                // Serials of every incoming item, duplicates included; this list is the only
                // filter on which stored rows the lookup below loads.
                List<string> tmpCounterSerials = CounterHealthCheckData.Select(s => s.Serial).ToList();
                List<CounterHealthCheck> DBCounterHealthCheckList = new List<CounterHealthCheck>();
                // Loads the stored rows whose Serial is in the batch through the class's
                // counterHealthCheckService, passing the lambda as the filter. These entities are
                // edited in place by the loop and later passed whole to
                // UpdateCounterHealthCheckList, so this list doubles as the update batch.
                DBCounterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => tmpCounterSerials.Contains(w.Serial)).ToList();
                List<CounterHealthCheck> NewCounterHealthCheckDetailList = new List<CounterHealthCheck>();
                List<CounterHealthCheckViewModel> CounterTimeFlagsModel = new List<CounterHealthCheckViewModel>();
                // With no stored match at all, the per-item lookup is skipped and the else branch
                // turns every incoming item into a new entity; otherwise each item is matched
                // individually.
                if (DBCounterHealthCheckList.Count != 0)
                {
                    // Items are processed in input order. That order matters when one serial
                    // appears more than once, because the heartbeat comparison below sees the
                    // values left by earlier items.
                    for (int i = 0; i < CounterHealthCheckData.Count; i++)
                    {
                        // List.Find returns the first loaded row with the same Serial, or null; if
                        // the store held two rows for one serial, only the first would be edited
                        // here.
                        CounterHealthCheck existingModel = DBCounterHealthCheckList.Find(f => f.Serial == CounterHealthCheckData[i].Serial);
                        // A serial with no stored row gets a fresh entity. Each duplicate of that
                        // serial in the batch adds another one here, and the duplicates are
                        // collapsed after the loop.
                        if (existingModel == null)
                        {
                            // Field-by-field copy of the incoming item, using the same mapping as
                            // the update branch plus Serial. ID is not set, so the entity reaches
                            // the insert call with the entity type's default for it.
                            CounterHealthCheck processedModel = new CounterHealthCheck();
                            processedModel.ResellerCompanyCode = CounterHealthCheckData[i].ResellerCompanyCode;
                            processedModel.CompanyID = CounterHealthCheckData[i].CompanyID;
                            processedModel.CompanyCode = CounterHealthCheckData[i].CompanyCode;
                            processedModel.CompanyName = CounterHealthCheckData[i].CompanyName;
                            processedModel.BranchCode = CounterHealthCheckData[i].BranchCode;
                            processedModel.BranchName = CounterHealthCheckData[i].BranchName;
                            processedModel.SiteOperatingHourEndTime = CounterHealthCheckData[i].SiteOperatingHourEndTime;
                            processedModel.SiteOperatingHourStartTime = CounterHealthCheckData[i].SiteOperatingHourStartTime;
                            processedModel.Serial = CounterHealthCheckData[i].Serial;
                            processedModel.CompanySerial = CounterHealthCheckData[i].CompanySerial;
                            processedModel.CameraName = CounterHealthCheckData[i].CameraName;
                            processedModel.CounterTimeZoneOffset = CounterHealthCheckData[i].CounterTimeZoneOffset;
                            processedModel.CounterCameraType = CounterHealthCheckData[i].CounterCameraType;
                            processedModel.IP = CounterHealthCheckData[i].IP;
                            processedModel.Port = CounterHealthCheckData[i].Port;
                            processedModel.ExternalIP = CounterHealthCheckData[i].ExternalIP;
                            processedModel.ExternalPort = CounterHealthCheckData[i].ExternalPort;
                            processedModel.HTTPS = CounterHealthCheckData[i].HTTPS;
                            processedModel.CameraFirmwareVersion = CounterHealthCheckData[i].CameraFirmwareVersion;
                            processedModel.Server = CounterHealthCheckData[i].Server;                            
                            processedModel.IsSiteOperatingHourSet = CounterHealthCheckData[i].IsSiteOperatingHourSet;
                            processedModel.IsVerified = CounterHealthCheckData[i].IsVerified;
                            processedModel.IsSiteVerified = CounterHealthCheckData[i].IsSiteVerified;                           
                            processedModel.LastOnlineDay = CounterHealthCheckData[i].LastOnlineDay;
                            processedModel.LastHeartBeat = CounterHealthCheckData[i].LastHeartBeat;
                            // Range guard: a heartbeat time before MinDate or after MaxDate is
                            // stored as MinDate. A year-1 value becomes MinDate, and so does a
                            // value in year 6000, because the too-late case also maps to MinDate
                            // rather than MaxDate.
                            processedModel.UTCLastHeartBeatDateTime = ((CounterHealthCheckData[i].UTCLastHeartBeatDateTime < MinDate) || (CounterHealthCheckData[i].UTCLastHeartBeatDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].UTCLastHeartBeatDateTime;
                            processedModel.IsOnline = CounterHealthCheckData[i].IsOnline;
                            processedModel.InOutDiscrepancyCount = CounterHealthCheckData[i].InOutDiscrepancyCount;
                            processedModel.BigInOutDiscrepancyCount = CounterHealthCheckData[i].BigInOutDiscrepancyCount;
                            processedModel.SmallInOutDiscrepancyCount = CounterHealthCheckData[i].SmallInOutDiscrepancyCount;
                            processedModel.CounterBigInOutDiscrepancyCount = CounterHealthCheckData[i].CounterBigInOutDiscrepancyCount;
                            processedModel.CounterSmallInOutDiscrepancyCount = CounterHealthCheckData[i].CounterSmallInOutDiscrepancyCount;
                            processedModel.MissingHeartBeatCount = CounterHealthCheckData[i].MissingHeartBeatCount;
                            processedModel.MissingHourlyDataCount = CounterHealthCheckData[i].MissingHourlyDataCount;
                            processedModel.MissingWiFiHourlyDataCount = CounterHealthCheckData[i].MissingWiFiHourlyDataCount;
                            processedModel.NullHourlyDataCount = CounterHealthCheckData[i].NullHourlyDataCount;
                            processedModel.RaspicamNotRunningCount = CounterHealthCheckData[i].RaspicamNotRunningCount;
                            processedModel.RebootCount = CounterHealthCheckData[i].RebootCount;
                            processedModel.SafeModeCount = CounterHealthCheckData[i].SafeModeCount;
                            // CounterDateTime, CounterVerifiedDateTime and SiteVerifiedDateTime
                            // get the same guard, so a stored MinDate in these fields can stand
                            // for a value that was too early or one that was too late.
                            processedModel.CounterDateTime = ((CounterHealthCheckData[i].CounterDateTime < MinDate) || (CounterHealthCheckData[i].CounterDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].CounterDateTime;
                            processedModel.CounterVerifiedDateTime = ((CounterHealthCheckData[i].CounterVerifiedDateTime < MinDate) || (CounterHealthCheckData[i].CounterVerifiedDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].CounterVerifiedDateTime;
                            processedModel.SiteVerifiedDateTime = ((CounterHealthCheckData[i].SiteVerifiedDateTime < MinDate) || (CounterHealthCheckData[i].SiteVerifiedDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].SiteVerifiedDateTime;
                            processedModel.CeilingHeight = CounterHealthCheckData[i].CeilingHeight;
                            processedModel.SiteCountersCount = CounterHealthCheckData[i].SiteCountersCount;
                            processedModel.CounterHasStepChange = CounterHealthCheckData[i].CounterHasStepChange;
                            processedModel.CountOfWeekWithStepChange_Counter = CounterHealthCheckData[i].CountOfWeekWithStepChange_Counter;
                            processedModel.AverageOfStepChangeMagnitude_Counter = CounterHealthCheckData[i].AverageOfStepChangeMagnitude_Counter;
                            processedModel.SiteHasStepChange = CounterHealthCheckData[i].SiteHasStepChange;
                            processedModel.CountOfWeekWithStepChange_Site = CounterHealthCheckData[i].CountOfWeekWithStepChange_Site;
                            processedModel.AverageOfStepChangeMagnitude_Site = CounterHealthCheckData[i].AverageOfStepChangeMagnitude_Site;
                            processedModel.HasRecording = CounterHealthCheckData[i].HasRecording;
                            // The verification start and end are guarded independently. A bad
                            // start with a valid end is stored as MinDate and the valid end; the
                            // two are not checked as a pair.
                            processedModel.Verification_StartDateTime = ((CounterHealthCheckData[i].Verification_StartDateTime < MinDate) || (CounterHealthCheckData[i].Verification_StartDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].Verification_StartDateTime;
                            processedModel.Verification_EndDateTime = ((CounterHealthCheckData[i].Verification_EndDateTime < MinDate) || (CounterHealthCheckData[i].Verification_EndDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].Verification_EndDateTime;
                            processedModel.OverallAccuracyIn = CounterHealthCheckData[i].OverallAccuracyIn;
                            processedModel.OverallAccuracyOut = CounterHealthCheckData[i].OverallAccuracyOut;
                            processedModel.OverallSampleSizeIn = CounterHealthCheckData[i].OverallSampleSizeIn;
                            processedModel.OverallSampleSizeOut = CounterHealthCheckData[i].OverallSampleSizeOut;
                            // From here on, date-like fields such as AllocationDateTime,
                            // CounterFirstVerifiedDatetime and ReverifyDateTime are copied as they
                            // come, without the MinDate/MaxDate guard. Only the six guarded fields
                            // above are normalised.
                            processedModel.AllocationDateTime = CounterHealthCheckData[i].AllocationDateTime;
                            processedModel.ValueIn = CounterHealthCheckData[i].ValueIn;
                            processedModel.ValueOut = CounterHealthCheckData[i].ValueOut;
                            processedModel.SalesConversion = CounterHealthCheckData[i].SalesConversion;
                            processedModel.TransactionCount = CounterHealthCheckData[i].TransactionCount;
                            processedModel.CounterFirstVerifiedDatetime = CounterHealthCheckData[i].CounterFirstVerifiedDatetime;
                            processedModel.BranchInstallationDatetime = CounterHealthCheckData[i].BranchInstallationDatetime;
                            processedModel.LastUpdatedDateTime = CounterHealthCheckData[i].LastUpdatedDateTime;
                            processedModel.StepChangeAnomalyScore = CounterHealthCheckData[i].StepChangeAnomalyScore;
                            processedModel.SiteStepChangeAnomalyScore = CounterHealthCheckData[i].SiteStepChangeAnomalyScore;
                            processedModel.CounterLED = CounterHealthCheckData[i].CounterLED;
                            processedModel.HCuserRemark = CounterHealthCheckData[i].HCuserRemark;
                            processedModel.ReverifyDateTime = CounterHealthCheckData[i].ReverifyDateTime;
                            processedModel.HCAction = CounterHealthCheckData[i].HCAction;
                            processedModel.BranchID = CounterHealthCheckData[i].BranchID;
                            processedModel.ServerGUID = CounterHealthCheckData[i].ServerGUID;
                            processedModel.OfflineSimVideoScheduleCount = CounterHealthCheckData[i].OfflineSimVideoScheduleCount;
                            processedModel.HasOfflineSimSchedule = CounterHealthCheckData[i].HasOfflineSimSchedule;
                            processedModel.ParamLastUpdatedTimestamp = CounterHealthCheckData[i].ParamLastUpdatedTimestamp;
                            processedModel.FailedVideoUploadCount = CounterHealthCheckData[i].FailedVideoUploadCount;
                            processedModel.UsageType = CounterHealthCheckData[i].UsageType;
                            processedModel.CounterValueIn = CounterHealthCheckData[i].CounterValueIn;
                            processedModel.CounterValueOut = CounterHealthCheckData[i].CounterValueOut;
                            processedModel.CounterFirstAllocationDateTime = CounterHealthCheckData[i].CounterFirstAllocationDateTime;
                            processedModel.CounterWarrantyExpiryDateTime = CounterHealthCheckData[i].CounterWarrantyExpiryDateTime;
                            processedModel.IsCounterDisabled = CounterHealthCheckData[i].IsCounterDisabled;
                            processedModel.ResellerID = CounterHealthCheckData[i].ResellerID;
                            // Added to the insert list only; duplicates by serial are removed
                            // after the loop, before any database call.
                            NewCounterHealthCheckDetailList.Add(processedModel);
                        }
                        else
                        {
                            // A stored row is overwritten only when the incoming LastHeartBeat is
                            // greater than or equal to the stored one, so an equal value still
                            // overwrites. An older value leaves the row untouched, though the row
                            // still goes into the update call. Trace: with a stored 5 and items
                            // carrying 8 then 6 for the same serial, 8 passes and sets the stored
                            // value to 8, then 6 fails against 8. In the order 6 then 8, both pass
                            // and 8 is applied last, so the data with the newest heartbeat ends up
                            // on the row either way.
                            if (CounterHealthCheckData[i].LastHeartBeat >= existingModel.LastHeartBeat)
                            {
                                existingModel.ID = existingModel.ID;
                                // Serial is not reassigned because the row was matched on it.
                                // Every other field mirrors the insert mapping above, so a change
                                // to one block belongs in the others too.
                                existingModel.ResellerCompanyCode = CounterHealthCheckData[i].ResellerCompanyCode;
                                existingModel.CompanyID = CounterHealthCheckData[i].CompanyID;
                                existingModel.CompanyCode = CounterHealthCheckData[i].CompanyCode;
                                existingModel.CompanyName = CounterHealthCheckData[i].CompanyName;
                                existingModel.BranchCode = CounterHealthCheckData[i].BranchCode;
                                existingModel.BranchName = CounterHealthCheckData[i].BranchName;
                                existingModel.SiteOperatingHourEndTime = CounterHealthCheckData[i].SiteOperatingHourEndTime;
                                existingModel.SiteOperatingHourStartTime = CounterHealthCheckData[i].SiteOperatingHourStartTime;
                                existingModel.CompanySerial = CounterHealthCheckData[i].CompanySerial;
                                existingModel.CameraName = CounterHealthCheckData[i].CameraName;
                                existingModel.CounterTimeZoneOffset = CounterHealthCheckData[i].CounterTimeZoneOffset;
                                existingModel.CounterCameraType = CounterHealthCheckData[i].CounterCameraType;
                                existingModel.IP = CounterHealthCheckData[i].IP;
                                existingModel.Port = CounterHealthCheckData[i].Port;
                                existingModel.ExternalIP = CounterHealthCheckData[i].ExternalIP;
                                existingModel.ExternalPort = CounterHealthCheckData[i].ExternalPort;
                                existingModel.HTTPS = CounterHealthCheckData[i].HTTPS;
                                existingModel.CameraFirmwareVersion = CounterHealthCheckData[i].CameraFirmwareVersion;
                                existingModel.Server = CounterHealthCheckData[i].Server;                                
                                existingModel.IsSiteOperatingHourSet = CounterHealthCheckData[i].IsSiteOperatingHourSet;
                                existingModel.IsVerified = CounterHealthCheckData[i].IsVerified;
                                existingModel.IsSiteVerified = CounterHealthCheckData[i].IsSiteVerified;                                
                                existingModel.LastOnlineDay = CounterHealthCheckData[i].LastOnlineDay;
                                // Updating LastHeartBeat on the loaded entity makes a later batch
                                // item for the same serial compare against this item's heartbeat
                                // rather than the originally stored one.
                                existingModel.LastHeartBeat = CounterHealthCheckData[i].LastHeartBeat;                               
                                // Same range guard as the insert path, applied to the same six
                                // date fields that have it there.
                                existingModel.UTCLastHeartBeatDateTime = ((CounterHealthCheckData[i].UTCLastHeartBeatDateTime < MinDate) || (CounterHealthCheckData[i].UTCLastHeartBeatDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].UTCLastHeartBeatDateTime;
                                existingModel.IsOnline = CounterHealthCheckData[i].IsOnline;
                                existingModel.InOutDiscrepancyCount = CounterHealthCheckData[i].InOutDiscrepancyCount;
                                existingModel.BigInOutDiscrepancyCount = CounterHealthCheckData[i].BigInOutDiscrepancyCount;
                                existingModel.SmallInOutDiscrepancyCount = CounterHealthCheckData[i].SmallInOutDiscrepancyCount;
                                existingModel.CounterBigInOutDiscrepancyCount = CounterHealthCheckData[i].CounterBigInOutDiscrepancyCount;
                                existingModel.CounterSmallInOutDiscrepancyCount = CounterHealthCheckData[i].CounterSmallInOutDiscrepancyCount;
                                existingModel.MissingHeartBeatCount = CounterHealthCheckData[i].MissingHeartBeatCount;
                                existingModel.MissingHourlyDataCount = CounterHealthCheckData[i].MissingHourlyDataCount;
                                existingModel.MissingWiFiHourlyDataCount = CounterHealthCheckData[i].MissingWiFiHourlyDataCount;
                                existingModel.NullHourlyDataCount = CounterHealthCheckData[i].NullHourlyDataCount;
                                existingModel.RaspicamNotRunningCount = CounterHealthCheckData[i].RaspicamNotRunningCount;
                                existingModel.RebootCount = CounterHealthCheckData[i].RebootCount;
                                existingModel.SafeModeCount = CounterHealthCheckData[i].SafeModeCount;
                                existingModel.CounterDateTime = ((CounterHealthCheckData[i].CounterDateTime < MinDate) || (CounterHealthCheckData[i].CounterDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].CounterDateTime;
                                existingModel.CounterVerifiedDateTime = ((CounterHealthCheckData[i].CounterVerifiedDateTime < MinDate) || (CounterHealthCheckData[i].CounterVerifiedDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].CounterVerifiedDateTime;
                                existingModel.SiteVerifiedDateTime = ((CounterHealthCheckData[i].SiteVerifiedDateTime < MinDate) || (CounterHealthCheckData[i].SiteVerifiedDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].SiteVerifiedDateTime;
                                existingModel.CeilingHeight = CounterHealthCheckData[i].CeilingHeight;
                                existingModel.SiteCountersCount = CounterHealthCheckData[i].SiteCountersCount;
                                existingModel.CounterHasStepChange = CounterHealthCheckData[i].CounterHasStepChange;
                                existingModel.CountOfWeekWithStepChange_Counter = CounterHealthCheckData[i].CountOfWeekWithStepChange_Counter;
                                existingModel.AverageOfStepChangeMagnitude_Counter = CounterHealthCheckData[i].AverageOfStepChangeMagnitude_Counter;
                                existingModel.SiteHasStepChange = CounterHealthCheckData[i].SiteHasStepChange;
                                existingModel.CountOfWeekWithStepChange_Site = CounterHealthCheckData[i].CountOfWeekWithStepChange_Site;
                                existingModel.AverageOfStepChangeMagnitude_Site = CounterHealthCheckData[i].AverageOfStepChangeMagnitude_Site;
                                existingModel.HasRecording = CounterHealthCheckData[i].HasRecording;
                                existingModel.Verification_StartDateTime = ((CounterHealthCheckData[i].Verification_StartDateTime < MinDate) || (CounterHealthCheckData[i].Verification_StartDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].Verification_StartDateTime;
                                existingModel.Verification_EndDateTime = ((CounterHealthCheckData[i].Verification_EndDateTime < MinDate) || (CounterHealthCheckData[i].Verification_EndDateTime > MaxDate)) ? MinDate : CounterHealthCheckData[i].Verification_EndDateTime;
                                existingModel.OverallAccuracyIn = CounterHealthCheckData[i].OverallAccuracyIn;
                                existingModel.OverallAccuracyOut = CounterHealthCheckData[i].OverallAccuracyOut;
                                existingModel.OverallSampleSizeIn = CounterHealthCheckData[i].OverallSampleSizeIn;
                                existingModel.OverallSampleSizeOut = CounterHealthCheckData[i].OverallSampleSizeOut;
                                existingModel.AllocationDateTime = CounterHealthCheckData[i].AllocationDateTime;
                                existingModel.ValueIn = CounterHealthCheckData[i].ValueIn;
                                existingModel.ValueOut = CounterHealthCheckData[i].ValueOut;
                                existingModel.SalesConversion = CounterHealthCheckData[i].SalesConversion;
                                existingModel.TransactionCount = CounterHealthCheckData[i].TransactionCount;
                                existingModel.CounterFirstVerifiedDatetime = CounterHealthCheckData[i].CounterFirstVerifiedDatetime;
                                existingModel.BranchInstallationDatetime = CounterHealthCheckData[i].BranchInstallationDatetime;
                                existingModel.LastUpdatedDateTime = CounterHealthCheckData[i].LastUpdatedDateTime;
                                existingModel.StepChangeAnomalyScore = CounterHealthCheckData[i].StepChangeAnomalyScore;
                                existingModel.SiteStepChangeAnomalyScore = CounterHealthCheckData[i].SiteStepChangeAnomalyScore;
                                existingModel.CounterLED = CounterHealthCheckData[i].CounterLED;
                                existingModel.HCuserRemark = CounterHealthCheckData[i].HCuserRemark;
                                existingModel.ReverifyDateTime = CounterHealthCheckData[i].ReverifyDateTime;
                                existingModel.HCAction = CounterHealthCheckData[i].HCAction;
                                existingModel.BranchID = CounterHealthCheckData[i].BranchID;
                                existingModel.ServerGUID = CounterHealthCheckData[i].ServerGUID;
                                existingModel.OfflineSimVideoScheduleCount = CounterHealthCheckData[i].OfflineSimVideoScheduleCount;
                                existingModel.HasOfflineSimSchedule = CounterHealthCheckData[i].HasOfflineSimSchedule;
                                existingModel.ParamLastUpdatedTimestamp = CounterHealthCheckData[i].ParamLastUpdatedTimestamp;
                                existingModel.FailedVideoUploadCount = CounterHealthCheckData[i].FailedVideoUploadCount;
                                existingModel.UsageType = CounterHealthCheckData[i].UsageType;
                                existingModel.CounterValueIn = CounterHealthCheckData[i].CounterValueIn;
                                existingModel.CounterValueOut = CounterHealthCheckData[i].CounterValueOut;
                                existingModel.CounterFirstAllocationDateTime = CounterHealthCheckData[i].CounterFirstAllocationDateTime;
                                existingModel.CounterWarrantyExpiryDateTime = CounterHealthCheckData[i].CounterWarrantyExpiryDateTime;
                                existingModel.IsCounterDisabled = CounterHealthCheckData[i].IsCounterDisabled;
                                // Nothing is written yet; the edited entity stays in
                                // DBCounterHealthCheckList and reaches the database through the
                                // update call after the loop.
                                existingModel.ResellerID = CounterHealthCheckData[i].ResellerID;
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the lookup returned no rows. That includes an empty batch,
                    // in which case this loop body never runs.
                    foreach (var ch in CounterHealthCheckData)
                    {
                        // Same mapping as the new-row block inside the loop, written against the
                        // foreach variable. Both blocks must stay in step with each other and with
                        // the update block whenever the entity gains a column.
                        CounterHealthCheck Models_CounterCH = new CounterHealthCheck();

                        Models_CounterCH.ResellerCompanyCode = ch.ResellerCompanyCode;
                        Models_CounterCH.CompanyID = ch.CompanyID;
                        Models_CounterCH.CompanyCode = ch.CompanyCode;
                        Models_CounterCH.CompanyName = ch.CompanyName;
                        Models_CounterCH.BranchCode = ch.BranchCode;
                        Models_CounterCH.BranchName = ch.BranchName;
                        Models_CounterCH.SiteOperatingHourEndTime = ch.SiteOperatingHourEndTime;
                        Models_CounterCH.SiteOperatingHourStartTime = ch.SiteOperatingHourStartTime;
                        Models_CounterCH.Serial = ch.Serial;
                        Models_CounterCH.CompanySerial = ch.CompanySerial;
                        Models_CounterCH.CameraName = ch.CameraName;
                        Models_CounterCH.CounterTimeZoneOffset = ch.CounterTimeZoneOffset;
                        Models_CounterCH.CounterCameraType = ch.CounterCameraType;
                        Models_CounterCH.IP = ch.IP;
                        Models_CounterCH.Port = ch.Port;
                        Models_CounterCH.ExternalIP = ch.ExternalIP;
                        Models_CounterCH.ExternalPort = ch.ExternalPort;
                        Models_CounterCH.HTTPS = ch.HTTPS;
                        Models_CounterCH.CameraFirmwareVersion = ch.CameraFirmwareVersion;
                        Models_CounterCH.Server = ch.Server;                       
                        Models_CounterCH.IsSiteOperatingHourSet = ch.IsSiteOperatingHourSet;
                        Models_CounterCH.IsVerified = ch.IsVerified;
                        Models_CounterCH.IsSiteVerified = ch.IsSiteVerified;
                        Models_CounterCH.LastOnlineDay = ch.LastOnlineDay;
                        Models_CounterCH.LastHeartBeat = ch.LastHeartBeat;
                        // Same MinDate/MaxDate guard as the other two blocks, covering the same
                        // six date fields.
                        Models_CounterCH.UTCLastHeartBeatDateTime = ((ch.UTCLastHeartBeatDateTime < MinDate) || (ch.UTCLastHeartBeatDateTime > MaxDate)) ? MinDate : ch.UTCLastHeartBeatDateTime;
                        Models_CounterCH.IsOnline = ch.IsOnline;
                        Models_CounterCH.InOutDiscrepancyCount = ch.InOutDiscrepancyCount;
                        Models_CounterCH.BigInOutDiscrepancyCount = ch.BigInOutDiscrepancyCount;
                        Models_CounterCH.SmallInOutDiscrepancyCount = ch.SmallInOutDiscrepancyCount;
                        Models_CounterCH.CounterBigInOutDiscrepancyCount = ch.CounterBigInOutDiscrepancyCount;
                        Models_CounterCH.CounterSmallInOutDiscrepancyCount = ch.CounterSmallInOutDiscrepancyCount;
                        Models_CounterCH.MissingHeartBeatCount = ch.MissingHeartBeatCount;
                        Models_CounterCH.MissingHourlyDataCount = ch.MissingHourlyDataCount;
                        Models_CounterCH.MissingWiFiHourlyDataCount = ch.MissingWiFiHourlyDataCount;
                        Models_CounterCH.NullHourlyDataCount = ch.NullHourlyDataCount;
                        Models_CounterCH.RaspicamNotRunningCount = ch.RaspicamNotRunningCount;
                        Models_CounterCH.RebootCount = ch.RebootCount;
                        Models_CounterCH.SafeModeCount = ch.SafeModeCount;
                        Models_CounterCH.CounterDateTime = ((ch.CounterDateTime < MinDate) || (ch.CounterDateTime > MaxDate)) ? MinDate : ch.CounterDateTime;
                        Models_CounterCH.CounterVerifiedDateTime = ((ch.CounterVerifiedDateTime < MinDate) || (ch.CounterVerifiedDateTime > MaxDate)) ? MinDate : ch.CounterVerifiedDateTime;
                        Models_CounterCH.SiteVerifiedDateTime = ((ch.SiteVerifiedDateTime < MinDate) || (ch.SiteVerifiedDateTime > MaxDate)) ? MinDate : ch.SiteVerifiedDateTime;
                        Models_CounterCH.CeilingHeight = ch.CeilingHeight;
                        Models_CounterCH.SiteCountersCount = ch.SiteCountersCount;
                        Models_CounterCH.CounterHasStepChange = ch.CounterHasStepChange;
                        Models_CounterCH.CountOfWeekWithStepChange_Counter = ch.CountOfWeekWithStepChange_Counter;
                        Models_CounterCH.AverageOfStepChangeMagnitude_Counter = ch.AverageOfStepChangeMagnitude_Counter;
                        Models_CounterCH.SiteHasStepChange = ch.SiteHasStepChange;
                        Models_CounterCH.CountOfWeekWithStepChange_Site = ch.CountOfWeekWithStepChange_Site;
                        Models_CounterCH.AverageOfStepChangeMagnitude_Site = ch.AverageOfStepChangeMagnitude_Site;
                        Models_CounterCH.HasRecording = ch.HasRecording;
                        Models_CounterCH.Verification_StartDateTime = ((ch.Verification_StartDateTime < MinDate) || (ch.Verification_StartDateTime > MaxDate)) ? MinDate : ch.Verification_StartDateTime;
                        Models_CounterCH.Verification_EndDateTime = ((ch.Verification_EndDateTime < MinDate) || (ch.Verification_EndDateTime > MaxDate)) ? MinDate : ch.Verification_EndDateTime;
                        Models_CounterCH.OverallAccuracyIn = ch.OverallAccuracyIn;
                        Models_CounterCH.OverallAccuracyOut = ch.OverallAccuracyOut;
                        Models_CounterCH.OverallSampleSizeIn = ch.OverallSampleSizeIn;
                        Models_CounterCH.OverallSampleSizeOut = ch.OverallSampleSizeOut;
                        Models_CounterCH.AllocationDateTime = ch.AllocationDateTime;
                        Models_CounterCH.ValueIn = ch.ValueIn;
                        Models_CounterCH.ValueOut = ch.ValueOut;
                        Models_CounterCH.SalesConversion = ch.SalesConversion;
                        Models_CounterCH.TransactionCount = ch.TransactionCount;
                        Models_CounterCH.CounterFirstVerifiedDatetime = ch.CounterFirstVerifiedDatetime;
                        Models_CounterCH.BranchInstallationDatetime = ch.BranchInstallationDatetime;
                        Models_CounterCH.LastUpdatedDateTime = ch.LastUpdatedDateTime;
                        Models_CounterCH.StepChangeAnomalyScore = ch.StepChangeAnomalyScore;
                        Models_CounterCH.SiteStepChangeAnomalyScore = ch.SiteStepChangeAnomalyScore;
                        Models_CounterCH.CounterLED = ch.CounterLED;
                        Models_CounterCH.HCuserRemark = ch.HCuserRemark;
                        Models_CounterCH.ReverifyDateTime = ch.ReverifyDateTime;
                        Models_CounterCH.HCAction = ch.HCAction;
                        Models_CounterCH.BranchID = ch.BranchID;
                        Models_CounterCH.ServerGUID = ch.ServerGUID;
                        Models_CounterCH.OfflineSimVideoScheduleCount = ch.OfflineSimVideoScheduleCount;
                        Models_CounterCH.HasOfflineSimSchedule = ch.HasOfflineSimSchedule;
                        Models_CounterCH.ParamLastUpdatedTimestamp = ch.ParamLastUpdatedTimestamp;
                        Models_CounterCH.FailedVideoUploadCount = ch.FailedVideoUploadCount;
                        Models_CounterCH.UsageType = ch.UsageType;
                        Models_CounterCH.CounterValueIn = ch.CounterValueIn;
                        Models_CounterCH.CounterValueOut = ch.CounterValueOut;
                        Models_CounterCH.CounterFirstAllocationDateTime = ch.CounterFirstAllocationDateTime;
                        Models_CounterCH.CounterWarrantyExpiryDateTime = ch.CounterWarrantyExpiryDateTime;
                        Models_CounterCH.IsCounterDisabled = ch.IsCounterDisabled;
                        Models_CounterCH.ResellerID = ch.ResellerID;
                        // Every item is added, so a serial repeated in the batch yields several
                        // entities here until the grouping below keeps one.
                        NewCounterHealthCheckDetailList.Add(Models_CounterCH);
                    }
                }
                // Skipped when every incoming serial already had a stored row, so no empty insert
                // is issued.
                if (NewCounterHealthCheckDetailList.Count != 0)
                {
                    // Sorting by Serial and then by LastHeartBeat descending puts the newest
                    // heartbeat first within each serial, which the grouping below relies on.
                    NewCounterHealthCheckDetailList = NewCounterHealthCheckDetailList.OrderBy(o => o.Serial).ThenByDescending(o => o.LastHeartBeat).ToList();
                    // GroupBy keeps the sorted order inside each group, so First() is the entity
                    // with the highest LastHeartBeat. Example: new rows for serial A with
                    // heartbeats 3 and 7, plus one row for B with 2, reduce to A/7 and B/2. On a
                    // tie, the stable OrderBy keeps whichever item came first in the batch.
                    NewCounterHealthCheckDetailList = NewCounterHealthCheckDetailList
                       .GroupBy(g => g.Serial)
                       .Select(group => group.First())
                       .ToList();

                    // Inserts run before updates. If this call throws, control jumps to the outer
                    // catch, the update below is not attempted, and the caller gets the false
                    // tuple.
                    counterHealthCheckService.CreateCounterHealthCheckList(NewCounterHealthCheckDetailList);
                    // Writes the inserted list as a JSON snapshot into RCCPPATH's
                    // Log\CounterHealthCheckAggregation folder. It runs after the insert, and its
                    // own try/catch means a failed write is only logged and does not change the
                    // result.
                    try { string results = Utility.ConvertModelToString(NewCounterHealthCheckDetailList, false); Utility.WriteToFile("data-NewCounterHealthCheckDetailList", results, "json", RCCPPATH + @"Log\CounterHealthCheckAggregation\"); }
                    catch (Exception e) { Message.Message = Utility.ProcessExceptionDetails(e); LogWriter("write-data-NewCounterHealthCheckDetailList", 0, Message); }
                }
                // Taken whenever stored rows were loaded, even if none of them passed the
                // heartbeat check.
                if (DBCounterHealthCheckList.Count != 0)
                {
                    // Sends back the whole loaded list, including rows left unchanged because
                    // their incoming heartbeat was older.
                    counterHealthCheckService.UpdateCounterHealthCheckList(DBCounterHealthCheckList);
                    // Same snapshot pattern for the update list, written after the update; a write
                    // failure is logged under its own label and swallowed.
                    try { string results = Utility.ConvertModelToString(DBCounterHealthCheckList, false); Utility.WriteToFile("data-ExistingCounterHealthCheckDetailList", results, "json", RCCPPATH + @"Log\CounterHealthCheckAggregation\"); }
                    catch (Exception e) { Message.Message = Utility.ProcessExceptionDetails(e); LogWriter("write-data-DBCounterHealthCheckList", 0, Message); }
                }

                // The success payload is a one-item tuple holding true. The failure path adds a
                // second string item, so callers can read the first item in both shapes.
                var Results = new Tuple<bool>(true);
                // Summary counts: the incoming batch size, the insert list after deduplication,
                // and the number of stored rows loaded. For a batch of four items where serials A
                // and B were already stored and new serial C was sent twice, it reads 4, 1 and 2.
                Message.Message = "CounterHealthCheckData: " + CounterHealthCheckData.Count + "\nNewCounterHealthCheckDetailList: " + NewCounterHealthCheckDetailList.Count + "\nDBCounterHealthCheckList: " + DBCounterHealthCheckList.Count;
                // Logged with 1 here, whereas every failure path in this method passes 0.
                LogWriter("PushCounterHealthCheckTable", 1, Message);
                // Wraps the tuple in an MVC JsonResult; JsonRequestBehavior is left at its
                // default, which refuses GET requests.
                return new JsonResult
                {
                    Data = Results
                };
            }
            catch (Exception e)
            {
                // Any exception from the lookup, the mapping loops, the insert or the update lands
                // here. Writes that already succeeded, such as the insert, are not undone by this
                // method.
                Message.Message = Utility.ProcessExceptionDetails(e);
                LogWriter("PushCounterHealthCheckTable", 0, Message);
                // The failure payload is false plus Message.ToString(), so the caller receives
                // whatever text ExceptionVM's ToString produces rather than the exception object.
                var Results = new Tuple<bool, string>(false, Message.ToString());
                return new JsonResult
                {
                    Data = Results
                };
            }
        }
    }
}
