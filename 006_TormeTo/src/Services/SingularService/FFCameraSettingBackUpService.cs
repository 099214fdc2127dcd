/*
 * Stores and reads camera-setting backup records through a repository, and commits each write with
 * the unit of work's Commit. It also fills a camera's backup object from that camera's live
 * settings. saveFFCameraSettingBackup only copies values in memory on the FFCamera it is given and
 * touches neither the repository nor the unit of work. A caller that wants the copy kept has to
 * persist it afterwards, for example by passing model.CameraSettingBackUp to UpdateCameraSetting
 * or CreateCameraSetting, which stage it and commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Each write method saves before it returns, so callers need no separate save call after a
    /// create, update or delete.
    /// </summary>
    public class FFCameraSettingBackUpService : IFFCameraSettingBackUpService
    {
        /// <summary>
        /// Shared by every method in this class: queries, and the adds, updates and deletes that
        /// are staged before a commit, all go through it.
        /// </summary>
        private readonly IFFCameraSettingBackUpRepository ffCameraSettingBackUpRepository;
        /// <summary>
        /// Used only through SaveFFCameraSetting, which calls Commit rather than the BulkCommit
        /// that FFCCPUpdateZIPDetailService uses.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public FFCameraSettingBackUpService(IFFCameraSettingBackUpRepository ffCameraSettingBackUpRepository,
            IUnitOfWork unitOfWork)
        {
            this.ffCameraSettingBackUpRepository = ffCameraSettingBackUpRepository;
            this.unitOfWork = unitOfWork;

        }
        /// <summary>
        /// Returns whatever single record the repository's Get finds for the predicate.
        /// </summary>
        public FFCameraSettingBackUp GetCameraSetting(Expression<Func<FFCameraSettingBackUp, bool>> where)
        {
            var company = ffCameraSettingBackUpRepository.Get(where);
            return company;
        }

        /// <summary>
        /// Stages the new backup with Add and commits in the same call; an exception from the
        /// commit is not caught here and reaches the caller.
        /// </summary>
        public void CreateCameraSetting(FFCameraSettingBackUp model)
        {
            ffCameraSettingBackUpRepository.Add(model);
            SaveFFCameraSetting();
        }
        /// <summary>
        /// Stages the change and commits at once, so a backup filled by saveFFCameraSettingBackup
        /// is saved by passing model.CameraSettingBackUp to this method.
        /// </summary>
        public void UpdateCameraSetting(FFCameraSettingBackUp model)
        {
            ffCameraSettingBackUpRepository.Update(model);
            SaveFFCameraSetting();
        }

        /// <summary>
        /// Takes an id instead of a model. It looks the record up with GetById, passes that object
        /// to Delete, then commits, so each delete costs one read first.
        /// </summary>
        public void DeleteCameraSetting(int id)
        {
            var models = ffCameraSettingBackUpRepository.GetById(id);
            ffCameraSettingBackUpRepository.Delete(models);
            SaveFFCameraSetting();
        }
        public IEnumerable<FFCameraSettingBackUp> GetAllCameraSettings()
        {
            // Orders the records by the related camera's CameraName. OrderBy is deferred, so the
            // sort runs when the caller enumerates the result, not inside this method.
            var models = ffCameraSettingBackUpRepository.GetAll().OrderBy(o=> o.Camera.CameraName);
            return models;
        }

        /// <summary>
        /// Returns the repository's GetMany result for where unchanged, without the CameraName
        /// ordering that GetAllCameraSettings applies.
        /// </summary>
        public IEnumerable<FFCameraSettingBackUp> GetCameraSettings(Expression<Func<FFCameraSettingBackUp, bool>> where)
        {
            var models = ffCameraSettingBackUpRepository.GetMany(where);
            return models;
        }
        /// <summary>
        /// Every write in this class ends with this commit.
        /// </summary>
        public void SaveFFCameraSetting()
        {
            unitOfWork.Commit();
        }


        /// <summary>
        /// Copies the values of model.CameraSetting onto model.CameraSettingBackUp member by member
        /// and returns the same model instance, not a new one. Both model.CameraSetting and
        /// model.CameraSettingBackUp must be non-null, or the first assignment throws a
        /// NullReferenceException. Only the members named below are copied. Any other member keeps
        /// whatever value the backup already had, so a new setting member has to be added to this
        /// list before it is backed up.
        /// </summary>
        public FFCamera saveFFCameraSettingBackup(FFCamera model)
        {

            #region Camera Settings Backup
            model.CameraSettingBackUp.autoDetectCeilingHeight = model.CameraSetting.autoDetectCeilingHeight;
            model.CameraSettingBackUp.AutoUpdate = model.CameraSetting.AutoUpdate;
            model.CameraSettingBackUp.BlobRecording = model.CameraSetting.BlobRecording;
            model.CameraSettingBackUp.BottomLine1Y = model.CameraSetting.BottomLine1Y;
            model.CameraSettingBackUp.Brightness = model.CameraSetting.Brightness;
            // Camera and CameraId are both copied, so the backup refers to the same camera as the
            // setting. No ID member is copied, so the backup keeps its own key. Values are
            // assigned as they are, with nothing cloned, so any reference-typed member ends up
            // shared by the setting and the backup.
            model.CameraSettingBackUp.Camera = model.CameraSetting.Camera;
            model.CameraSettingBackUp.cameraDegree = model.CameraSetting.cameraDegree;
            model.CameraSettingBackUp.CameraId = model.CameraSetting.CameraId;
            model.CameraSettingBackUp.ceilingHeight = model.CameraSetting.ceilingHeight;
            model.CameraSettingBackUp.Contrast = model.CameraSetting.Contrast;
            model.CameraSettingBackUp.ConvexHull = model.CameraSetting.ConvexHull;
            model.CameraSettingBackUp.customFloorSpace = model.CameraSetting.customFloorSpace;
            model.CameraSettingBackUp.CustomLine = model.CameraSetting.CustomLine;
            model.CameraSettingBackUp.DataAdjustment = model.CameraSetting.DataAdjustment;
            model.CameraSettingBackUp.DebugMode = model.CameraSetting.DebugMode;
            model.CameraSettingBackUp.disp12MaxDiff = model.CameraSetting.disp12MaxDiff;
            model.CameraSettingBackUp.Disparity = model.CameraSetting.Disparity;
            model.CameraSettingBackUp.dMapAdvance = model.CameraSetting.dMapAdvance;
            model.CameraSettingBackUp.doorAvgEnable = model.CameraSetting.doorAvgEnable;
            model.CameraSettingBackUp.doorAvgRef = model.CameraSetting.doorAvgRef;
            model.CameraSettingBackUp.doorAvgThresh = model.CameraSetting.doorAvgThresh;
            model.CameraSettingBackUp.doorZone = model.CameraSetting.doorZone;
            model.CameraSettingBackUp.drawFlag = model.CameraSetting.drawFlag;
            model.CameraSettingBackUp.DualScreen = model.CameraSetting.DualScreen;
            model.CameraSettingBackUp.Enable = model.CameraSetting.Enable;
            model.CameraSettingBackUp.EngineeringLog = model.CameraSetting.EngineeringLog;
            model.CameraSettingBackUp.FloorCreation = model.CameraSetting.FloorCreation;
            model.CameraSettingBackUp.floorSpace = model.CameraSetting.floorSpace;
            model.CameraSettingBackUp.FloorThes = model.CameraSetting.FloorThes;
            model.CameraSettingBackUp.floorUndefCountEnable = model.CameraSetting.floorUndefCountEnable;
            model.CameraSettingBackUp.floorUndefEnable = model.CameraSetting.floorUndefEnable;
            model.CameraSettingBackUp.floorUndefPerc = model.CameraSetting.floorUndefPerc;
            model.CameraSettingBackUp.floorUndefPercRef = model.CameraSetting.floorUndefPercRef;
            model.CameraSettingBackUp.floorUndefPercThresh = model.CameraSetting.floorUndefPercThresh;
            model.CameraSettingBackUp.floorUndefPercThreshMaj = model.CameraSetting.floorUndefPercThreshMaj;
            model.CameraSettingBackUp.floorUndefStatus = model.CameraSetting.floorUndefStatus;
            model.CameraSettingBackUp.FPS = model.CameraSetting.FPS;
            model.CameraSettingBackUp.Gaussian = model.CameraSetting.Gaussian;
            model.CameraSettingBackUp.GreenNoise = model.CameraSetting.GreenNoise;
            model.CameraSettingBackUp.HeartBeat = model.CameraSetting.HeartBeat;
            model.CameraSettingBackUp.humanMaxHeight = model.CameraSetting.humanMaxHeight;
            model.CameraSettingBackUp.humanMinHeight = model.CameraSetting.humanMinHeight;
            model.CameraSettingBackUp.idealSetting = model.CameraSetting.idealSetting;
            model.CameraSettingBackUp.IgnoreLeft = model.CameraSetting.IgnoreLeft;
            model.CameraSettingBackUp.IgnoreRight = model.CameraSetting.IgnoreRight;
            model.CameraSettingBackUp.InLine = model.CameraSetting.InLine;
            model.CameraSettingBackUp.InvertIn = model.CameraSetting.InvertIn;
            model.CameraSettingBackUp.isoui = model.CameraSetting.isoui;
            model.CameraSettingBackUp.iszone = model.CameraSetting.iszone;
            // No new time is stamped here: the backup gets the same LastUpdatedTimestamp value as
            // the setting.
            model.CameraSettingBackUp.LastUpdatedTimestamp = model.CameraSetting.LastUpdatedTimestamp;
            model.CameraSettingBackUp.leftDistortion = model.CameraSetting.leftDistortion;
            model.CameraSettingBackUp.leftIntrinsic = model.CameraSetting.leftIntrinsic;
            model.CameraSettingBackUp.LeftUp = model.CameraSetting.LeftUp;
            model.CameraSettingBackUp.LineCreation = model.CameraSetting.LineCreation;
            model.CameraSettingBackUp.LineIn = model.CameraSetting.LineIn;
            model.CameraSettingBackUp.LineOut = model.CameraSetting.LineOut;
            model.CameraSettingBackUp.LiveView = model.CameraSetting.LiveView;
            model.CameraSettingBackUp.LocalNtp = model.CameraSetting.LocalNtp;
            model.CameraSettingBackUp.maxarea = model.CameraSetting.maxarea;
            model.CameraSettingBackUp.minDisparity = model.CameraSetting.minDisparity;
            model.CameraSettingBackUp.MinSize = model.CameraSetting.MinSize;
            model.CameraSettingBackUp.Mode = model.CameraSetting.Mode;
            model.CameraSettingBackUp.Model = model.CameraSetting.Model;
            model.CameraSettingBackUp.Morph = model.CameraSetting.Morph;
            model.CameraSettingBackUp.Morphy = model.CameraSetting.Morphy;
            model.CameraSettingBackUp.NetNtp = model.CameraSetting.NetNtp;
            model.CameraSettingBackUp.noiseFilter = model.CameraSetting.noiseFilter;
            model.CameraSettingBackUp.NtpFlag = model.CameraSetting.NtpFlag;
            model.CameraSettingBackUp.Offset = model.CameraSetting.Offset;
            model.CameraSettingBackUp.OffShiftX = model.CameraSetting.OffShiftX;
            model.CameraSettingBackUp.OffShiftY = model.CameraSetting.OffShiftY;
            model.CameraSettingBackUp.OutLine = model.CameraSetting.OutLine;
            model.CameraSettingBackUp.PersonRecording = model.CameraSetting.PersonRecording;
            model.CameraSettingBackUp.preFilterCap = model.CameraSetting.preFilterCap;
            model.CameraSettingBackUp.PrevZoomH = model.CameraSetting.PrevZoomH;
            model.CameraSettingBackUp.PrevZoomW = model.CameraSetting.PrevZoomW;
            model.CameraSettingBackUp.PrevZoomX = model.CameraSetting.PrevZoomX;
            model.CameraSettingBackUp.PrevZoomY = model.CameraSetting.PrevZoomY;
            model.CameraSettingBackUp.Q = model.CameraSetting.Q;
            model.CameraSettingBackUp.Radius = model.CameraSetting.Radius;
            model.CameraSettingBackUp.Ratio = model.CameraSetting.Ratio;
            model.CameraSettingBackUp.Recording = model.CameraSetting.Recording;
            model.CameraSettingBackUp.RebootFlag = model.CameraSetting.RebootFlag;
            model.CameraSettingBackUp.Resolution = model.CameraSetting.Resolution;
            model.CameraSettingBackUp.ResolutionOption = model.CameraSetting.ResolutionOption;
            model.CameraSettingBackUp.rightDistortion = model.CameraSetting.rightDistortion;
            model.CameraSettingBackUp.rightIntrinsic = model.CameraSetting.rightIntrinsic;
            model.CameraSettingBackUp.RoiH = model.CameraSetting.RoiH;
            model.CameraSettingBackUp.RoiW = model.CameraSetting.RoiW;
            model.CameraSettingBackUp.RoiX = model.CameraSetting.RoiX;
            model.CameraSettingBackUp.RoiY = model.CameraSetting.RoiY;
            model.CameraSettingBackUp.RotateLeft = model.CameraSetting.RotateLeft;
            model.CameraSettingBackUp.RotateRight = model.CameraSetting.RotateRight;
            model.CameraSettingBackUp.Rotation = model.CameraSetting.Rotation;
            model.CameraSettingBackUp.scaledLeftIntrinsicRect = model.CameraSetting.scaledLeftIntrinsicRect;
            model.CameraSettingBackUp.scaledLeftRrect = model.CameraSetting.scaledLeftRrect;
            model.CameraSettingBackUp.scaledRightIntrinsicRect = model.CameraSetting.scaledRightIntrinsicRect;
            model.CameraSettingBackUp.scaledRightRrect = model.CameraSetting.scaledRightRrect;
            model.CameraSettingBackUp.SecondMorph = model.CameraSetting.SecondMorph;
            model.CameraSettingBackUp.Sensitivity = model.CameraSetting.Sensitivity;
            model.CameraSettingBackUp.SGBMSADWindow = model.CameraSetting.SGBMSADWindow;
            model.CameraSettingBackUp.shopperthreshold = model.CameraSetting.shopperthreshold;
            model.CameraSettingBackUp.ShoulderWidth = model.CameraSetting.ShoulderWidth;
            model.CameraSettingBackUp.SoftEther = model.CameraSetting.SoftEther;
            model.CameraSettingBackUp.speckleRange = model.CameraSetting.speckleRange;
            model.CameraSettingBackUp.speckleWindowSize = model.CameraSetting.speckleWindowSize;
            model.CameraSettingBackUp.StartingZone = model.CameraSetting.StartingZone;
            model.CameraSettingBackUp.textureThreshold = model.CameraSetting.textureThreshold;
            model.CameraSettingBackUp.threshold = model.CameraSetting.threshold;
            model.CameraSettingBackUp.TimeZone = model.CameraSetting.TimeZone;
            model.CameraSettingBackUp.TopLine1Y = model.CameraSetting.TopLine1Y;
            model.CameraSettingBackUp.uniquenessRatio = model.CameraSetting.uniquenessRatio;
            model.CameraSettingBackUp.UpdateSource = model.CameraSetting.UpdateSource;
            model.CameraSettingBackUp.Watershed = model.CameraSetting.Watershed;
            model.CameraSettingBackUp.WhiteOptions = model.CameraSetting.WhiteOptions;
            model.CameraSettingBackUp.wifithreshold = model.CameraSetting.wifithreshold;
            model.CameraSettingBackUp.WriteFloor = model.CameraSetting.WriteFloor;
            model.CameraSettingBackUp.xUTurn = model.CameraSetting.xUTurn;
            model.CameraSettingBackUp.Zone = model.CameraSetting.Zone;
            #endregion

            // Returns the object that was passed in, now with its backup filled. Nothing has been
            // saved yet, so the copy exists only in memory until it is persisted.
            return model;
        }
    }
}
