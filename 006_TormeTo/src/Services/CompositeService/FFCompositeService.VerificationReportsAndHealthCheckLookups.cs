/*
 * Acts as a facade over singular services for verification reports, health checks and camera
 * settings. Video schedules are read and grouped per camera for report building. A verification
 * study report is saved first, and its new id is then used to link the report's video ids. DVR and
 * counter-camera health checks are looked up by company, name or camera ids. Camera settings are
 * read as a view model or updated from string fields inside a ReadCommitted transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Enums;
using System.Transactions;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        #region Public Methods

        public IEnumerable<Group<long, FFVideoSchedule>> CreateReport(string companyCode)
        {
            List<FFVideoSchedule> tempData = new List<FFVideoSchedule>();
            tempData = ffVideoScheduleService.GetVideoSchedule(companyCode).ToList();
            // Sorting runs before grouping, and GroupBy keeps first-appearance order. Groups
            // therefore follow branch name, and each group's schedules stay in time order.
            // Example: camera 5 in branch "A" with 9:00 and 8:00 entries, and camera 3 in branch
            // "B", give groups 5 (8:00, 9:00) and then 3.
            return tempData.OrderBy(m => m.FFCamera.BranchName).ThenBy(m => m.ScheduleDateTime).GroupBy(m => m.FFCameraId).Select(m => new Group<long, FFVideoSchedule> { Key = m.Key, Values = m });
        }

        public IEnumerable<FFVideoSchedule> CreateReport(long cameraId)
        {
            // ToList runs the query here, so callers get a materialized list rather than a
            // deferred query.
            return ffVideoScheduleService.GetVideoScheduleCreateReport(cameraId).ToList();
        }

        public long SaveReport(string ffcameraid, string numoflog, string aIn, string aOut, string sIn, string sOut, List<string> arrid,
            string createdby, string summarymsg, string companycode, int reportType, int reportDataType, string verifiedBy, long tmpVerifiedTimestamp, string additionalComment = null)
        {
            // A zero timestamp is replaced by the timestamp of 1900-01-01 00:00:00, so the stored
            // value is never zero.
            DateTime time = new DateTime(1900, 1, 1, 0, 0, 0);
            tmpVerifiedTimestamp = tmpVerifiedTimestamp == 0 ? Utility.ConvertToTimestamp(time) : tmpVerifiedTimestamp;

            //retrieve ffcameraid int value
            long tempCam = Convert.ToInt64(ffcameraid);

            List<long> tempListId = new List<long>();
            tempListId.Add(tempCam);

            long id = 0;
            // The order is required because the id returned by the report save is the key the
            // video rows are linked to. A failure in either save returns 0, which callers can read
            // as "not saved".
            try
            {
                //save ffverificationstudyreport
                id = ffVideoStudyReportService.SaveReport(ffcameraid, numoflog, aIn, aOut, sIn, sOut, arrid, createdby, summarymsg, companycode, reportType, reportDataType, verifiedBy, tmpVerifiedTimestamp, additionalComment);

                //save ffverificationstudyreportvideo
                ffVideoStudyReportVideoService.SaveReport(arrid, id);
            }
            catch (Exception)
            {
                return 0;
            }

            var existingList = ffVideoStudyReportService.GetVerificationStudyReports(w => w.FFCameraId == tempCam && w.ID != id).ToList();
            if(tempListId.Count > 0)
            {
                List<FFVerificationStudyReport> tempVerificationReport = new List<FFVerificationStudyReport>();
                foreach (var item in existingList)
                {
                    tempVerificationReport.Add(item);
                }
            }

            // On success this is the id of the newly saved report.
            return id;
        }

        /// <summary>
        /// Save FFVerificationstudyReport by Summary Backend
        /// </summary>
        public long SaveReportSB(FFCamera camera, string numoflog, string aIn, string aOut, string sIn, string sOut, List<string> arrid,
            string createdby, string summarymsg, string companycode, int reportType, int reportDataType, string verifiedBy, Guid key, string additionalComment = null)
        {
            //save ffverificationstudyreport
            long id = ffVideoStudyReportService.SaveReportSB(camera, numoflog, aIn, aOut, sIn, sOut, arrid, createdby, summarymsg, companycode, reportType, reportDataType, verifiedBy, key, additionalComment);

            //save ffverificationstudyreportvideo
            ffVideoStudyReportVideoService.SaveReport(arrid, id);

            // Unlike SaveReport there is no catch here, so any exception from either save reaches
            // the caller; the Guid key is passed in place of a verification timestamp.
            return id;
        }

        public IEnumerable<FFDVRHC> GetLatestDVRHealthCheck()
        {
            return ffDvrHealthChecksService.GetHealthCheck();
        }

        /// <summary>
        /// Same lookup as the parameterless overload, limited to one company code.
        /// </summary>
        public IEnumerable<FFDVRHC> GetLatestDVRHealthCheck(string companyCode)
        {
            return ffDvrHealthChecksService.GetHealthCheck(companyCode);
        }

        public IEnumerable<FFDVRHC> GetDVRHealthCheckByName(string name)
        {
            return ffDvrHealthChecksService.GetByName(name);
        }


        public IEnumerable<FFCounterCameraHC> GetLatestCCHealthCheck()
        {
            return peltaRaHealthChecksService.GetHealthCheck();
        }

        public IEnumerable<FFCounterCameraHC> GetLatestCCHealthCheck(string companyCode)
        {
            return peltaRaHealthChecksService.GetHealthCheck(companyCode);
        }

        public IEnumerable<FFCounterCameraHC> GetLatestCCHealthCheck(List<long> ids)
        {
            // Camera ids are turned into camera names because the health-check lookup matches on
            // names. Ids with no matching camera add nothing, and an empty id list passes an empty
            // name list.
            List<string> tempmodel = ffCameraService.GetCameras(c => ids.Contains(c.ID)).Select(s => s.CameraName).ToList();

            return peltaRaHealthChecksService.GetHealthCheck(tempmodel);
        }

        public IEnumerable<FFCounterCameraHC> GetCCHealthCheckByName(string companyCode,string branchCode,string cameraName)
        {
            // Matches on company, branch and camera name together.
            return peltaRaHealthChecksService.GetByCompanyBranchAndName(companyCode,branchCode,cameraName);
        }

        public FFCamera GetCameraById(int cameraId)
        {
            // The int parameter widens to long for the comparison with ID.
            return ffCameraService.GetCamera(w => w.ID == cameraId);
        }

        /// <summary>
        /// Get Camera Setting for Pi
        /// </summary>
        public FFCameraSettingViewModel GetCameraSettingPi(string companyCode, string cameraName)
        {
            FFCamera camera = ffCameraService.GetCamera(w => w.CompanyCode == companyCode && w.CameraName == cameraName);
            // Like the branch-aware overload below, a camera that is not found yields an empty
            // settings model.
            if (camera == null)
                return new FFCameraSettingViewModel();
            // This uses AutoMapper's static Mapper, so a map to FFCameraSettingViewModel must
            // already be configured before this call.
            FFCameraSettingViewModel model = AutoMapper.Mapper.Map<FFCameraSettingViewModel>(camera.CameraSetting);
            return model;
        }

        public FFCameraSettingViewModel GetCameraSettingPi(string companyCode, string branchCode, string cameraName)
        {
            // Adding the branch code narrows the match when one company has cameras with the same
            // name in several branches.
            FFCamera camera = ffCameraService.GetCamera(w => w.CompanyCode == companyCode && w.BranchCode == branchCode && w.CameraName == cameraName);
            if (camera != null)
                return AutoMapper.Mapper.Map<FFCameraSettingViewModel>(camera.CameraSetting);
            return new FFCameraSettingViewModel();
        }

        public int PostCameraSettingPi(string companyCode, string cameraName, FFCameraSettingPiViewModel model)
        {
            FFCamera camera = ffCameraService.GetCamera(w => w.CompanyCode == companyCode && w.CameraName == cameraName);
            // The camera is looked up before the transaction scope, so that read is not enlisted
            // in it; a missing camera makes camera.CameraSetting throw inside the try below.
            using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    // Only the exact string "1" sets a flag to true; "true", "0", null and every
                    // other value give false.
                    camera.CameraSetting.Enable = model.Enable == "1" ? true : false;
                    // A null string converts to 0. A non-numeric value such as "12.5" makes
                    // Convert.ToInt32 throw FormatException, which the catch turns into -1.
                    camera.CameraSetting.LineIn = Convert.ToInt32(model.LineIn);
                    camera.CameraSetting.LineOut = Convert.ToInt32(model.LineOut);
                    camera.CameraSetting.BottomLine1Y = Convert.ToInt32(model.BottomLine1Y);
                    camera.CameraSetting.TopLine1Y = Convert.ToInt32(model.TopLine1Y);
                    camera.CameraSetting.IgnoreLeft = Convert.ToInt32(model.IgnoreLeft);
                    camera.CameraSetting.IgnoreRight = Convert.ToInt32(model.IgnoreRight);
                    camera.CameraSetting.InvertIn = model.InvertIn == "1" ? true : false;
                    camera.CameraSetting.Sensitivity = Convert.ToInt32(model.Sensitivity);
                    camera.CameraSetting.ShoulderWidth = Convert.ToInt32(model.ShoulderWidth);
                    camera.CameraSetting.Radius = Convert.ToInt32(model.Radius);
                    camera.CameraSetting.MinSize = Convert.ToInt32(model.MinSize);
                    camera.CameraSetting.Watershed = model.Watershed == "1" ? true : false;
                    camera.CameraSetting.ConvexHull = model.ConvexHull == "1" ? true : false;
                    // A null or empty Morph is stored as an empty string, never as null;
                    // SecondMorph follows the same rule.
                    camera.CameraSetting.Morph = string.IsNullOrEmpty(model.Morph) ? "" : model.Morph;
                    camera.CameraSetting.SecondMorph = string.IsNullOrEmpty(model.SecondMorph) ? "" : model.SecondMorph;
                    camera.CameraSetting.Recording = model.Recording == "1" ? true : false;
                    camera.CameraSetting.RoiH = Convert.ToDouble(model.RoiH);
                    camera.CameraSetting.RoiW = Convert.ToDouble(model.RoiW);
                    camera.CameraSetting.RoiX = Convert.ToDouble(model.RoiX);
                    camera.CameraSetting.RoiY = Convert.ToDouble(model.RoiY);
                    // The timestamp is taken from local time, and UpdateSource records that this
                    // change came from the counter side.
                    camera.CameraSetting.LastUpdatedTimestamp = Utility.ConvertToTimestamp(DateTime.Now);
                    camera.CameraSetting.UpdateSource = UpdateSource.Counter.Code;
                    // WhiteOptions is written only when a value is supplied, so an empty field
                    // keeps the stored value.
                    if (!string.IsNullOrEmpty(model.WhiteOptions)) camera.CameraSetting.WhiteOptions = model.WhiteOptions;
                    ffCameraSettingService.UpdateCameraSetting(camera.CameraSetting);
                    // Complete marks the scope to commit, and the commit happens when the using
                    // block disposes the scope.
                    tx.Complete();
                }
                catch (Exception)
                {
                    // The scope ends without Complete, so any work enlisted in the transaction is
                    // rolled back before -1 is returned.
                    tx.Dispose();
                    return -1;
                }
            }
            // Returns 0 when the update committed and -1 when it was rolled back.
            return 0;
        }
        #endregion
    }
}
