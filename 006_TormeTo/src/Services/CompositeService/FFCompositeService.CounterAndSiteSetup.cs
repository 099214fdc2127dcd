  /*
   * Manages how counters (camera records) are placed on sites. It allocates a counter to a branch,
   * registers new counters, and creates or edits branches, including working out their timezone
   * offset. It also sets up recording schedules for a counter, and lists server companies together
   * with a suggested reseller fetched from the reseller portal. Allocation runs inside one
   * ReadCommitted transaction scope and calls AutoCreateVideoRecordingSchedule near its end.
   * Because that method swallows its own errors, a scheduling failure never aborts an allocation.
   * Branch code and name are copied onto each camera, so UpdateBranches has to run after a branch
   * is renamed to keep those copies in step.
   */
  using AutoMapper;
  using MongoDB.Driver;
  using Newtonsoft.Json;
  using TormeTo.Enums;
  using TormeTo.Helper;
  using TormeTo.Models;
  using TormeTo.Services.SingularService;
  using TormeTo.ViewModel;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
 
  namespace TormeTo.Services.CompositeService {
      public partial class FFCompositeService : IFFCompositeService {
 
          /// <summary>
          /// This method receives the schedule days & video count. With the base day start/end time provided.
          /// </summary>
          public void AutoCreateVideoRecordingSchedule(string serial, int ScheduleDayCount, int VideoCountPerDay, int RecordingType) {
              // Any exception is caught and dropped, so the caller gets no sign that the schedules
              // were not replaced or created.
              try {
                  var Counter = ffCameraService.GetCamera(w => w.Serial == serial);
 
                  // An unknown serial does nothing at all: nothing is deleted and nothing is
                  // created.
                  if (Counter != null) {
                      var serverTime = DateTime.UtcNow;
                      // The window runs from midnight tomorrow to 23:59 on the day
                      // ScheduleDayCount days ahead, with both ends taken from UTC now. With
                      // ScheduleDayCount 2 it covers tomorrow and the day after; with 0 the end
                      // falls before the start, so no existing schedule matches.
                      var ScheduleDayRangeStart = new DateTime(serverTime.AddDays(1).Year, serverTime.AddDays(1).Month, serverTime.AddDays(1).Day, 0, 0, 0);
                      var ScheduleDayRangeEnd = new DateTime(serverTime.AddDays(ScheduleDayCount).Year, serverTime.AddDays(ScheduleDayCount).Month, serverTime.AddDays(ScheduleDayCount).Day, 23, 59, 0);
                      // Only waiting schedules inside the window are replaced. Schedules already
                      // recorded, and pending ones outside the window, are kept.
                      var ExistingVideoScheduleOnCriteria = ffVideoScheduleService.GetVideoScheduleList(w => w.FFCameraId == Counter.ID && w.Status == (int)VideoUploadStatusEnum.Waiting && w.ScheduleDateTime >= ScheduleDayRangeStart && w.ScheduleDateTime <= ScheduleDayRangeEnd).ToList();
 
 
                      // Waiting schedules in the window are removed before the new ones are added,
                      // so calling the method twice does not double the slots.
                      if (ExistingVideoScheduleOnCriteria.Count != 0) {
                          //Delete existing video schedule on criteria
                          DeleteVideoScheduleList(ExistingVideoScheduleOnCriteria);
                      }
                      List<FFVideoSchedule> AddVideoScheduleList = new List<FFVideoSchedule>();
                      // Day numbers start at 1, so the first generated day is tomorrow. Trace for
                      // (serial, 1, 3, health check): one day with slots at 11:00, 14:00 and
                      // 16:00, each 30 long, plus the extra 13:30 slot of 15, giving four
                      // schedules in all.
                      for (int i = 0; i < ScheduleDayCount; i++) {
                          int dayNo = i + 1;
                          // A health-check recording always gets three slots per day, whatever
                          // count was passed in.
                          VideoCountPerDay = (RecordingType == (int)RecordingTypeEnum.HEALTH_CHECK_RECORDING) ? 3 : VideoCountPerDay;
                          for (int j = 0; j < VideoCountPerDay; j++) {
                              // Slot 0 is at 11:00, slot 1 at 14:00, and every later slot at
                              // 16:00. A count of 5 therefore puts three schedules at 16:00 on the
                              // same day.
                              int hour = ((j == 0) ? 11 : ((j == 1) ? 14 : 16));
                              var scheduleTime = new DateTime(serverTime.AddDays(dayNo).Year, serverTime.AddDays(dayNo).Month, serverTime.AddDays(dayNo).Day, hour, 0, 0);
                              FFVideoSchedule objVideoSchedule = new FFVideoSchedule();
                              objVideoSchedule.FFCameraId = Counter.ID;
                              objVideoSchedule.ScheduleDateTime = scheduleTime;
                              objVideoSchedule.Duration = 30;
                              objVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                              objVideoSchedule.Status = (int)VideoUploadStatusEnum.Waiting;
                              objVideoSchedule.CompanyCode = Counter.CompanyCode;
                              objVideoSchedule.SBStatus = 0;
                              objVideoSchedule.RecordingType = RecordingType;
                              AddVideoScheduleList.Add(objVideoSchedule);
                          }
                      }
                      //AddFirstDayExtraVideoSchedule
                      FFVideoSchedule objExtraVideoSchedule = new FFVideoSchedule();
                      // The extra schedule is added once, on the first day only, even when
                      // ScheduleDayCount is 0 and the loop created nothing.
                      objExtraVideoSchedule.FFCameraId = Counter.ID;
                      objExtraVideoSchedule.ScheduleDateTime = new DateTime(serverTime.AddDays(1).Year, serverTime.AddDays(1).Month, serverTime.AddDays(1).Day, 13, 30, 0);
                      objExtraVideoSchedule.Duration = 15;
                      objExtraVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                      objExtraVideoSchedule.Status = (int)VideoUploadStatusEnum.Waiting;
                      objExtraVideoSchedule.CompanyCode = Counter.CompanyCode;
                      objExtraVideoSchedule.SBStatus = 0;
                      objExtraVideoSchedule.RecordingType = RecordingType;
                      // All new schedules are saved together in one call after the deletion step
                      // above.
                      AddVideoScheduleList.Add(objExtraVideoSchedule);
                      //AddFirstDayExtraVideoSchedule
                      ffVideoScheduleService.CreateVideoSchedules(AddVideoScheduleList);
                  }
              } catch (Exception exc) {
 
              }
          }

          public MethodResponse GetAllServerCompanies() {
              MethodResponse methodResponse = new MethodResponse();
              try {
                  var list = Mapper.Map<List<AllServerCompanyViewModel>>(allServerCompanyService.GetAllServerCompanies());
                  // Each company is reduced to its server GUID and company ID pair, which is the
                  // key the reseller portal matches on.
                  var filteredSerial = list.Select(s => new ByCompany { ServerGuid = s.ServerGUID, CompanyId = s.CompanyID }).ToList();
                  var args = new GetResellerListRequest { counterList = null, companyList = filteredSerial };

                  List<ResellerDetailsViewModel> resellerList = new List<ResellerDetailsViewModel>();
                  var resellerURl = Utility.GetProjectURL((int)ProjectURL.ResellerPortal);

                  using (var client = new System.Net.WebClient()) {
                      // UploadString sends the serialized request as a POST. A network error or an
                      // unreadable reply skips the whole mapping step and is reported through the
                      // catch block.
                      var response = client.UploadString(resellerURl + "/Reseller/GetResellerList", args.Serialize());

                      resellerList = response.Deserialize<List<ResellerDetailsViewModel>>();
                  }
                  list.ForEach(company => {
                      company.SageReferenceId = company.SageReferenceId ?? "";
                      // Server GUIDs are compared case-insensitively, and a null GUID on either
                      // side is treated as an empty string.
                      var reseller = resellerList.Find(f => (f.ServerGuid ?? "").ToLower() == (company.ServerGUID ?? "").ToLower() && f.CompanyId == company.CompanyID);
                      // A matched reseller with ID 12 produces the text "Name (reseller ID: 12)".
                      // No match, or a reseller ID of 0, leaves the text empty.
                      company.SuggestedReseller = !reseller.IsNull() && reseller.ResellerId != 0 ? reseller.ResellerName + " (reseller ID: " + reseller.ResellerId + ")" : "";
                  });
                  methodResponse.data = list;
                  methodResponse.IsSuccessful = true;
              } catch (Exception ex) {
                  methodResponse.IsSuccessful = false;
                  methodResponse.ErrorMessage = ex.GetExceptionDetails();
              }
              return methodResponse;
          }

          /// <summary>
          /// Adds the new counter to branch.
          /// </summary>
          /// <param name="Counter">The counter.</param>
          public Status AddNewCounterToBranch(AddCounterVM counter, out long id, bool isServerLevel, int CounterAllocationSource = 0) {
              // id is set first because it is an out parameter and has to be assigned on every
              // return path. It stays 0 unless the allocation reaches its final steps.
              id = 0;
              var updateControl = new UpdateControl { Control = "Counter allocation" };
              // Every database write below enlists in this scope. Nothing is committed unless
              // Complete is reached.
              using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, // our options
              new System.Transactions.TransactionOptions
              {
                  IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
              })) {
                  try {
                      // The serial may match either the company serial or the device serial of the
                      // camera.
                      var camera = ffCameraService.GetCamera(c => (c.CompanySerial == counter.SerialNumber || c.Serial == counter.SerialNumber));
                      CounterHealthCheck counterHealthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == camera.Serial);
                      var serverID = serverIdentificationService.ThisServer();
                      FFBranch currentBranch = null;
                      Company company = null;
                      UserViewModel adminUser = userService.CounterAllocationUser(MyHelper.IsMeta);
                      if (!isServerLevel) {
                          currentBranch = ffBranchService.GetBranch(camera.BranchId);
                          company = companyService.GetCompanyWhere(w => w.CompanyCode == camera.CompanyCode);
                      }
                      // The old health-check record is deleted inside the scope. An early return
                      // below leaves the scope uncompleted, so this deletion is not committed.
                      if (counterHealthCheck != null)
                          counterHealthCheckService.DeleteCounterHealthCheck(counterHealthCheck);
                      // Only the first server identification is compared with a fixed GUID. It
                      // decides whether Pi counters are still accepted on this server.
                      bool isOldServer = serverIdentificationService.GetAllServerIdentifications().FirstOrDefault().GUID == "CF5DF86B-B94D-4D7B-B372-C4F38B71B732" ? true : false;
                      if (camera.CounterCameraType == "Pi" && !isOldServer) {
                          return Status.COUNTER_IS_NOT_SUPPORTED;
                      } else if (camera == null) {
                          return Status.COUNTER_NOT_FOUND;
                      } else {
                          var branch = ffBranchService.GetBranch(counter.BranchId);
                          // Server-level allocation needs the target branch to exist and the
                          // counter to have no branch yet.
                          if (isServerLevel) {
                              if (branch == null) {
                                  return Status.BRANCH_NOT_FOUND;
                              }
                          }
                          if (isServerLevel && camera.BranchId != 0) {
                              return Status.COUNTER_CONFIGURED_PREVIOUSLY;
                          }
                          // Counter-level allocation moves a counter from its current branch.
                          // First it removes the counter's verification reports and writes a
                          // deletion log and a deallocation history entry for the old site.
                          if (!isServerLevel) {
                              var updateControlCounterDeletion = new UpdateControl { Control = "Counter deletion" }; //for counter disabling log
                              var updateControlValue = $@"{DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm")} | {camera.Serial} {camera.CameraName} {camera.BranchId}" + "\n";
                              // A failed report deletion is only written into the log text and
                              // does not stop the move.
                              try {
                                  var removeVR = ffVerificationStudyReportService.GetVerificationOfAllBranches(w => w.FFCameraId == camera.ID).ToList();
                                  if (removeVR.Count != 0) {
                                      ffVerificationStudyReportService.DeleteVerificationStudyReports(removeVR);
                                      updateControlValue += $@"{DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm")} | Camera verification report deleted" + "\n";
                                  }
                              }
                              catch(Exception ex) {
                                  updateControlValue += $@"{DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm")} | Camera verification report deletion failed ({Utility.ProcessExceptionDetails(ex)})" + "\n";
                              }
                              updateControlCounterDeletion.Value = updateControlValue;
                              updateControlService.CreateNewUpdateControl(updateControlCounterDeletion);
                              // The deallocation history is skipped when the server identity or
                              // the old company is missing.
                              if (!serverID.IsNull() && !company.IsNull()) {
                                  var counterAllocationHistory = new CounterAllocationHistory {
                                      ServerGuid = serverID.GUID.ToString(),
                                      CompanyId = company.ID,
                                      CompanyCode = company.CompanyCode ?? "",
                                      CompanyName = company.CompanyName ?? "",
                                      BranchId = currentBranch.ID,
                                      BranchCode = currentBranch.BranchCode ?? "",
                                      BranchName = currentBranch.BranchName ?? "",
                                      CounterCompanySerial = camera.CompanySerial ?? "",
                                      CounterSerial = camera.Serial ?? "",
                                      AllocationType = (int)CounterAllocationType.DeAllocate,
                                      OccuredDateTime = DateTime.UtcNow,
                                      IsMeta = MyHelper.IsMeta,
                                      UserId = !adminUser.IsNull() ? adminUser.ID : 0,
                                      AllocationSource = CounterAllocationSource
                                  };
                                  counterAllocationHistoryService.CreateCounterAllocationHistory(counterAllocationHistory);
                              }
                          }
                          DateTime now = DateTime.UtcNow;
                          // The branch, company and reseller fields on the camera are copies, so
                          // they are refreshed here from the target branch.
                          camera.BranchId = branch.ID;
                          camera.BranchCode = branch.BranchCode;
                          camera.BranchName = branch.BranchName;
                          camera.CameraName = counter.CameraName;
                          camera.CompanyCode = branch.Company.CompanyCode;
                          var allocationDateTimeLog = $@"Allocation Date: {now.ToString("yyyyMMdd HHmmss")}" + "<br /><br />";
                          camera.AllocationDateTime = now;
                          // A first-allocation date earlier than the year 2000 counts as unset and
                          // is replaced with now. Later reallocations keep the first date.
                          camera.CounterFirstAllocationDateTime = camera.CounterFirstAllocationDateTime < new DateTime(2000, 1, 1) ? now : camera.CounterFirstAllocationDateTime;
                          // The warranty always ends one year after the first allocation, so
                          // moving the counter does not restart it.
                          camera.CounterWarrantyExpiryDateTime = camera.CounterFirstAllocationDateTime.AddYears(1);
                          // The remarks are replaced, not appended, so only the latest allocation
                          // date is kept.
                          camera.UserRemarks = allocationDateTimeLog;
                          camera.CameraStatus = 1;
                          camera.IsRemovedFromSite = 0;
                          if (isServerLevel) {
                              camera.AllocateStatus = "Counter Allocated from Server";
                          } else {
                              camera.AllocateStatus = "Counter Allocated from Counter";
                          }
                          camera.ResellerCompanyCode = !string.IsNullOrEmpty(branch.Company.ResellerCompanyCode) ? branch.Company.ResellerCompanyCode : "";
                          ffCameraService.UpdateCamera(camera);
                          // When the camera has a settings record, it takes the branch timezone
                          // and offset and the company WiFi and shopper thresholds, and is flagged
                          // to update and reboot.
                          FFCameraSetting cs = ffCameraSettingService.GetCameraSetting(s => s.CameraId == camera.ID);
                          if (cs != null) {
                              cs.TimeZone = branch.Timezone;
                              cs.Offset = branch.Offset;
                              cs.AutoUpdate = true;
                              cs.RebootFlag = true;

                              var companyId = branch.Company.ID;
                              // The same company setting is read three times, once for each value.
                              var radius = companySettingService.GetCompanySetting(w => w.CompanyId == companyId).wifiRadius;
                              var wifi = companySettingService.GetCompanySetting(w => w.CompanyId == companyId).wifithreshold;
                              var shopper = companySettingService.GetCompanySetting(w => w.CompanyId == companyId).shopperthreshold;
                              cs.wifiRadius = radius;
                              cs.wifithreshold = wifi;
                              cs.shopperthreshold = shopper;

                              ffCameraSettingService.UpdateCameraSetting(cs);
                          }
                          id = camera.ID;
                          var counters = ffCameraService.GetCameras(w => w.BranchId == branch.ID).ToList();
                          // A count of one means this counter is the first on the branch, so the
                          // branch installation time is set to the allocation time.
                          if (counters.Count == 1) {
                              branch.BranchInstallationDatetime = now;
                              ffBranchService.UpdateBranch(branch);
                          }
                          // A health-check recording schedule is created for tomorrow: three
                          // 30-length slots plus one 15-length slot. Its errors never reach this
                          // method.
                          AutoCreateVideoRecordingSchedule(camera.Serial, 1, 3, (int)RecordingTypeEnum.HEALTH_CHECK_RECORDING);
                          // A success writes the "Counter allocation" record with no Value. Only
                          // the catch block fills in details.
                          updateControlService.CreateNewUpdateControl(updateControl);
                          var newCompany = !branch.IsNull() ? branch.Company : null;
                          // The allocation history is written only when both the server identity
                          // and the new company are known.
                          if (!serverID.IsNull() && !newCompany.IsNull()) {
                              var counterAllocationHistory = new CounterAllocationHistory {
                                  ServerGuid = serverID.GUID.ToString(),
                                  CompanyId = newCompany.ID,
                                  CompanyCode = newCompany.CompanyCode ?? "",
                                  CompanyName = newCompany.CompanyName ?? "",
                                  BranchId = branch.ID,
                                  BranchCode = branch.BranchCode ?? "",
                                  BranchName = branch.BranchName ?? "",
                                  CounterCompanySerial = camera.CompanySerial ?? "",
                                  CounterSerial = camera.Serial ?? "",
                                  AllocationType = (int)CounterAllocationType.Allocate,
                                  OccuredDateTime = DateTime.UtcNow,
                                  IsMeta = MyHelper.IsMeta,
                                  UserId = !adminUser.IsNull() ? adminUser.ID : 0,
                                  AllocationSource = CounterAllocationSource
                              };
                              counterAllocationHistoryService.CreateCounterAllocationHistory(counterAllocationHistory);
                          }
                          // Complete only marks the scope. The commit happens when the scope is
                          // disposed in the finally block.
                          transaction.Complete();
                      }
                  } catch (Exception ex) {
                      // The scope is disposed before the failure record is written, so that record
                      // is not part of the rolled-back work.
                      transaction.Dispose();
                      updateControl.Value += $"Serial: {counter.SerialNumber} | {Utility.ProcessExceptionDetails(ex)} | {DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm")}";
                      updateControlService.CreateNewUpdateControl(updateControl);
                      return Status.COUNTER_ADD_FAILED;
                  } finally {
                      if (transaction != null)
                          transaction.Dispose();
                  }
                  // This line is reached only after Complete has run, because every other path
                  // returns earlier.
                  return Status.OK;
              }
          }
          /// <summary>
          /// Adds the new counter type to branch.
          /// </summary>
          /// <param name="Counter">The counter.</param>
          public Status AddNewCounterTypeToBranch(AddCounterVM Counter) {
              // Only the device serial is checked here, not the company serial that allocation
              // also matches on.
              FFCamera ExistCam = ffCameraService.GetCamera(w => w.Serial == Counter.SerialNumber);
              FFBranch branch = ffBranchService.GetBranchByBranchId(Counter.BranchId);
              // The branch and company are looked up before the existence check, so they are read
              // even when the counter is rejected.
              Company company = companyService.GetCompany(branch.CompanyId);
              if (ExistCam == null) {
                  // New empty settings and backup objects are attached to the camera, so they are
                  // created together with it.
                  FFCameraSetting cs = new FFCameraSetting();//Creates a new CameraSetting Entity object (NavigationProperty [FFCamera.CameraSetting->1:1] like relationship)
                  FFCameraSettingBackUp csbu = new FFCameraSettingBackUp();
 
 
                  FFCamera camera = new FFCamera();
                  camera.CameraName = Counter.CameraName;
                  camera.CompanyCode = company.CompanyCode;
                  camera.BranchCode = branch.BranchCode;
                  camera.BranchId = branch.ID;
                  camera.BranchName = branch.BranchName;
                  camera.Serial = Counter.SerialNumber;
                  camera.DateUpdated = DateTime.Now;
                  camera.CounterCameraType = Counter.CounterCameraType;
                  camera.CameraSetting = cs;
                  camera.CameraSettingBackUp = csbu;
                  camera.UpdatedDateTime = DateTime.Now;
                  camera.Server = "http://device-server.example";
                  // A save failure of any kind is reported as COUNTER_ADD_FAILED, with no detail.
                  try {
                      ffCameraService.CreateCamera(camera);
                      return Status.OK;
                  } catch {
                      return Status.COUNTER_ADD_FAILED;
                  }
              } else {
                  // A counter whose serial is already registered is never overwritten.
                  return Status.COUNTER_CONFIGURED_PREVIOUSLY;
              }
          }
 
          /// <summary>
          /// Edits an existing branch inside a transaction and returns its ID and code through the
          /// out parameters. Every failure path sets them to 0 and an empty string.
          /// </summary>
          public Status ConfigureOperatingHourBranch(long id, BranchViewModel branchCamera, out long branchId, out string branchCode) {
              FFBranch updateBranch = ffBranchService.GetBranch(w => w.ID == id);
              if (updateBranch == null) {
                  branchId = 0;
                  branchCode = "";
                  return Status.BRANCH_NOT_FOUND;
              } else {
                  using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, // our options
                                new System.Transactions.TransactionOptions
                                {
                                    IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
                                }
                                )) {
                      try {
                          updateBranch.BranchCode = branchCamera.BranchCode;
                          updateBranch.BranchName = branchCamera.BranchName;
                          updateBranch.Country = branchCamera.Country;
                          updateBranch.CountryAbbr = branchCamera.CountryAbbr;
                          updateBranch.Latitude = branchCamera.Latitude;
                          updateBranch.Longitude = branchCamera.Longitude;
                          updateBranch.FloorSize = branchCamera.FloorSize;
                          updateBranch.StoreType = branchCamera.StoreType;
                          updateBranch.Timezone = branchCamera.Timezone;
                          // A value that already holds "tmz" is taken as the offset unchanged.
                          // Anything else is treated as an Olson zone name and converted.
                          if (branchCamera.Timezone.Contains("tmz"))
                          {
                              updateBranch.Offset = branchCamera.Timezone;
                          }
                          else
                          {
                              var tzInfo = Utility.OlsonTimeZoneToTimeZoneInfo(branchCamera.Timezone);
                              // Quarter-hour minutes are written as decimal fractions: 30 becomes
                              // .5, 15 becomes .25 and 45 becomes .75. Example: UTC+5:30 gives
                              // tmz+5.5, UTC+5:45 gives tmz+5.75, and UTC+1 gives tmz+1.
                              // Only the base offset is used, so daylight saving is not reflected.
                              updateBranch.Offset = Utility.ToTmzOffset(tzInfo);
                          }
                          updateBranch.UpdatedDateTime = DateTime.Now;

                          // UpdatedBy is set to the user found by the current user name.
                          var user = userService.GetUser(MyHelper.UserName);
                          updateBranch.UpdatedBy = user;

                          ffBranchService.UpdateBranch(updateBranch);
                          branchId = updateBranch.ID;
                          branchCode = updateBranch.BranchCode;
                          transaction.Complete();
                      } catch (Exception ex) {
                          // Leaving without Complete rolls back the branch update, and the cause
                          // is not passed to the caller.
                          transaction.Dispose();
                          branchId = 0;
                          branchCode = "";
                          return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
                      }
                      return Status.OK;
                  }
              }
          }
 
          /// <summary>
          /// Creates a branch under the current company. The branch code must not already exist
          /// within that company.
          /// </summary>
          public Status ConfigureOperatingHourBranch(BranchViewModel branchCamera, out long branchId, out string branchCode) {
              long newBranchId = 0;
              using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, // our options
                                     new System.Transactions.TransactionOptions
                                     {
                                         IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
                                     }
                                     )) {
                  try {
                      var _company = companyService.GetCompany(MyHelper.CompanyCode);
                      // Branch codes are unique per company only, so two companies may use the
                      // same code.
                      var existingBranch = ffBranchService.GetBranch(w => w.BranchCode == branchCamera.BranchCode && w.CompanyId == _company.ID);
                      FFBranch addBranch = null;
                      if (existingBranch != null) {
                          branchId = 0;
                          branchCode = "";
                          return Status.BRANCH_EXISTS;
                      } else {
                          addBranch = new FFBranch();
                          addBranch.BranchName = branchCamera.BranchName;
                          addBranch.BranchCode = branchCamera.BranchCode;
                          addBranch.Company = _company;
                          addBranch.Country = branchCamera.Country;
                          addBranch.CountryAbbr = branchCamera.CountryAbbr;
                          addBranch.Latitude = branchCamera.Latitude;
                          addBranch.Longitude = branchCamera.Longitude;
                          addBranch.FloorSize = branchCamera.FloorSize;
                          addBranch.StoreType = branchCamera.StoreType;
                          addBranch.Timezone = branchCamera.Timezone;
                          // Uses the same offset rule as the update overload: a "tmz" value is
                          // used as is, otherwise it is converted from an Olson name.
                          if (branchCamera.Timezone.Contains("tmz"))
                          {
                              addBranch.Offset = branchCamera.Timezone;
                          }
                          else
                          {
                              var tzInfo = Utility.OlsonTimeZoneToTimeZoneInfo(branchCamera.Timezone);
                              addBranch.Offset = Utility.ToTmzOffset(tzInfo);
                          }
                          addBranch.UpdatedBy = userService.GetUser(MyHelper.UserName);
                          addBranch.UpdatedDateTime = DateTime.Now;

                          // The new branch ID comes from the create call and is passed back
                          // through branchId.
                          newBranchId = ffBranchService.CreateNewBranch(addBranch);
                          branchId = newBranchId;
                          branchCode = addBranch.BranchCode;
                          transaction.Complete();
                      }
                  } catch (Exception ex) {
                      transaction.Dispose();
                      branchId = 0;
                      branchCode = "";
                      return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
                  }
                  return Status.OK;
              }
          }
 
 
          /// <summary>
          /// Copies a renamed branch's code and name onto every camera of that branch, because each
          /// camera keeps its own copy. It always returns OK.
          /// </summary>
          public Status UpdateBranches(SiteDetailsVM branchCamera, long branchID) {
              var counter = GetAllCamerasByBranchId(branchID);
              // Each camera is saved on its own, with no transaction, so a failure partway leaves
              // earlier cameras already updated.
              foreach (var item in counter) {
                  item.BranchCode = branchCamera.branch.BranchCode;
                  item.BranchName = branchCamera.branch.BranchName;
                  ffCameraService.UpdateCamera(item);
              }
              return Status.OK;
          }


      }
  }
