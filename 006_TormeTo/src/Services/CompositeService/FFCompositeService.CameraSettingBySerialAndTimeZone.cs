/*
 * Writes settings reported for a camera, found by serial, onto that camera's setting record, and
 * builds per-branch operating-hour lists. The two write methods each run their updates inside a
 * ReadCommitted TransactionScope, so every property assignment and repository update in one call
 * commits together or not at all. The settings method turns "1" flags into booleans, numeric text
 * into int or double, and empty text into "" or a fixed default. The time-zone method derives a
 * stored offset and NTP fields. The operating-hour method adds a seven-day placeholder week for
 * each requested branch that has no rows, then normalises midnight-to-midnight rows.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
		/// <summary>
		/// Saves the counting and tuning settings a camera reports, looked up by serial. The
		/// companyCode and cameraName parameters are not read here. The return value is 0 when
		/// the save commits and -1 when it does not.
		/// </summary>
		public int PostCameraSettingPiBySerial(string serial, string companyCode, string cameraName, FFCameraSettingPiViewModel model)
        {
            // The lookup runs before the scope opens, so this read is not part of the transaction
            // below. An exception thrown here is outside the try and reaches the caller instead of
            // producing -1. If the lookup yields null, the first dereference inside the try throws
            // and the method returns -1.
            FFCamera ffCamera = ffCameraService.GetCamera(w => w.Serial == serial);
            // Required joins the caller's ambient transaction if there is one and otherwise starts
            // a new one. ReadCommitted is set explicitly because a bare TransactionScope defaults
            // to Serializable.
            using (TransactionScope txscope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    // Each boolean flag is true only for the exact string "1". "0", "true", "",
                    // null and any other text all store false.
                    ffCamera.CameraSetting.Enable = (model.Enable == "1") ? true : false;
                    // Convert.ToInt32 on a null string returns 0, so a missing value stores 0.
                    // Text that is not an integer, such as "3.5", throws FormatException, which
                    // lands in the catch and makes the call return -1.
                    ffCamera.CameraSetting.LineIn = Convert.ToInt32(model.LineIn);
                    ffCamera.CameraSetting.LineOut = Convert.ToInt32(model.LineOut);
                    ffCamera.CameraSetting.BottomLine1Y = Convert.ToInt32(model.BottomLine1Y);
                    ffCamera.CameraSetting.TopLine1Y = Convert.ToInt32(model.TopLine1Y);
                    ffCamera.CameraSetting.IgnoreLeft = Convert.ToInt32(model.IgnoreLeft);
                    ffCamera.CameraSetting.IgnoreRight = Convert.ToInt32(model.IgnoreRight);
                    ffCamera.CameraSetting.InvertIn = (model.InvertIn == "1") ? true : false;
                    ffCamera.CameraSetting.Sensitivity = Convert.ToInt32(Convert.ToDouble(model.Sensitivity));
                    ffCamera.CameraSetting.ShoulderWidth = Convert.ToInt32(Convert.ToDouble(model.ShoulderWidth));
                    ffCamera.CameraSetting.Radius = Convert.ToInt32(model.Radius);
                    ffCamera.CameraSetting.MinSize = Convert.ToInt32(Convert.ToDouble(model.MinSize));
                    ffCamera.CameraSetting.Watershed = (model.Watershed == "1") ? true : false;
                    ffCamera.CameraSetting.ConvexHull = (model.ConvexHull == "1") ? true : false;
                    // Null or empty text is stored as "", so these string columns never receive
                    // null from this method.
                    ffCamera.CameraSetting.Morph = String.IsNullOrEmpty(model.Morph) ? "" : model.Morph;
                    ffCamera.CameraSetting.SecondMorph = String.IsNullOrEmpty(model.SecondMorph) ? "" : model.SecondMorph;
                    ffCamera.CameraSetting.Recording = (model.Recording == "1") ? true : false;
                    // The ROI and height values keep their fraction as doubles. A null string
                    // converts to 0.
                    ffCamera.CameraSetting.RoiH = Convert.ToDouble(model.RoiH);
                    ffCamera.CameraSetting.RoiW = Convert.ToDouble(model.RoiW);
                    ffCamera.CameraSetting.RoiX = Convert.ToDouble(model.RoiX);
                    ffCamera.CameraSetting.RoiY = Convert.ToDouble(model.RoiY);
                    ffCamera.CameraSetting.humanMaxHeight = Convert.ToDouble(model.humanMaxHeight);
                    ffCamera.CameraSetting.humanMinHeight = Convert.ToDouble(model.humanMinHeight);
                    ffCamera.CameraSetting.ceilingHeight = Convert.ToDouble(model.ceilingHeight);
                    ffCamera.CameraSetting.noiseFilter = Convert.ToInt32(model.noiseFilter);
                    // floorSpace and StartingZone are copied as they are, without the
                    // null-to-empty substitution the other fields get.
                    ffCamera.CameraSetting.floorSpace = model.floorSpace;
                    ffCamera.CameraSetting.customFloorSpace = (model.CustomFloorSpace == "1") ? true : false;
                    ffCamera.CameraSetting.StartingZone = model.StartingZone;
                    // The timestamp comes from local DateTime.Now, not UTC. UpdateSource records
                    // that this write came from the Counter source.
                    ffCamera.CameraSetting.LastUpdatedTimestamp = Utility.ConvertToTimestamp(DateTime.Now);
                    ffCamera.CameraSetting.UpdateSource = Enums.UpdateSource.Counter.Code;

                    // From here on, every text field is overwritten on each call. A field the
                    // device leaves empty replaces the stored value instead of keeping it.
                    ffCamera.CameraSetting.CustomLine = (model.CustomLine == "1") ? true : false;
                    ffCamera.CameraSetting.InLine = String.IsNullOrEmpty(model.InLine) ? "" : model.InLine;
                    ffCamera.CameraSetting.OutLine = String.IsNullOrEmpty(model.OutLine) ? "" : model.OutLine;
                    ffCamera.CameraSetting.Model = String.IsNullOrEmpty(model.Model) ? "" : model.Model;
                    ffCamera.CameraSetting.Ratio = String.IsNullOrEmpty(model.Ratio) ? "" : model.Ratio;
                    ffCamera.CameraSetting.Mode = String.IsNullOrEmpty(model.Mode) ? "" : model.Mode;
                    ffCamera.CameraSetting.PrevZoomX = String.IsNullOrEmpty(model.PrevZoomX) ? "" : model.PrevZoomX;
                    ffCamera.CameraSetting.PrevZoomY = String.IsNullOrEmpty(model.PrevZoomY) ? "" : model.PrevZoomY;
                    ffCamera.CameraSetting.PrevZoomW = String.IsNullOrEmpty(model.PrevZoomW) ? "" : model.PrevZoomW;
                    ffCamera.CameraSetting.PrevZoomH = String.IsNullOrEmpty(model.PrevZoomH) ? "" : model.PrevZoomH;
                    ffCamera.CameraSetting.maxarea = String.IsNullOrEmpty(model.maxarea) ? "" : model.maxarea;
                    ffCamera.CameraSetting.Rotation = String.IsNullOrEmpty(model.Rotation) ? "" : model.Rotation;
                    ffCamera.CameraSetting.Contrast = String.IsNullOrEmpty(model.Contrast) ? "" : model.Contrast;
                    ffCamera.CameraSetting.Brightness = String.IsNullOrEmpty(model.Brightness) ? "" : model.Brightness;
                    ffCamera.CameraSetting.threshold = String.IsNullOrEmpty(model.threshold) ? "" : model.threshold;
                    ffCamera.CameraSetting.Gaussian = String.IsNullOrEmpty(model.Gaussian) ? "" : model.Gaussian;
                    ffCamera.CameraSetting.Morphy = String.IsNullOrEmpty(model.Morphy) ? "" : model.Morphy;
                    ffCamera.CameraSetting.SGBMSADWindow = String.IsNullOrEmpty(model.SGBMSADWindow) ? "" : model.SGBMSADWindow;
                    ffCamera.CameraSetting.OffShiftY = String.IsNullOrEmpty(model.OffShiftY) ? "" : model.OffShiftY;
                    ffCamera.CameraSetting.OffShiftX = String.IsNullOrEmpty(model.OffShiftX) ? "" : model.OffShiftX;
                    ffCamera.CameraSetting.Resolution = String.IsNullOrEmpty(model.Resolution) ? "" : model.Resolution;
                    ffCamera.CameraSetting.RotateLeft = String.IsNullOrEmpty(model.RotateLeft) ? "" : model.RotateLeft;
                    ffCamera.CameraSetting.RotateRight = String.IsNullOrEmpty(model.RotateRight) ? "" : model.RotateRight;
                    ffCamera.CameraSetting.LeftUp = String.IsNullOrEmpty(model.LeftUp) ? "" : model.LeftUp;
                    ffCamera.CameraSetting.DualScreen = String.IsNullOrEmpty(model.DualScreen) ? "" : model.DualScreen;
                    ffCamera.CameraSetting.FloorCreation = String.IsNullOrEmpty(model.FloorCreation) ? "" : model.FloorCreation;
                    ffCamera.CameraSetting.PersonRecording = String.IsNullOrEmpty(model.PersonRecording) ? "" : model.PersonRecording;
                    ffCamera.CameraSetting.BlobRecording = String.IsNullOrEmpty(model.BlobRecording) ? "" : model.BlobRecording;
                    ffCamera.CameraSetting.LineCreation = String.IsNullOrEmpty(model.LineCreation) ? "" : model.LineCreation;
                    ffCamera.CameraSetting.FloorThes = String.IsNullOrEmpty(model.FloorThes) ? "" : model.FloorThes;
                    ffCamera.CameraSetting.WriteFloor = String.IsNullOrEmpty(model.WriteFloor) ? "" : model.WriteFloor;
                    ffCamera.CameraSetting.Zone = String.IsNullOrEmpty(model.Zone) ? "" : model.Zone;
                    ffCamera.CameraSetting.iszone = String.IsNullOrEmpty(model.iszone) ? "" : model.iszone;
                    ffCamera.CameraSetting.GreenNoise = String.IsNullOrEmpty(model.GreenNoise) ? "" : model.GreenNoise;
                    ffCamera.CameraSetting.DebugMode = String.IsNullOrEmpty(model.DebugMode) ? "" : model.DebugMode;
                    ffCamera.CameraSetting.floorUndefPerc = String.IsNullOrEmpty(model.floorUndefPerc) ? "" : model.floorUndefPerc;
                    ffCamera.CameraSetting.floorUndefStatus = String.IsNullOrEmpty(model.floorUndefStatus) ? "" : model.floorUndefStatus;
                    ffCamera.CameraSetting.floorUndefPercRef = String.IsNullOrEmpty(model.floorUndefPercRef) ? "" : model.floorUndefPercRef;
                    ffCamera.CameraSetting.floorUndefPercThresh = String.IsNullOrEmpty(model.floorUndefPercThresh) ? "" : model.floorUndefPercThresh;
                    ffCamera.CameraSetting.floorUndefPercThreshMaj = String.IsNullOrEmpty(model.floorUndefPercThreshMaj) ? "" : model.floorUndefPercThreshMaj;
                    ffCamera.CameraSetting.floorUndefCountEnable = String.IsNullOrEmpty(model.floorUndefCountEnable) ? "" : model.floorUndefCountEnable;
                    ffCamera.CameraSetting.floorUndefEnable = String.IsNullOrEmpty(model.floorUndefEnable) ? "" : model.floorUndefEnable;
                    ffCamera.CameraSetting.doorAvgEnable = String.IsNullOrEmpty(model.doorAvgEnable) ? "" : model.doorAvgEnable;
                    ffCamera.CameraSetting.doorAvgRef = String.IsNullOrEmpty(model.doorAvgRef) ? "" : model.doorAvgRef;
                    ffCamera.CameraSetting.doorAvgThresh = String.IsNullOrEmpty(model.doorAvgThresh) ? "" : model.doorAvgThresh;
                    ffCamera.CameraSetting.doorZone = String.IsNullOrEmpty(model.doorZone) ? "" : model.doorZone;
                    ffCamera.CameraSetting.drawFlag = String.IsNullOrEmpty(model.drawFlag) ? "" : model.drawFlag;
                    ffCamera.CameraSetting.idealSetting = String.IsNullOrEmpty(model.idealSetting) ? "" : model.idealSetting;
                    ffCamera.CameraSetting.cameraDegree = String.IsNullOrEmpty(model.cameraDegree) ? "" : model.cameraDegree;
                    ffCamera.CameraSetting.leftIntrinsic = String.IsNullOrEmpty(model.leftIntrinsic) ? "" : model.leftIntrinsic;
                    ffCamera.CameraSetting.rightIntrinsic = String.IsNullOrEmpty(model.rightIntrinsic) ? "" : model.rightIntrinsic;
                    ffCamera.CameraSetting.leftDistortion = String.IsNullOrEmpty(model.leftDistortion) ? "" : model.leftDistortion;
                    ffCamera.CameraSetting.rightDistortion = String.IsNullOrEmpty(model.rightDistortion) ? "" : model.rightDistortion;
                    ffCamera.CameraSetting.scaledLeftRrect = String.IsNullOrEmpty(model.scaledLeftRrect) ? "" : model.scaledLeftRrect;
                    ffCamera.CameraSetting.scaledLeftIntrinsicRect = String.IsNullOrEmpty(model.scaledLeftIntrinsicRect) ? "" : model.scaledLeftIntrinsicRect;
                    ffCamera.CameraSetting.scaledRightRrect = String.IsNullOrEmpty(model.scaledRightRrect) ? "" : model.scaledRightRrect;
                    ffCamera.CameraSetting.scaledRightIntrinsicRect = String.IsNullOrEmpty(model.scaledRightIntrinsicRect) ? "" : model.scaledRightIntrinsicRect;
                    ffCamera.CameraSetting.Q = String.IsNullOrEmpty(model.Q) ? "" : model.Q;
                    // From this field on, an empty value is replaced by a fixed non-empty default
                    // rather than "". For example, an omitted Disparity stores "16", preFilterCap
                    // stores "63" and speckleWindowSize stores "100".
                    ffCamera.CameraSetting.xUTurn = String.IsNullOrEmpty(model.xUTurn) ? "0" : model.xUTurn;
                    ffCamera.CameraSetting.autoDetectCeilingHeight = String.IsNullOrEmpty(model.autoDetectCeilingHeight) ? "0" : model.autoDetectCeilingHeight;
                    ffCamera.CameraSetting.dMapAdvance = String.IsNullOrEmpty(model.dMapAdvance) ? "0" : model.dMapAdvance;
                    ffCamera.CameraSetting.Disparity = String.IsNullOrEmpty(model.Disparity) ? "16" : model.Disparity;
                    ffCamera.CameraSetting.minDisparity = String.IsNullOrEmpty(model.minDisparity) ? "0" : model.minDisparity;
                    ffCamera.CameraSetting.uniquenessRatio = String.IsNullOrEmpty(model.uniquenessRatio) ? "1" : model.uniquenessRatio;
                    ffCamera.CameraSetting.preFilterCap = String.IsNullOrEmpty(model.preFilterCap) ? "63" : model.preFilterCap;
                    ffCamera.CameraSetting.speckleWindowSize = String.IsNullOrEmpty(model.speckleWindowSize) ? "100" : model.speckleWindowSize;
                    ffCamera.CameraSetting.speckleRange = String.IsNullOrEmpty(model.speckleRange) ? "32" : model.speckleRange;
                    ffCamera.CameraSetting.disp12MaxDiff = String.IsNullOrEmpty(model.disp12MaxDiff) ? "1" : model.disp12MaxDiff;
                    ffCamera.CameraSetting.textureThreshold = String.IsNullOrEmpty(model.textureThreshold) ? "10" : model.textureThreshold;
                    ffCamera.CameraSetting.preFilterSize = String.IsNullOrEmpty(model.preFilterSize) ? "9" : model.preFilterSize;
                    ffCamera.CameraSetting.PinkPatchSaveFramePeriodMinute = String.IsNullOrEmpty(model.PinkPatchSaveFramePeriodMinute) ? "3" : model.PinkPatchSaveFramePeriodMinute;
                    ffCamera.CameraSetting.pathMaxFrame = String.IsNullOrEmpty(model.pathMaxFrame) ? "5" : model.pathMaxFrame;
                    ffCamera.CameraSetting.startEndMode = String.IsNullOrEmpty(model.startEndMode) ? "0" : model.startEndMode;
                    ffCamera.CameraSetting.PinkPatchDecayRate = String.IsNullOrEmpty(model.PinkPatchDecayRate) ? "0.25" : model.PinkPatchDecayRate;
                    ffCamera.CameraSetting.PinkPatchStep = String.IsNullOrEmpty(model.PinkPatchStep) ? "0" : model.PinkPatchStep;
                    ffCamera.CameraSetting.speed = String.IsNullOrEmpty(model.speed) ? "10" : model.speed;
                    ffCamera.CameraSetting.createdLog = String.IsNullOrEmpty(model.createdLog) ? "0" : model.createdLog;
                    // The default here is the text "no error" rather than a number.
                    ffCamera.CameraSetting.recordingError = String.IsNullOrEmpty(model.recordingError) ? "no error" : model.recordingError;
                    ffCamera.CameraSetting.setnewCeilingheight = String.IsNullOrEmpty(model.setnewCeilingheight) ? "0" : model.setnewCeilingheight;
                    ffCamera.CameraSetting.setnewTimezone = String.IsNullOrEmpty(model.setnewTimezone) ? "0" : model.setnewTimezone;
                    ffCamera.CameraSetting.LegacyTracking = String.IsNullOrEmpty(model.LegacyTracking) ? "1" : model.LegacyTracking;
                    ffCamera.CameraSetting.LegacySpeed = String.IsNullOrEmpty(model.LegacySpeed) ? "1" : model.LegacySpeed;
                    ffCamera.CameraSetting.PinkPatchGrowthRate = String.IsNullOrEmpty(model.PinkPatchGrowthRate) ? "1" : model.PinkPatchGrowthRate;
                    ffCamera.CameraSetting.PinkPatchDrawLive = String.IsNullOrEmpty(model.PinkPatchDrawLive) ? "0" : model.PinkPatchDrawLive;
                    ffCamera.CameraSetting.RecordPlusDepth = String.IsNullOrEmpty(model.RecordPlusDepth) ? "0" : model.RecordPlusDepth;
                    ffCamera.CameraSetting.GreenNoiseThresh = String.IsNullOrEmpty(model.GreenNoiseThresh) ? "0.5" : model.GreenNoiseThresh;
                    ffCamera.CameraSetting.GreenNoiseGrowthRate = String.IsNullOrEmpty(model.GreenNoiseGrowthRate) ? "0.05" : model.GreenNoiseGrowthRate;
                    ffCamera.CameraSetting.GreenNoiseMaintainRate = String.IsNullOrEmpty(model.GreenNoiseMaintainRate) ? "0.995" : model.GreenNoiseMaintainRate;
                    ffCamera.CameraSetting.RecordPlusDepthCurrent = String.IsNullOrEmpty(model.RecordPlusDepthCurrent) ? "0" : model.RecordPlusDepthCurrent;
                    ffCamera.CameraSetting.CameraResetPeriod = String.IsNullOrEmpty(model.CameraResetPeriod) ? "60" : model.CameraResetPeriod;
                    ffCamera.CameraSetting.PinkPatchMode = String.IsNullOrEmpty(model.PinkPatchMode) ? "0" : model.PinkPatchMode;
                    ffCamera.CameraSetting.PinkPatch2dUpperTrigger = String.IsNullOrEmpty(model.PinkPatch2dUpperTrigger) ? "5" : model.PinkPatch2dUpperTrigger;
                    ffCamera.CameraSetting.PinkPatch2dLowerTrigger = String.IsNullOrEmpty(model.PinkPatch2dLowerTrigger) ? "3.5" : model.PinkPatch2dLowerTrigger;
                    ffCamera.CameraSetting.PinkPatch2dGrowthRate = String.IsNullOrEmpty(model.PinkPatch2dGrowthRate) ? "1" : model.PinkPatch2dGrowthRate;
                    ffCamera.CameraSetting.PinkPatch2dDecayRate = String.IsNullOrEmpty(model.PinkPatch2dDecayRate) ? "0.5" : model.PinkPatch2dDecayRate;
                    ffCamera.CameraSetting.cameraDegreeDisplay = String.IsNullOrEmpty(model.cameraDegreeDisplay) ? "90" : model.cameraDegreeDisplay;
                    ffCamera.CameraSetting.TurboMode = String.IsNullOrEmpty(model.TurboMode) ? "0" : model.TurboMode;
                    ffCamera.CameraSetting.queueCounting = String.IsNullOrEmpty(model.queueCounting) ? "0" : model.queueCounting;
                    ffCamera.CameraSetting.frameCounted = String.IsNullOrEmpty(model.frameCounted) ? "30" : model.frameCounted;
                    ffCamera.CameraSetting.drawBeamFlag = String.IsNullOrEmpty(model.drawBeamFlag) ? "0" : model.drawBeamFlag;
                    // The beam-zone defaults are four comma-separated numbers held as strings.
                    // They are not parsed or validated here.
                    ffCamera.CameraSetting.BeamZone1 = String.IsNullOrEmpty(model.BeamZone1) ? "44,22,91,48.5" : model.BeamZone1;
                    ffCamera.CameraSetting.BeamZone2 = String.IsNullOrEmpty(model.BeamZone2) ? "39,80,70.5,20" : model.BeamZone2;
                    ffCamera.CameraSetting.BeamZonePosition = String.IsNullOrEmpty(model.BeamZonePosition) ? "40,70,80,30" : model.BeamZonePosition;
                    ffCamera.CameraSetting.deltaBeamOneThreshold = String.IsNullOrEmpty(model.deltaBeamOneThreshold) ? "10" : model.deltaBeamOneThreshold;
                    ffCamera.CameraSetting.deltaBeamTwoThreshold = String.IsNullOrEmpty(model.deltaBeamTwoThreshold) ? "10" : model.deltaBeamTwoThreshold;
                    ffCamera.CameraSetting.percentageBeamOnePixelThreshold = String.IsNullOrEmpty(model.percentageBeamOnePixelThreshold) ? "0.2" : model.percentageBeamOnePixelThreshold;
                    ffCamera.CameraSetting.percentageBeamTwoPixelThreshold = String.IsNullOrEmpty(model.percentageBeamTwoPixelThreshold) ? "0.2" : model.percentageBeamTwoPixelThreshold;
                    ffCamera.CameraSetting.countListSizeLimit = String.IsNullOrEmpty(model.countListSizeLimit) ? "50" : model.countListSizeLimit;
                    ffCamera.CameraSetting.outListSizeLimit = String.IsNullOrEmpty(model.outListSizeLimit) ? "50" : model.outListSizeLimit;
                    ffCamera.CameraSetting.brightnessBeamFlag = String.IsNullOrEmpty(model.brightnessBeamFlag) ? "0" : model.brightnessBeamFlag;
                    ffCamera.CameraSetting.deltaDequeBeamOne = String.IsNullOrEmpty(model.deltaDequeBeamOne) ? "10" : model.deltaDequeBeamOne;
                    ffCamera.CameraSetting.deltaDequeBeamTwo = String.IsNullOrEmpty(model.deltaDequeBeamTwo) ? "10" : model.deltaDequeBeamTwo;
                    ffCamera.CameraSetting.positionBeamFlag = String.IsNullOrEmpty(model.positionBeamFlag) ? "0" : model.positionBeamFlag;
                    ffCamera.CameraSetting.exclusionLineCounting = String.IsNullOrEmpty(model.exclusionLineCounting) ? "1" : model.exclusionLineCounting;
                    ffCamera.CameraSetting.exclusionLine = String.IsNullOrEmpty(model.exclusionLine) ? "0" : model.exclusionLine;
                    ffCamera.CameraSetting.exclusionCancelMode = String.IsNullOrEmpty(model.exclusionCancelMode) ? "0" : model.exclusionCancelMode;
                    ffCamera.CameraSetting.ShoulderWidth3D = String.IsNullOrEmpty(model.ShoulderWidth3D) ? "0.6" : model.ShoulderWidth3D;
                    ffCamera.CameraSetting.BlobMinSize = String.IsNullOrEmpty(model.BlobMinSize) ? "0.01" : model.BlobMinSize;
                    ffCamera.CameraSetting.SGBMMode = String.IsNullOrEmpty(model.SGBMMode) ? "0" : model.SGBMMode;
                    ffCamera.CameraSetting.frameCount = String.IsNullOrEmpty(model.frameCount) ? "0" : model.frameCount;
                    // WhiteOptions is the only field left untouched when the input is empty, so an
                    // omitted value keeps whatever is already stored.
                    if (!String.IsNullOrEmpty(model.WhiteOptions))
                    {
                        ffCamera.CameraSetting.WhiteOptions = model.WhiteOptions;
                    }
                    // The setting is saved before the camera. Both calls run inside the scope, so
                    // a failure in either one leaves neither committed.
                    ffCameraSettingService.UpdateCameraSetting(ffCamera.CameraSetting);
                    ffCameraService.UpdateCamera(ffCamera);
                    // Complete only marks the scope as ready. The actual commit happens when the
                    // using block disposes the scope, which is outside the try.
                    txscope.Complete();
                }
                catch (Exception ex)
                {
                    // Complete was not called, so disposing the scope rolls back, and the caller
                    // receives -1.
                    txscope.Dispose();
                    // Returning from inside the using block still runs its Dispose. Disposing a
                    // scope twice has no further effect.
                    return -1;
                }
            }

            // This is reached only when no exception escaped the try. An error raised while the
            // scope commits on disposal is not caught, so it propagates to the caller rather than
            // returning -1.
            return 0;
        }

        /// <summary>
        /// Stores the time zone, the derived offset and the NTP settings for the camera found by
        /// serial. Unlike the settings method, it rethrows failures instead of returning a code,
        /// and it updates only the setting record, not the camera.
        /// </summary>
        public void PostTimeZoneSetting(string serial, string timezone, string ntpFlag, string netNtp, string localNtp)
        {
            // As above, the lookup happens outside the transaction scope. A null result makes the
            // first assignment inside the try throw, and that exception is rethrown.
            FFCamera ffCamera = ffCameraService.GetCamera(c => c.Serial == serial);
            using (TransactionScope txscope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    ffCamera.CameraSetting.TimeZone = timezone;
                    // The check is case-sensitive and ordinal. A value containing "tmz" is taken
                    // as an offset already and stored unchanged in both TimeZone and Offset. Any
                    // other value, such as "Asia/Kolkata", goes through
                    // OlsonTimeZoneToTimeZoneInfo. A null timezone is assigned on the previous
                    // line and then throws here, rolling everything back.
                    if (timezone.Contains("tmz"))
                    {
                        ffCamera.CameraSetting.Offset = timezone;
                    }
                    else
                    {
                        var tz = Utility.OlsonTimeZoneToTimeZoneInfo(timezone);

                        // Builds a "tmz" offset string with the fractional hour as digits after a
                        // dot. Example: BaseUtcOffset +5:30 gives "tmz+5.5", +5:45 gives
                        // "tmz+5.75", -3:30 gives "tmz-3.5". A whole-hour offset such as +8 gives
                        // "tmz+8" with no dot.
                        ffCamera.CameraSetting.Offset = Utility.ToTmzOffset(tz);
                    }
                    // ntpFlag is stored exactly as received, with no parsing.
                    ffCamera.CameraSetting.NtpFlag = ntpFlag;
                    // The literal "None" means no server and is stored as "". Any other value,
                    // including null, is stored as given.
                    ffCamera.CameraSetting.NetNtp = netNtp != "None" ? netNtp : "";
                    ffCamera.CameraSetting.LocalNtp = localNtp != "None" ? localNtp : "";
                    // Only the setting record is saved, so the camera row itself is not updated by
                    // this method.
                    ffCameraSettingService.UpdateCameraSetting(ffCamera.CameraSetting);
                    txscope.Complete();
                }
                catch (Exception ex)
                {
                    // Disposing without Complete rolls back the setting change.
                    txscope.Dispose();
                    // The bare throw rethrows the original exception with its stack trace intact,
                    // so the caller sees the real failure.
                    throw;
                }
            }
        }
		
		/// <summary>
		/// Returns operating-hour rows for the given branches. It guarantees each requested branch
		/// has rows and sorts the result by BranchId. The returned objects are fresh copies, not
		/// the instances the service returned.
		/// </summary>
		public List<FFBranchOperatingHourViewModel> companyBranchOperatingHourList(List<long> branchIDList)
        {
            // The service result is the working list. Placeholders are appended to it and midnight
            // fixes are applied to it in place before the final copy.
            List<FFBranchOperatingHourViewModel> entry = this.ffBranchOperatingHourService.GetCompanyBranchOperatingHourList(branchIDList);
            foreach (long id in branchIDList)
            {
                // A branch gets placeholders only when it has no rows at all. A branch with some
                // rows, even fewer than seven, gets nothing added. If an ID appears twice in
                // branchIDList, its second pass finds the rows the first pass added, so no
                // duplicate week is created.
                if (entry.Where<FFBranchOperatingHourViewModel>(w => w.BranchId == id).ToList<FFBranchOperatingHourViewModel>().Count<FFBranchOperatingHourViewModel>() == 0)
                {
                    // Seven placeholder rows are created with Day set to 0 through 6, one per
                    // index.
                    for (int index = 0; index < 7; ++index)
                    {
                        FFBranchOperatingHourViewModel operatingHourViewModel = new FFBranchOperatingHourViewModel();
                        operatingHourViewModel.BranchId = id;
                        // Each placeholder spans 00:00 to 23:59 on the fixed date 2001-01-01, is
                        // not a day off, and has hasSetOptHour false, marking it as not
                        // configured.
                        operatingHourViewModel.StartTime = new DateTime(2001, 1, 1, 0, 0, 0);
                        operatingHourViewModel.EndTime = new DateTime(2001, 1, 1, 23, 59, 0);
                        operatingHourViewModel.isDayOff = false;
                        operatingHourViewModel.hasSetOptHour = false;
                        operatingHourViewModel.Day = index;
                        entry.Add(operatingHourViewModel);
                    }
                }
            }
            for (int index = 0; index < entry.Count; ++index)
            {
                // A zero TimeSpan formats as "00:00:00" regardless of culture. A row whose start
                // and end are both midnight is treated as having no hours set. The placeholders
                // never match here, because their end is 23:59.
                if (entry[index].StartTime.TimeOfDay.ToString() == "00:00:00" && entry[index].EndTime.TimeOfDay.ToString() == "00:00:00")
                {
                    // The end keeps its own date and only its time moves to 23:59. For example,
                    // 2020-03-02 00:00 becomes 2020-03-02 23:59, while the start stays at
                    // midnight. Rows with isDayOff true are adjusted the same way.
                    DateTime endTime = new DateTime(entry[index].EndTime.Year, entry[index].EndTime.Month, entry[index].EndTime.Day, 23, 59, 0);
                    entry[index].EndTime = endTime;
                    entry[index].hasSetOptHour = false;
                }
            }

            // Only seven properties are copied into new view models, so any other property of
            // FFBranchOperatingHourViewModel is left at its default in the result. OrderBy is
            // stable, so rows within a branch keep their list order: the service's order for
            // fetched rows, and Day 0 to 6 for placeholders.
            return entry.Select<FFBranchOperatingHourViewModel, FFBranchOperatingHourViewModel>(s => new FFBranchOperatingHourViewModel(){ BranchId = s.BranchId, Day = s.Day, isDayOff = s.isDayOff, StartTime = s.StartTime, EndTime = s.EndTime, ID = s.ID, hasSetOptHour = s.hasSetOptHour}).OrderBy(o => o.BranchId).ToList();
        }
    }
}
