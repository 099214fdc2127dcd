/*
 * Declares the contract for one broad service: counter and camera lookup, branch and company
 * lookup, video schedules and verification reports, data inserts from counters, dashboard and
 * report queries, area configuration and housekeeping. The interface holds no state and no code.
 * It fixes only signatures, so callers and the implementing class meet here. Many members come as
 * overload families that fetch the same kind of data by company code, branch id, camera id or
 * serial. Some come as sync and async pairs, and Linq.Expressions serves the predicate overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    /// <summary>
    /// Every implementing class must supply each member declared below, the obsolete one included,
    /// or it will not compile. Defaults on optional parameters written here apply only when the
    /// call goes through a reference typed as this interface. A call through the concrete class
    /// uses the defaults written on that class, so both sets should match.
    /// </summary>
    public interface IFFCompositeService
    {
        
        //Counter
        void UpdateCamera(List<FFCamera> cameras);

        /// <summary>
        /// The attribute sets no error flag, so existing calls still compile with only a warning,
        /// and implementers must still provide the method.
        /// </summary>
        [Obsolete("Please change code to use GetAllCameras2()")]
        List<FFCamera> GetAllCameras();
        /// <summary>
        /// Default values are copied into each calling assembly at compile time. A bare
        /// GetAllCameras2() passes true, false, false, and a changed default here reaches callers
        /// only after they are rebuilt.
        /// </summary>
        List<FFCameraViewModel> GetAllCameras2(bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false);
        /// <summary>
        /// Current server only contains data(eg. CounterSetting) for the counter IF it has been bought under the company
        /// </summary>
        /// <param name="companyCode"></param>
        /// <returns></returns>
        List<FFCamera> GetAllCameras(string companyCode);
        /// <summary>
        /// Resolved by argument count. GetAllCameras("X") binds to the one-string overload above,
        /// GetAllCameras("X", 10) binds here, and a call with no arguments reaches the obsolete
        /// overload.
        /// </summary>
        List<FFCamera> GetAllCameras(string branchCode, int count);
        List<FFCamera> GetAllCamerasByBranchId(long branchId);
        /// <summary>
        /// Omitting the argument passes an empty string, not null, so an omitted server and an
        /// explicit null reach the implementation as different values.
        /// </summary>
        List<FFCameraViewModel> GetRawCounterList(string server = "");
        bool SyncUpdateArchive(int type);

        /// <summary>
        /// Takes lists that are already loaded, plus a date, rather than ids.
        /// GetCounterVerificationReportList, GetCounterCompanyList and GetRawCounterList return
        /// lists of exactly these element types.
        /// </summary>
        List<CounterWeeklyData> GetVerifiedCounterWeeklyData(List<FFVerificationStudyReportVM> CounterVerificationReportList, DateTime date, List<CompanyViewModel> CompanyList, List<FFCameraViewModel> RawCounterList);

        /// <summary>
        /// Takes the same report list type as the weekly method above, but no company or counter
        /// lists.
        /// </summary>
        List<FFCameraHourlyValue> GetVerifiedCounterHourlyData(List<FFVerificationStudyReportVM> CounterVerificationReportList, DateTime date);

        List<FFCameraViewModel> GetCompanyRawCounterList(string CompanyCode);

        /// <summary>
        /// Selects by company codes, while the branch variant below selects by numeric ids.
        /// </summary>
        List<CompanyViewModel> GetCounterCompanyList(List<string> CounterCompanyCode);


        List<FFBranchViewModel> GetCounterBranchList(List<long> CounterBranchIDList);

        /// <summary>
        /// A call with only companyID passes an empty serverGuid and getLocalServer true.
        /// </summary>
        List<ServerCompanySiteCounterGroup> GetCompanySiteList(long companyID, string serverGuid = "", bool getLocalServer = true);

        List<FFCameraSetting> GetCounterSettingList(List<long> CounterIDList);

        /// <summary>
        /// The server list is one string with a null default rather than a list. The numeric user
        /// id defaults to 0 and the display name to an empty string.
        /// </summary>
        SupportPortalAccessTokenViewModel RenewSupportPortalAccessToken(Company c, User u, bool fromPartnerPortal = false, string serverGUIDList = null, long odooUserId = 0, string odooUserDisplayName = "");

        SupportPortalAccessTokenViewModel GetCurrentSessionSupportPortalToken(Company c, User u);

        /// <summary>
        /// Shares its first five parameters and their defaults with RenewSupportPortalAccessToken,
        /// but has no display-name parameter and returns a different response type.
        /// </summary>
        CreateSupportPortalTokenResponse GenerateSupportPortalAccessToken(Company c, User u, bool fromPartnerPortal = false, string serverGUIDList = null, long odooUserId = 0);


        /// <summary>
        /// Returns view models, while the GetAllCameras family returns FFCamera entities.
        /// </summary>
        List<FFCameraViewModel> GetAllCamerasWithBranch();
        List<FFCameraViewModel> GetAllCamerasWithBranch(string companyCode);

        /// <summary>
        /// Current server only contains data(eg. BranchSetting) for the Branch IF it has been bought under the company
        /// </summary>
        /// <returns></returns>
        List<FFBranch> GetAllBranches();
        /// <summary>
        /// Takes a Company object rather than a code or an id; isAPI defaults to false, as on the
        /// string and long overloads.
        /// </summary>
        List<FFBranch> GetAllBranches2(Company company, bool isAPI = false);
        List<FFBranch> GetAllBranchesOrderByID();
        /// <summary>
        /// The predicate is an expression tree, so the lambda must be a single expression with no
        /// statement body, and a LINQ provider can translate it. A bare null argument binds here:
        /// the string overload would need isAPI filled from its default, and C# prefers the
        /// candidate that needs none.
        /// </summary>
        List<FFBranch> GetAllBranches(Expression<Func<FFBranch, bool>> where);
        /// <summary>
        /// GetAllBranches("ABC") binds here, while GetAllBranches(12) binds to the long overload
        /// below through the implicit int-to-long conversion.
        /// </summary>
        List<FFBranch> GetAllBranches(string companyCode, bool isAPI = false);
        /// <summary>
        /// Same parameters and default as the string GetAllBranches overload; only the name
        /// differs.
        /// </summary>
        List<FFBranch> GetAllBranchesOrderByID(string companyCode, bool isAPI = false);
        /// <summary>
        /// Takes a list of strings and returns a dictionary keyed by string, so callers look
        /// results up by those same strings.
        /// </summary>
        Dictionary<string, LoanCounterViewModel> GetLoanCounterAllocationDetails(List<string> LoanCounterCompanySerialList);
        List<FFBranch> GetAllBranches(long companyId, bool isAPI = false);
        /// <summary>
        /// The id is a string here, while GetBranch takes a long and GetUser an int.
        /// </summary>
        List<FFBranch> GetUserBranches(string id);
        /// <summary>
        /// Both the numeric id and the company code are required; neither has a default.
        /// </summary>
        FFBranch GetBranch(long id, string companyCode);
        List<User> GetAllUsers();
        List<User> GetAllUsers(string companyCode);
        /// <summary>
        /// Takes an int while most ids in this contract are long. Casting a long above
        /// 2,147,483,647 to int wraps in an unchecked context.
        /// </summary>
        User GetUser(int id);
        FensaTixVerificationVideoList DeleteNotInFFVideoScheduleTableVideos();
        ClearVerifiedOnlyVerificationVideoResponse ClearVerifiedOnlyVerificationVideo(int monthThreshold, bool checkOnly);
        /// <summary>
        /// Unlike ClearVerifiedOnlyVerificationVideo, this takes only the threshold, with no
        /// checkOnly flag, and returns plain strings instead of a response object.
        /// </summary>
        List<string> CleanOfflineSimVerificationResultFolder(int monthThreshold);

        /// <summary>
        /// The counter id and the company code are both required; GetCameraBySerial and the
        /// predicate overload below look a camera up by other means.
        /// </summary>
        FFCamera GetCamera(long counterId, string companyCode);
        FFCamera GetCameraBySerial(string serialCode);
        /// <summary>
        /// Both health-check arguments default to null, so GetCounterTunedStatus(serial) passes
        /// neither. Passing only the list needs a named argument.
        /// </summary>
        bool GetCounterTunedStatus(string serial, CounterHealthCheck counterHealthCheck = null, List<CounterHealthCheck> counterHealthCheckList = null);
        /// <summary>
        /// Same expression-tree rule as the predicate overload of GetAllBranches: the lambda must
        /// be a single expression.
        /// </summary>
        FFCamera GetCamera(Expression<Func<FFCamera, bool>> where);
        //template
        System.Threading.Tasks.Task<AsyncServiceResponse> TemplateAsyncServiceMethod();
        

        //video schedule
        void CreateVideoSchedule(FFVideoScheduleViewModel model);
        /// <summary>
        /// Overloaded with the next line by first-parameter type. A string first argument, or null,
        /// binds here, since long cannot take null; CreateVideoSchedulePi(7, "f", "t") binds to the
        /// long overload. The second string is a camera name here and a file name there.
        /// </summary>
        void CreateVideoSchedulePi(string companyCode, string cameraName, string videoDateTime);
        void CreateVideoSchedulePi(long cameraId, string fileName, string videoDateTime);
        /// <summary>
        /// Takes the FFCamera object itself instead of a code or id, and isError has no default.
        /// </summary>
        void newCreateVideoSchedulePi(FFCamera camera, string fileName, string videoDateTime, bool isError);
        /// <summary>
        /// CreateOfflineSimSchedule(cam, f, t) passes isSuperbug false and Status 2; any other
        /// Status needs an explicit argument.
        /// </summary>
        void CreateOfflineSimSchedule(FFCamera camera, string fileName, string videoDateTime, bool isSuperbug = false, int Status = 2);
        /// <summary>
        /// Only the serial is required; the result object defaults to null and isSuperbug to false.
        /// </summary>
        void CreateOfflineSimSetting(string serial, OfflineSimVerificationResultVM verificationResult = null, bool isSuperbug = false);
        void UpdateVideoSchedulePiInOut(FFCamera camera, string videoDateTime, int totalIn, int totalOut);
        /// <summary>
        /// needConvert defaults to false, so callers that omit it pass false.
        /// </summary>
        void CreateVideoScheduleSB(FFCamera camera, string fileName, string videoDateTime, bool needConvert = false);
        void UpdateVideoScheduleProgress(FFVideoScheduleProgress model);
        void DeleteVideoScheduleList(List<TormeTo.Models.FFVideoSchedule> ScheduleList);

        //server backup config
        bool CreateServerBackupConfig();
        /// <summary>
        /// ConfigType is a plain int, and NeedDownloadFromRemote defaults to true, so a caller that
        /// omits it passes true.
        /// </summary>
        ExceptionVM ConfigUpdater(string configSourceURL, string configPath, int ConfigType, bool NeedDownloadFromRemote = true);
        //directory
        void CreateDirIfNotExist(string path);

        //video schedule
        List<FFVideoSchedule> GetVideoSchedule();
        /// <summary>
        /// GetVideoSchedule("cam") binds here, GetVideoSchedule(3) binds to the long overload, and
        /// null binds here.
        /// </summary>
        List<FFVideoSchedule> GetVideoSchedule(string cameraName);
        List<FFVideoSchedule> GetVideoSchedule(long cameraId);
        //verify study report
        FFVerificationStudyReportViewModel VerifyStudyReport(long? VerifyStudyReportId);
        /// <summary>
        /// The parameterless and company-code overloads return groups keyed by long, while the
        /// camera-id overload returns a flat sequence. The return types differ, so switching
        /// overloads changes how callers read the result.
        /// </summary>
        IEnumerable<Group<long, FFVideoSchedule>> CreateReport();
        IEnumerable<Group<long, FFVideoSchedule>> CreateReport(string companyCode);
        IEnumerable<FFVideoSchedule> CreateReport(long cameraId);
        /// <summary>
        /// Counts and ids arrive as strings, while the report types are ints and the timestamp is a
        /// long. Fifteen parameters, only the last optional, make positional calls fragile, so
        /// named arguments keep them aligned.
        /// </summary>
        long SaveReport(string ffcameraid, string numoflog, string aIn, string aOut, string sIn, string sOut, List<string> arrid, string createdby, string summarymsg,
            string companycode, int reportType, int reportDataType, string verifiedBy, long tmpVerifiedTimestamp, string additionalComment = null);
        //update archive
        ExceptionVM ClearUpdateArchive(int versionToKeep, int type);

        //DVR health check

        IEnumerable<FFDVRHC> GetLatestDVRHealthCheck();
        /// <summary>
        /// Returned as IEnumerable, so callers get forward enumeration only and should not rely on
        /// list members.
        /// </summary>
        IEnumerable<FFDVRHC> GetLatestDVRHealthCheck(string companyCode);
        /// <summary>
        /// Selects by a single name string, unlike the company-code overload above.
        /// </summary>
        IEnumerable<FFDVRHC> GetDVRHealthCheckByName(string name);


        //camera health check

        IEnumerable<FFCounterCameraHC> GetLatestCCHealthCheck();
        IEnumerable<FFCounterCameraHC> GetLatestCCHealthCheck(string companyCode);
        /// <summary>
        /// The id-list overload lets one call cover several items instead of one call per code.
        /// </summary>
        IEnumerable<FFCounterCameraHC> GetLatestCCHealthCheck(List<long> ids);
        /// <summary>
        /// Three strings in a fixed order; swapping branch code and camera name still compiles,
        /// because all three are strings.
        /// </summary>
        IEnumerable<FFCounterCameraHC> GetCCHealthCheckByName(string companyCode, string branchCode, string cameraName);

        //temp api used only on counter (windows!)
        #region temp APIs used only on counter (windows)
        //camera setting
        FFCameraSettingViewModel GetCameraSettingPi(string companyCode, string cameraName);
        /// <summary>
        /// Resolved by argument count against the two-string overload above: a third string selects
        /// this one.
        /// </summary>
        FFCameraSettingViewModel GetCameraSettingPi(string companyCode, string branchCode, string cameraName);
        /// <summary>
        /// The branch is identified by a long; the hourly list is supplied by the caller rather
        /// than loaded by id.
        /// </summary>
        List<AreaConfigurationHourlyReportViewModel> FilterAreaHourlyData(List<FFCameraHourlyValue> cameraHourlyData, long branch);
        int PostCameraSettingPi(string companyCode, string cameraName, FFCameraSettingPiViewModel model);
        /// <summary>
        /// Takes the serial on top of the three arguments of PostCameraSettingPi; both return int.
        /// </summary>
        int PostCameraSettingPiBySerial(string serial, string companyCode, string cameraName, FFCameraSettingPiViewModel model);
        //counting value
        int InsertCountingPi(FFCountingValueViewModel data, string serial = null);
        //wifi value
        int InsertWifiPi(FFWifiValueViewModel data, string serial = null);
        //heatmap hourly value
        int InsertHeatmapHourlyPi(FFCamera ffcamera, FFHeatmapHourlyValueViewModel data);
        //heatzone hourly value
        int InsertHeatZoneHourlyPi(FFCamera ffcamera, FFHeatZoneHourlyValueViewModel data);
        /// <summary>
        /// Takes the camera object plus a payload, the same shape as the other Insert methods
        /// taking FFCamera.
        /// </summary>
        int InsertHeatmapData(FFCamera ffcamera, heatMapDataViewModel data);
        //counting hourly value
        int InsertCountingHourlyPi(FFCamera ffCamera, FFCountingHourlyValueViewModel data);
        /// <summary>
        /// Takes a raw list of CountingHourlyValue rather than the view model used by
        /// InsertCountingHourlyPi.
        /// </summary>
        int InsertCountingHourlyPiforVCount(FFCamera ffCamera, List<CountingHourlyValue> data);
        int InsertCountingHourlyPiforBrickStream(FFCamera ffCamera, FFCountingHourlyValueViewModel data);
        int InsertQueueCounting(FFCamera ffCamera, queueCountingListViewModel data);

        int InsertSmartbinData(FFCamera ffCamera, SmartbinListViewModel rawSensorData);
        //counting minute value
        int InsertCountingMinutePi(FFCamera ffCamera, FFCountingMinuteValueViewModel data);
        //wifi hourly value
        int InsertWifiHourlyPi(FFCamera ffcamera, FFWifiHourlyValueViewModel data);
        /// <summary>
        /// Same parameters as the int-returning InsertWifiHourlyPi above, but the result is a bool.
        /// </summary>
        bool InsertWifiHourlyPi2(FFCamera ffcamera, FFWifiHourlyValueViewModel data); //return false for any duplicate data entry 
        /// <summary>
        /// The int and any exception surface only when the returned task is awaited; a call that is
        /// not awaited loses both.
        /// </summary>
        Task<int> InsertWifiHourlyPiAsync(FFCamera ffCamera, FFWifiHourlyValueViewModel counting);
        int InsertWifiDailyPi(FFCamera ffCamera, FFWifiHourlyValueViewModel counting);
        /// <summary>
        /// Pairs with InsertWifiDailyPi as bool and int variants that take the same parameters.
        /// </summary>
        bool InsertWifiDailyPi2(FFCamera ffCamera, FFWifiHourlyValueViewModel counting);

        //get all server companies
        MethodResponse GetAllServerCompanies();

        /// <summary>
        /// The list overload returns void while the single-camera overload returns int, so a batch
        /// caller gets no count back.
        /// </summary>
        void InsertCountingHourlyPi(List<FFCameraHourlyValue> list);

        //camera version pi
        List<FFBranchOperatingHourViewModel> ConvertToFFBranchOperatingHourViewModel(List<long> branchIDList, List<FFBranchOperatingHour> OperatingHourList);

        /// <summary>
        /// Returns elements of the report type that GetVerifiedCounterWeeklyData and
        /// GetVerifiedCounterHourlyData take.
        /// </summary>
        List<FFVerificationStudyReportVM> GetCounterVerificationReportList(List<long> countersIDList);

        /// <summary>
        /// Takes camera entities, not ids.
        /// </summary>
        List<FFVideoScheduleViewModelSB> GetCountersVideoSchedule(List<FFCamera> counterList);

        /// <summary>
        /// Overloaded with the next line by list element type. GetCountersHourlyData(null, start)
        /// is ambiguous and fails to compile, so a null list must be cast to one element type.
        /// </summary>
        List<FFCameraHourlyValue> GetCountersHourlyData(List<long> countersIDList, DateTime start);

        /// <summary>
        /// The camera-list overload returns SummaryHourlyVM, the id-list overload
        /// FFCameraHourlyValue.
        /// </summary>
        List<SummaryHourlyVM> GetCountersHourlyData(List<FFCamera> counterList, DateTime start);
                
        int UploadUpdatePi(FFCameraVersionViewModel model);

        int DeleteData(DeleteDataVM model);

        /// <summary>
        /// Takes a camera type string and returns the same view model type that UploadUpdatePi
        /// takes.
        /// </summary>
        FFCameraVersionViewModel GetLatestVersionPi(string counterCameraType);

        //time zone setting
        void PostTimeZoneSetting(string serial, string timezone, string ntpFlag, string netNtp, string localNtp);

        /// <summary>
        /// Takes a serial together with a caller-supplied list of live view entries.
        /// </summary>
        List<YearlyCounterLiveView> GetYearlyLiveViewList(string serial, List<CounterLiveViewModel> LiveViewFileList);

        /// <summary>
        /// For Counter only
        /// </summary>
        /// <param name="cameraId"></param>
        /// <returns></returns>
        FFCamera GetCameraById(int cameraId);

        /// <summary>
        ///  Add Email Scheduler
        ///  </summary>
        ///  <param name="emailDetails"></param>
        ///  <returns></returns>
        int AddEmailScheduler(FFEmailReportViewModel emailDetails);
        /// <summary>
        ///  Upload sales csv
        ///  </summary>
        ///  <param name="csvDetails"></param>
        ///  <returns></returns>
        int UploadSalesConversionCSV(FFEPosTransactionDataViewModel csvDetails);
        /// <summary>
        ///  Update FTP 
        ///  </summary>
        ///  <param name="controlPanelSetting"></param>
        ///  <returns></returns>
        int UpdateFTPSetting(CompanySettingViewModel controlPanelSetting);
        /// <summary>
        /// Update Email Scheduler
        /// </summary>
        /// <param name="emailDetails"></param>
        /// <returns></returns>
        int UpdateEmailScheduler(FFEmailReportViewModel emailDetails);

        /// <summary>
        /// Delete Email Scheduler
        /// </summary>
        /// <param name="emailDetails"></param>
        /// <returns></returns>
        int deleteEmailScheduler(FFEmailReportViewModel emailDetails);

        /// <summary>
        /// Execute commands
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        string ExecuteCommand(string command, bool waitForExit = false, bool readOutput = false);

        /// <summary>
        /// Add server if not exist
        /// </summary>
        /// <param name="serverDetails"></param>
        /// <returns></returns>
        int AddServerIfNotExist(FFServer serverDetails);

       

        /// <summary>
        ///  Patch From Server
        /// 
        /// </summary>
        /// <param name="companyDetails"></param>
        /// <returns></returns>
        int updateCompanyDetailsFromServer(Company companyDetails);
        /// <summary>
        /// Paired with the counting-setting update below, each returning int.
        /// </summary>
        int UpdateCameraDetailsFromOtherServer(FFCamera serverDetails);
        int UpdateCountingSettingFromOtherServer(FFCameraSetting getCounterSettingDetails);
        int DeleteCompanySetting();

        /// <summary>
        /// Takes an email report view model and returns a string, not a Company.
        /// </summary>
        string GetCompanyCode(FFEmailReportViewModel result);

        int HasBranchOrCounter();

        /// <summary>
        /// Main Function for check and patch reseller ID
        /// 
        /// </summary>        
        string GetCounterResellerID(List<FFServer> FFServerList, List<FFCommission> FFCommissionList, List<ResellerViewModel> ResellerList, string originalResellerID, CounterHealthCheck counterHealthCheckEntry = null, FFCameraViewModel FFCameraViewModelEntry = null, CounterHealthCheck tmpCounterFromClientServer = null);


        void CreateCameraCheckLog(FFCameraCheckLog log);

        /// <summary>
        /// take defaults to 5, so GetVideoScheduleRecordingById(id) passes 5.
        /// </summary>
        List<FFVideoSchedule> GetVideoScheduleRecordingById(long cameraId, int take = 5);
        FFVideoSchedule GetVideoScheduleById(long id);
        /// <summary>
        ///  Get Server Company Site Camera List for Report Module
        /// </summary>
        /// <returns></returns>
        ServerCompanySiteCounterSelector GetServerCompanySiteCounterList(string CompanyCode, string UserName, string Role, bool IsReport = false, bool isResellerP = false, string resellerId = "");

        /// <summary>
        /// Parameter order is resellerId then isResellerP, the reverse of
        /// GetServerCompanySiteCounterList, so named arguments avoid mixing them up.
        /// </summary>
        List<ServerCompanySiteCounterGroup> GetServerCompany(string serverGUID, string resellerId = "", bool isResellerP = false);

        /// <summary>
        ///  Cross Service Method
        /// </summary>
        SBUpdateViewModel CanSBServiceUpdate();
        /// <summary>
        /// Returns ExceptionVM, as ConfigUpdater and ClearUpdateArchive do.
        /// </summary>
        ExceptionVM ServiceControl(string n, int c);

        /// <summary>
        /// This methood is to update simulator setting for testing purpose
        /// </summary>
        /// <param name="model"></param>
        void UpdateSetting(FFCameraSimulatorSetting model);

        #region Simulator Testing Here
        /// <summary>
        /// This methood is to update simulator setting for testing purpose
        /// </summary>
        /// <param name="model"></param>
        void UpdateSimulatorSetting(FFCameraSimulatorSetting model);

        #endregion

        /// <summary>
        /// The quarter-hour, all-quarter-hour, day, branch-day and week members share one return
        /// type, so callers can swap them without changing result handling.
        /// </summary>
        FFCountingQuarterHourViewModel GetCountingQuarterHour(QuaterHourViewModel model);
        FFCountingQuarterHourViewModel GetCountingAllQuarterHour(QuaterHourViewModel model);
        FFCountingQuarterHourViewModel GetCountingDay(DayViewModel model);
        FFCountingQuarterHourViewModel GetCountingDayByBranch(DayViewModel model);
        /// <summary>
        /// GetCountingDay(model) binds to the view-model overload above and GetCountingDay(code,
        /// start, end) binds here.
        /// </summary>
        FFCountingQuarterHourViewModel GetCountingDay(string branchCode, DateTime start, DateTime end);
        FFCountingQuarterHourViewModel GetCountingWeek(DayViewModel model);
        /// <summary>
        /// Takes a camera id in addition to the day model, and is named separately from
        /// GetCountingDay.
        /// </summary>
        FFCountingQuarterHourViewModel GetCountingDay2(long cameraId, DayViewModel model);


        #region Dashboard Web APIs

        int PatchDalvitorCountersFirstAllocation();
        FFStatisticViewModel GetStatisticCamera();
        FFStatisticViewModel GetStatisticCamera(string companyCode);
        /// <summary>
        /// companyCode defaults to the literal "ALL", while the other two optional arguments
        /// default to empty strings.
        /// </summary>
        FFStatisticViewModel GetStatisticCameraNew(string companyCode = "ALL", string selectedRegionID = "", string pdfCompanyCode = "");
        /// <summary>
        /// Dates are strings here, while the long-first GetDailyCounting overload further down
        /// takes DateTime values and returns a different type.
        /// </summary>
        FFStatisticViewModel GetDailyCounting(string startDate, string endDate, long branchId);
        FFStatisticViewModel GetDailyCountingByCam(long cameraId);

        #endregion


        #region new mobile View


        /// <summary>
        /// Takes a branch id with DateTime bounds, unlike GetDailyCounting with string bounds.
        /// </summary>
        FFStatisticViewModel GetAnalyticData(long branchId, DateTime start, DateTime end);
        List<FFReportSummaryDaily> GetCompanyWideGraphData(string startDate, string endDate);
        FFStatisticViewModel GetDailyCountingLastLastWeek(long branchId);
        FFStatisticViewModel CompareGetDailyCounting(long branchId);
        FFStatisticViewModel CompareGetDailyCountingLastYear(long branchId);
        /// <summary>
        /// Takes a list of branch ids rather than one.
        /// </summary>
        List<OverallComparisonViewModelCombine> GetDailyCounting2(List<long> branchId, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Overloads GetDailyCounting above. A long first argument with two DateTimes binds here
        /// and returns a different type.
        /// </summary>
        StoreFrontConversionCombine GetDailyCounting(long branchId, DateTime startDate, DateTime endDate);
        StoreFrontConvertionDataRanking GetWeeklyStandardTableRanking(long branchId, DateTime startDate, DateTime endDate);
        StoreFrontConvertionDataRanking GetWeeklyStandardTableRankingByCam(long cameraId, DateTime startDate, DateTime endDate);
        List<DwellTimeData3> GetDwellTimeData(long branchId, DateTime startDate, DateTime endDate);
        /// <summary>
        /// The list overload covers several branches in one call; a single long binds to the
        /// overload above.
        /// </summary>
        List<DwellTimeData3> GetDwellTimeData(List<long> branchIds, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Writes the branch id to an out parameter, so callers must supply a variable. The value
        /// is set whenever the method returns normally.
        /// </summary>
        List<DwellTimeData3> GetDwellTimeDataByCam(long cameraId, DateTime startDate, DateTime endDate, out long branchId);
        List<ReturningCustomerData3> GetReturningCustomerData(long branchId, DateTime startDate, DateTime endDate);

        List<ReturningCustomerData3> GetReturningCustomerDataByCam(long cameraId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// branchId is optional with 0 as default and comes after the required list.
        /// </summary>
        List<CrossShopVM> GetCrossShopperData(DateTime startDate, DateTime endDate, List<long> branchIDs, long branchId = 0);

        /// <summary>
        /// Same out-parameter shape as GetDwellTimeDataByCam.
        /// </summary>
        List<CrossShopVM> GetCrossShopperDataByCam(long cameraId, DateTime startDate, DateTime endDate, out long branchId);
        #endregion


        #region Site Details
        /// <summary>
        /// The timezone is a double and the result comes back through a task.
        /// </summary>
        Task<ExportViewModel> GenerateExcelITSettings(string companyCode, string companyName, double timezone);

        Status CheckCameraExistence(string serial);

        /// <summary>
        /// To add new company footfall, to handle exsiting counter under the company is out of range of FFCamera.Counter[48]
        /// t_Company
        /// </summary>
        /// <param name="counter"></param>
        /// <returns></returns>
        Status AddNewCounter(CounterVM counter);


        /// <summary>
        /// To add new site footfall, to handle previous counter allocation
        /// t_Branch, ffcamera
        /// </summary>
        /// <param name="counter"></param>
        /// <returns></returns>
        /// <param name="id">company id</param>
        /// <returns></returns>
        Status AddNewCounterToBranch(AddCounterVM counter, out long id, bool isServerLevel, int CounterAllocationSource = 0);
        Status AddNewCounterTypeToBranch(AddCounterVM counter);
        /// <summary>
        /// To update site details 
        /// t_Branch
        /// </summary>
        /// <param name="branchCamera"></param>
        /// <param name="branchID"></param>
        Status UpdateBranches(SiteDetailsVM branchCamera, long branchID);


        /// <summary>
        /// To view site details
        /// t_Branch, ffcamera, ffcameraSetting
        /// </summary>
        /// <param name="branchCamera"></param>
        Status SiteDetails(SiteDetailsVM branchCamera, long companyID = 0, long branchID = 0);
        /// <summary>
        /// Both overloads return the branch id and code through out parameters. This one also takes
        /// a leading long id, so a leading long or int argument selects it.
        /// </summary>
        Status ConfigureOperatingHourBranch(long id, BranchViewModel branchCamera, out long branchId, out string branchCode);
        Status ConfigureOperatingHourBranch(BranchViewModel branchCamera, out long branchId, out string branchCode);
        /// <summary>
        /// The add and remove members share one parameter shape; RemoveSiteSpecialOperatingHour
        /// takes only a branch id.
        /// </summary>
        Status AddSpecialOperatingHour(long id, string BranchCode, SpecialOperatingHourVM data);
        Status RemoveSpecialOperatingHour(long id, string BranchCode, SpecialOperatingHourVM data);
        Status RemoveSiteSpecialOperatingHour(long branchID, SpecialOperatingHourVM data);

        FFCamera GetCameraByCompanySerial(string companySerial);

        List<FFBranchOperatingHourViewModel> companyBranchOperatingHourList(List<long> branchIDList);
        /// <summary>
        /// Read default office hours from counting-box json file
        /// </summary>
        /// <param name="id"></param>
        /// <param name="branchCode"></param>
        /// <param name="model"></param>
        void GetWorkingDays(long id, string branchCode, FFOperatingHourVM model);
        /// <summary>
        /// Takes only an id, while GetWorkingDays takes an id plus a branch code; both fill the
        /// passed model and return nothing.
        /// </summary>
        void GetWorkingDaysById(long id, FFOperatingHourVM model);
        /// <summary>
        /// Returns the rows as a list instead of filling a model.
        /// </summary>
        List<FFBranchOperatingHour> GetWorkingDaysByBranchId(long id);
        /// <summary>
        /// Returns Task&lt;bool&gt;, so the outcome is seen only by awaiting it.
        /// </summary>
        Task<bool> GeneratePairingCodeForAllBranch();
        List<BranchHealthCheckViewModel> GetBranchHealthChecks();
        /// <summary>
        /// Company-code overload of the parameterless method above.
        /// </summary>
        List<BranchHealthCheckViewModel> GetBranchHealthChecks(string companyCode);


        /// <summary>
        /// The selector is a company code, not a branch.
        /// </summary>
        List<StoreFrontConversionData3> GetBranchCodeByCompanyCode(string companyCode, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Here the string is a branch code, but the long overload below takes a camera id, not a
        /// branch id. A numeric branch id passed here silently picks the camera overload.
        /// </summary>
        List<StoreFrontConversionData3> GetBranchStoreFrontConversionData(string branchCode, DateTime startDate, DateTime endDate);
        List<StoreFrontConversionData3> GetBranchStoreFrontConversionData(long cameraId, DateTime startDate, DateTime endDate);
        List<StoreFrontConversionData3> GetBranchStoreFrontConversionData2(string branchCode, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Named with a suffix so it can take a numeric branch id alongside the long overload that
        /// takes a camera id.
        /// </summary>
        List<StoreFrontConversionData3> GetBranchStoreFrontConversionData2_1(long branchId, DateTime startDate, DateTime endDate);
        List<StoreFrontConversionData3> GetBranchStoreFrontConversionData2(long cameraId, DateTime startDate, DateTime endDate);
        /// <summary>
        /// The array-of-lists members return several series in one value; element order within the
        /// array is set by the implementation.
        /// </summary>
        List<FFCameraCountingValueMonthViewModel>[] GetComparePrevYearMonthlyFootfall(long branchId);
        List<FFCameraCountingValueMonthViewModel>[] GetMonthlyCounting(long branchId);
        List<ReturningCustomerData3>[] GetReturningCustomerMonthlyCounting(long branchId);
        List<FFCameraCountingValueWeekViewModel>[] CompareGetDailyCountingMTD(long branchId, DateTime startDate, DateTime endDate);
        List<FFCameraCountingValueWeekViewModel>[] CompareGetDailyCountingYTD(long branchId, DateTime startDate, DateTime endDate);
        List<FFCameraCountingValueWeekViewModel>[] GetComparePrevYearFootfall(long branchId);
        /// <summary>
        /// Camera-id counterpart of GetComparePrevYearFootfall.
        /// </summary>
        List<FFCameraCountingValueWeekViewModel>[] GetComparePrevYearFootfallByCam(long cameraId);
        List<FFCameraCountingValueWeekViewModel>[] GetAnalyticDataByWeek(long branchId, string startDate, string endDate);
        /// <summary>
        /// Dates are strings here, not DateTime values.
        /// </summary>
        List<FFCameraCountingValueWeekViewModel>[] GetAnalyticDataByWeekByCam(long cameraId, string startDate, string endDate);
        /// <summary>
        /// The timezone is an int, and type defaults to 0.
        /// </summary>
        List<FFServerViewModel> GetFFServerList(int tz, int type = 0);
        List<FFCameraCountingValueDayViewModel>[] GetLast7DaysReportData(long branchId, DateTime startDate, DateTime endDate);
        List<FFCameraCountingValueDayViewModel3> GetWeeklyReturningCustomerData(long branchId, DateTime startDate, DateTime endDate);
        List<CompanySettingViewModel> GetControlPanelSettingData(long companyId);
        /// <summary>
        /// Dates are strings, unlike GetLast7DaysReportData, which takes DateTime values.
        /// </summary>
        List<FFCameraCountingValueDayViewModel>[] GetComparePrevYearDailyFootfall(long branchId, string startDate, string endDate);
        /// <summary>
        /// To handle insert long text to database null cause string or binary data would be truncated without this
        /// </summary>
        /// <param name="lastAggregationRawContent"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        ServerAggregationStatus LimitLastAggregationMaxLength(string lastAggregationRawContent = null, int maxLength = 30);

        /// <summary>
        /// To get camera health check data to view in site list
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        List<BranchCameraHealthCheckViewModel> GetBranchCamerasHC(long? branchId, string branchCode);

        /// <summary>
        /// Support Portal
        /// </summary>
        void ClearSupportPortalToken();
        void ClearAllExpiredSupportPortalToken();
        /// <summary>
        /// Takes one string and returns a response object, unlike the void token-clearing members
        /// above.
        /// </summary>
        ClearSupportPortalTokenResponse ClearSupportPortalToken_CSA(string t);

        /// <summary>
        /// One off patch to initilaise some data into DB
        /// </summary>
        void PatchCounterFirstAllocationAndWarrantyDate();

        string PatchCounterAllocationHistoryData();

        // To get branch info and store info in GeoData Boundary
        List<BranchMapDataViewModel> GetBranchLocationInfo(out string countryAbbr, Company passedCompany);
        /// <summary>
        /// Both overloads set countryAbbr through an out parameter, placed first in one and second
        /// in the other.
        /// </summary>
        List<BranchMapDataViewModel> GetBranchLocationInfo(List<long> bids, out string countryAbbr);

        UpdateCounterDataResponse ProcessUpdateCounterData(UpdateCounterDataParam DataPayload);

        /// <summary>
        /// Takes the changed types, one usage type and the existing list, and returns a new list.
        /// </summary>
        List<string> UpdateExistingUsageTypeList(List<string> ChangedUsageType, string UsageType, List<string> ExistingUsageTypeList);

        /// <summary>
        /// To save a verification summary report
        /// </summary>
        /// <param name="data"></param>
        /// <param name="reportId"></param>
        Status CreateVerificationSummaryReport(VerificationReportViewModel data, out long reportId);
        /// <summary>
        /// Takes a VerificationReport entity and has no out id, unlike
        /// CreateVerificationSummaryReport.
        /// </summary>
        Status CreateVerificationSummaryReportSB(VerificationReport data);
        /// <summary>
        /// Takes a report id and a path.
        /// </summary>
        Status GeneratePDFSB(long reportId, string path);

        void UpdateAllVideoStatusToDefault(long cameraId);

        /// <summary>
        /// To update the usage type
        /// </summary>
        /// <param name="counter"></param>
        /// <returns></returns>
        Task<UpdateCounterHealthCheckResponse> UpdateCounterUsageTypeAsync(CounterUsageType counter);

        /// <summary>
        /// To get HTML content for FAQ list
        /// </summary>
        /// <returns></returns>
        Task<GetFAQHTMLListResponse> GetFAQHTMLList();

        bool HasCountingDataNow(long cameraId, long branchId, DateTime counterDateTime);

        /// <summary>
        /// Same parameters as HasCountingDataNow, so the two calls can share arguments.
        /// </summary>
        bool HasWifiDataNow(long cameraId, long branchId, DateTime counterDateTime);

        /// <summary>
        /// Optimizing time required for RetailCamController.CameraHealthChecks
        /// </summary>
        /// <returns></returns>
        List<CameraHealthCheckVM> GetCameraHealthChecks();

        /// <summary>
        /// Shares the return type of GetCameraHealthChecks, so either can feed the same consumer.
        /// </summary>
        List<CameraHealthCheckVM> GetCameraHealthChecksLite();

        List<CameraHealthCheckVM> GetServerCounterHealthCheck(string companyCode);
        
        List<AccuracyAuditViewModel> ViewSchedule(string companyCode);
        SidePanelVM GetSidePanelData(long userId);
        /// <summary>
        /// Recent views are read by username and written through CacheRecentView with an
        /// FFRecentView.
        /// </summary>
        List<FFRecentView> GetRecentView(string username);
        void CacheRecentView(FFRecentView view);
        List<FFDashboard> GetDashboardByUser(string username);
        /// <summary>
        /// Takes a dashboard name string, while GetDashboardByUser takes a username.
        /// </summary>
        List<FFDashboardDetail> GetDashboardDetail(string name);

        //Database storage for cross shop
        List<FFCameraHourlyValue> GetHourlyCounting(long cameraId, DateTime start, DateTime end);
        /// <summary>
        /// Same parameters and return type as GetHourlyCounting; only the name marks the daily
        /// grain.
        /// </summary>
        List<FFCameraHourlyValue> GetDailyCounting2(long cameraId, DateTime start, DateTime end);
        /// <summary>
        /// Takes long timestamps instead of DateTime bounds.
        /// </summary>
        List<FFCameraHourlyValue> GetHourlyCountingbyTimestamp(long cameraId, long start, long end);


        List<OverallComparisonViewModel> GetCompanyOverviewSummary(string companyCode, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Takes an existing row and returns nothing.
        /// </summary>
        void UpdateCountingHourlyPi(FFCameraHourlyValue existing);

        void saveHourlyPi();

        Status UpdateHealthCheckUserRemarks(UpdateCameraHCRemarksVM data);
        Status UpdateStatisticComment(StatisticComment data);
        HealthCheckVM GetCameraHealthCheckDetails(FFCamera cam);
        List<BranchInfoViewModel> GetBranchListWithCounterCount();
        /// <summary>
        /// Takes one camera id and a branch id, while the analytic variants below take lists of
        /// ids.
        /// </summary>
        List<FFCameraCountingValueHourViewModel> ScheduleDailyDataforRalberenByHour(long id, DateTime start, DateTime end, long branchid);
        List<FFCameraCountingValueHourViewModel> AutoSchedulerAnalyticReportDataByHour(List<long> ids, DateTime start, DateTime end);
        List<FFCameraCountingValueHourViewModel> AnalyticReportDataByHour(List<long> ids, DateTime start, DateTime end);
        /// <summary>
        /// The hour, day and week variants share the (ids, start, end) shape but return different
        /// view model types.
        /// </summary>
        List<FFCameraCountingValueDayViewModel> AnalyticReportDataByDay(List<long> ids, DateTime start, DateTime end);

        List<FFCameraCountingValueWeekViewModel> AnalyticReportDataByWeek(List<long> ids, DateTime start, DateTime end);


        /// <summary>
        /// Same signature as AnalyticReportDataByWeek under a suffixed name.
        /// </summary>
        List<FFCameraCountingValueWeekViewModel> AnalyticReportDataByWeek1(List<long> ids, DateTime start, DateTime end);
        List<SummaryDailyVM> AnalyticReportDataByDayinExport(List<long> ids, DateTime start, DateTime end);
        List<SummaryDailyVM> AutoSchedulerforFTPWeeklyReport(List<long> ids, DateTime start, DateTime end);
        /// <summary>
        /// Despite the daily name, it returns the hourly view model type.
        /// </summary>
        List<FFCameraCountingValueHourViewModel> ExportCSVandExcelforDailyReport(List<long> ids, DateTime start, DateTime end);

        /// <summary>
        /// Takes a non-nullable DayOfWeek, unlike the report methods, where firstDayOfWeek is
        /// nullable.
        /// </summary>
        LastFourWeeksDailyDataViewModel StatisticWeekly(List<SummaryDailyVM> footfallData, List<SummaryDailyVM> salesData, DateTime thisMonday, DateTime today, DateTime selectStartDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse);

        /// <summary>
        /// To get financial week
        /// </summary>
        /// <param name="passedDateTime"></param>
        FinancialYearVM GetFinancialWeekList(DateTime passedDateTime, CompanySetting companySetting);



        /// <summary>
        /// Takes a date and a DayOfWeek, both required.
        /// </summary>
        LastYearThisWeek GetLastYearThisWeekDateRange(DateTime passedDateTime, DayOfWeek dow);

        /// <summary>
        /// Type is a required int and Engagement defaults to 0.
        /// </summary>
        double CalculateProductWeeklyTotalSales(List<ProductDailySalesViewModel> ProductSalesDataList, int Type, int Engagement = 0);

        Company GetCompanyByBranch(long branchId);
        /// <summary>
        /// Returns a string, while GetCompanyByBranch and GetCompanyByCompanyCode return Company
        /// objects.
        /// </summary>
        string GetCompanyByCamId(long cameraId);
        string GetBranchCodebyCamId(long cameraId);
        string GetBranchCodebyCamIdinExport(long cameraId);
        string GetBranchNamebyCamIdinExport(long cameraId);
        string GetBranchCodeByBranchId(long branchId);
        string GetBranchNamebyBranchIdinExport(long branchId);
        Company GetCompanyByCompanyCode(string companyCode);
        /// <summary>
        /// Takes a camera and a list and returns nothing, so any change happens through its
        /// arguments.
        /// </summary>
        void RemoveOutsideTraffic(FFCamera camera, List<ShopperRawValue> json);

        List<string> GetRegionalTagList(string companyCode);
        /// <summary>
        /// Takes a Company object instead of a company code.
        /// </summary>
        List<string> GetRegionalTagListWithCompany(Company company);

        RegionalSiteViewModel GetRegionalTagSiteIDList(long companyID, string regionalTag);

        /// <summary>
        /// Takes a list of site ids plus a tag, and returns ids.
        /// </summary>
        List<long> GetSiteIDsWithTag(List<long> siteIds, string regionalTag);

        /// <summary>
        /// Five Minutes Data
        /// 
        /// </summary>
        int InsertFiveMinData(FFCamera ffCamera, FFFiveMinDataViewModel counting);

        string GetLatestSerial(long id);
        List<FFCameraVerificationStatus> GetAllVerificationStatuses(string companyCode = "");
        List<FFCameraVerificationStatus> GetVerificationStatuses();
        /// <summary>
        /// Returns an ASP.NET MVC JsonResult, so this contract depends on System.Web.Mvc.
        /// fromClientServer defaults to false.
        /// </summary>
        System.Web.Mvc.JsonResult PushCounterHealthCheckTable(string server, List<CounterHealthCheckViewModel> CounterHealthCheckData, bool fromClientServer = false);

        System.Web.Mvc.JsonResult CleanUpCounterHealthResettedCounter(string server);

        /// <summary>
        /// checkBranch has no default.
        /// </summary>
        CounterHealthCheckViewModel CheckCounterWeeklyDataStepChange(CounterWeeklyData counterWeeklyData, bool checkBranch);

        List<VerificationReport> GetVerificationStudyReportSettingSB(List<string> serials);

        /// <summary>
        /// To write JSON string to a json file
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        bool WriteToFile(string jsonData);

        /// <summary>
        /// To convert to FFCameraViewModel List from FFCamera & Company List
        /// </summary>
        List<FFCameraViewModel> ConvertToFFCameraViewModel(List<FFCamera> CounterList, List<Company> CompanyList);
        /// <summary>
        /// The counter conversion above needs both counter and company lists; this one needs only
        /// branches.
        /// </summary>
        List<FFBranchViewModel> ConvertToFFBranchViewModel(List<FFBranch> BranchList);

        bool IsModuleIntegrated(string module);

        // DeComissioning Cleaning Serial(NOT upload to server) no array created(yet)
        string DecommissioningCleaning(string serial);
        /// <summary>
        /// Every parameter is optional: two empty strings and hasColon false.
        /// </summary>
        string ProcessLatestCounterHealthCheckLog(string s = "", string t = "", bool hasColon = false);

        /// <summary>
        /// isTry is an int rather than a bool.
        /// </summary>
        void LogWriter(string method, int isTry, ExceptionVM ex);
        /// <summary>
        /// This is a placeholder for future security control
        /// </summary>
        /// <returns></returns>
        bool IsUserAuthorized(string table, long counterID = 0, long branchID = 0, long companyID = 0);

        /// <summary>
        /// All four arguments are required; RecordingType is a plain int.
        /// </summary>
        void AutoCreateVideoRecordingSchedule(string serial, int ScheduleDayCount, int VideoCountPerDay, int RecordingType);

        /// <summary>
        /// To get branch, camera valid data & summary daily, hourly report
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryReport(DateTime startDateTime, DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, bool leagueStatistic = false, bool scReport = true, string comCode = "", string userRole = "");
        /// <summary>
        /// firstDayOfWeek is a nullable DayOfWeek that defaults to null.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlyReport(DateTime startDateTime, DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, DayOfWeek? firstDayOfWeek = null, bool scReport = true, string comCode = "", string userRole = "");
        bool DeleteCounterAreaConfigurationSetting(long cameraId);
        /// <summary>
        /// datePeriodLevel, branchId and areaId default to 0.
        /// </summary>
        IEnumerable<BranchSummaryDailyReportViewModel> GetAreaData(DateTime startDateTime, DateTime? endDateTime, int datePeriodLevel = 0, long branchId = 0, long areaId = 0, string comCode = "", string userRole = "");
        /// <summary>
        /// Same parameters and defaults as GetBranchSummaryReport, but returns
        /// Task&lt;IEnumerable&lt;&gt;&gt; rather than List. Switching needs an await and, for list
        /// members such as Count, a ToList().
        /// </summary>
        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryReportAsync(DateTime startDateTime, DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, bool leagueStatistic = false, bool scReport = true, string comCode = "", string userRole = "");
        /// <summary>
        /// Async counterpart of GetBranchHourlyReport with identical defaults; the two must be kept
        /// in step by hand.
        /// </summary>
        Task<IEnumerable<BranchSummaryHourlyReportViewModel>> GetBranchHourlyReportAsync(DateTime startDateTime, DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, DayOfWeek? firstDayOfWeek = null, bool scReport = true, string comCode = "", string userRole = "");

        /// <summary>
        /// Takes two separate date pairs, one for data and one for display, and they are not
        /// interchangeable.
        /// </summary>
        Task<List<MarketingTrackerDataViewModel>> ProcessMarketingTrackerCampaignOverviewDataAsync(List<MarketingTrackerReport> allReport, List<BranchSummaryDailyReportViewModel> dailyRawData, List<BranchSummaryDailyReportViewModel> weeklyTrendData, DateTime startDate, DateTime endDate, DateTime startDateDisplay, DateTime endDateDisplay, DayOfWeek firstDayOfWeek);
        /// <summary>
        /// To get camera firmware analytics data
        /// </summary>
        List<SummaryDailyVM> GetCameraFirmwareAnalytics(DateTime selectedDate, string firmwareVersion);

        bool WriteModelToJsonStringFile(string fileName, string data);

        /// <summary>
        /// dataType defaults to an empty string.
        /// </summary>
        int UpdateCounterHC(string serial, string data, string dataType = "");

        /// <summary>
        /// AI Optimisation Anomaly detection & smooting
        /// 
        /// </summary>
        /// <param name="actualCountData"></param>
        /// <param name="predictedCountData"></param>
        /// <param name="windowSize"></param>
        /// <param name="rmseThreshold"></param>
        /// <param name="smapeThreshold"></param>
        /// <returns></returns>
        double DetectFootfallAnomaly(List<long> actualCountData, List<long> predictedCountData, int windowSize, double rmseThreshold, double smapeThreshold);

        /// <summary>
        /// To convert PDF file to text to determine whether the pdf sentence is truncated which needed a regeneration to resolve
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        PDFStatus pdfText(string path);

        /// <summary>
        /// Export File to location
        /// </summary>
        /// <param name="dataLevel"></param>
        /// <param name="infoJson"></param>
        /// <param name="comCode"></param>
        /// <returns></returns>

        string GenerateExportFile(int dataLevel, string infoJson, string comCode = "");
        /// <summary>
        /// Setup Generate export format param
        /// </summary>
        /// <param name="comCode"></param>
        /// <returns></returns>

        MailServerViewModel setMailSettings(string comCode = "");
        /// <summary>
        /// Same parameters as GenerateExportFile, but returns an MVC JsonResult instead of a
        /// string.
        /// </summary>
        System.Web.Mvc.JsonResult GenerateExportData(int dataLevel, string infoJson, string comCode = "");
        /// <summary>
        /// Returns camera ids of the type that GetCameraFirmwareAnalyticsReport and
        /// GetCameraFirmwareAnalyticsGraph take.
        /// </summary>
        List<long> GetCameraFirmwareAnalyticsCameraList(DateTime selectedDate, string firmwareVersion);

        List<FirmwareUpgradeAnalysisReportViewModel> GetCameraFirmwareAnalyticsReport(List<long> cameraIDs, DateTime selectedDate);
        List<FirmwareUpgradeAnalysisGraphViewModel> GetCameraFirmwareAnalyticsGraph(List<long> cameraIDs, DateTime selectedDate);
        List<FirmwareUpgradeAnalysisTableViewModel> GetCameraFirmwareTableReport();

        /// <param name="branchID"></param>
        /// <param name="dayOfWeek"> 0-Sunday,1-Monday,...,6-Saturday </param>
        /// <returns></returns>
        List<string> GetBranchOperatingHoursList(long branchID, int dayOfWeek);

        /// <summary>
        /// Same dayOfWeek convention as the branch version. (int)DayOfWeek.Monday is 1, so
        /// System.DayOfWeek values can be cast directly.
        /// </summary>
        List<string> GetCompanyOperatingHoursList(List<long> branchIds, int dayOfWeek);
        /// <summary>
        /// Takes hourly report rows rather than branch ids.
        /// </summary>
        List<string> GetOperatingHoursListTimestamp(List<BranchSummaryHourlyReportViewModel> data);

        /// <summary>
        /// To get all branches under company code
        /// </summary>
        /// <param name="companyCode"></param>
        /// <returns></returns>
        List<FFBranch> GetBranchNameList(string companyCode);
        JsonResultVM UpdateServerSoftwareBackup(string t, string d);
        List<FTPDirectoryListViewModel> GetFTPDirectoryInformation(string address,string username,string password);
        string InitiateCounterFirmwareDistributionControl();
        /// <summary>
        /// The soft-patch pair has the same shapes as the firmware pair above.
        /// </summary>
        string InitiateCounterSoftPatchDistributionControl();
        List<CounterFirmwareReleaseVM> ProcessCounterFirmwareRawData(string data);
        /// <summary>
        /// Takes raw string data and returns the same element type as the firmware parser.
        /// </summary>
        List<CounterFirmwareReleaseVM> ProcessCounterSoftPatchRawData(string data);

        #region Offline Sim SuperBug API Here.


        bool CheckOfflineSimProgramExist();
        #endregion

        /// <summary>
        /// Filter away out of office hours hourly data
        /// </summary>
        /// <param name="cameraHourlyRaw"></param>
        /// <param name="selectedDate"></param>
        /// <returns></returns>
        List<FFCameraHourlyValue> FilterCameraHourlyOperatingHours(List<FFCameraHourlyValue> cameraHourlyRaw, DateTime selectedDate, long storeId = -1, string companyCode = "");

        /// <summary>
        /// Takes a floor entity and returns nothing.
        /// </summary>
        void DeleteBranchFloorPlan(FFBranchFloor branchFloor);

        /// <summary>
        /// Takes a branch id and a single date.
        /// </summary>
        List<FFZoneHourly> FilterZoneHourlyOperatingHours(long branchId, DateTime today);
        Task<TaskCorridorCameraViewModel> GetCorridorHourlyCounting(long branchId, DateTime startDateTime, DateTime endDateTime);
        Task<TaskCorridorCameraViewModel> GetCorridorDailyCounting(long branchId, DateTime selectedDate);
        /// <summary>
        /// The area members return tasks, so results and exceptions surface only when awaited.
        /// </summary>
        Task<IEnumerable<AreaConfigurationSettingViewModel>> GetAreaConfigurationSetting(long branchId);
        Task<IEnumerable<FFAreasViewModel>> GetAreasByBranch(long branchId);
        IEnumerable<CameraLineSetting> GetCameraLineSetting(long cameraId);

        Task<bool> SaveNewAreaConfigurationSettings(List<AreaConfigurationSetting> areaConfigData, FFArea areaData);
        Task<bool> DeleteParentAreaConfiguration(long childAreaId);
        Task<bool> DeleteAreaConfigurationSetting(long areaId);
        /// <summary>
        /// Takes separate lists of rows to update and rows to create, plus the area.
        /// </summary>
        Task<bool> UpdateAreaConfigurationSettings(List<AreaConfigurationSetting> areaConfigToUpdate, List<AreaConfigurationSetting> areaConfigToCreate, FFArea area);
        Task<bool> AssignParentAreaConfiguration(long childAreaId, long parentAreaId);
        /// <summary>
        /// Resolves to a long, the type AssignParentAreaConfiguration takes for parentAreaId.
        /// </summary>
        Task<long> NewParentAreaConfiguration(string parentAreaName, long branchId);
        void CreateCameraLineSetting(List<CameraLineSetting> cls);
        /// <summary>
        /// GetZoneDailyData(id, date) binds here and GetZoneDailyData(id, from, to) binds to the
        /// range overload.
        /// </summary>
        List<FFZoneDailyViewModel> GetZoneDailyData(long branchId, DateTime today);
        List<FFZoneDailyViewModel> GetZoneDailyData(long branchId, DateTime from, DateTime to);
        /// <summary>
        /// filter defaults to 1, search to an empty string and sort to 0.
        /// </summary>
        List<LanguageModel> getLanguageFromResx(string language, int filter = 1, string search = "", int sort = 0);

        void sendAccuracyReport(string path, long ID);

        /// <summary>
        /// segment_index is a long; the final file name and extension are passed separately.
        /// </summary>
        JsonResultVM MergeFile(string path, string defaultFileName, long segment_index, string FinalFileName, string FinalFileNameExtension);
        void processUploadFile(string currentPath, string tobemovePath, string file_type, string file_name, string file_extension, FFCamera cam);
        /// <summary>
        /// Adds mediaDateTime to the parameters of processUploadFile and returns a JsonResultVM
        /// instead of void.
        /// </summary>
        JsonResultVM processuploadedFileType(string currentPath, string tobemovePath, string file_type, string file_name, string file_extension, FFCamera cam, string mediaDateTime);

        /// <summary>
        /// branchID is an int with 0 as default, while branch ids elsewhere are long, so a long id
        /// needs a cast.
        /// </summary>
        List<FFCameraViewModel> GetVerifiedCounterData(string selectedCameraVersion, int noOfCounter, int noOfCounterSkip, int branchID = 0);


        #region Counter Upgrade Report
        /// <param name="verifiedCounterSerial"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        List<FirmwareUpgradeAnalysisReportViewModel> GetCcHCMemoryStorageEachDateLatest(string verifiedCounterSerial, DateTime startDate, DateTime endDate, List<string> verifiedCounterSerials = null);
        /// <summary>
        /// counterId is required even when counterIds is passed; the list defaults to null.
        /// </summary>
        List<FirmwareUpgradeAnalysisReportViewModel> GetRSDWifiValueInDateLatest(long counterId, DateTime startDate, DateTime endDate, List<long> counterIds = null);
        /// <summary>
        /// Takes a list of serial strings, while the wifi variant above takes numeric counter ids.
        /// </summary>
        List<FirmwareUpgradeAnalysisReportViewModel> GetCounterHealthChecksData(List<string> verifiedCounterSerial);
        #endregion

        bool getOptOutUpdateBySerial(FFCamera camera);
        bool getCounterVerifiedStatus(FFCamera camera);
        /// <summary>
        /// Takes a camera and returns nothing.
        /// </summary>
        void updateBrickStreamDeviceStatus(FFCamera camera);
        #region Brick stream inclass data 

        /// <summary>
        /// Existing defaults to null, so callers may omit it.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> InitializeBranchDailyBetweenDate(DateTime StartDate, DateTime EndDate, List<BranchSummaryDailyReportViewModel> Existing = null);

        /// <summary>
        /// To get health check data per company per day per user to populate health check tab
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="email"></param>
        /// <param name="companycode"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        System.Net.HttpStatusCode defaultHealthCheck(long companyId, string email, string companycode, long userID);


        #endregion
        #endregion
        #endregion


    }
}
