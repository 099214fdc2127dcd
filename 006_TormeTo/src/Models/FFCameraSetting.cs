/*
 * Holds one camera's configuration as a stored entity keyed by CameraId, which is also the foreign
 * key to FFCamera, so each camera has at most one settings row. The constructor and Reset assign
 * the same long list of defaults, so a new object and a reset object agree on every field in that
 * list except RecordPlusDepth. Reset also leaves the key, the navigation and every property
 * outside that list as they were. Most tuning values are kept as strings, so code that uses them
 * as numbers has to parse them, and several hold structured text such as point lists. A few
 * not-mapped members at the end alias or extend the stored fields without adding columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// Numeric-looking strings here use a dot as the decimal separator, as in "18.2" or "0.995", so
    /// parsing them under a culture that expects a comma gives a wrong value or fails.
    /// </summary>
    public class FFCameraSetting
    {
        /// <summary>
        /// Restores defaults in place by assigning each listed property, in the same order as the
        /// constructor. Properties it does not touch keep their current values: CameraId and
        /// Camera, IgnoreLeft, IgnoreRight, MinSize, RoiX, RoiY, LastUpdatedTimestamp,
        /// UpdateSource, LocalNtp, DataAdjustment, ResolutionOption, the six *Start flags and the
        /// not-mapped counter fields. After Reset the object still belongs to the same camera, and
        /// a region with RoiX 0.3, for example, keeps that X while its width and height go back to
        /// 1.
        /// </summary>
        public void Reset()
        {
            // Enable and, further down, HeartBeat are the only booleans set to true; every other
            // bool in this list starts false.
            this.Enable = true;
            this.InvertIn = false;
            // LineIn 45 sits below LineOut 55, a gap of 10; both are ints, unlike most later
            // fields.
            this.LineIn = 45;
            this.LineOut = 55;
            this.Sensitivity = 10;
            this.Radius = 40;
            this.Watershed = false;
            this.ConvexHull = false;
            this.Morph = "";
            this.SecondMorph = "";
            this.Recording = false;
            this.AutoUpdate = false;
            this.TopLine1Y = 0;
            this.BottomLine1Y = 100;
            this.ShoulderWidth = 10;
            // Width and height default to 1 while RoiX and RoiY are not assigned. A new object has
            // them at 0, giving a region at 0,0 sized 1 by 1, and Reset keeps whatever origin was
            // stored.
            this.RoiW = 1;
            this.RoiH = 1;
            this.HeartBeat = true;
            this.LiveView = false;
            this.SoftEther = false;
            this.WhiteOptions = "Standard";
            // TimeZone, Offset, NtpFlag and NetNtp are independent fields with no link in this
            // class, so changing one does not update the others.
            this.TimeZone = "UTC";
            this.NtpFlag = "1";
            this.NetNtp = "internationalNTP";
            this.FPS = 15;
            // InLine and OutLine start empty with CustomLine false; unlike Morph they carry no
            // DisplayFormat attribute, so an empty submitted value binds as null, not "".
            this.InLine = "";
            this.OutLine = "";
            this.CustomLine = false;
            this.RebootFlag = false;
            this.EngineeringLog = false;
            this.Offset = "tmz+0";
            // Both signal thresholds default to negative values, with shopperthreshold at -65
            // higher than wifithreshold at -80.
            this.wifithreshold = -80;
            this.shopperthreshold = -65;
            this.wifiRadius = 100;
            this.noiseFilter = 0;
            // The three height defaults keep humanMinHeight 1.10 below humanMaxHeight 2.00 and
            // both below ceilingHeight 3.00; nothing in this class checks that order when the
            // values are changed later.
            this.ceilingHeight = 3.00;
            this.humanMaxHeight = 2.00;
            this.humanMinHeight = 1.10;
            this.floorSpace = "";
            this.customFloorSpace = false;
            this.StartingZone = "";
            this.Model = "1";
            this.Ratio = "1";
            this.Mode = "1";
            // PrevZoomX defaults to "0" but PrevZoomY, PrevZoomW and PrevZoomH to "", so code
            // reading the four together sees one number and three empty strings.
            this.PrevZoomX = "0";
            this.PrevZoomY = "";
            this.PrevZoomW = "";
            this.PrevZoomH = "";
            // maxarea is held as the string "19200" and has to be parsed before any numeric
            // comparison.
            this.maxarea = "19200";
            this.Rotation = "0";
            this.Contrast = "0";
            this.Brightness = "50";
            this.threshold = "1.0";
            this.Gaussian = "9";
            this.Morphy = "25";
            this.SGBMSADWindow = "9";
            this.OffShiftY = "0";
            this.OffShiftX = "18.2";
            this.Resolution = "64";
            this.RotateLeft = "0";
            this.RotateRight = "0";
            this.LeftUp = "1";
            this.DualScreen = "0";
            this.FloorCreation = "0";
            this.PersonRecording = "0";
            this.BlobRecording = "0";
            this.LineCreation = "0";
            this.FloorThes = "10";
            this.WriteFloor = "0";
            // The default zone is five "x,y" integer pairs joined by "|", so reading it means
            // splitting first on "|" and then on ","; iszone below starts at "0".
            this.Zone = "49,54|43,90|111,101|136,49|113,40";
            this.iszone = "0";
            this.GreenNoise = "0";
            this.DebugMode = "1";
            this.floorUndefPerc = "0.0";
            this.floorUndefStatus = "0";
            // floorUndefPercRef starts at "-5000", far from the "0.0" default of floorUndefPerc,
            // and the minor threshold "15.0" stays below the major one, "50.0".
            this.floorUndefPercRef = "-5000";
            this.floorUndefPercThresh = "15.0";
            this.floorUndefPercThreshMaj = "50.0";
            this.floorUndefCountEnable = "0";
            this.floorUndefEnable = "0";
            this.doorAvgEnable = "1";
            this.doorAvgRef = "0";
            this.doorAvgThresh = "1.78";
            this.doorZone = "";
            this.drawFlag = "0";
            this.idealSetting = "1";
            this.cameraDegree = "100";
            // The strings from leftIntrinsic through Q all start empty, so Reset clears any values
            // stored in them.
            this.leftIntrinsic = "";
            this.rightIntrinsic = "";
            this.leftDistortion = "";
            this.rightDistortion = "";
            this.scaledLeftRrect = "";
            this.scaledLeftIntrinsicRect = "";
            this.scaledRightRrect = "";
            this.scaledRightIntrinsicRect = "";
            this.Q = "";
            this.isoui = 0;
            this.xUTurn = "0";
            this.autoDetectCeilingHeight = "0";
            this.dMapAdvance = "0";
            this.Disparity = "16";
            this.minDisparity = "0";
            this.uniquenessRatio = "1";
            this.preFilterCap = "63";
            this.speckleWindowSize = "100";
            this.speckleRange = "32";
            this.disp12MaxDiff = "1";
            this.textureThreshold = "10";
            this.DepthMapRecording = false;
            this.RecordingType = 0;
            this.isSettingAdjusted = false;
            // This fixed constant has DateTimeKind Unspecified and pairs with isSettingAdjusted
            // false; Reset writes it again, discarding any recorded adjustment time.
            this.SettingAdjustedTime = new DateTime(1990, 1, 1, 0, 0, 0);
            this.preFilterSize = "9";
            this.PinkPatchSaveFramePeriodMinute = "3";
            this.pathMaxFrame = "5";
            this.startEndMode = "1";
            this.PinkPatchDecayRate = "3";
            this.PinkPatchStep = "0.05";
            this.speed = "10.0";
            // frameCount starts as an empty string, while frameCounted further down starts at
            // "50".
            this.frameCount ="";
            this.createdLog = "0";
            // recordingError defaults to a status text rather than an empty string, so a blank
            // value is not the same as the default.
            this.recordingError = "encoder size ok";
            this.SGBMMode = "0";
            this.setnewCeilingheight ="0";
            this.setnewTimezone = "0";
            this.LegacyTracking = "0";
            this.LegacySpeed = "18";
            this.PinkPatchGrowthRate = "1";
            this.PinkPatchDrawLive = "1";
            // Reset sets RecordPlusDepth to "1" while the constructor sets "0"; this is the one
            // field where the two default lists differ, so a reset object and a new object are not
            // identical here.
            this.RecordPlusDepth = "1";
            this.GreenNoiseThresh = "0.5";
            this.GreenNoiseGrowthRate ="0.05";
            this.GreenNoiseMaintainRate = "0.995";
            this.RecordPlusDepthCurrent = "0";
            this.CameraResetPeriod = "60";
            this.PinkPatchMode = "0";
            // The upper trigger 5 sits above the lower trigger 3.5, and the 2d growth rate 1.0 is
            // twice the decay rate 0.5.
            this.PinkPatch2dUpperTrigger = "5";
            this.PinkPatch2dLowerTrigger = "3.5";
            this.PinkPatch2dGrowthRate = "1.0";
            this.PinkPatch2dDecayRate = "0.5";
            this.TurboMode = "1";
            this.queueCounting = "0";
            this.frameCounted = "50";
            this.cameraDegreeDisplay = "90";
            this.drawBeamFlag = "0";
            // Each beam zone is four comma-separated numbers; the two zones share their first,
            // third and fourth values (50, 80, 20) and differ only in the second, 50 against 30.
            this.BeamZone1 = "50,50,80,20";
            this.BeamZone2 = "50,30,80,20";
            this.BeamZonePosition = "50,30,80,50";
            this.deltaBeamOneThreshold = "10";
            this.deltaBeamTwoThreshold = "10";
            this.percentageBeamOnePixelThreshold = "0.2";
            this.percentageBeamTwoPixelThreshold = "0.2";
            this.countListSizeLimit = "50";
            this.outListSizeLimit = "50";
            this.brightnessBeamFlag = "0";
            this.deltaDequeBeamOne = "10";
            this.deltaDequeBeamTwo = "10";
            this.positionBeamFlag = "0";
            this.exclusionLineCounting = "0";
            // The default exclusion line is two "x,y" points joined by "|", the same pair format
            // as Zone.
            this.exclusionLine = "81,78|123,79";
            this.exclusionCancelMode = "0";
            // ShoulderWidth3D "0.6" is a string kept apart from the int ShoulderWidth, which
            // defaults to 10.
            this.ShoulderWidth3D = "0.6";
            this.BlobMinSize = "0.01";
        }

        /// <summary>
        /// Assigns the same defaults as Reset, with RecordPlusDepth the one exception; these run
        /// before any object initializer, so values given in an initializer override them.
        /// </summary>
        public FFCameraSetting()
        {
            this.Enable = true;
            this.InvertIn = false;
            this.LineIn = 45;
            this.LineOut = 55;
            this.Sensitivity = 10;
            this.Radius = 40;
            this.Watershed = false;
            this.ConvexHull = false;
            this.Morph = "";
            this.SecondMorph = "";
            this.Recording = false;
            this.AutoUpdate = false;
            this.TopLine1Y = 0;
            this.BottomLine1Y = 100;
            this.ShoulderWidth = 10;
            this.RoiW = 1;
            this.RoiH = 1;
            this.HeartBeat = true;
            this.LiveView = false;
            this.SoftEther = false;
            this.WhiteOptions = "Standard";
            this.TimeZone = "UTC";
            this.NtpFlag = "1";
            this.NetNtp = "internationalNTP";
            this.FPS = 15;
            this.InLine = "";
            this.OutLine = "";
            this.CustomLine = false;
            this.RebootFlag = false;
            this.EngineeringLog = false;
            this.Offset = "tmz+0";
            this.wifithreshold = -80;
            this.shopperthreshold = -65;
            this.wifiRadius = 100;
            this.noiseFilter = 0;
            this.ceilingHeight = 3.00;
            this.humanMaxHeight = 2.00;
            this.humanMinHeight = 1.10;
            this.floorSpace = "";
            this.customFloorSpace = false;
            this.StartingZone = "";
            this.Model = "1";
            this.Ratio = "1";
            this.Mode = "1";
            this.PrevZoomX = "0";
            this.PrevZoomY = "";
            this.PrevZoomW = "";
            this.PrevZoomH = "";
            this.maxarea = "19200";
            this.Rotation = "0";
            this.Contrast = "0";
            this.Brightness = "50";
            this.threshold = "1.0";
            this.Gaussian = "9";
            this.Morphy = "25";
            this.SGBMSADWindow = "9";
            this.OffShiftY = "0";
            this.OffShiftX = "18.2";
            this.Resolution = "64";
            this.RotateLeft = "0";
            this.RotateRight = "0";
            this.LeftUp = "1";
            this.DualScreen = "0";
            this.FloorCreation = "0";
            this.PersonRecording = "0";
            this.BlobRecording = "0";
            this.LineCreation = "0";
            this.FloorThes = "10";
            this.WriteFloor = "0";
            this.Zone = "49,54|43,90|111,101|136,49|113,40";
            this.iszone = "0";
            this.GreenNoise = "0";
            this.DebugMode = "1";
            this.floorUndefPerc = "0.0";
            this.floorUndefStatus = "0";
            this.floorUndefPercRef = "-5000";
            this.floorUndefPercThresh = "15.0";
            this.floorUndefPercThreshMaj = "50.0";
            this.floorUndefCountEnable = "0";
            this.floorUndefEnable = "0";
            this.doorAvgEnable = "1";
            this.doorAvgRef = "0";
            this.doorAvgThresh = "1.78";
            this.doorZone = "";
            this.drawFlag = "0";
            this.idealSetting = "1";
            this.cameraDegree = "100";
            this.leftIntrinsic = "";
            this.rightIntrinsic = "";
            this.leftDistortion = "";
            this.rightDistortion = "";
            this.scaledLeftRrect = "";
            this.scaledLeftIntrinsicRect = "";
            this.scaledRightRrect = "";
            this.scaledRightIntrinsicRect = "";
            this.Q = "";
            this.isoui = 0;
            this.xUTurn = "0";
            this.autoDetectCeilingHeight = "0";
            this.dMapAdvance = "0";
            this.Disparity = "16";
            this.minDisparity = "0";
            this.uniquenessRatio = "1";
            this.preFilterCap = "63";
            this.speckleWindowSize = "100";
            this.speckleRange = "32";
            this.disp12MaxDiff = "1";
            this.textureThreshold = "10";
            this.DepthMapRecording = false;
            this.RecordingType = 0;
            this.isSettingAdjusted = false;
            this.SettingAdjustedTime = new DateTime(1990, 1, 1, 0, 0, 0);
            this.preFilterSize = "9";
            this.PinkPatchSaveFramePeriodMinute = "3";
            this.pathMaxFrame = "5";
            this.startEndMode = "1";
            this.PinkPatchDecayRate = "3";
            this.PinkPatchStep = "0.05";
            this.speed = "10.0";
            this.frameCount = "";
            this.createdLog = "0";
            this.recordingError = "encoder size ok";
            this.SGBMMode = "0";
            this.setnewCeilingheight = "0";
            this.setnewTimezone = "0";
            this.LegacyTracking = "0";
            this.LegacySpeed = "18";
            this.PinkPatchGrowthRate = "1";
            this.PinkPatchDrawLive = "1";
            this.RecordPlusDepth = "0";
            this.GreenNoiseThresh = "0.5";
            this.GreenNoiseGrowthRate = "0.05";
            this.GreenNoiseMaintainRate = "0.995";
            this.RecordPlusDepthCurrent = "0";
            this.CameraResetPeriod = "60";
            this.PinkPatchMode = "0";
            this.PinkPatch2dUpperTrigger = "5";
            this.PinkPatch2dLowerTrigger = "3.5";
            this.PinkPatch2dGrowthRate = "1.0";
            this.PinkPatch2dDecayRate = "0.5";
            this.TurboMode = "1";
            this.queueCounting = "0";
            this.frameCounted = "50";
            this.cameraDegreeDisplay = "90";
            this.drawBeamFlag = "0";
            this.BeamZone1 = "50,50,80,20";
            this.BeamZone2 = "50,30,80,20";
            this.BeamZonePosition = "50,30,80,50";
            this.deltaBeamOneThreshold = "10";
            this.deltaBeamTwoThreshold = "10";
            this.percentageBeamOnePixelThreshold = "0.2";
            this.percentageBeamTwoPixelThreshold = "0.2";
            this.countListSizeLimit = "50";
            this.outListSizeLimit = "50";
            this.brightnessBeamFlag = "0";
            this.deltaDequeBeamOne = "10";
            this.deltaDequeBeamTwo = "10";
            this.positionBeamFlag = "0";
            this.exclusionLineCounting = "0";
            this.exclusionLine = "81,78|123,79";
            this.exclusionCancelMode = "0";
            this.ShoulderWidth3D = "0.6";
            this.BlobMinSize = "0.01";
        }

        /// <summary>
        /// CameraId is both the primary key and, through the ForeignKey on Camera, the link to
        /// FFCamera, so settings and camera share one key value and each camera has at most one row
        /// here.
        /// </summary>
        [Key]
        public long CameraId { get; set; }

        /// <summary>
        /// Neither the constructor nor Reset assigns this navigation, so it holds only what is
        /// loaded or set by other code.
        /// </summary>
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

        public bool Enable { get; set; }

        public bool InvertIn { get; set; }

        public int LineIn { get; set; }

        public int LineOut { get; set; }

        public int TopLine1Y { get; set; }

        public int BottomLine1Y { get; set; }

        /// <summary>
        /// IgnoreLeft and IgnoreRight get no default: they are 0 on a new object and keep their
        /// value through Reset.
        /// </summary>
        public int IgnoreLeft { get; set; }

        public int IgnoreRight { get; set; }

        public int Sensitivity { get; set; }

        public int ShoulderWidth { get; set; }

        public int Radius { get; set; }

        /// <summary>
        /// MinSize likewise has no default, starts at 0 and is not touched by Reset.
        /// </summary>
        public int MinSize { get; set; }

        public bool Watershed { get; set; }

        public bool ConvexHull { get; set; }

        /// <summary>
        /// ConvertEmptyStringToNull = false keeps an empty submitted value as "" during model
        /// binding, matching the "" default that Morph and SecondMorph get from the constructor and
        /// Reset.
        /// </summary>
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Morph { get; set; }

        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string SecondMorph { get; set; }

        public bool Recording { get; set; }

        public bool RebootFlag { get; set; }

        public double RoiX { get; set; }

        public double RoiY { get; set; }

        public double RoiW { get; set; }

        public double RoiH { get; set; }

        public bool AutoUpdate { get; set; }

        /// <summary>
        /// LastUpdatedTimestamp and UpdateSource are never set here; they start at 0 and Reset
        /// leaves them as they are.
        /// </summary>
        public long LastUpdatedTimestamp { get; set; }

        public int UpdateSource { get; set; }

        public string TimeZone { get; set; }

        public string Offset { get; set; }

        public string NtpFlag { get; set; }

        public string NetNtp { get; set; }

        /// <summary>
        /// LocalNtp is null on a new object, unlike NetNtp, which defaults to "internationalNTP",
        /// and Reset does not touch it.
        /// </summary>
        public string LocalNtp { get; set; }

        public bool HeartBeat { get; set; }

        public bool LiveView { get; set; }

        public bool SoftEther { get; set; }

        /// <summary>
        /// DataAdjustment has no default, starts at 0 and survives Reset.
        /// </summary>
        public double DataAdjustment { get; set; }

        public string WhiteOptions { get; set; }

        /// <summary>
        /// ResolutionOption has no default and stays null until set, separate from the string
        /// Resolution, which defaults to "64".
        /// </summary>
        public string ResolutionOption { get; set; }

        public int FPS { get; set; }

        public bool CustomLine { get; set; }

        public string InLine { get; set; }

        public string OutLine { get; set; }

        public bool EngineeringLog { get; set; }

        public int wifithreshold { get; set; }

        public int shopperthreshold { get; set; }

        public int wifiRadius { get; set; }

        public int noiseFilter { get; set; }

        public double ceilingHeight { get; set; }

        public double humanMinHeight { get; set; }

        public double humanMaxHeight { get; set; }

        public string floorSpace { get; set; }

        public bool customFloorSpace { get; set; }

        public string StartingZone { get; set; }

        public string Model { get; set; }

        public string Ratio { get; set; }

        public string Mode { get; set; }

        public string PrevZoomX { get; set; }

        public string PrevZoomY { get; set; }

        public string PrevZoomW { get; set; }

        public string PrevZoomH { get; set; }

        public string maxarea { get; set; }

        public string Rotation { get; set; }

        public string Contrast { get; set; }

        public string Brightness { get; set; }

        public string threshold { get; set; }

        public string Gaussian { get; set; }

        public string Morphy { get; set; }

        public string SGBMSADWindow { get; set; }

        public string OffShiftY { get; set; }

        public string OffShiftX { get; set; }

        public string Resolution { get; set; }

        public string RotateLeft { get; set; }

        public string RotateRight { get; set; }

        public string LeftUp { get; set; }

        public string DualScreen { get; set; }

        public string FloorCreation { get; set; }

        public string PersonRecording { get; set; }

        public string BlobRecording { get; set; }

        public string LineCreation { get; set; }

        public string FloorThes { get; set; }

        public string WriteFloor { get; set; }

        public string Zone { get; set; }

        public string iszone { get; set; }

        public string GreenNoise { get; set; }

        public string DebugMode { get; set; }

        public string floorUndefPerc { get; set; }

        public string floorUndefStatus { get; set; }

        public string floorUndefPercRef { get; set; }

        public string floorUndefPercThresh { get; set; }

        public string floorUndefPercThreshMaj { get; set; }

        public string floorUndefCountEnable { get; set; }

        public string floorUndefEnable { get; set; }

        public string doorAvgEnable { get; set; }

        public string doorAvgRef { get; set; }

        public string doorAvgThresh { get; set; }

        public string doorZone { get; set; }

        public string drawFlag { get; set; }

        public string idealSetting { get; set; }

        public string cameraDegree { get; set; }

        public string leftIntrinsic { get; set; }

        public string rightIntrinsic { get; set; }

        public string leftDistortion { get; set; }

        public string rightDistortion { get; set; }

        public string scaledLeftRrect { get; set; }

        public string scaledLeftIntrinsicRect { get; set; }

        public string scaledRightRrect { get; set; }

        public string scaledRightIntrinsicRect { get; set; }

        public string Q { get; set; }

        /// <summary>
        /// isoui is an int, unlike the neighbouring string flags, and defaults to 0.
        /// </summary>
        public int isoui { get; set; }

        public string xUTurn { get; set; }

        public string autoDetectCeilingHeight { get; set; }

        public string dMapAdvance { get; set; }

        public string Disparity { get; set; }

        public string minDisparity { get; set; }

        public string uniquenessRatio { get; set; }

        public string preFilterCap { get; set; }

        public string speckleWindowSize { get; set; }

        public string speckleRange { get; set; }

        public string disp12MaxDiff { get; set; }

        public string textureThreshold { get; set; }

        public bool DepthMapRecording { get; set; }

        /// <summary>
        /// RecordingType is an int defaulting to 0, separate from the bool flags Recording and
        /// DepthMapRecording.
        /// </summary>
        public int RecordingType { get; set; }

        public bool isSettingAdjusted { get; set; }

        public DateTime SettingAdjustedTime { get; set; }

        public string preFilterSize { get; set; }

        public string PinkPatchSaveFramePeriodMinute { get; set; }

        public string pathMaxFrame { get; set; }

        public string startEndMode { get; set; }

        public string PinkPatchDecayRate { get; set; }

        public string PinkPatchStep { get; set; }

        public string speed { get; set; }

        public string createdLog { get; set; }
        public string recordingError { get; set; }

        public string setnewCeilingheight { get; set; }
        public string setnewTimezone { get; set; }

        public string LegacyTracking { get; set; }

        public string LegacySpeed { get; set; }

        public string PinkPatchGrowthRate { get; set; }

        public string PinkPatchDrawLive { get; set; }
        public string RecordPlusDepth { get; set; }

        public string GreenNoiseThresh { get; set; }

        public string GreenNoiseGrowthRate { get; set; }

        public string GreenNoiseMaintainRate { get; set; }

        public string RecordPlusDepthCurrent { get; set; }

        public string CameraResetPeriod { get; set; }

        public string PinkPatchMode { get; set; }

        public string PinkPatch2dUpperTrigger { get; set; }

        public string PinkPatch2dLowerTrigger { get; set; }

        public string PinkPatch2dGrowthRate { get; set; }

        public string PinkPatch2dDecayRate { get; set; }

        public string cameraDegreeDisplay { get; set; }

        public string TurboMode { get; set; }
        public string queueCounting { get; set; }

        public string frameCounted { get; set; }

        public string drawBeamFlag { get; set; }

        public string BeamZone1 { get; set; }

        public string BeamZone2 { get; set; }

        public string BeamZonePosition { get; set; }

        public string deltaBeamOneThreshold { get; set; }

        public string deltaBeamTwoThreshold { get; set; }

        public string percentageBeamOnePixelThreshold { get; set; }

        public string percentageBeamTwoPixelThreshold { get; set; }

        public string countListSizeLimit { get; set; }

        public string outListSizeLimit { get; set; }

        public string brightnessBeamFlag { get; set; }

        public string deltaDequeBeamOne { get; set; }

        public string deltaDequeBeamTwo { get; set; }

        public string positionBeamFlag { get; set; }

        //Exclusion line counting
        public string exclusionLineCounting { get; set; }
        public string exclusionLine { get; set; }
        public string exclusionCancelMode { get; set; }

        public string ShoulderWidth3D { get; set; }

        public string BlobMinSize { get; set; }

        public string SGBMMode { get; set; }

        public string frameCount { get; set; }

        /// <summary>
        /// The six *Start flags get no default in the constructor or Reset: they start false and
        /// Reset leaves them unchanged.
        /// </summary>
        public bool OccupancyStart { get; set; }

        public bool TelegramStart { get; set; }

        public bool ScadaRemoteStart { get; set; }

        public bool QueueCountingStart { get; set; }

        public bool SmartBinStart { get; set; }

        public bool WashRoomButtonStart { get; set; }
        /// <summary>
        /// CounterID is not a column; it reads and writes CameraId, so setting it changes this
        /// row's key and the camera it belongs to.
        /// </summary>
        [NotMapped] public long CounterID { get => CameraId; set => CameraId = value; }
        /// <summary>
        /// Not mapped and not defaulted, so both are null until code sets them and are never
        /// stored.
        /// </summary>
        [NotMapped] public string CounterNumberingMode { get; set; }
        [NotMapped] public string CounterNumbering { get; set; }
    }
}
