/*
 * Stores one backup of a camera's settings per camera: counting lines, detection and noise
 * parameters, time and NTP options, Wi-Fi thresholds, floor and depth calibration strings, and
 * pink-patch, green-noise and beam options. CameraId is both the key and the foreign key to
 * FFCamera, so each camera has at most one backup row. The constructor gives most properties a
 * default, and most tuning values are kept as strings, which leaves parsing and range checks to
 * whoever reads them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFCameraSettingBackUp
    {
        /// <summary>
        /// These defaults apply to objects created in code. When Entity Framework loads a row, it
        /// runs this constructor first and then overwrites each mapped property with the stored
        /// value.
        /// </summary>
        public FFCameraSettingBackUp()
        {
            // Enable and HeartBeat start true. Other switches, such as InvertIn, Watershed,
            // ConvexHull, Recording, AutoUpdate, LiveView, SoftEther, CustomLine, RebootFlag and
            // EngineeringLog, start false.
            Enable = true;
            InvertIn = false;
            // LineIn 45 and LineOut 55 leave a gap of 10 between the two lines, and InLine and
            // OutLine start empty while CustomLine starts false.
            LineIn = 45;
            LineOut = 55;
            Sensitivity = 10;
            Radius = 40;
            Watershed = false;
            ConvexHull = false;
            // Morph and SecondMorph start as empty strings, not null. Their DisplayFormat
            // attributes stop MVC model binding from turning an empty posted value into null, so
            // an empty form field keeps them empty too.
            Morph = "";
            SecondMorph = "";
            Recording = false;
            AutoUpdate = false;
            TopLine1Y = 0;
            BottomLine1Y = 100;
            ShoulderWidth = 20;
            // RoiX and RoiY are not set here and stay 0, so with RoiW and RoiH at 1.0 the default
            // region runs from 0 to 0 + 1.0 = 1.0 on each axis.
            RoiW = 1.0;
            RoiH = 1.0;
            HeartBeat = true;
            LiveView = false;
            SoftEther = false;
            WhiteOptions = "Standard";
            TimeZone = "UTC"; //默認為UTC
            // NtpFlag is the text "1" rather than a bool, and LocalNtp gets no default, so it
            // stays null until assigned.
            NtpFlag = "1";
            NetNtp = "internationalNTP";
            FPS = 15;
            InLine = "";
            OutLine = "";
            CustomLine = false;
            RebootFlag = false;
            EngineeringLog = false;
            // Offset is a separate text form kept beside TimeZone. Nothing here keeps the two
            // consistent, so changing one means changing the other by hand.
            Offset = "tmz+0";

            //wifi counting
            wifithreshold = -80;
            // Both Wi-Fi thresholds are negative ints, and the shopper default of -65 is 15 higher
            // than the wifi default of -80.
            shopperthreshold = -65;
            noiseFilter = 0;
            ceilingHeight = 3;
            humanMaxHeight = 0;
            humanMinHeight = 0;
            floorSpace = "";
            customFloorSpace = false;

            StartingZone = "";
            // From here on, nearly every tuning value is a string even when it holds a number or a
            // 0/1 flag, so code that uses them must parse each one and cope with empty strings.
            Model = "1";
            Ratio = "1";
            Mode = "1";
            // PrevZoomX starts at "0" but PrevZoomY, PrevZoomW and PrevZoomH start empty, so a
            // reader cannot assume all four zoom values are numeric.
            PrevZoomX = "0";
            PrevZoomY = "";
            PrevZoomW = "";
            PrevZoomH = "";
            maxarea = "19200";
            Rotation = "0";
            Contrast = "0";
            Brightness = "50";
            threshold = "1.0";
            Gaussian = "11";
            Morphy = "15";
            SGBMSADWindow = "7";
            OffShiftY = "0";
            // Decimal defaults such as "18.2" here and "0.995" below use a dot. Parsing them under
            // a culture whose decimal separator is a comma misreads or rejects them, and
            // invariant-culture parsing avoids that.
            OffShiftX = "18.2";
            Resolution = "64";
            RotateLeft = "0";
            RotateRight = "0";
            LeftUp = "1";
            DualScreen = "0";
            FloorCreation = "0";
            PersonRecording = "0";
            BlobRecording = "0";
            LineCreation = "0";
            FloorThes = "10";
            WriteFloor = "0";
            // Zone is a list of x,y points joined by "|", and the default holds five points;
            // exclusionLine below uses the same form with two points.
            Zone = "49,54|43,90|111,101|136,49|113,40";
            iszone = "0";
            GreenNoise = "1";
            DebugMode = "1";
            floorUndefPerc = "0.0";
            floorUndefStatus = "0";
            floorUndefPercRef = "-5000";
            floorUndefPercThresh = "15.0";
            floorUndefPercThreshMaj = "50.0";
            floorUndefCountEnable = "0";
            floorUndefEnable = "0";
            doorAvgEnable = "1";
            doorAvgRef = "0";
            doorAvgThresh = "1.78";
            doorZone = "";
            drawFlag = "0";

            idealSetting = "1";
            cameraDegree = "100";
            // The intrinsic, distortion, scaled rect and Q strings all start empty, so an
            // unconfigured camera carries empty text rather than null in each of them.
            leftIntrinsic = "";
            rightIntrinsic = "";
            leftDistortion = "";
            rightDistortion = "";
            scaledLeftRrect = "";
            scaledLeftIntrinsicRect = "";
            scaledRightRrect = "";
            scaledRightIntrinsicRect = "";
            Q = "";
            // isoui is the one int in this run of string settings, and it starts at 0.
            isoui = 0;
            xUTurn = "0";
            autoDetectCeilingHeight = "0";
            dMapAdvance = "0";
            Disparity = "16";
            minDisparity = "0";
            uniquenessRatio = "1";
            preFilterCap = "63";
            speckleWindowSize = "100";
            speckleRange = "32";
            disp12MaxDiff = "1";
            textureThreshold = "10";
            DepthMapRecording = false;
            RecordingType = 0;
            isSettingAdjusted = false;
            // SettingAdjustedTime starts at a fixed constant paired with isSettingAdjusted false,
            // so the flag, not the time, shows whether an adjustment has been recorded.
            SettingAdjustedTime = new DateTime(1990, 1, 1, 0, 0, 0);
            preFilterSize = "9";
            PinkPatchSaveFramePeriodMinute = "3";
            pathMaxFrame = "5";
            startEndMode = "1";
            PinkPatchDecayRate = "3";
            PinkPatchStep = "0.05";
            speed = "10.0";
            frameCount = "";
            createdLog = "0";
            // recordingError starts with a status text rather than empty, so code that checks for
            // an error cannot treat a non-empty value as a failure by itself.
            recordingError = "encoder size ok";
            SGBMMode = "0";
            setnewCeilingheight = "0";
            setnewTimezone = "0";
            LegacyTracking = "0";
            LegacySpeed = "18";
            PinkPatchGrowthRate = "1";
            PinkPatchDrawLive = "1";
            RecordPlusDepth = "0";
            GreenNoiseThresh = "0.5";
            GreenNoiseGrowthRate = "0.05";
            GreenNoiseMaintainRate = "0.995";
            RecordPlusDepthCurrent = "0";
            CameraResetPeriod = "60";
            PinkPatchMode = "0";
            PinkPatch2dUpperTrigger = "5";
            PinkPatch2dLowerTrigger = "3.5";
            PinkPatch2dGrowthRate = "1.0";
            PinkPatch2dDecayRate = "0.5";
            TurboMode = "1";
            queueCounting = "0";
            frameCounted = "50";
            cameraDegreeDisplay = "90";
            drawBeamFlag = "0";
            // Each beam zone default is four comma-separated numbers, and BeamZonePosition uses
            // the same four-number layout.
            BeamZone1 = "50,50,80,20";
            BeamZone2 = "50,30,80,20";
            BeamZonePosition = "50,30,80,50";
            deltaBeamOneThreshold = "10";
            deltaBeamTwoThreshold = "10";
            percentageBeamOnePixelThreshold = "0.2";
            percentageBeamTwoPixelThreshold = "0.2";
            countListSizeLimit = "50";
            brightnessBeamFlag = "0";
            deltaDequeBeamOne = "10";
            deltaDequeBeamTwo = "10";
            positionBeamFlag = "0";
            exclusionLineCounting = "0";
            exclusionLine = "81,78|123,79";
            exclusionCancelMode = "0";
            ShoulderWidth3D = "0.6";
            BlobMinSize = "0.01";
        }


        [Key]
        public long CameraId { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

        public bool Enable { get; set; }
        public bool InvertIn { get; set; }

        // HEIGHT X LINE ::: HEIGHT OF THE RETAIL STORE
        public int LineIn { get; set; }

        // HEIGHT Y LINE
        public int LineOut { get; set; }

        // Top line in pink mode
        // Head need to reach this line before counter is count
        public int TopLine1Y { get; set; }

        // Bottom line for based on user intention
        public int BottomLine1Y { get; set; }

        // Specify the pink mode for ignoring left and right region in top line
        public int IgnoreLeft { get; set; }
        /// <summary>
        /// IgnoreLeft and IgnoreRight, like MinSize below, get no constructor default and start at
        /// 0.
        /// </summary>
        public int IgnoreRight { get; set; }

        // Not up to sensitivity but % to noise
        public int Sensitivity { get; set; }

        // Shoulder width in pink mode
        // Bigger this value merging of people is more likely, Smaller this value more numbers of shadow of heads get detected as head
        public int ShoulderWidth { get; set; }

        // Size of the persons in green mode, object smaller than this size will be ignored
        public int Radius { get; set; }

        // Ignore objects that are too small
        public int MinSize { get; set; }

        // Watershed in green mode
        // Useful for people too near and overlapping
        public bool Watershed { get; set; }

        // same sa Watershed above in Green mode. Optional need to have both morph and secondmorph
        public bool ConvexHull { get; set; }

        // user can ignore if they wish to apply morph or only watershed in green mode. Optional 
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Morph { get; set; }

        // same as above. Optional can be null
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
        /// LastUpdatedTimestamp is a long and UpdateSource an int. Neither has a constructor
        /// default, so both start at 0 on new objects.
        /// </summary>
        public long LastUpdatedTimestamp { get; set; }

        public int UpdateSource { get; set; }

        public string TimeZone { get; set; }

        public string Offset { get; set; }

        public string NtpFlag { get; set; }


        public string NetNtp { get; set; }

        public string LocalNtp { get; set; }

        public bool HeartBeat { get; set; }

        public bool LiveView { get; set; }

        public bool SoftEther { get; set; }

        /// <summary>
        /// DataAdjustment has no constructor default and starts at 0.0.
        /// </summary>
        public double DataAdjustment { get; set; }

        public string WhiteOptions { get; set; }
        /// <summary>
        /// ResolutionOption gets no default and starts null, unlike WhiteOptions, which the
        /// constructor sets.
        /// </summary>
        public string ResolutionOption { get; set; }




        public int FPS { get; set; }

        // Must be set "CustomLine" to true if you wise to use this function
        // User able to set Angle manually
        public bool CustomLine { get; set; }

        // Angle value for HEIGHT X LINE. this is the angle used to identify insdie angle for counter.
        public string InLine { get; set; }

        // Angle value for HEIGHT Y LINE. this is the angle used to identify insdie angle for counter HEIGHT Y LINE.
        public string OutLine { get; set; }

        // Device will create a debug file
        public bool EngineeringLog { get; set; }

        public int wifithreshold { get; set; }
        public int shopperthreshold { get; set; }
        public int noiseFilter { get; set; } //1 to 5 must be int

        public double ceilingHeight { get; set; }
        public double humanMinHeight { get; set; }
        public double humanMaxHeight { get; set; }
        /// <summary>
        /// floorSpace starts as an empty string with customFloorSpace false, and ceilingHeight
        /// defaults to 3 while both human height limits start at 0.
        /// </summary>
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
        /// isoui is the one int among these string settings.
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
        public string frameCount { get; set; }
        public string createdLog { get; set; }
        public string recordingError { get; set; }
        public string SGBMMode { get; set; }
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

        /// <summary>
        /// cameraDegreeDisplay defaults to "90" while cameraDegree defaults to "100". The two are
        /// stored separately, and nothing here derives one from the other.
        /// </summary>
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
        /// <summary>
        /// outListSizeLimit is the only beam-list setting the constructor leaves out, so unlike
        /// countListSizeLimit it starts null and readers must handle a missing value.
        /// </summary>
        public string outListSizeLimit { get; set; }
        public string brightnessBeamFlag { get; set; }
        public string deltaDequeBeamOne { get; set; }
        public string deltaDequeBeamTwo { get; set; }
        public string positionBeamFlag { get; set; }
        public string exclusionLineCounting { get; set; }
        public string exclusionLine { get; set; }
        public string exclusionCancelMode { get; set; }
        public string ShoulderWidth3D { get; set; }
        public string BlobMinSize { get; set; }

    }
}
