/*
 * Handles branch, user and camera lookups, and writes video schedules, video conversions and
 * offline SIM settings through the singular services held by the partial FFCompositeService class.
 * Branch lists are filtered by the signed-in user's branch access unless the caller flags an API
 * request, while a demo role or a zero company id gets a fixed list of branch ids instead. Every
 * write runs inside a ReadCommitted TransactionScope, so a failure leaves none of its rows saved.
 * Apart from CreateVideoSchedule, each write first looks for an existing row by schedule time and
 * camera, combined file name or serial, and updates that row if found or creates a new one
 * otherwise.
 */
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns a company's branches sorted by ascending ID. API callers get every branch of the
        /// company, because a null access filter is passed. Other callers get only the branches
        /// allowed by the current user's FFBranchAccess entries.
        /// </summary>
        public List<FFBranch> GetAllBranchesOrderByID(string companyCode, bool isAPI = false)
        {
            if (MyHelper.Role == "demo")
            {

                // The demo role returns this fixed id list without resolving the company, and its
                // order comes from GetBranches, because the OrderBy used on the other paths is not
                // applied here.
                return ffBranchService.GetBranches(new List<long> { 8, 12, 20, 5 });
            }
            else
            {
                // The company is looked up from its code only outside the demo path, and only its
                // ID is passed on to the branch query.
                Company company = companyService.GetCompany(companyCode);
                if (isAPI)
                {
                    return ffBranchService.GetAllBranches(company.ID, null).OrderBy(w => w.ID).ToList();
                }
                else
                {
                    // The user comes from MyHelper.UserName rather than from a parameter, so the
                    // result depends on who is signed in for the current request.
                    User user = userService.GetUser(MyHelper.UserName);
                    // AutoMapper turns the user's branch-access entries into the UserAccessVM that
                    // GetAllBranches uses as its filter.
                    UserAccessVM UserAccess = Mapper.Map<UserAccessVM>(user.FFBranchAccess);

                    return ffBranchService.GetAllBranches(company.ID, UserAccess).OrderBy(w => w.ID).ToList();
                }

            }


        }

        /// <summary>
        /// Works like GetAllBranchesOrderByID but takes a company id and sorts by BranchName
        /// instead of ID.
        /// </summary>
        public List<FFBranch> GetAllBranches(long companyId, bool isAPI)
        {
            // A companyId of 0 returns this fixed id list whatever isAPI is, and the list is not
            // sorted by name.
            if (companyId == 0)
            {
                return ffBranchService.GetBranches(new List<long> { 29, 37, 32, 31 });
            }
            else
            {
                if (isAPI)
                {
                    return ffBranchService.GetAllBranches(companyId, null).OrderBy(w => w.BranchName).ToList();
                }
                else
                {
                    User user = userService.GetUser(MyHelper.UserName);
                    UserAccessVM UserAccess = Mapper.Map<UserAccessVM>(user.FFBranchAccess);
                    return ffBranchService.GetAllBranches(companyId, UserAccess).OrderBy(w => w.BranchName).ToList();
                }

            }

        }

        /// <summary>
        /// Follows each access entry's Branch navigation in entry order, with no Distinct, so two
        /// entries for one branch give that branch twice.
        /// </summary>
        public List<FFBranch> GetUserBranches(string id)
        {
            User user = userService.GetUser(id);
            return user.FFBranchAccess.Select(s => s.Branch).ToList();
        }

        public User GetUser(int id)
        {
            // Widens the int id to long so the long overload of userService.GetUser is the one
            // called.
            return userService.GetUser((long)id);
        }

        public List<User> GetAllUsers()
        {
            return userService.GetAllFFUsers().ToList();
        }

        public List<User> GetAllUsers(string companyCode)
        {
            // Resolves the company code to its ID and returns only that company's users.
            Company company = companyService.GetCompany(companyCode);
            return userService.GetAllFFUsers(company.ID).ToList();
        }

        /// <summary>
        /// Returns the camera only when its branch belongs to the given company, otherwise null.
        /// For example, camera 7 with BranchId 3 is returned for a company code only if branch 3
        /// has that company's ID, and a camera from another company's branch yields null.
        /// </summary>
        public FFCamera GetCamera(long counterId, string companyCode)
        {
            Company company = companyService.GetCompany(companyCode);
            FFCamera counter = ffCameraService.GetCamera(w => w.ID == counterId);
            if (counter == null)
            {
                return null;
            }

            FFBranch branch = ffBranchService.GetBranch(w => w.ID == counter.BranchId && w.CompanyId == company.ID);
            if (branch == null)
            {
                return null;
            }
            return counter;
        }

        public FFCamera GetCameraBySerial(string serialCode)
        {
            // Matches Serial exactly and returns null when no camera has that serial.
            FFCamera counter = ffCameraService.GetCamera(w => w.Serial == serialCode);
            if (counter == null)
            {
                return null;
            }
            return counter;
        }

        public FFCamera GetCamera(System.Linq.Expressions.Expression<Func<FFCamera, bool>> where)
        {
            // Passes the caller's predicate straight to the camera service, so no company or
            // branch check is applied.
            return ffCameraService.GetCamera(where);
        }


        /// <summary>
        /// Creates a Waiting schedule for the camera chosen by branch and camera id, plus an
        /// ApiAction that points at it. Both rows are written in one transaction.
        /// </summary>
        public void CreateVideoSchedule(FFVideoScheduleViewModel model)
        {

            // The camera is read before the transaction opens, so this read is not part of the
            // scope.
            FFCamera camera = ffCameraService.GetCameraById(model.BranchId, model.CameraId);


            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {

                try
                {

                    FFVideoSchedule tempVideoSchedule = new FFVideoSchedule();
                    tempVideoSchedule.Duration = model.Duration;
                    tempVideoSchedule.ScheduleDateTime = model.ScheduleDateTimeInDateTime;
                    tempVideoSchedule.FFCameraId = camera.ID;
                    // Each schedule gets a fresh session key and a server timestamp when it is
                    // created.
                    tempVideoSchedule.SessionKey = Utility.CreateSessionKey();
                    tempVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                    tempVideoSchedule.VerifyBy = model.VerifyBy;
                    tempVideoSchedule.CompanyCode = model.ffVideoSchedule.CompanyCode;
                    tempVideoSchedule.Status = (int)VideoUploadStatusEnum.Waiting;

                    // The ApiAction below reads tempVideoSchedule.ID after this call, so the
                    // create has to run first for the action to point at the saved schedule.
                    ffVideoScheduleService.CreateVideoSchedule(tempVideoSchedule);

                    ApiAction apiAction = new ApiAction();
                    apiAction.FFVideoScheduleId = tempVideoSchedule.ID;
                    apiAction.Timestamp = Utility.GetServerTimestamp();
                    apiActionService.CreateAction(apiAction);

                    // Without Complete, leaving the using block rolls the transaction back. An
                    // exception skips Complete, so nothing is saved, and the catch rethrows it
                    // to the caller.
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    scope.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Records a Pi upload as a Done schedule, keyed by the parsed recording time and the
        /// camera ID. A repeat upload for the same second and camera updates the existing row
        /// rather than adding a new one.
        /// </summary>
        public void CreateVideoSchedulePi(long cameraId, string fileName, string videoDateTime)
        {
            FFCamera tempCamera = ffCameraService.GetCameraById(cameraId);


            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {

                try
                {

                    FFVideoSchedule tempVideoSchedule = new FFVideoSchedule();
                    // Duration is fixed at 30 for these uploads rather than taken from the caller.
                    tempVideoSchedule.Duration = 30;
                    // The text must be day-month-year, then hour, minute and second on a 24-hour
                    // clock, with hyphens in both parts and parsed under the invariant culture.
                    // Any other layout throws FormatException before anything is written.
                    tempVideoSchedule.ScheduleDateTime = DateTime.ParseExact(videoDateTime, "dd-MM-yyyy HH-mm-ss", System.Globalization.CultureInfo.InvariantCulture);
                    tempVideoSchedule.FFCamera = tempCamera;
                    tempVideoSchedule.SessionKey = Utility.CreateSessionKey();
                    tempVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                    tempVideoSchedule.FileName = fileName;
                    tempVideoSchedule.VerifyBy = "";
                    tempVideoSchedule.CompanyCode = tempCamera.CompanyCode;
                    tempVideoSchedule.Status = (int)VideoUploadStatusEnum.Done;

                    FFVideoSchedule tempSchedule = null;

                    // The lookup needs an exact ScheduleDateTime match, so times that differ by
                    // one second count as separate schedules.
                    if (tempCamera != null)
                        tempSchedule = ffVideoScheduleService.GetVideoSchedule(w => w.ScheduleDateTime == tempVideoSchedule.ScheduleDateTime && w.FFCamera.ID == tempCamera.ID);

                    if (tempSchedule == null)
                        ffVideoScheduleService.CreateVideoSchedule(tempVideoSchedule);
                    else
                    {
                        // On update only Timestamp, FileName, CompanyCode and Status are copied
                        // over, and the existing row keeps its Duration, SessionKey and VerifyBy.
                        tempSchedule.Timestamp = tempVideoSchedule.Timestamp;
                        tempSchedule.FileName = tempVideoSchedule.FileName;
                        tempSchedule.CompanyCode = tempVideoSchedule.CompanyCode;
                        tempSchedule.Status = tempVideoSchedule.Status;

                        ffVideoScheduleService.UpdateVideoSchedule(tempSchedule);
                    }

                    scope.Complete();
                }
                catch (Exception ex)
                {
                    scope.Dispose();
                }
            }
        }

        /// <summary>
        /// Same upsert as CreateVideoSchedulePi, but the caller passes the camera itself, isError
        /// picks the status, and the retrieval fields are set as well. A VideoConversion row for
        /// the file is also created or reset, and any failure rolls everything back and is
        /// rethrown.
        /// </summary>
        public void newCreateVideoSchedulePi(FFCamera camera, string fileName, string videoDateTime, bool isError)
        {
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {

                try
                {

                    FFVideoSchedule tempVideoSchedule = new FFVideoSchedule();
                    tempVideoSchedule.Duration = 30;
                    tempVideoSchedule.ScheduleDateTime = DateTime.ParseExact(videoDateTime, "dd-MM-yyyy HH-mm-ss", System.Globalization.CultureInfo.InvariantCulture);
                    tempVideoSchedule.FFCamera = camera;
                    tempVideoSchedule.SessionKey = Utility.CreateSessionKey();
                    tempVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                    // The stored name joins the file name and the raw time text with an
                    // underscore, so a fileName of "rec" becomes "rec_" followed by the time text.
                    // The VideoConversion lookup below builds the same string.
                    tempVideoSchedule.FileName = fileName + "_" + videoDateTime;
                    tempVideoSchedule.VerifyBy = "";
                    tempVideoSchedule.CompanyCode = camera.CompanyCode;
                    // isError true stores ErrorConverting and false stores Done, but the retrieval
                    // status below is set to Uploaded in both cases.
                    tempVideoSchedule.Status = isError ? (int)VideoUploadStatusEnum.ErrorConverting : (int)VideoUploadStatusEnum.Done;
                    tempVideoSchedule.VideoScheduleRetrivalStatus = Convert.ToInt32(Enums.VideoScheduleSettingRetrivalStatus.Uploaded);
                    tempVideoSchedule.VideoScheduleRetrievalDateTime = DateTime.UtcNow;

                    FFVideoSchedule tempSchedule = null;

                    if (camera != null)
                        tempSchedule = ffVideoScheduleService.GetVideoSchedule(w => w.ScheduleDateTime == tempVideoSchedule.ScheduleDateTime && w.FFCameraId == camera.ID);

                    if (tempSchedule == null)
                    {
                        ffVideoScheduleService.CreateVideoSchedule(tempVideoSchedule);
                    }
                    else
                    {
                        // The retrieval status and retrieval time are set both when a row is
                        // created and when an existing one is updated.
                        tempSchedule.Timestamp = tempVideoSchedule.Timestamp;
                        tempSchedule.FileName = tempVideoSchedule.FileName;
                        tempSchedule.CompanyCode = tempVideoSchedule.CompanyCode;
                        tempSchedule.Status = tempVideoSchedule.Status;
                        tempSchedule.VideoScheduleRetrivalStatus = tempVideoSchedule.VideoScheduleRetrivalStatus;
                        tempSchedule.VideoScheduleRetrievalDateTime = tempVideoSchedule.VideoScheduleRetrievalDateTime;

                        ffVideoScheduleService.UpdateVideoSchedule(tempSchedule);
                    }

                    // Finds the conversion row by the same combined name stored on the schedule.
                    // Whether the row is new or reused, it ends with Converted false and a new
                    // UploadedDateTime.
                    VideoConversion videoConversion = videoConversionService.GetVideoConversion(w => w.FileName == fileName + "_" + videoDateTime);
                    if (videoConversion == null)
                    {
                        VideoConversion query = new VideoConversion
                        {
                            Converted = false,
                            FileName = fileName + "_" + videoDateTime,
                            UploadedDateTime = DateTime.Now
                        };

                        videoConversionService.CreateVideoConversion(query);
                    }
                    else
                    {
                        videoConversion.Converted = false;
                        videoConversion.UploadedDateTime = DateTime.Now;
                        videoConversionService.UpdateVideoConversion(videoConversion);
                    }

                    scope.Complete();
                }
                catch (Exception ex)
                {
                    scope.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Upserts an offline SIM schedule keyed by minute and camera ID, always with RecordingType
        /// IONWEBSITE. The Status argument drives Status, SBStatus and the retrieval fields
        /// together.
        /// </summary>
        public void CreateOfflineSimSchedule(FFCamera camera, string fileName, string videoDateTime, bool isSuperbug = false, int Status = (int)VideoUploadStatusEnum.Done)
        {
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                try
                {
                    FFVideoSchedule tempVideoSchedule = new FFVideoSchedule();
                    tempVideoSchedule.Duration = 30;
                    videoDateTime = videoDateTime.Substring(0, videoDateTime.Length - 3); //For now, For SIM Room only.

                    // Dropping the last three characters leaves a day-month-year hour-minute
                    // string, so the seconds are discarded. Two uploads in the same minute on one
                    // camera therefore resolve to the same schedule row. Text shorter than three
                    // characters makes Substring throw, and the catch handles it.
                    tempVideoSchedule.ScheduleDateTime = DateTime.ParseExact(videoDateTime, "dd-MM-yyyy HH-mm", System.Globalization.CultureInfo.InvariantCulture);
                    tempVideoSchedule.FFCamera = camera;
                    tempVideoSchedule.SessionKey = Utility.CreateSessionKey();
                    tempVideoSchedule.Timestamp = Utility.GetServerTimestamp();
                    tempVideoSchedule.FileName = fileName;
                    tempVideoSchedule.VerifyBy = "";
                    tempVideoSchedule.CompanyCode = camera.CompanyCode;
                    tempVideoSchedule.Status = Status;
                    // SBStatus copies Status only when isSuperbug is set. For example,
                    // ErrorConverting with isSuperbug true stores ErrorConverting in both fields,
                    // while isSuperbug false stores 0 in SBStatus.
                    tempVideoSchedule.SBStatus = isSuperbug ? Status : 0;
                    tempVideoSchedule.RecordingType = (int)RecordingTypeEnum.IONWEBSITE;
                    tempVideoSchedule.VideoScheduleRetrivalStatus = Status == (int)VideoUploadStatusEnum.Done ? Convert.ToInt32(Enums.VideoScheduleSettingRetrivalStatus.Uploaded) : 0;
                    // The retrieval fields are filled only when Status is Done. Any other status
                    // stores 0 and Utility.DefaultDateTime() instead.
                    tempVideoSchedule.VideoScheduleRetrievalDateTime = Status == (int)VideoUploadStatusEnum.Done ? DateTime.UtcNow : Utility.DefaultDateTime();

                    FFVideoSchedule tempSchedule = null;

                    if (camera != null)
                        tempSchedule = ffVideoScheduleService.GetVideoSchedule(w => w.ScheduleDateTime == tempVideoSchedule.ScheduleDateTime && w.FFCameraId == camera.ID);

                    if (tempSchedule == null)
                    {
                        //Schedule not exist. Create new.
                        ffVideoScheduleService.CreateVideoSchedule(tempVideoSchedule);
                    }
                    else
                    {
                        // The update overwrites RecordingType and SBStatus too, so a call without
                        // isSuperbug resets an existing row's SBStatus to 0.
                        tempSchedule.RecordingType = (int)RecordingTypeEnum.IONWEBSITE;

                        tempSchedule.Timestamp = tempVideoSchedule.Timestamp;
                        tempSchedule.FileName = tempVideoSchedule.FileName;
                        tempSchedule.CompanyCode = tempVideoSchedule.CompanyCode;
                        tempSchedule.Status = tempVideoSchedule.Status;
                        tempSchedule.SBStatus = tempVideoSchedule.SBStatus;
                        tempSchedule.VideoScheduleRetrivalStatus = Status == (int)VideoUploadStatusEnum.Done ? Convert.ToInt32(Enums.VideoScheduleSettingRetrivalStatus.Uploaded) : 0;
                        tempSchedule.VideoScheduleRetrievalDateTime = Status == (int)VideoUploadStatusEnum.Done ? DateTime.UtcNow : Utility.DefaultDateTime();

                        ffVideoScheduleService.UpdateVideoSchedule(tempSchedule);
                    }

                    scope.Complete();
                }
                catch (Exception ex)
                {
                    // A failure is rolled back and logged with the camera, the date text and the
                    // file name, but it is not rethrown, so the caller returns normally. The date
                    // text is already trimmed if the Substring step ran.
                    scope.Dispose();
                    Utility.WriteExceptionLog(ex, new object[] { camera, videoDateTime, fileName });
                }
            }
        }

        /// <summary>
        /// Upserts the offline SIM setting for a serial in one transaction, and rethrows any
        /// failure after rolling back.
        /// </summary>
        public void CreateOfflineSimSetting(string serial, OfflineSimVerificationResultVM verificationResult = null, bool isSuperbug = false)
        {
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                try
                {
                    OfflineSimSetting osim = offlineSimSettingService.GetOfflineSimSetting(w => w.Serial == serial);

                    if (osim != null)
                    {
                        // An existing setting is marked as not downloaded, has its SBStatus
                        // cleared to 0 and gets a local-time LastUpdateDate.
                        osim.LastUpdateDate = DateTime.Now;
                        osim.IsDownloaded   = false;
                        osim.SBStatus       = 0;

                        // The verification fields change only when a result is supplied. A null or
                        // empty remark or file name is stored as an empty string, and with no
                        // result the earlier values are kept.
                        if (verificationResult != null)
                        {
                            osim.GenerateVerificationReport = verificationResult.GenerateVerificationReport;
                            osim.VerificationRemark   = !string.IsNullOrEmpty(verificationResult.VerificationRemark)   ? verificationResult.VerificationRemark   : "";
                            osim.VerificationResultFileName = !string.IsNullOrEmpty(verificationResult.VerificationResultFileName) ? verificationResult.VerificationResultFileName : "";
                        }

                        offlineSimSettingService.UpdateOfflineSimSetting(osim);
                    }
                    else
                    {
                        // A missing setting is built by the OfflineSimSetting constructor from the
                        // serial and the result, which may be null.
                        offlineSimSettingService.CreateOfflineSimSetting(new OfflineSimSetting(serial, verificationResult));
                    }

                    scope.Complete();
                }
                catch (Exception ex)
                {
                    scope.Dispose();
                    throw;
                }
            }
        }

        public bool IsCounterWarrantyCannotBeUpdated(string counterCompanySeriall = null)
        {
            bool cannotBeUpdated = false;

            return cannotBeUpdated;
        }

    }
}
