/*
 * Numeric codes and named options shared across the application: metric and page identifiers, data
 * levels and intervals, statuses, directory keys and report messages. Many members carry explicit
 * numbers, and several enums reuse the same names at different numbers. Conversion between enums
 * that look alike therefore has to go by name, not by cast. A stored value keeps its meaning only
 * while these numbers stay unchanged. Description attributes attach display text to some members,
 * and that text can be read back through System.ComponentModel.DescriptionAttribute.
 */
namespace TormeTo.Enums
{
    /// <summary>
    /// Every code follows one pattern. The last digit is 1 for hourly, 2 for daily and 3 for
    /// weekly. The two digits before it number the families in turn, 01 for ValueIn up to 12 for
    /// TC. The leading digit splits the families into three bands of four. For example, RetWeekly
    /// is 2073: band 2, family 07, weekly. Families VD to AVD have no hourly code.
    /// </summary>
    public enum AnalyticMetrics
    {
        ValueInHourly = 1011,
        ValueInDaily = 1012,
        ValueInWeekly = 1013,

        ValueOutHourly = 1021,
        ValueOutDaily = 1022,
        ValueOutWeekly = 1023,

        TIRHourly = 1031,
        TIRDaily = 1032,
        TIRWeekly = 1033,

        OTHourly = 1041,
        OTDaily = 1042,
        OTWeekly = 1043,

        VDDaily = 2052,
        VDWeekly = 2053,

        RCDaily = 2062,
        RCWeekly = 2063,

        RetDaily = 2072,
        RetWeekly = 2073,

        AVDDaily = 2082,
        AVDWeekly = 2083,

        TSHourly = 3091,
        TSDaily = 3092,
        TSWeekly = 3093,
        ASHourly = 3101,
        ASDaily = 3102,
        ASWeekly = 3103,
        SCHourly = 3111,
        SCDaily = 3112,
        SCWeekly = 3113,
        TCHourly = 3121,
        TCDaily = 3122,
        TCWeekly = 3123
    }

    /// <summary>
    /// Values are implicit, from Counter 0 to Area 4. AnalyticsDataLevelMall puts the same names at
    /// other numbers: Counter is 0 here but 4 there, and Site is 1 here but 0 there, so a cast
    /// between the two changes meaning.
    /// </summary>
    public enum AnalyticsDataLevel
    {
        Counter,
        Site,
        Region,
        All,
        Area
    }

    /// <summary>
    /// Only All shares its number, 3, with AnalyticsDataLevel. Adding a member anywhere but the end
    /// shifts the implicit values of every member after it.
    /// </summary>
    public enum AnalyticsDataLevelMall
    {
        Site,
        Corridor,
        Zone,
        All,
        Counter,
        Area
    }

    /// <summary>
    /// All is 0, which is also the default value of the type; FTP is 1 and Email 2.
    /// </summary>
    public enum AutoExportMethod
    {
        All,
        FTP,
        Email
    }

    /// <summary>
    /// Explicit codes run from 1 to 7, so a default-valued field reads 0, which names no member.
    /// </summary>
    public enum CameraRawMetricType
    {
        In = 1,
        Out = 2,
        HeatDwell = 3,
        QueueServe = 4,
        QueueWait = 5,
        Pickup = 6,
        CarPlateWaitTime = 7
    }

    /// <summary>
    /// A two-way split with implicit values Door 0 and Zone 1, separate from the eight explicit
    /// codes of CameraUsageTypeEnum.
    /// </summary>
    public enum CameraUsageType
    {
        Door,
        Zone
    }

    /// <summary>
    /// Codes start at 1, so default(CameraUsageTypeEnum) is 0, matches no member, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum CameraUsageTypeEnum
    {
        MainEntrance = 1,
        Entrance = 2,
        Queue = 3,
        QueuePickup = 4,
        Heatmap = 5,
        AreaCounting = 6,
        Seat = 7,
        QueueHead = 8
    }

    /// <summary>
    /// Same names and numbers, 0 to 3, as JetsonCommissionStatus, where the values are written out,
    /// so a cast from one to the other keeps the meaning.
    /// </summary>
    public enum CommissionStatus
    {
        New,
        Reserved,
        Confirmed,
        Updated
    }

    public enum CompanyCreationRequestUpdate
    {
        IsDetailsConfirmed = 1,
        IsCreated = 2,
        TestUpdateUserDisplayName = 3
    }

    public enum CounterAllocationSource
    {
        AllocationFromServer = 1,
        AllocationFromCounter = 2
    }

    /// <summary>
    /// None is 0 and is the default. The other four pair a camera or branch level with an hourly or
    /// daily step: 1 and 2 for camera, 3 and 4 for branch.
    /// </summary>
    public enum CountingDataLevel
    {
        None = 0,
        CameraHourly = 1,
        CameraDaily = 2,
        BranchHourly = 3,
        BranchDaily = 4
    }

    /// <summary>
    /// Camera 1, Branch 2 and Area 3 match DataRetrievalLevel, which continues with Company 4
    /// through ProductCategory 7, so a granularity value casts to the level of the same name.
    /// </summary>
    public enum DataRetrievalGranularity
    {
        Camera = 1,
        Branch = 2,
        Area = 3
    }

    /// <summary>
    /// Hourly 1, Daily 2, Weekly 3 and Monthly 4 are each one above ExportPeriod's values for the
    /// same names, 0 to 3. Live 5 has no ExportPeriod counterpart.
    /// </summary>
    public enum DataRetrievalInterval
    {
        Hourly = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
        Live = 5,
    }

    public enum DataRetrievalLevel
    {
        Camera = 1,
        Branch = 2,
        Area = 3,
        Company = 4,
        MagicMirrorDevice = 5,
        Product = 6,
        ProductCategory = 7
    }

    public enum DataRetrievalMetric
    {
        CountingAndWifi = 1,
        QueueServe = 2,
        DriveThrough = 3,
        HeatMap = 4,
        SpaceCounting = 5
    }

    /// <summary>
    /// Pulsar is 0, so it is what an unset field of this type holds.
    /// </summary>
    public enum DataRetrievalSource
    {
        Pulsar = 0,
        Mongo = 1
    }

    /// <summary>
    /// Members come in pairs: the even value is the negative outcome and the next odd value its
    /// positive one. Invalid 0 pairs with Valid 1, Unauthorized 2 with Authorized 3, and
    /// FailedToAction 4 with SucceedToAction 5.
    /// </summary>
    public enum DataSourceHandling
    {
        Invalid = 0,
        Valid = 1,
        Unauthorized = 2,
        Authorized = 3,
        FailedToAction = 4,
        SucceedToAction = 5
    }

    /// <summary>
    /// The numbers match System.DayOfWeek, Sunday 0 through Saturday 6, so a cast either way keeps
    /// the day; (DayOfWeek)DaysOfWeek.Fri is Friday, value 5. Sun is declared last, yet
    /// Enum.GetValues lists it first because it sorts by value.
    /// </summary>
    public enum DaysOfWeek
    {
        Mon = 1,
        Tue = 2,
        Wed = 3,
        Thu = 4,
        Fri = 5,
        Sat = 6,
        Sun = 0
    }

    /// <summary>
    /// Values are implicit, from Unsend 0 to Failed 4. Unsend is the default and carries the
    /// display text In Queue. Display text comes from the Description attributes, not the member
    /// names.
    /// </summary>
    public enum EmailSentStatusType
    {
        [System.ComponentModel.Description("In Queue")]
        Unsend,

        [System.ComponentModel.Description("Sending")]
        Sending,

        [System.ComponentModel.Description("Sent Successfully")]
        Sent,

        [System.ComponentModel.Description("Retrying")]
        Retrying,

        [System.ComponentModel.Description("Sent Failed")]
        Failed
    }

    public enum EslActionID
    {
        [System.ComponentModel.Description("Template Created")]
        TemplateCreated = 1,

        [System.ComponentModel.Description("Edit")]
        Edit = 2,

        [System.ComponentModel.Description("Sync")]
        Sync = 3
    }

    public enum EslItemType
    {
        Brand = 1,

        Category = 2,

        ProductList = 3,

        LabelList = 4
    }

    /// <summary>
    /// Values are not contiguous: NewCustomer is 5, ReturningCustomer 52 and SalesConversion 6. A
    /// loop that casts 0 to 6 to this type never yields ReturningCustomer. ValueIn 0, ValueOut 1
    /// and OutsideTraffic 2 sit one below the same names in metricsEnum.
    /// </summary>
    public enum ExportData
    {
        [System.ComponentModel.Description("Value In")]
        ValueIn = 0,

        ValueOut = 1,
        OutsideTraffic = 2,
        TurnInRate = 3,
        VisitDuration = 4,
        NewCustomer = 5,
        ReturningCustomer = 52,
        SalesConversion = 6
    }

    public enum ExportFormatType
    {
        Excel = 1,
        CSV = 2,
        TXT = 3
    }

    /// <summary>
    /// Values run Daily 0, Weekly 1, Hourly 2, Monthly 3. ExportPeriod numbers the same names
    /// differently (Hourly 0, Daily 1, Weekly 2), so casting ExportFrequency.Daily gives
    /// ExportPeriod.Hourly; only Monthly 3 lines up, so convert by name.
    /// </summary>
    public enum ExportFrequency
    {
        Daily,
        Weekly,
        Hourly,
        Monthly
    }

    /// <summary>
    /// Camera is pinned at 0, and Site and Company follow at 1 and 2.
    /// </summary>
    public enum ExportLevel
    {
        Camera = 0,
        Site,
        Company
    }

    /// <summary>
    /// Minute is declared third but holds 4, so declaration order and value order differ.
    /// Enum.GetValues lists by value: Hourly, Daily, Weekly, Monthly, Minute.
    /// </summary>
    public enum ExportPeriod
    {
        Hourly = 0,
        Daily = 1,
        Minute = 4,
        Weekly = 2,
        Monthly = 3
    }

    /// <summary>
    /// Page codes are grouped by their thousands digit: 1001 and 2001 stand alone, then runs count
    /// up by one from 3001, 4001, 5001, 6001 and 9001. Description holds the page title, and titles
    /// repeat: Predictive Analysis is on 3006 and 3007, and both Sales Conversion titles appear in
    /// the 300x and 400x runs. A title therefore cannot be mapped back to a single member.
    /// </summary>
    public enum TORTELIOPages
    {
        [System.ComponentModel.Description("Company Overview")]
        Dashboard = 1001,

        [System.ComponentModel.Description("Analytics")]
        Analytics = 2001,

        [System.ComponentModel.Description("Overview")]
        Overview = 3001,

        [System.ComponentModel.Description("Company Weekly")]
        NewCompanyWideWeeklyStandardReport = 3002,

        [System.ComponentModel.Description("Company Daily Report")]
        CompanyDailyReport = 3003,

        [System.ComponentModel.Description("Sales Conversion (Weekly)")]
        CompanyWideSalesConversionReport = 3004,

        [System.ComponentModel.Description("Sales Conversion (Daily)")]
        CompanyWideDailySalesConversionReport = 3005,

        [System.ComponentModel.Description("Predictive Analysis")]
        CompanyEffectivenessReport = 3006,

        [System.ComponentModel.Description("Predictive Analysis")]
        StoreDailyPredictiveAnalytics = 3007,

        [System.ComponentModel.Description("Company Opening & Closing Time")]
        CompanyStoreHourReport = 3008,

        [System.ComponentModel.Description("Footfall Summary")]
        Statistics = 3009,

        [System.ComponentModel.Description("Company Sales Conversion Summary")]
        CompanySalesConversionSummary = 3010,

        [System.ComponentModel.Description("Store Weekly")]
        NewWeeklyStandardReport = 4001,

        [System.ComponentModel.Description("Store Daily Report")]
        StoreDailyReport = 4002,

        [System.ComponentModel.Description("Sales Conversion (Weekly)")]
        StoreSalesConversionReport = 4003,

        [System.ComponentModel.Description("Sales Conversion (Daily)")]
        StoreDailySalesConversionReport = 4004,

        [System.ComponentModel.Description("Marketing Effectiveness")]
        EffectivenessReport = 4005,

        [System.ComponentModel.Description("Store Opening & Closing Time")]
        StoreHourReport = 4006,

        [System.ComponentModel.Description("Time Comparison")]
        StoreTimeComparisonReport = 4007,

        [System.ComponentModel.Description("Counter Status")]
        CounterStatus = 5001,

        [System.ComponentModel.Description("Health Check")]
        PeltaRaHealthCheckReport = 5002,

        [System.ComponentModel.Description("All Counters Health Check")]
        ServerCounterHealthCheck = 5003,

        [System.ComponentModel.Description("Server Health Check")]
        ServerHealthCheck = 5004,

        [System.ComponentModel.Description("Accuracy Report")]
        ViewSchedule = 5005,

        [System.ComponentModel.Description("Remote Access")]
        RemoteAccess = 5006,

        [System.ComponentModel.Description("Import")]
        Import = 5007,

        [System.ComponentModel.Description("Export")]
        Export = 5008,

        [System.ComponentModel.Description("Product Line Management")]
        ProductLineManagement = 5009,

        [System.ComponentModel.Description("Account Management")]
        UserList = 6001,

        [System.ComponentModel.Description("Counter Management")]
        CounterManagement = 6002,

        [System.ComponentModel.Description("Email Schedular")]
        EmailSchedular = 6003,

        [System.ComponentModel.Description("Configurations")]
        ControlPanelSettingPage = 6004,

        [System.ComponentModel.Description("Counter FTP Setting")]
        CounterFTPSetting = 6005,

        [System.ComponentModel.Description("Branches")]
        FFBranches = 9001,

        [System.ComponentModel.Description("Clear and Patch Data")]
        ClearAndPatchData = 9002,

        [System.ComponentModel.Description("Profile")]
        FFUserSettings = 9003,

        [System.ComponentModel.Description("Backup and Restore")]
        BackupAndRestore = 9004
    }

    /// <summary>
    /// Values are implicit, 0 to 15, and each Description starts with a code equal to 2000 plus the
    /// value; SendFail is 5 and its text carries 2005. Adding a member anywhere but the end shifts
    /// the values but not the texts, and that breaks the match. Members whose text begins with
    /// Code: rather than Error Code: include Weekly, Monthly, Success and TSuccessvError.
    /// </summary>
    public enum GenerateReportErrorMessage
    {
        [System.ComponentModel.Description("Error Code: 2000, Invalid Report Was Scheduled")]
        NoReportFound,

        [System.ComponentModel.Description("Code: 2001, Weekly report is only generated on Monday")]
        Weekly,

        [System.ComponentModel.Description("Error Code: 2002, No Valid Recipients Was Set")]
        EmptyRecipient,

        [System.ComponentModel.Description("Error Code: 2003, Please Contact FensaTix Support With The Specified Error Code")]
        Fail,

        [System.ComponentModel.Description("Error Code: 2004, Please Contact FensaTix Support With The Specified Error Code")]
        TFail,

        [System.ComponentModel.Description("Error Code: 2005, Send Failure. Please Check the Email Server Configuration")]
        SendFail,

        [System.ComponentModel.Description("Error Code: 2006, Branch Needed But Not Found")]
        BranchNotFound,

        [System.ComponentModel.Description("Code: 2007, Monthly Report is only generated on 1st of the month")]
        Monthly,

        [System.ComponentModel.Description("Error Code: 2008, No User associated with this account found")]
        NoUserFound,

        [System.ComponentModel.Description("Error Code: 2009, User Account Deactivated")]
        DeletedUser,

        [System.ComponentModel.Description("Code: 2010, No Counter Allocated")]
        NoCounter,

        [System.ComponentModel.Description("Code: 2011, No Offline Counter found")]
        NoOffline,

        [System.ComponentModel.Description("Code: 2012, Generate Success")]
        Success,

        [System.ComponentModel.Description("Code: 2013, Generate Success")]
        TSuccessvError,

        [System.ComponentModel.Description("Error Code: 2014, Please Contact FensaTix Support With The Specified Error Code")]
        GenerateTimedOut,

        [System.ComponentModel.Description("Error Code: 2015, Please Contact FensaTix Support With The Specified Error Code")]
        HTMLHCFail
    }

    public enum GenerateVerificationReportStatus
    {
        NoNeedGenerateReport = 0,
        GenerateReport = 1,
        GeneratedReport = 2
    }

    public enum HCAction
    {
        NoAction,
        TORTELIO,
        Cust
    }

    /// <summary>
    /// None is 0, while Ignore and Test_Lab are negative, -1 and -2. Enum.GetValues sorts by
    /// unsigned magnitude, so the negatives come after every positive value: None, KL_Action,
    /// UK_Action, Wait_N_See, Test_Lab, Ignore.
    /// </summary>
    public enum HealthCheckStatus
    {
        None = 0,
        Ignore = -1,
        KL_Action = 1,
        UK_Action = 2,
        Wait_N_See = 3,
        Test_Lab = -2
    }

    public enum JetsonCommissionStatus
    {
        New = 0,
        Reserved = 1,
        Confirmed = 2,
        Updated = 3
    }

    /// <summary>
    /// Default is 0, the value of any unset field, and NotInUse 5 follows the four colours.
    /// </summary>
    public enum LEDLights
    {
        Default = 0,
        Blue = 1,
        Green = 2,
        Yellow = 3,
        Red = 4,
        NotInUse = 5
    }

    /// <summary>
    /// Explicit codes run 0 to 19 without gaps, with ButtonClicked at 0 as the default.
    /// </summary>
    public enum MagicMirrorCategory
    {
        ButtonClicked = 0,
        TakePhoto = 1,
        PreviewPhoto = 2,
        Share = 3,
        Submit = 4,
        LinkClicked = 5,
        CategoryClicked = 6,
        ItemClicked = 7,
        Search = 8,
        ShowLayout = 9,
        NavigateApp = 10,
        ActionLog = 11,
        EmailSend = 12,
        EventStartTime = 13,
        EventEndTime = 14,
        MediaUpload = 15,
        FacebookSharing = 16,
        TwitterSharing = 17,
        InstagramSharing = 18,
        DownloadSharing = 19
    }

    public enum MarketingTrackerReportDataGroup
    {
        Day,
        Week,
        Month
    }

    public enum MarketingTrackerReportInitiativesEnum
    {
        Traffic = 1,
        Sales_Conversion = 2,
        Sales_Values = 3
    }

    /// <summary>
    /// No values are written, so each code's number is its position counting from 0, with FA01L
    /// first. Inserting, removing or reordering members changes the number of every member after
    /// the change.
    /// </summary>
    public enum MetricCode
    {
        FA01L,
        FA01T,
        FA01A,
        FA02A,
        FA02T,
        FA03A,
        FA03T,
        SO03,
        SO03L,
        SO03_T1,
        SO03_T2,
        SO04L,
        SO04,
        SO04_T1,
        SO04_T2,
        FH01A,
        FH01T,
        FH02A,
        FH03T,
        FH03A,
        FH04A,
        FH06T,
        QM01_T1,
        QM01_T2,
        QM01L,
        QM01,
        QM01DIS,
        FH05AVGA,
        FH05_T1,
        FH05_T2,
        QM02L,
        QM02T,
        QM02A,
        QM02AVGT,
        QM03_T1,
        QM03_T2,
        QM03AVGL,
        QM03AVGHL,
        QM03AVGT,
        QM03AVGA,
        QM03DIS,
        QM04_T1,
        QM04_T2,
        QM04AVGL,
        QM04AVGHL,
        QM04AVGT,
        QM04AVGA,
        QM04DIS,
        QM05AVGL,
        QM05AVGHL,
        QM05AVGT,
        QM05AVGA,
        QM05DIS,
        SO01_T1,
        SO01_T2,
        SO02_T1,
        SO02_T2,
        SO01L,
        SO01A,
        SO02L,
        QM02_DT,
        QM06AVGL,
        QM06AVGHL,
        QM06AVGT,
        QM06AVGA,
        QM06DIS,
        QM07AVGL,
        QM07AVGHL,
        QM07AVGT,
        QM07AVGA,
        QM07DIS,
        QM08L,
        PE01T,
        PE01A,
        PE02A,
        PE02H,
        PE03A,
        PE03T,
        PE04TOLA,
        PE04AVGA,
        PE04DIS,
        FA01_DT,
        QM05_T2,
        QM05_T1,
        QM06_T1,
        QM06_T2,
        QM07_T1,
        QM07_T2,
        QM08_T1,
        QM08_T2,
        PB01T,
        PB01A,
        PB01HD,
        PB01HH,
        PB02T,
        PB02A,
        PB03T,
        PB03A,
        PB04T,
        PB04A,
        PB05T,
        PB05A,
        PB06T,
        PB06A,
        PE04_T2,
        PE04_T1,
        FH05DIS,
        PF01T,
        PF01A,
        PF02T,
        PF02A,
        PF03T,
        PF03A,
        PF04T,
        PF04A,
        PF05T,
        PF05A,
        SM01T,
        SM01A,
        SM02T,
        SM02A,
        SM03T,
        SM03A,
        SM04T,
        SM04A
    }

    /// <summary>
    /// Months are numbered from 0, one below DateTime.Month: March is Mar 2 while DateTime.Month
    /// gives 3, so subtract one when converting.
    /// </summary>
    public enum Month
    {
        Jan = 0,
        Feb = 1,
        Mar = 2,
        Apr = 3,
        May = 4,
        Jun = 5,
        Jul = 6,
        Aug = 7,
        Sep = 8,
        Oct = 9,
        Nov = 10,
        Dec = 11
    }

    public enum NotificationSendType
    {
        Email,
        Telegram
    }

    public enum NotificationTriggerType
    {
        Mac,
        Threshold,
        OccupancyThreshold
    }

    public enum OthersData
    {
        Brickstream = 1,
        Irisys = 2
    }

    public enum OverviewCard
    {
        VisitorCount = 1,
        CountryWideStats = 2,
        TrafficFlow = 3,
        TurnInRate = 4,
        VisitDuration = 5,
        CustomerEngagement = 6,
        ReturningCustomer = 7,
        SalesConversion = 8,
        StaffHourOptimisation = 9
    }

    /// <summary>
    /// OK is 0, so an unset status reads as OK.
    /// </summary>
    public enum PDFStatus
    {
        OK = 0,
        ServerError = 1,
        LowContent = 2,
        NoData = 3,
        TelerikNoData = 4
    }

    public enum ProcessorType
    {
        ImportedFile = 1
    }

    public enum ProjectURL
    {
        RCCP,
        ResellerPortal,
        SupportPortal
    }

    public enum QueueUsageType
    {
        Order = 1,
        Pickup = 2
    }

    /// <summary>
    /// Explicit values run 0 to 44 in order, then jump to 81 and 82, so Enum.IsDefined is false for
    /// anything from 45 to 80.
    /// </summary>
    public enum RCCPDirectory
    {
        OfflineSim = 0,
        CompiledCounterLiveView = 1,
        ReceivedCounterLiveView = 2,
        CounterLiveView = 3,
        OnlineSim = 4,
        OnlineSimTextFile = 5,
        DBBackup = 6,
        DataIntegrityReport = 7,
        ToolsDirectory = 8,
        UpdateArchive = 9,
        SBUpdateArchive = 10,
        ExportPDF = 11,
        ExportExcel = 12,
        TmpChunkDirectory = 13,
        TmpChunkUploadDirectory = 14,
        BranchList = 15,
        CompanyList = 16,
        UserList = 17,
        AutomateImportCsv = 18,
        Report = 19,
        SendVerificationReport = 20,
        PDFReport = 21,
        TmpCounterFileUploadDetails = 22,
        RootLogs = 23,
        CounterAllocationHistoryList = 24,
        GeneratedFile = 25,
        ExtratedUpdateArchive = 26,
        RootCsv = 27,
        CompanyDailyReport = 28,
        CompanyDailySalesConversionReport = 29,
        CompanyEffectivenessReport = 30,
        CompanyOpeningandClosingReport = 31,
        CompanySalesConversionReport = 32,
        CompanySalesConversionSummaryReport = 33,
        CompanySiteComparisonReport = 34,
        CompanyWeeklyReport = 35,
        CompanyWide = 36,
        StoreDailyReport = 37,
        StoreDailySalesConversionReport = 38,
        StoreSalesConversionReport = 39,
        StoreWeeklyReport = 40,
        FensaTixCsv = 41,
        LanguageBackup = 42,
        RootLanguageBackup = 43,
        GeneratedFileDirectory = 44,
        ThirdPartyInstallerDirectory = 81,
        ThirdPartyInstallerDownloadDirectory = 82
    }

    public enum RMARequestStatus
    {
        OnHold = 1,
        Approved = 2,
        Rejected = 3
    }

    public enum ReportLevel
    {
        None = 0,
        Branch = 1,
        SiteTag = 2
    }

    public enum ReportType
    {
        Report = 1,
        Dashboard = 2,
        EposTransaction = 3,
        QueueMetrics = 4,
        Cart = 5,
        Performance = 6,
        ImpactWeather = 7,
        ImpactOthers = 8
    }

    public enum SSLType
    {
        None,
        SSL,
        TLS,
        Auto
    }

    public enum SupportContractPlanType
    {
        [System.ComponentModel.Description("Standard Plan")]
        StandardPlan = 1
    }

    public enum SupportLines
    {
        FirstLine = 1,
        SecondLine = 2
    }

    public enum SupportTicketAffectedLevel
    {
        CompanyLevel = 0,
        SiteLevel = 1
    }

    public enum SupportTicketStatus
    {
        Open = 0,
        Closed = 1
    }

    /// <summary>
    /// Disable is 1 and Enable 2, with no zero member, so an unset value is neither.
    /// </summary>
    public enum ToggleCounterCounting
    {
        Disable = 1,
        Enable = 2
    }

    public enum UpdateAllServerModuleListAction
    {
        Update = 0,
        Install = 1,
        PortNotAvailable = 2,
        xDuplicatable = 3
    }

    /// <summary>
    /// Codes are explicit and not declared in numeric order. Enum.GetValues returns user 111, admin
    /// 777, reseller 888, demo 900, superadmin 999. Description gives the capitalised display name.
    /// </summary>
    public enum UserRole
    {
        [System.ComponentModel.Description("Superadmin")]
        superadmin = 999,

        [System.ComponentModel.Description("Admin")]
        admin = 777,

        [System.ComponentModel.Description("User")]
        user = 111,

        [System.ComponentModel.Description("Reseller")]
        reseller = 888,

        [System.ComponentModel.Description("Demo")]
        demo = 900
    }

    /// <summary>
    /// None is 0 here and in the two verification enums below, so an unset field of any of them
    /// reads None.
    /// </summary>
    public enum VerificationCount
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 3
    }

    public enum VerificationStatus
    {
        None = 0,
        New = 1,
        Verifying = 2,
        Verified = 3
    }

    public enum VerificationStatusExtended
    {
        None = 0,
        OnHold = 1,
        Discuss = 2,
        Ignore = 3
    }

    public enum VideoScheduleSettingRetrivalStatus
    {
        PendingForRetrieval = 0,
        Retrieved = 1,
        Uploaded = 2
    }

    public enum WidgetType
    {
        LIVE_OCCUPANCY = 1
    }

    public enum accType
    {
        Retail,
        Mall,
        Custom
    }

    public enum hcNotificationsMode
    {
        Default = 0,
        Custom = 1
    }

    /// <summary>
    /// ValueIn 1, ValueOut 2 and OutsideTraffic 3 match metricsEnumDaily, which adds All at 0 and
    /// WifiData at 4, so a metricsEnum value casts to the same-named member there.
    /// </summary>
    public enum metricsEnum
    {
        ValueIn = 1,
        ValueOut = 2,
        OutsideTraffic = 3
    }

    public enum metricsEnumDaily
    {
        All = 0,
        ValueIn = 1,
        ValueOut = 2,
        OutsideTraffic = 3,
        WifiData=4
    }

    /// <summary>
    /// Where a Description carries a code, it is 2000 plus the value; BranchNotSet is 10 and gives
    /// 2010. Weekly, Success and Monthly carry none. The codes overlap with
    /// GenerateReportErrorMessage but the meanings do not: 2008 is SMTPNotEmail here and
    /// NoUserFound there, and 2003 is AttachmentNotFound here and Fail there.
    /// </summary>
    public enum sendReportErrorMessage
    {
        [System.ComponentModel.Description("Error Code : 2000, please contact FensaTix Support with the specified error code")]
        NoReportFound,

        [System.ComponentModel.Description("Weekly report is only generated on Monday")]
        Weekly,

        [System.ComponentModel.Description("Error Code : 2002, Recipient Is Not Set")]
        EmptyRecipient,

        [System.ComponentModel.Description("Error Code : 2003, please contact FensaTix Support with the specified error code")]
        AttachmentNotFound,

        [System.ComponentModel.Description("Successfully Sent")]
        Success,

        [System.ComponentModel.Description("Error Code : 2005, Send Failure. Please Check the Email Server Configuration")]
        Fail,

        [System.ComponentModel.Description("Error Code : 2006, Branch Not Found")]
        BranchNotFound,

        [System.ComponentModel.Description("Monthly report is only generated on 1st of the month")]
        Monthly,

        [System.ComponentModel.Description("Error Code: 2008, SMTP To or From is not an email address")]
        SMTPNotEmail,

        [System.ComponentModel.Description("Error Code: 2009, Deactivated User Account")]
        DeletedUser,

        [System.ComponentModel.Description("Error Code: 2010, Branch Not Set")]
        BranchNotSet
    }

    public enum tagSyncStatus
    {
        Synced = 1,
        Pending = 2,
        SyncRequested = 3,
        Failed = 4
    }
}
