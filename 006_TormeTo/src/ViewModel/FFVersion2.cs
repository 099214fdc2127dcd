/*
 * Declares plain data carriers made only of public auto-properties, with no constructors or logic.
 * They cover transaction summary rows, interval in/out readings grouped under a CameraData value,
 * a wide analytics row, two parallel shapes of one camera configuration, and a time-zone record.
 * Nothing here validates, derives or links values: each property holds whatever a caller or
 * deserializer assigns, and an unassigned one keeps its type default (null for strings, lists and
 * classes, zero, false, or DateTime.MinValue). FFCameraSettingPiViewModel mirrors most of
 * FFCameraSettingViewModel but holds nearly every value as text, so moving a value between them
 * means converting between string and bool, int or double.
 */
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A flat summary row. BranchCode and BranchId sit side by side with no link enforced, so one
    /// row can hold a code and an id that name different branches.
    /// </summary>
    public class FFEPosTransactionData1
    {
        public long ID { get; set; }
        public string BranchCode { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// Timestamp is a bare long. This class attaches no unit or time zone to it and offers no
        /// DateTime view of it.
        /// </summary>
        public long Timestamp { get; set; }
        public int TransactionCount { get; set; }
        public double SalesAmount { get; set; }
        /// <summary>
        /// AverageAmount is stored, not derived: nothing here divides SalesAmount by
        /// TransactionCount. A row with SalesAmount 300.0 and TransactionCount 4 holds 75.0 only if
        /// the writer set it. With a count of zero, the writer alone decides what to put here.
        /// </summary>
        public double AverageAmount { get; set; }
        public string PatchStatus { get; set; }
        /// <summary>
        /// week and valueIn are ints defaulting to 0, so a row whose week was never assigned cannot
        /// be told apart from one assigned week 0.
        /// </summary>
        public int week { get; set; }
        public int valueIn { get; set; }
    }

    /// <summary>
    /// Pairs one CameraData value with a list of interval readings. data starts null, so code that
    /// appends readings must create the list first, and code that reads it must allow for null as
    /// well as an empty list.
    /// </summary>
    public class FFFiveMinDataViewModel
    {
        public CameraData cameraData { get; set; }
        public List<FFFiveMinDataValueViewModel> data { get; set; }
    }

    public class FFFiveMinDataValueViewModel
    {
        /// <summary>
        /// The list enforces no order or uniqueness on timestamp, so readings may arrive out of
        /// order or repeat a timestamp unless the producer prevents it.
        /// </summary>
        public long timestamp { get; set; }
        /// <summary>
        /// invalue and outvalue are independent counts; no net or total is kept. At int range they
        /// top out at 2,147,483,647 each.
        /// </summary>
        public int invalue { get; set; }
        public int outvalue { get; set; }
        /// <summary>
        /// status is a bare int whose values are not defined in this code. A reading with no
        /// assigned status reads as 0.
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// outsidetraffic exists only on this reading type. CountingMinuteValue has no counterpart,
        /// so mapping one type to the other drops this value.
        /// </summary>
        public int outsidetraffic { get; set; }
    }

    /// <summary>
    /// A wide row that can hold the same moment in several forms: DataDateTime and realDatetime as
    /// DateTime, Datetime, DatetimeParse and fullDatetime as strings, and Time as a long. None is
    /// computed from another, so changing one leaves the rest as they were.
    /// </summary>
    public class AnalyticsDataNew
    {
        public DateTime DataDateTime { get; set; }
        public string Name { get; set; }
        public string Datetime { get; set; }
        public string DatetimeParse { get; set; }
        public DateTime realDatetime { get; set; }
        public string fullDatetime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        /// <summary>
        /// TurnInRate is a stored double, not computed from ValueIn and OutsideTraffic. The writer
        /// must also choose a value when OutsideTraffic is 0.
        /// </summary>
        public double TurnInRate { get; set; }
        public int OutsideTraffic { get; set; }
        /// <summary>
        /// The three visit-duration buckets are separate doubles with no rule that they add up to
        /// anything, and AverageVisitDuration is likewise independent of them.
        /// </summary>
        public double VisitDuration15 { get; set; }
        public double VisitDuration30 { get; set; }
        public double VisitDurationOver { get; set; }
        /// <summary>
        /// ReturningCust and NewCust are independent doubles; nothing keeps them consistent with
        /// ValueIn or with each other.
        /// </summary>
        public double ReturningCust { get; set; }
        public double NewCust { get; set; }
        public double AverageVisitDuration { get; set; }
        public double TotalSales { get; set; }
        /// <summary>
        /// SalesConversion and AverageSalesVolume are stored values, not calculated here from
        /// TotalSales, TransactionCount or ValueIn.
        /// </summary>
        public double SalesConversion { get; set; }
        public double AverageSalesVolume { get; set; }
        public int TransactionCount { get; set; }
        public long Time { get; set; }
        /// <summary>
        /// Day and Count are ints defaulting to 0, so an unset Day reads the same as day 0.
        /// </summary>
        public int Day { get; set; }
        public int Count { get; set; }
        public int HeatMapStay { get; set; }
        /// <summary>
        /// The class imposes no ordering on MinDwellThreshold and MaxDwellThreshold, so a row may
        /// hold a minimum larger than its maximum.
        /// </summary>
        public int MinDwellThreshold { get; set; }
        public int MaxDwellThreshold { get; set; }
    }
    /// <summary>
    /// Same shape as FFFiveMinDataViewModel, but the list holds CountingMinuteValue. Its data list
    /// is likewise null until created.
    /// </summary>
    public class FFCountingMinuteValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<CountingMinuteValue> data { get; set; }
    }

    public class CountingMinuteValue
    {
        /// <summary>
        /// Apart from outsidetraffic, the fields match FFFiveMinDataValueViewModel. LocalTime is
        /// the one addition.
        /// </summary>
        public long timestamp { get; set; }
        public int invalue { get; set; }
        public int outvalue { get; set; }
        public int status { get; set; }
        /// <summary>
        /// LocalTime is set separately from timestamp; no conversion links them. An unassigned
        /// LocalTime is DateTime.MinValue with Kind Unspecified.
        /// </summary>
        public DateTime LocalTime { get; set; }
    }

    /// <summary>
    /// The typed camera configuration. It holds flags as bool, counters and positions as int,
    /// region and height values as double, and a large remainder as free text whose format this
    /// class does not constrain.
    /// </summary>
    public class FFCameraSettingViewModel
    {
        public bool Enable { get; set; }
        public bool InvertIn { get; set; }
        /// <summary>
        /// NtpFlagLineIn, LineIn and NtpFlag are three separate properties. Setting one has no
        /// effect on the others.
        /// </summary>
        public int NtpFlagLineIn { get; set; }
        public int LineOut { get; set; }
        public int IgnoreLeft { get; set; }
        public int IgnoreRight { get; set; }        
        public int TopLine1Y { get; set; }
        public int BottomLine1Y { get; set; }        
        public int Sensitivity { get; set; }
        public int Radius { get; set; }
        public int MinSize { get; set; }
        public int ShoulderWidth { get; set; }        
        public bool Watershed { get; set; }
        public bool ConvexHull { get; set; }
        public string Morph { get; set; }
        public string SecondMorph { get; set; }
        public bool Recording { get; set; }        
        /// <summary>
        /// Here the region values are doubles. The Pi class carries the same names as strings, so
        /// they must be parsed or formatted when copied across.
        /// </summary>
        public double RoiX { get; set; }
        public double RoiY { get; set; }
        public double RoiW { get; set; }
        public double RoiH { get; set; }        
        public bool AutoUpdate { get; set; }        
        /// <summary>
        /// serial, TimeZone, NtpFlag, NetNtp and LocalNtp match FFTimeZoneModel's properties by
        /// name apart from letter case. Nothing here copies between them, so a case-sensitive name
        /// match would not pair them.
        /// </summary>
        public string TimeZone { get; set; }
        public string NtpFlag { get; set; }
        public string NetNtp { get; set; }
        public string LocalNtp { get; set; }        
        public bool HeartBeat { get; set; }        
        public bool LiveView { get; set; }
        public bool SoftEther { get; set; }
        public string WhiteOptions { get; set; }
        public string ResolutionOption { get; set; }
        public string RecordSchedule { get; set; }
        public string OperatingHour { get; set; }
        /// <summary>
        /// FPS is an int with no range check here. An unassigned value reads as 0.
        /// </summary>
        public int FPS { get; set; }        
        public string InLine { get; set; }
        public string OutLine { get; set; }
        /// <summary>
        /// wifithreshold and shopperthreshold are plain ints that exist only on this typed class,
        /// not on the Pi class.
        /// </summary>
        public int wifithreshold { get; set; }
        public int shopperthreshold { get; set; }
        public string serial { get; set; }
        /// <summary>
        /// LastUpdatedTimestamp, a long, and UpdateSource, an int, travel together but are not set
        /// by anything in this class. Both read 0 until assigned.
        /// </summary>
        public long LastUpdatedTimestamp { get; set; }
        public int UpdateSource { get; set; }
        /// <summary>
        /// DataAdjustment is a double. Because it is binary floating point, a value such as 0.1 is
        /// stored only approximately.
        /// </summary>
        public double DataAdjustment { get; set; }
        public bool CustomLine { get; set; }        
        public bool RebootFlag { get; set; }
        public bool EngineeringLog { get; set; }        
        public string Offset { get; set; }
        /// <summary>
        /// LineIn is an int here and a string on the Pi class.
        /// </summary>
        public int LineIn { get; set; }        
        /// <summary>
        /// noiseFilter (int) and the three height values (double) keep the same types on both
        /// camera classes, so they copy across without conversion.
        /// </summary>
        public int noiseFilter { get; set; }
        public double ceilingHeight { get; set; }
        public double humanMinHeight { get; set; }
        public double humanMaxHeight { get; set; }
        public string floorSpace { get; set; }
        /// <summary>
        /// customFloorSpace is a bool here. The Pi class has CustomFloorSpace as a string with a
        /// capital C, so both the case and the type differ.
        /// </summary>
        public bool customFloorSpace { get; set; }
        public string StartingZone { get; set; }        
        public string Model { get; set; }
        public string Ratio { get; set; }
        public string Mode { get; set; }        
        /// <summary>
        /// The PrevZoom values are strings here, even though the Roi values beside them are
        /// doubles.
        /// </summary>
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
        /// <summary>
        /// Q is held as one string, with no structure imposed on it by this class.
        /// </summary>
        public string Q { get; set; }        
        /// <summary>
        /// isoui is an int that appears only on this typed class.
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
        /// <summary>
        /// DepthMapRecording, RecordingType, isSettingAdjusted and SettingAdjustedTime exist only
        /// on this typed class. SettingAdjustedTime stays DateTime.MinValue until set, and nothing
        /// ties it to isSettingAdjusted.
        /// </summary>
        public bool DepthMapRecording { get; set; }
        public int RecordingType { get; set; }        
        public bool isSettingAdjusted { get; set; }
        /// <summary>
        /// Because default(DateTime) is a valid value, a check for an unset time must compare
        /// against DateTime.MinValue rather than null.
        /// </summary>
        public DateTime SettingAdjustedTime { get; set; }         
        public string preFilterSize { get; set; }
        public string cameraError { get; set; }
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
        public string exclusionLineCounting { get; set; }
        public string exclusionLine { get; set; }
        public string exclusionCancelMode { get; set; }
        public string ShoulderWidth3D { get; set; }
        public string BlobMinSize { get; set; }
        public string SGBMMode { get; set; }
        public string frameCount { get; set; }        
        /// <summary>
        /// These six bool flags exist only on the typed class and start false, so a copy from the
        /// Pi class leaves them false.
        /// </summary>
        public bool OccupancyStart { get; set; }
        public bool TelegramStart { get; set; }
        public bool ScadaRemoteStart { get; set; }
        public bool QueueCountingStart { get; set; }
        public bool WashRoomButtonStart { get; set; }
        public bool SmartBinStart { get; set; }

    }

    /// <summary>
    /// The text-shaped counterpart of FFCameraSettingViewModel, with no time-zone, NTP, heartbeat,
    /// threshold or start-flag members. Every textual field accepts any string, including null or
    /// empty, and nothing here parses it. A consumer turning Enable into a bool or LineIn into an
    /// int must handle text that does not parse.
    /// </summary>
    public class FFCameraSettingPiViewModel
    {
        /// <summary>
        /// Enable, InvertIn, Watershed, ConvexHull and Recording are strings here but bools on the
        /// typed class.
        /// </summary>
        public string Enable { get; set; }
        public string InvertIn { get; set; }
        public string LineIn { get; set; }
        public string LineOut { get; set; }
        public string IgnoreLeft { get; set; }
        public string IgnoreRight { get; set; }        
        public string TopLine1Y { get; set; }
        public string BottomLine1Y { get; set; }        
        public string Sensitivity { get; set; }
        public string Radius { get; set; }
        public string MinSize { get; set; }
        public string ShoulderWidth { get; set; }        
        public string Watershed { get; set; }
        public string ConvexHull { get; set; }
        public string Morph { get; set; }
        public string SecondMorph { get; set; }
        public string Recording { get; set; }        
        public string RoiX { get; set; }
        public string RoiY { get; set; }
        public string RoiW { get; set; }
        public string RoiH { get; set; }        
        public string WhiteOptions { get; set; }
        /// <summary>
        /// noiseFilter and the height fields keep their numeric types, unlike the strings around
        /// them.
        /// </summary>
        public int noiseFilter { get; set; }
        public double ceilingHeight { get; set; }
        public double humanMinHeight { get; set; }
        public double humanMaxHeight { get; set; }
        public string floorSpace { get; set; }
        /// <summary>
        /// CustomFloorSpace and CustomLine are strings here. CustomLine is a bool on the typed
        /// class.
        /// </summary>
        public string CustomFloorSpace { get; set; }
        public string StartingZone { get; set; }        
        public string CustomLine { get; set; }
        public string InLine { get; set; }
        public string OutLine { get; set; }        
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
        public string preFilterSize { get; set; }
        public string cameraError { get; set; }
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
        public string exclusionLineCounting { get; set; }
        public string exclusionLine { get; set; }
        public string exclusionCancelMode { get; set; }
        public string ShoulderWidth3D { get; set; }
        public string BlobMinSize { get; set; }
        public string SGBMMode { get; set; }
        /// <summary>
        /// fileName uses the String alias, which is the same type as string. It has no counterpart
        /// on the typed class.
        /// </summary>
        public String fileName { get; set; }
        /// <summary>
        /// frameCount is a string on both camera classes, so it copies across directly.
        /// </summary>
        public string frameCount { get; set; }

    }

    /// <summary>
    /// Carries the time-zone and NTP values on their own, keyed by serial. Every field is a string
    /// and null until set.
    /// </summary>
    public class FFTimeZoneModel
    {
        public string serial { get; set; }
        public string timezone { get; set; }
        public string ntpFlag { get; set; }
        public string netNtp { get; set; }
        public string localNtp { get; set; }
    }
}
