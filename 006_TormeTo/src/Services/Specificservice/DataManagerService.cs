/*
 * Answers data requests for metrics by picking a handler from the first two characters of the
 * metric code. Each request first goes through ProcessDataRetrieverTypeVM and gets its branch
 * operating hours before it is routed. A prefix with no handler gets raw data instead.
 * GetDataObject builds on GetData: it turns the returned data into DataRetrieverDataObject items,
 * adds names by ID, sorts them and passes them to FillEmptyData. The injected services are held in
 * readonly fields that are set once in the constructor and shared by the methods of
 * DataManagerService.
 */
using TormeTo.Services.MongoService;
using TormeTo.Models;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using Newtonsoft.Json;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Services.SingularService.CodeInjectionService;
using TormeTo.Services.Specificservice;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {

        #region  所有可用到路口的 Service， 可直接使用
        /// <summary>
        /// Each field is readonly, so it can be assigned only in the constructor; the other methods
        /// of DataManagerService reach their data stores through these shared references.
        /// </summary>
        private readonly IFFCameraHourlyValueService ffCameraHourlyValueService;
        private readonly IFFCameraService ffCameraService;
        private readonly IQueueDataService queueDataService;
        private readonly IFFReportSummaryDailyService ffReportSummaryDailyService;
        private readonly IFFBranchSummaryHourlyReportService ffBranchSummaryHourlyReportService;
        private readonly IFFBranchSummaryDailyReportService ffBranchSummaryDailyReportService;
        private readonly IAreaHourlyService AreaHourlyService;
        private readonly IAreaDailyService AreaDailyService;
        private readonly IDriveThroughDataService DriveThroughDataService;
        private readonly ILiveCountingDataService liveCountingDataService;
        private readonly IFFCameraHeatValueService FFCameraHeatValueService;
        private readonly IAreaService ffAreaService;
        private readonly IFFBranchService ffBranchService;
        private readonly IAreaCameraLinkService areaCameraLinkService;
        private readonly ISystemSettingsService systemSettingsService;
        private readonly IAreaConfigurationService areaConfigurationService;
        private readonly ICompositeOperatingHourService compositeOperatingHourService;
        private readonly IMagicMirrorCompanyLinkService magicMirrorCompanyLinkService;
        private readonly IqueueCountingService queueCountingService;
        private readonly IEslTagService eslTagService;
        private readonly IProductService productService;
        private readonly IProductCategoryService productCategoryService;
        private readonly IMetricThresholdConfigurationService metricThresholdConfigurationService;
        private readonly IPythonInjectionService pythonInjectionService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IFFCameraMinuteValueService ffCameraMinuteValue;
        private readonly IProcessManagerService processManagerService;
        private readonly IVisitorCapacityService visitorCapacityService;
        private readonly IVisitorCountingService visitorCountingService;
        #endregion

        #region Construstor
        /// <summary>
        /// 公司数据中心，所有想做接驳的人进来打招乎！
        /// 虽然只是注入几个 Service，但无代表调用之后的方法大家都可以用到如下的功能去 Get / Put 数据
        /// </summary>
        /// <param name="ffCameraService"> 摄影机</param>
        /// <param name="ffCameraHourlyValueService"> 小蓝点每小时的 数据 </param>
        /// <param name="queueDataService"> 大蓝点每一笔数据的 数据</param>
        /// <param name="ffReportSummaryDailyService"> Daily Summary </param>
        /// <param name="ffBranchSummaryHourlyReportService"> Branch Summary Hourly </param>
        /// <param name="ffBranchSummaryDailyReportService"> Branch Summary Daily </param>
        public DataManagerService(IAreaCameraLinkService areaCameraLinkService, IFFCameraService ffCameraService, IQueueDataService queueDataService, IAreaService ffAreaService,

            IFFCameraHourlyValueService ffCameraHourlyValueService,

            IFFReportSummaryDailyService ffReportSummaryDailyService, IFFBranchSummaryHourlyReportService
            ffBranchSummaryHourlyReportService,

            IFFBranchSummaryDailyReportService ffBranchSummaryDailyReportService,

            IAreaHourlyService AreaHourlyService,

            IAreaDailyService AreaDailyService, ILiveCountingDataService liveCountingDataService, 
            
            IDriveThroughDataService DriveThroughDataService,

            IFFBranchService ffBranchService, ISystemSettingsService systemSettingsService, ICompositeOperatingHourService compositeOperatingHourService,
            IAreaConfigurationService areaConfigurationService, IFFCameraHeatValueService FFCameraHeatValueService,

            IqueueCountingService queueCountingService,IMagicMirrorCompanyLinkService magicMirrorCompanyLinkService,
            IEslTagService eslTagService, IProductService productService, IMetricThresholdConfigurationService metricThresholdConfigurationService,
            IProductCategoryService productCategoryService, IPythonInjectionService pythonInjectionService,
            ICounterHealthCheckService counterHealthCheckService, IFFCameraMinuteValueService ffCameraMinuteValue, IVisitorCapacityService visitorCapacityService,
            IProcessManagerService ProcessManagerService, IVisitorCountingService visitorCountingService)
        {
            // Each injected parameter is copied into its matching field; the order of these
            // assignments has no effect.
            this.queueCountingService = queueCountingService;
            this.queueDataService = queueDataService;
            this.ffCameraService = ffCameraService;
            this.ffCameraHourlyValueService = ffCameraHourlyValueService;
            this.ffReportSummaryDailyService = ffReportSummaryDailyService;
            this.ffBranchSummaryHourlyReportService = ffBranchSummaryHourlyReportService;
            this.ffBranchSummaryDailyReportService = ffBranchSummaryDailyReportService;
            this.ffAreaService = ffAreaService;
            this.ffBranchService = ffBranchService;
            // The parameter has the same name as the field, so "this." is required here; without
            // it the parameter would be assigned to itself and the field would stay null.
            this.AreaHourlyService = AreaHourlyService;
            this.AreaDailyService = AreaDailyService;
            this.DriveThroughDataService = DriveThroughDataService;
            this.liveCountingDataService = liveCountingDataService;
            this.FFCameraHeatValueService = FFCameraHeatValueService;
            this.areaCameraLinkService = areaCameraLinkService;
            this.systemSettingsService = systemSettingsService;
            this.compositeOperatingHourService = compositeOperatingHourService;
            this.magicMirrorCompanyLinkService = magicMirrorCompanyLinkService;
            this.areaConfigurationService = areaConfigurationService;
            this.eslTagService = eslTagService;
            this.productService = productService;
            this.productCategoryService = productCategoryService;
            this.metricThresholdConfigurationService = metricThresholdConfigurationService;
            this.pythonInjectionService = pythonInjectionService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.ffCameraMinuteValue = ffCameraMinuteValue;
            // The parameter is spelled ProcessManagerService with a capital P, unlike the field it
            // fills.
            this.processManagerService = ProcessManagerService;
            this.visitorCapacityService = visitorCapacityService;
            this.visitorCountingService = visitorCountingService;
        }

        #endregion

        /// <summary>
        /// 全个 MetricCode 的 Get Data 路口
        /// </summary>
        /// <param name="MetricCode"> MetricCode, 表示用的功能 </param>
        /// <param name="dataToObtain"> 想拿的资料 </param>
        /// <returns></returns>
        private ReturnDataVM GetData(MetricCode MetricCode, DataRetrieverTypeVM dataToObtain) => GetData(dataToObtain.GetNewDataRetrieverType(MetricCode));

        /// <summary>
        /// Works like the private GetData overload above, but passes true as the second argument to
        /// GetNewDataRetrieverType. It then converts the resulting ReturnDataVM into a list of
        /// DataRetrieverDataObject through GetDataInDataObject.
        /// </summary>
        private List<DataRetrieverDataObject> GetDataObject(MetricCode MetricCode, DataRetrieverTypeVM dataToObtain) => GetData(dataToObtain.GetNewDataRetrieverType(MetricCode, true)).GetDataInDataObject();
        /// <summary>
        /// Main dispatcher: it finds the prefix, processes the request, attaches operating hours
        /// and then calls the handler that matches the prefix, falling back to raw data.
        /// </summary>
        public ReturnDataVM GetData(DataRetrieverTypeVM dataToObtain)
        {
            // Codes are expected to have at least two characters, since Substring(0, 2) throws on
            // a shorter non-empty string; a code starting with "SO" yields "SO", while a null or
            // empty code yields a null prefix that matches no case.
            var PrefixMetricCode = dataToObtain.MetricCode.IsNullOrEmpty() ? null : dataToObtain.MetricCode.Substring(0, 2);

            // The prefix has already been taken from the caller's MetricCode, so any change this
            // processing makes to MetricCode does not affect routing.
            dataToObtain = ProcessDataRetrieverTypeVM(dataToObtain);
            // Operating hours are looked up after processing, so they are based on the processed
            // request, and every handler receives them.
            dataToObtain.IDToDateToOperatingHour = GetRespectiveBranchOperatingHour(dataToObtain);
            ReturnDataVM response = null;
            // FH and PE share the heatmap handler, and PB and PF share the MagicMirrorReport
            // handler; a null prefix or any other value leaves response null.
            switch (PrefixMetricCode)
            {
                case "QM":
                    response = QueueManagement(dataToObtain);
                    break;
                case "FA":
                    response = FootfallAnalytic(dataToObtain);
                    break;
                case "FH":
                case "PE":
                    response = FootfallHeatmap(dataToObtain);
                    break;
                case "SO":
                    response = SpaceOccupancy(dataToObtain);
                    break;
                case "SM":
                    response = SaleManagement(dataToObtain);
                    break;
                case "PB":
                case "PF":
                    response = MagicMirrorReport(dataToObtain);
                    break;
            }
            // When response is still null, either because no prefix matched or because a handler
            // returned null, the raw data from GetRawData is wrapped in a new ReturnDataVM.
            if (response.IsNull()) response = new ReturnDataVM { Data = GetRawData<object>(dataToObtain) };

            return response;
        }

        #region Main method , for input and output only

        #region 入口口，用这个拿数据，最主要的意图是让大家都可以拿资料来做一些想做的事情
        /// <summary>
        /// Sets GetIDAndDate before processing the request; GetData then runs
        /// ProcessDataRetrieverTypeVM a second time on the already processed request.
        /// </summary>
        public IEnumerable<DataRetrieverDataObject> GetDataObject(DataRetrieverTypeVM dataToObtain)
        {
            dataToObtain.GetIDAndDate = true;
            dataToObtain = ProcessDataRetrieverTypeVM(dataToObtain);
            // The lambda below writes to this variable. After ToList runs, it holds the
            // PropertyName of the last item in source order, or null when there are no items.
            String PropertyName = null;

            var data = GetData(dataToObtain);
            var source = data.Data;


            // Map from ID to display name, used to label each item and passed on to FillEmptyData.
            var IDToName = BindIDAndName(dataToObtain);

            // Parses Data into a list, labels each item, then sorts it by ID and then
            // ValueDateTime. For example, (B, 10:00), (A, 11:00), (A, 09:00) becomes (A, 09:00),
            // (A, 11:00), (B, 10:00).
            var DataResult = source.ParseTo<List<DataRetrieverDataObject>>()
                .Select(x => 
                {

                    // An ID that is missing from the map gets an empty name instead of throwing.
                    x.Name = IDToName.ContainsKey(x.ID) ? IDToName[x.ID] : "";
                    // When the handler's default value is a distribution, each Value is parsed
                    // again into DataRetrievalDistributionVM, so items of this kind carry a typed
                    // distribution rather than the generically parsed value.
                    if (data.DefaultVal.GetType() == typeof(DataRetrievalDistributionVM))
                        x.Value = x.Value.ParseTo<DataRetrievalDistributionVM>();

                    PropertyName = x.PropertyName;

                    return x;
                }).OrderBy(x =>
                x.ID).ThenBy(x => x.ValueDateTime)
                .ToList();
            // The sorted list, the name map, the captured PropertyName and the handler's
            // DefaultVal are passed to FillEmptyData, and its output becomes the result.
            DataResult = FillEmptyData(DataResult, dataToObtain, IDToName, PropertyName, data.DefaultVal).ToList();
            return DataResult;
        }
        #endregion
        #endregion
    }
}
