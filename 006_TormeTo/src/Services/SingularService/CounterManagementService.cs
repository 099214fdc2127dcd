/*
 * Builds the counter and site lists behind a counter management screen, with the caller's role,
 * company code and user name read from MyHelper rather than passed in. Each MethodResponse method
 * branches on that role. Most superadmin paths read server-wide tables (all-server branches and
 * health-check rows) filtered by a server GUID. Admin, demo, parent-company and user paths start
 * from the local camera or branch tables for the companies the caller may see. Health flags,
 * online state and tuned and verified status are derived from health-check rows, heartbeat values
 * and verification reports. The methods that return MethodResponse report failures through
 * IsSuccess and Error, while checkCounterAllocatedOrNot returns a Status from one camera lookup.
 */
using System.Collections.Generic;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using LinqKit;
using System.Linq;
using TormeTo.Services.CompositeService;
using System.Data.SqlClient;

namespace TormeTo.Services.SingularService {
    /// <summary>
    /// Holds no mutable state of its own. Results depend on the injected services and on whatever
    /// role, company code and user name MyHelper holds at call time, so the same arguments can give
    /// different lists for different callers.
    /// </summary>
    public class CounterManagementService : ICounterManagementService {

        #region Properties & Constructor
        /// <summary>
        /// These injected collaborators are set once in the constructor and never reassigned. The
        /// methods below read and query only through these services plus static helpers such as
        /// MyHelper and Utility.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly ICompanyService companyService;
        private readonly IFFCameraService ffcameraservice;
        private readonly IFFVerificationStudyReportService ffverireportservice;
        private readonly IFFCompositeService ffcompositeservice;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IFFBranchService branchservice;
        private readonly IUpdateControlService updateControlService;
        private readonly IUserService userservice;
        private readonly IFFUserAccessService useraccessservice;
        private readonly IAllServerBranchService allServerBranchService;

        /// <summary>
        /// Stores each injected service as it is passed in. No queries or argument checks happen
        /// here, so a null service only fails when a method first uses it.
        /// </summary>
        public CounterManagementService(IFFCameraService FFCameraService, IUnitOfWork unitOfWork, ICompanyService companyService, IFFVerificationStudyReportService ffverireportservice, 
                                        IFFCompositeService ffcompositeservice, ICounterHealthCheckService counterHealthCheckService, IFFBranchService branchservice, IUserService userservice, IFFUserAccessService useraccessservice, IUpdateControlService updateControlService, IAllServerBranchService allServerBranchService)
        {
            this.unitOfWork = unitOfWork;
            this.allServerBranchService = allServerBranchService;
            this.companyService = companyService;
            ffcameraservice = FFCameraService;
            this.ffverireportservice = ffverireportservice;
            this.ffcompositeservice = ffcompositeservice;
            this.counterHealthCheckService = counterHealthCheckService;
            this.branchservice = branchservice;
            this.userservice = userservice;
            this.useraccessservice = useraccessservice;
            this.updateControlService = updateControlService;
        }

        #endregion Properties & Constructor


        #region GetModel

        /// <summary>
        /// Returns the counters of one branch as FFCameraViewModel items in Data, sorted by
        /// CameraName descending. Superadmins get counters from health-check rows matching
        /// serverguid, branchcode and branchid, trimmed to serials that also exist as local
        /// cameras. Other roles get every camera of the branch. Both paths end by computing
        /// HealthCheckCounts. Any exception is caught and returned as IsSuccess false with the
        /// exception details in Error.
        /// </summary>
        public MethodResponse GetBranchCounters(long branchid, string branchcode,string serverguid = "")
        {
            MethodResponse result = new MethodResponse();
            result.IsSuccess = true;
            try {
                // Whichever role path runs fills these lists. counterHealthCheckList must be
                // filled on both paths because the final HealthCheckCounts pass reads it to tell
                // counters with health data from those without.
                List<FFCamera> CameraList = new List<FFCamera>();
                List<FFCameraViewModel> counterVMList = new List<FFCameraViewModel>();
                List<FFVerificationStudyReport> verificationReportList = new List<FFVerificationStudyReport>();
                List<string> counterSerialList = new List<string>();
                List<CounterHealthCheck> counterHealthCheckList = new List<CounterHealthCheck>();

                // The role is lowercased before comparing, so any casing of superadmin takes this
                // path. GetPagedData and UpdateWidgetOfflineUntuned compare the role exactly.
                if ((MyHelper.Role).ToLower() == "superadmin") {
                    var healthcheck = counterHealthCheckService.GetCounterHealthChecks(w => w.ServerGUID == serverguid && w.BranchCode == branchcode && w.BranchID == branchid);

                    // Health flags come straight from the row. Storage is low only when it is
                    // nonzero and CounterStorageSize / 1000000 is below 100: 50,000,000 gives 50,
                    // so isLowInStorage is true, while 0 gives false. Memory is low only when it
                    // is nonzero and CounterMemorySize * 0.000128 is below 10: 50,000 gives 6.4
                    // (low) and 100,000 gives 12.8 (not low). A RebootCount above 5, a Temperature
                    // of 70.0 or more, and any positive floor-space, human-detect or object count
                    // set their flags. ID is not set here; the camera table supplies it below.
                    counterVMList = healthcheck.Select(s => {
                        FFCameraViewModel counter = new FFCameraViewModel() { 
                            CompanyID = s.CompanyID,
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            BranchName = s.BranchName,
                            BranchCode = s.BranchCode,
                            BranchId = s.BranchID,
                            CameraName = s.CameraName,
                            Serial = s.Serial,
                            isLowInStorage = s.CounterStorageSize == 0 || (s.CounterStorageSize / 1000000) >= 100 ? false: true,
                            isLowMemory = s.CounterMemorySize == 0  || ((s.CounterMemorySize * 0.000128) >= 10) ? false : true,
                            CameraNotDetected = s.CameraNotDetected ? true : false,
                            RaspicamNotRunning = s.RaspicamNotRunning ? true : false,
                            isFrequentReboot = s.RebootCount > 5 ? true : false,
                            isHighTemperature = s.Temperature >= 70.0 ? true : false,
                            isHighFloorSpace = s.floorSpaceCount > 0 ? true : false,
                            isHighHumanDetectCount = s.humanDetectCount > 0 ? true : false,
                            isHighObjectCount = s.objectCount > 0 ? true : false,
                            IsCounterDisabled = s.IsCounterDisabled,
                            ResellerCompanyCode = s.ResellerCompanyCode != null ? s.ResellerCompanyCode : "",
                            ServerGUID = s.ServerGUID,
                            CameraFirmwareVersion = s.CameraFirmwareVersion,
                            UsageType = s.UsageType ?? ""
                        };
                        return counter;
                    }).OrderByDescending(o => o.CameraName).ToList();

                    // These are the serials of every mapped health-check row. They are used to
                    // fetch the matching local cameras and to pick the health-check rows handed to
                    // the tuned-status check.
                    counterSerialList = counterVMList.Select(s => s.Serial).ToList();

                    // Only ID, Serial and the heartbeat are taken from the camera table. These
                    // values are joined back to the health-check view models by serial.
                    var counterList = ffcameraservice.GetCameras(w => counterSerialList.Contains(w.Serial));
                    List<FFCameraViewModel> counterList2 = counterList.Select(s => new FFCameraViewModel() {
                        ID = s.ID,
                        Serial = s.Serial,
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = s.LastHeartBeat.ConvertToDateTime()
                    }).ToList();

                    var checkSerialList = counterList2.Select(s => s.Serial).ToList();
                    // Counters that appear in health checks but have no camera row with the same
                    // serial are dropped. The superadmin list therefore holds only counters known
                    // to the local camera table.
                    counterVMList.RemoveAll(counter => !checkSerialList.Contains(counter.Serial));
                    // Copies the camera ID onto each remaining view model, because verification
                    // reports are matched by FFCameraId. After the RemoveAll above every remaining
                    // serial has a camera, so the fallback that keeps the existing ID is not
                    // reached.
                    counterVMList.ForEach(counter => counter.ID = counterList2.Find(f => f.Serial == counter.Serial).IsNull() ? counter.ID : counterList2.Find(f => f.Serial == counter.Serial).ID );

                    var counterIDList = counterList2.Select(s => s.ID).ToList();
                    // Verification reports are fetched once for all camera IDs and then searched
                    // in memory for each counter.
                    verificationReportList = ffverireportservice.GetVerificationReportListByCameraIDList(counterIDList).ToList();


                    // These are the branch-scoped health-check rows for the mapped serials.
                    // GetCounterTunedStatus receives them so it can look each serial up.
                    counterHealthCheckList = healthcheck.Where(w => counterSerialList.Contains(w.Serial)).ToList();

                    counterVMList.ForEach(counter => {
                        counter.LastHeartBeatDateTimeString = counterList2.Find(f => f.Serial == counter.Serial).IsNull() ? counterList2.Find(f => f.Serial == counter.Serial).LastHeartBeat.ConvertToDateTime().ToString("yyyy-MM-dd HH:mm") : counterList2.Find(f => f.Serial == counter.Serial).LastHeartBeatDateTime.ToString("yyyy-MM-dd HH:mm");
                        // A counter is online only when its camera row exists and its heartbeat
                        // passes IsCounterOnline with 1440. When LastHeartBeat is zero, the check
                        // uses LastHeartBeatDateTime converted back to a timestamp instead.
                        counter.IsOnline = (!counterList2.Find(f => f.Serial == counter.Serial).IsNull()) && (counterList2.Find(f => f.Serial == counter.Serial).LastHeartBeat == 0 ? counterList2.Find(f => f.Serial == counter.Serial).LastHeartBeatDateTime.ConvertToTimestamp().IsCounterOnline(1440) : counterList2.Find(f => f.Serial == counter.Serial).LastHeartBeat.IsCounterOnline(1440));
                        // IsTuned is true whenever a verification report exists for the camera ID.
                        // Only when there is none does it ask the composite service, passing the
                        // serial, null and this branch's health-check rows.
                        counter.IsTuned = !(verificationReportList.Find(f => f.FFCameraId == counter.ID).IsNull()) ? true : ffcompositeservice.GetCounterTunedStatus(counter.Serial, null, counterHealthCheckList);
                        counter.IsVerified = verificationReportList.Find(f => f.FFCameraId == counter.ID) != null;
                        // VerificationReportID is 0 when no report exists; otherwise it is the ID
                        // of the first report List.Find returns for the camera.
                        counter.VerificationReportID = verificationReportList.Find(f => f.FFCameraId == counter.ID).IsNull() ? 0 : verificationReportList.Find(f => f.FFCameraId == counter.ID).ID;
                    });
                } else {
                    // On the non-superadmin path the list starts from every camera of the branch,
                    // not from health checks. Counters with no health-check row are therefore
                    // still listed, with all health flags false.
                    CameraList = ffcameraservice.GetAllCamerasByBranchIdAndBranchCode(branchid, branchcode).ToList();

                    // Cameras with null or empty serials are left out of the serial list.
                    // Health-check rows are then fetched by serial alone, with no server or branch
                    // filter.
                    counterSerialList = CameraList.Where(w => w.Serial.IsNotNullOrEmpty()).Select(s => s.Serial).ToList();
                    counterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerialList.Contains(w.Serial)).ToList();
                    var counterIDList = CameraList.Select(s => s.ID).ToList();
                    verificationReportList = ffverireportservice.GetVerificationReportListByCameraIDList(counterIDList);


                    counterVMList = CameraList.Select(s => {
                        // Each health flag is looked up by serial in counterHealthCheckList and is
                        // false when the camera has no row; the thresholds are the same as in the
                        // superadmin mapping. IsCounterDisabled prefers the health-check value and
                        // falls back to the camera's IsDisabled. A CompanySerial that is null,
                        // empty or the text null in any casing becomes an empty string. IsTuned
                        // short-circuits, so the composite service is called only when no
                        // verification report exists.
                        FFCameraViewModel counter = new FFCameraViewModel() {
                            CompanySerial = (s.CompanySerial == null || s.CompanySerial.ToLower() == "null" || s.CompanySerial == "") ? "" : s.CompanySerial,
                            DateUpdated = s.DateUpdated,
                            ExternalIP = s.ExternalIP,
                            ID = s.ID,
                            BranchCode = s.BranchCode,
                            BranchId = s.BranchId,
                            CameraName = s.CameraName,
                            IsCounterDisabled = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? counterHealthCheckList.Find(f => f.Serial == s.Serial).IsCounterDisabled : s.IsDisabled,
                            IsDisabled = s.IsDisabled,
                            isLowInStorage = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterStorageSize == 0 || (counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterStorageSize / 1000000) >= 100 ? false : true : false,
                            isLowMemory = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterMemorySize == 0 || ((counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterMemorySize * 0.000128) >= 10) ? false : true : false,
                            CameraNotDetected = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).CameraNotDetected ? true : false,
                            RaspicamNotRunning = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).RaspicamNotRunning ? true : false,
                            isFrequentReboot = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).RebootCount > 5 ? true : false,
                            isHighTemperature = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? counterHealthCheckList.Find(f => f.Serial == s.Serial).Temperature >= 70.0 ? true : false : false,
                            isHighFloorSpace = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).floorSpaceCount > 0 ? true : false,
                            isHighHumanDetectCount = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).humanDetectCount > 0 ? true : false,
                            isHighObjectCount = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).objectCount > 0 ? true : false,
                            IDString = s.ID.ToString(),
                            LastHeartBeat = s.LastHeartBeat,
                            LastHeartBeatDateTime = s.LastHeartBeat.ConvertToDateTime(),
                            LastHeartBeatDateTimeString = s.LastHeartBeat.ConvertToDateTime().ToString("yyyy-MM-dd HH:mm"),
                            ResellerCompanyCode = s.ResellerCompanyCode,
                            Serial = s.Serial,
                            Server = s.Server,
                            CameraFirmwareVersion = s.CameraFirmwareVersion,
                            IsTuned = verificationReportList.Find(f => f.FFCameraId == s.ID) != null || ffcompositeservice.GetCounterTunedStatus(s.Serial, null, counterHealthCheckList),
                            IsVerified = verificationReportList.Find(f => f.FFCameraId == s.ID) != null,
                            UsageType = s.UsageType ?? "",
                            VerificationReportID = verificationReportList.Find(f => f.FFCameraId == s.ID).IsNull() ? 0 : verificationReportList.Find(f => f.FFCameraId == s.ID).ID

                        };
                        return counter;
                    }).OrderByDescending(o => o.CameraName).ToList();

                    // Online state uses the same heartbeat rule as the superadmin path, but reads
                    // the heartbeat already copied onto the view model instead of looking up a
                    // camera again.
                    counterVMList.ForEach(counter => counter.IsOnline = counter.LastHeartBeat == 0 ? counter.LastHeartBeatDateTime.ConvertToTimestamp().IsCounterOnline(1440) : counter.LastHeartBeat.IsCounterOnline(1440));
                }

                // HealthCheckCounts totals a counter's issues. Being offline adds 1, and so does
                // each of the nine health flags that is true, so an offline counter with a high
                // temperature and low memory scores 3. A counter with no health-check row for its
                // serial gets -1, which separates a missing row from a row with no issues (0).
                counterVMList.ForEach(counter => {
                    counter.HealthCheckCounts = counterHealthCheckList.Find(f => f.Serial == counter.Serial) != null ? (counter.IsOnline ? 0 : 1) +
                                                                                                                        (counter.isFrequentReboot ? 1 : 0) +
                                                                                                                        (counter.isHighFloorSpace ? 1 : 0) +
                                                                                                                        (counter.isHighHumanDetectCount ? 1 : 0) +
                                                                                                                        (counter.isHighObjectCount ? 1 : 0) +
                                                                                                                        (counter.isHighTemperature ? 1 : 0) +
                                                                                                                        (counter.RaspicamNotRunning ? 1 : 0) +
                                                                                                                        (counter.CameraNotDetected ? 1 : 0) +
                                                                                                                        (counter.isLowMemory ? 1 : 0) +
                                                                                                                        (counter.isLowInStorage ? 1 : 0)
                                                                                                                        : -1;
                });

                result.Data = counterVMList;

            } catch (Exception ex) {
                // On failure Data is left unassigned, and the exception details are returned as
                // text in Error.
                result.IsSuccess = false;
                result.Error = ex.GetExceptionDetails();
            }
            return result;
        }
        /// <summary>
        /// Returns a page of sites (branches) visible to the caller, each with a SiteCounterount,
        /// plus paging info, as an anonymous object in Data. With isSearch, Filter.FilterField and
        /// Filter.FilterList are read as pairs of property name and value. Only branches matching
        /// every pair are kept before paging. Early failures jump to the end label and return
        /// without Data.
        /// </summary>
        public MethodResponse GetPagedData(CounterManagementListFilter Filter, List<long> superadmincompanyIDList, string serverGUID, bool isSearch = false) {
            MethodResponse result = new MethodResponse();
            result.IsSuccess = true;
            try
            {
                List<FFBranchViewModel> branchVMList = new List<FFBranchViewModel>();
                List<long> branchIDList = new List<long>();
                List<FFBranchViewModel> branchList = new List<FFBranchViewModel>();
                // Starts empty. When searching it gains an ID > 0 test and the AND of all field
                // tests, and it is run in memory against lists already loaded, not sent to the
                // database.
                ExpressionStarter<FFBranchViewModel> predBranchViewModel = PredicateBuilder.New<FFBranchViewModel>();
                // Paging starts at the requested PageNumber with TotalResult 0. Each role path
                // sets TotalResult once its list is known.
                CounterManagementListPagingViewModel counterManagementListVM = new CounterManagementListPagingViewModel() {
                    Paging = new PagingViewModel.Paging()
                    {
                        PageNumber = Filter.PageNumber,
                        TotalResult = 0
                    }
                };

                if (isSearch) {
                    // A search requires both lists to be non-empty and of equal length, because
                    // item i of FilterField names the property and item i of FilterList holds its
                    // value. Otherwise the call fails with the error Invalid search and no data is
                    // read.
                    if (Filter.FilterField.Count() > 0 && Filter.FilterList.Count() > 0 && Filter.FilterField.Count() == Filter.FilterList.Count()) {

                        predBranchViewModel = predBranchViewModel.And(w => w.ID > 0);
                        ExpressionStarter<FFBranchViewModel> predBranchCounterViewModel = PredicateBuilder.New<FFBranchViewModel>();
                        for (int i = 0; i < Filter.FilterField.Count(); i++) {
                            string FieldName = Filter.FilterField[i].ToString();
                            string FieldContent = Filter.FilterList[i].ToString().ToLower();
                            // Each pair adds a reflection-based test: the named property's value
                            // is turned into text, lowercased, and must contain the lowercased
                            // search value. For FilterField [BranchName, CompanyCode] and
                            // FilterList [North, AB], a branch passes only if its BranchName
                            // contains north and its CompanyCode contains ab. FieldName and
                            // FieldContent are declared inside the loop, so each lambda captures
                            // its own pair. A name with no public property makes GetProperty
                            // return null, the test throws when run, and the catch block reports
                            // it.
                            predBranchCounterViewModel = predBranchCounterViewModel.And(s =>
                            s.GetType().GetProperty(FieldName).GetValue(s).ToString().ToLower().Contains(FieldContent));
                        }
                        predBranchViewModel = predBranchViewModel.And(predBranchCounterViewModel);
                    } else {
                        result.IsSuccess = false;
                        result.Error = "Invalid search";
                        goto end;
                    }
                }

                // The role is compared exactly and case-sensitively here, unlike in
                // GetBranchCounters.
                if (MyHelper.Role == "superadmin") {
                    // Superadmins must supply at least one company ID and a server GUID that is
                    // not null, empty or the text undefined. The query below also excludes
                    // branches whose lowercased company code equals one fixed literal, and sorts
                    // by CompanyID then BranchName.
                    if (!superadmincompanyIDList.IsNull() && serverGUID != null && serverGUID != "" && serverGUID != "undefined" && superadmincompanyIDList.Count >= 1) {
                        // For superadmins, the page is cut with Skip and Take here when not
                        // searching. A search takes all branches and is paged after the predicate.
                        branchVMList = allServerBranchService.GetAllServerBranchs(w => w.CompanyCode.ToLower() != "rma1234" && w.ServerGUID == serverGUID &&  superadmincompanyIDList.Contains(w.CompanyID)).AsQueryable().OrderBy(o => o.CompanyID).ThenBy(o => o.BranchName).Skip(isSearch ? 0 : Filter.Skip).Take(isSearch ? int.MaxValue : Filter.ItemPerPage).Select(s => new FFBranchViewModel() {
                            CompanyName = s.CompanyName,
                            CompanyCode = s.CompanyCode,
                            CompanyId = s.CompanyID,
                            BranchCode = s.BranchCode,
                            BranchName = s.BranchName,
                            ID = s.BranchID,
                            IDString = s.BranchID.ToString(),
                            ServerGuid = s.ServerGUID                         
                        }).ToList();

                        branchVMList = isSearch ? branchVMList.Where(predBranchViewModel).ToList() : branchVMList;

                        // A search that leaves no branches ends the call with IsSuccess false. The
                        // error repeats the search as field: value pairs joined by And, for
                        // example BranchName: North And CompanyCode: AB. The values are shown as
                        // typed, not lowercased.
                        if (isSearch && branchVMList.Count() < 1) {
                            var searchTerm = "";
                            int i = 1;
                            foreach (var word in Filter.FilterList) {
                                var fieldname = Filter.FilterField[i - 1].ToString();
                                searchTerm += i == Filter.FilterList.Count() ? fieldname + ": " + word : fieldname + ": " + word + " And ";
                                i++;
                            }
                            result.IsSuccess = false;
                            result.Error = "Your Search for site with \"" + searchTerm + "\" yields no data";
                            goto end;
                        }

                        branchVMList = isSearch ? branchVMList.Skip(Filter.Skip).Take(Filter.ItemPerPage).ToList() : branchVMList;
                        // These are the IDs of this page only. They limit the health-check query
                        // to the branches being shown.
                        branchIDList = branchVMList.Select(s => s.ID).ToList();

                        var counterLists = counterHealthCheckService.GetCounterHealthChecks(w => branchIDList.Contains(w.BranchID) && w.ServerGUID == serverGUID).ToList();

                        // TotalResult comes from a separate count over all server branches for
                        // this GUID and these company IDs. Neither the search predicate nor the
                        // company-code exclusion of the page query is part of that count.
                        counterManagementListVM.Paging.TotalResult = allServerBranchService.GetAllServerBranchs(w => w.ServerGUID == serverGUID && superadmincompanyIDList.Contains(w.CompanyID)).Count();

                        // For superadmins a site's counter count is the number of health-check
                        // rows for that branch on this server. The other roles count camera rows
                        // instead.
                        branchVMList.ForEach(branch => {
                            branch.SiteCounterount = counterLists.Where(w => w.BranchID == branch.ID).Count();

                        });

                        // Superadmin results carry Paging first and the
                        // list second. The non-superadmin path below uses a different order and an
                        // extra ID list.
                        dynamic chc = new { counterManagementListVM.Paging, branchVMList };
                        result.Data = chc;
                    } else {
                        // The error text reports the first failed check in this order: a null
                        // company list, then a null GUID. Every other failure, including an empty
                        // list or an empty or undefined GUID, gets the generic message.
                        result.IsSuccess = false;
                        result.Error = superadmincompanyIDList.IsNull() ? "Invalid/null superadmincompanyList" : serverGUID == null ? "Invalid/null serverGuid" : "No company and serverguid founded";
                        goto end;                    
                    }
                } else {
                    // Non-superadmins reach this point. Admin, demo, and any non-user role at a
                    // parent company see all branches of their companies, while a user sees only
                    // branches granted to them. Any other role leaves branchList empty and returns
                    // an empty page with TotalResult 0.
                    Company thisCompany = companyService.ThisCompany();
                    List<CompanyViewModel> companyList = new List<CompanyViewModel>();
                    ParentCompanyViewModel isParentCompanyRes = companyService.CheckParentCompanyResponse(thisCompany);
                    if (MyHelper.Role == "admin" || MyHelper.Role == "demo" || (isParentCompanyRes.IsParentCompany == true && MyHelper.Role != "user")) {
                        // A parent company expands to its child companies. Otherwise the list
                        // holds only the caller's own company.
                        List<Company> companies = !isParentCompanyRes.IsParentCompany == true ? new List<Company>() { thisCompany } : isParentCompanyRes.ChildCompanyList;

                        companyList = companies.Select(s => new CompanyViewModel() {
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            ID = s.ID,
                            IDString = s.ID.ToString()
                        }).OrderBy(o => o.CompanyName).ToList();

                        List<long> companyIDList = companyList.Select(s => s.ID).ToList();

                        // Branches with ID 0 or IsDeleted true are skipped. Every branch here
                        // belongs to a company in companyList, so the CompanyName lookup always
                        // finds its company.
                        branchList = branchservice.GetBranches(w => companyIDList.Contains(w.CompanyId) && w.ID != 0 && w.IsDeleted != true).Select(s => new FFBranchViewModel() { 
                            CompanyName = companyList.Find(f => f.ID == s.CompanyId).CompanyName,
                            BranchName = s.BranchName,
                            CompanyId = s.CompanyId,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            BranchCode = s.BranchCode,
                            CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode
                        }).OrderBy(o => o.BranchName).ToList();

                        // The search runs after mapping, so it can test any FFBranchViewModel
                        // property, including CompanyName and IDString, which are built here
                        // rather than stored.
                        branchList = isSearch ? branchList.Where(predBranchViewModel).ToList() : branchList;

                        if (isSearch && branchList.Count() < 1) {
                            var searchTerm = "";
                            int i = 1;
                            foreach (var word in Filter.FilterList) {
                                var fieldname = Filter.FilterField[i - 1].ToString();
                                searchTerm += i == Filter.FilterList.Count() ? fieldname + ": " + word : fieldname + ": " + word + " And ";
                                i++;
                            }
                            result.IsSuccess = false;
                            result.Error = "Your Search for site with \"" + searchTerm + "\" yields no data";
                            goto end;
                        }

                        branchIDList = branchList.Select(s => s.ID).ToList();
                        // Here the site count is the number of camera rows per branch. The cameras
                        // are fetched in one call for every matching branch, not only those on the
                        // page.
                        List<FFCameraViewModel> allCounterList = ffcameraservice.GetAllCameras(w => branchIDList.Contains(w.BranchId), true).ToList();

                        branchList.ForEach(branch => {
                            branch.SiteCounterount = allCounterList.Where(w => w.BranchId == branch.ID).Count();
                        });

                    } else if (MyHelper.Role == "user") {
                        // For a user, companies are matched on MyHelper.CompanyCode, but the
                        // branches come only from the user's access grants. The company list
                        // therefore only supplies names and codes for those branches.
                        companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted != true && w.ID != 0 && w.CompanyCode == MyHelper.CompanyCode).Select(s => new CompanyViewModel() {
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            ID = s.ID,
                            IDString = s.ID.ToString()
                        }).OrderBy(o => o.CompanyName).ToList();

                        List<long> companyIDList = companyList.Select(s => s.ID).ToList();
                        User user = userservice.GetUser(MyHelper.UserName);
                        // Looks the user up by MyHelper.UserName and collects the IDs of the
                        // branches granted to them. A user with no grants ends up with an empty
                        // branch list and an empty page.
                        List<FFUserAccess> FFUserAccessList = useraccessservice.GetAllUserGrantedList(user.ID).ToList();
                        List<long> userAccessedBranchIDList = FFUserAccessList.Select(s => s.BranchId).ToList();

                        // A granted branch whose company is not in companyList gets an empty
                        // CompanyName and CompanyCode instead of failing.
                        branchList = branchservice.GetBranches(w => userAccessedBranchIDList.Contains(w.ID) && w.ID != 0 && w.IsDeleted != true).Select(s => new FFBranchViewModel() {
                            CompanyName = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyName,
                            BranchName = s.BranchName,
                            CompanyId = s.CompanyId,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            BranchCode = s.BranchCode,
                            CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode
                        }).OrderBy(o => o.BranchName).ToList();

                        branchList = isSearch ? branchList.Where(predBranchViewModel).ToList() : branchList;

                        if (isSearch && branchList.Count() < 1) {
                            var searchTerm = "";
                            int i = 1;
                            foreach (var word in Filter.FilterList) {
                                var fieldname = Filter.FilterField[i - 1].ToString();
                                searchTerm += i == Filter.FilterList.Count() ? fieldname + ": " + word : fieldname + ": " + word + " And ";
                                i++;
                            }
                            result.IsSuccess = false;
                            // In this user path the error holds only the joined search term,
                            // without the sentence the other paths wrap around it.
                            result.Error = searchTerm;
                            goto end;
                        }

                        branchIDList = branchList.Select(s => s.ID).ToList();
                        List<FFCameraViewModel> allCounterList = ffcameraservice.GetAllCameras(w => branchIDList.Contains(w.BranchId), true).ToList();

                        branchList.ForEach(branch => {
                            branch.SiteCounterount = allCounterList.Where(w => w.BranchId == branch.ID).Count();
                        });

                    }

                    // Paging is applied after the search and after counting, ordered by
                    // BranchName, and TotalResult is the number of all matching branches. For
                    // example, 23 branches with Skip 20 and ItemPerPage 10 give a page of 3 and a
                    // TotalResult of 23.
                    branchVMList = branchList.AsQueryable().OrderBy(o => o.BranchName).Skip(Filter.Skip).Take(Filter.ItemPerPage).ToList();
                    counterManagementListVM.Paging.TotalResult = branchList.Count();

                    // This object carries the page, the paging info and the IDs of every
                    // matching branch, not just the IDs on this page.
                    dynamic chc = new { branchVMList, counterManagementListVM.Paging, branchIDList };
                    result.Data = chc;
                }

            } catch (Exception ex) {
                result.IsSuccess = false;
                result.Error = ex.GetExceptionDetails();
            }
        // Every goto end lands here. The response is returned with the IsSuccess and Error already
        // set, and Data is not assigned on those paths.
        end:
            return result;
        }

        /// <summary>
        /// Collects every counter the caller can see and derives health, online and tuned state as
        /// GetBranchCounters does. With getlist true (the default) it returns the serials of
        /// offline and untuned counters. With getlist false it returns a page chosen by isOffline,
        /// isUntuned or isSearch, in that order of precedence. Search takes field/value pairs or
        /// free-text SearchTerm words. The search is applied before the offline and untuned lists
        /// are built, so those lists hold only matching counters.
        /// </summary>
        public MethodResponse UpdateWidgetOfflineUntuned(CounterManagementListFilter filter, List<long> superadmincompanyIDList, string serverGUID, bool getlist = true, bool isOffline = false, bool isUntuned = false, bool isRMA = false, bool isOpenTicket = false, bool isSearch = false) {
            MethodResponse result = new MethodResponse();
            result.IsSuccess = true;
            try {
                Company ThisCompany = companyService.ThisCompany();
                ParentCompanyViewModel isParentCompanyRes = companyService.CheckParentCompanyResponse(ThisCompany);

                List<string> companyCodeList = new List<string>();
                List<CompanyViewModel> companyList = new List<CompanyViewModel>();
                List<string> searchTerms = new List<string>();
                List<FFCameraViewModel> widgetCounterList = new List<FFCameraViewModel>();
                List<FFCamera> counterList = new List<FFCamera>();
                List<long> counterIDList = new List<long>();
                // This stays empty unless isSearch builds it. Like the branch predicate, it is run
                // in memory against mapped view models.
                ExpressionStarter<FFCameraViewModel> predCounterViewModel = PredicateBuilder.New<FFCameraViewModel>();

                if (isSearch) {  

                    // Field/value pairs take precedence. When both FilterList and FilterField are
                    // non-null, SearchTerm is ignored.
                    if (!filter.FilterList.IsNull() && !filter.FilterField.IsNull()){

                        List<FieldandIndexViewModel> request_field_list = new List<FieldandIndexViewModel>();

                        // Each requested field is paired with its position so
                        // Utility.ValidateFields can check it against FFCameraViewModel.
                        for (int i = 0; i < filter.FilterField.Count(); i++) {
                            request_field_list.Add(new FieldandIndexViewModel() { 
                                strField = filter.FilterField[i],
                                intIndex = i
                            });
                        }

                        var invalidField = Utility.ValidateFields(new FFCameraViewModel(), request_field_list);

                        // The search continues only when the count returned by ValidateFields
                        // equals the number of requested fields. Otherwise the call fails before
                        // any counter data is read.
                        if(!(invalidField.Count() ==  filter.FilterField.Count())) {
                            result.IsSuccess = false;
                            result.Error = "Invalid Fields detected, please check or contact Fensatix team for this issue";
                            goto end;
                        }

                        // The AND of all pairs is added only when the two lists have equal length.
                        // Each test lowercases both the property text and the value, as in
                        // GetPagedData.
                        if (filter.FilterList.Count() == filter.FilterField.Count()) {

                            predCounterViewModel = predCounterViewModel.And(w => w.ID > 0);
                            ExpressionStarter<FFCameraViewModel> predicateCounterViewModel = PredicateBuilder.New<FFCameraViewModel>();
                            for (int i = 0; i < filter.FilterField.Count(); i++) {
                                string FieldName = filter.FilterField[i].ToString();
                                string FieldContent = filter.FilterList[i].ToString();
                                predicateCounterViewModel = predicateCounterViewModel.And(s =>
                                s.GetType().GetProperty(FieldName).GetValue(s).ToString().ToLower().Contains(FieldContent.ToLower()));
                            }
                            predCounterViewModel = predCounterViewModel.And(predicateCounterViewModel);
                        }
                    } else if (isSearch && !filter.SearchTerm.IsNull()) {

                        predCounterViewModel = predCounterViewModel.And(w => w.ID > 0);
                        ExpressionStarter<FFCameraViewModel> predicateOrCounterViewModel = PredicateBuilder.New<FFCameraViewModel>();
                        // Free-text words are lowercased and empty ones are dropped, so SearchTerm
                        // [ABC, ""] becomes [abc].
                        searchTerms = filter.SearchTerm.ConvertAll(cnv => cnv.ToLower()).Where(w=> !w.IsNullOrEmpty()).ToList();
                        // The five tests are ORed, so a counter matches when any word occurs in
                        // any of CameraName, ID, Serial, CompanyName or CameraFirmwareVersion.
                        // Null fields are read as empty text. With the word abc, a counter whose
                        // Serial is XABC1 matches.
                        predicateOrCounterViewModel = predicateOrCounterViewModel.Or(s =>
                            searchTerms.Any(search => (s.CameraName ?? "")
                            .ToString().ToLower().Contains(search)));
                        predicateOrCounterViewModel = predicateOrCounterViewModel.Or(s =>
                            searchTerms.Any(search => (s.ID.ToString() ?? "")
                            .ToString().ToLower().Contains(search)));
                        predicateOrCounterViewModel = predicateOrCounterViewModel.Or(s =>
                            searchTerms.Any(search => (s.Serial ?? "")
                            .ToString().ToLower().Contains(search)));
                        predicateOrCounterViewModel = predicateOrCounterViewModel.Or(s =>
                            searchTerms.Any(search => (s.CompanyName ?? "").ToString().ToLower().Contains(search)));
                        predicateOrCounterViewModel = predicateOrCounterViewModel.Or(s =>
                           searchTerms.Any(search => (s.CameraFirmwareVersion ?? "").ToString().ToLower().Contains(search)));

                        predCounterViewModel = predCounterViewModel.And(predicateOrCounterViewModel);
                    }
                }

                if (MyHelper.Role == "superadmin") {

                    // This is the same superadmin precondition and error text as in GetPagedData.
                    // It is checked after the search predicate is built and before any data is
                    // read.
                    if (superadmincompanyIDList.IsNull() || serverGUID == null || serverGUID == "" || serverGUID == "undefined" || superadmincompanyIDList.Count < 1 ) {
                        result.IsSuccess = false;
                        result.Error = superadmincompanyIDList.IsNull() ? "Invalid/null superadmincompanyList" : serverGUID == null ? "Invalid/null serverGuid" : "No company and serverguid founded";
                        goto end;
                    }

                    // These are the branch IDs of every server branch for this GUID and these
                    // company IDs. Health-check rows outside these branches are not read.
                    List<long> serverBranchID = allServerBranchService.GetAllServerBranchs(w =>  w.ServerGUID == serverGUID && superadmincompanyIDList.Contains(w.CompanyID)).Select(s => s.BranchID).ToList();

                    // The mapping and thresholds match GetBranchCounters, and rows whose
                    // lowercased company code equals the fixed literal are excluded. ID starts as
                    // the health-check row's ID and is replaced below by the camera ID. The list
                    // is sorted by CompanyName, BranchName and CameraName, then searched.
                    widgetCounterList = counterHealthCheckService.GetCounterHealthChecks(w => w.CompanyCode.ToLower() != "rma1234" && w.ServerGUID == serverGUID && serverBranchID.Contains(w.BranchID)).Select(s => {
                        FFCameraViewModel counter = new FFCameraViewModel() { 
                            CompanyID = s.CompanyID,
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            BranchName = s.BranchName,
                            BranchCode = s.BranchCode,
                            BranchId = s.BranchID,
                            ID = s.ID,
                            CameraName = s.CameraName,
                            Serial = s.Serial,
                            isLowInStorage = s.CounterStorageSize == 0 || (s.CounterStorageSize / 1000000) >= 100 ? false : true,
                            isLowMemory = s.CounterMemorySize == 0 || ((s.CounterMemorySize * 0.000128) >= 10) ? false : true,
                            CameraNotDetected = s.CameraNotDetected ? true : false,
                            RaspicamNotRunning = s.RaspicamNotRunning ? true : false,
                            isFrequentReboot = s.RebootCount > 5 ? true : false,
                            isHighTemperature = s.Temperature >= 70.0 ? true : false,
                            isHighFloorSpace = s.floorSpaceCount > 0 ? true : false,
                            isHighHumanDetectCount = s.humanDetectCount > 0 ? true : false,
                            isHighObjectCount = s.objectCount > 0 ? true : false,
                            IsCounterDisabled = s.IsCounterDisabled,
                            ResellerCompanyCode = s.ResellerCompanyCode != null ? s.ResellerCompanyCode : "",
                            ServerGUID = s.ServerGUID,
                            CameraFirmwareVersion = s.CameraFirmwareVersion,
                            UsageType = s.UsageType ?? ""
                        };
                        return counter;
                    }).AsQueryable().OrderBy(o => o.CompanyName).ThenBy(o => o.BranchName).ThenBy(o => o.CameraName).ToList();
                    widgetCounterList = isSearch ? widgetCounterList.Where(predCounterViewModel).ToList() : widgetCounterList;

                    // Serials are collected after the search, so cameras, reports and health rows
                    // below are fetched only for counters that matched.
                    List<string> counterSerialList = widgetCounterList.Select(s => s.Serial).ToList();
                    List<FFCameraViewModel> counterVMList = ffcameraservice.GetCameras(w => counterSerialList.Contains(w.Serial)).OrderBy(o => o.BranchName).ThenBy(o => o.CameraName).Select(s => new FFCameraViewModel() {
                        ID = s.ID,
                        Serial = s.Serial,
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = s.LastHeartBeat.ConvertToDateTime()
                    }).ToList();

                    var checkSerialList = counterVMList.Select(s => s.Serial).ToList();
                    // As in GetBranchCounters, counters whose serial has no camera row are
                    // removed.
                    widgetCounterList.RemoveAll(counter => !checkSerialList.Contains(counter.Serial));

                    counterIDList = counterVMList.Select(s => s.ID).ToList();

                    // Swaps in the camera ID so that verification reports, matched by FFCameraId,
                    // line up. After the removal above each counter has a camera row.
                    widgetCounterList.ForEach(counters => counters.ID = counterVMList.Find(f => f.Serial == counters.Serial).IsNull() ? 777 : counterVMList.Find(f => f.Serial == counters.Serial).ID);



                    List<FFVerificationStudyReport> verificationReportList = ffverireportservice.GetVerificationReportListByCameraIDList(counterIDList).ToList();

                    // Health-check rows are read again by serial alone for the tuned-status check,
                    // without the server filter used above.
                    var counterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerialList.Contains(w.Serial)).ToList();

                    // The same online, tuned, verified and report-ID rules apply as in
                    // GetBranchCounters.
                    widgetCounterList.ForEach(counter => {
                        counter.LastHeartBeatDateTimeString = counterVMList.Find(f => f.Serial == counter.Serial).IsNull() ? counterVMList.Find(f => f.Serial == counter.Serial).LastHeartBeat.ConvertToDateTime().ToString("yyyy-MM-dd HH:mm") : counterVMList.Find(f => f.Serial == counter.Serial).LastHeartBeatDateTime.ToString("yyyy-MM-dd HH:mm");
                        counter.IsOnline = (!counterVMList.Find(f => f.Serial == counter.Serial).IsNull()) && (counterVMList.Find(f => f.Serial == counter.Serial).LastHeartBeat == 0 ? counterVMList.Find(f => f.Serial == counter.Serial).LastHeartBeatDateTime.ConvertToTimestamp().IsCounterOnline(1440) : counterVMList.Find(f => f.Serial == counter.Serial).LastHeartBeat.IsCounterOnline(1440));
                        counter.IsTuned = !(verificationReportList.Find(f => f.FFCameraId == counter.ID).IsNull()) ? true : ffcompositeservice.GetCounterTunedStatus(counter.Serial, null, counterHealthCheckList);
                        counter.IsVerified = verificationReportList.Find(f => f.FFCameraId == counter.ID) != null;
                        counter.VerificationReportID = verificationReportList.Find(f => f.FFCameraId == counter.ID).IsNull() ? 0 : verificationReportList.Find(f => f.FFCameraId == counter.ID).ID;
                    });
                    // This is the same HealthCheckCounts sum as elsewhere, but the lookup is into
                    // widgetCounterList itself. That list always contains the counter, so
                    // superadmin counters never get -1 here.
                    widgetCounterList.ForEach(counter => {
                        counter.HealthCheckCounts = widgetCounterList.Find(f => f.Serial == counter.Serial) != null ? (counter.IsOnline ? 0 : 1) +
                                                                                                                        (counter.isFrequentReboot ? 1 : 0) +
                                                                                                                        (counter.isHighFloorSpace ? 1 : 0) +
                                                                                                                        (counter.isHighHumanDetectCount ? 1 : 0) +
                                                                                                                        (counter.isHighObjectCount ? 1 : 0) +
                                                                                                                        (counter.isHighTemperature ? 1 : 0) +
                                                                                                                        (counter.RaspicamNotRunning ? 1 : 0) +
                                                                                                                        (counter.CameraNotDetected ? 1 : 0) +
                                                                                                                        (counter.isLowMemory ? 1 : 0) +
                                                                                                                        (counter.isLowInStorage ? 1 : 0)
                                                                                                                        : -1;
                    });
                } else {
                    // The non-superadmin scope is a list of company codes, chosen like the company
                    // list in GetPagedData. A role matching neither branch leaves the list empty,
                    // so no camera matches.
                    if (MyHelper.Role == "admin" || MyHelper.Role == "demo" || (isParentCompanyRes.IsParentCompany == true && MyHelper.Role != "user")) {
                        List<Company> companies = !isParentCompanyRes.IsParentCompany == true ? new List<Company>() { ThisCompany } : isParentCompanyRes.ChildCompanyList;

                        companyList = companies.Select(s => new CompanyViewModel() {
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            ID = s.ID,
                            IDString = s.ID.ToString()
                        }).OrderBy(o => o.CompanyName).ToList();

                        companyCodeList = companyList.Select(s => s.CompanyCode).ToList();
                    } else if (MyHelper.Role == "user") {
                        // Users are scoped to their own company code. No per-branch access grants
                        // are applied in this method.
                        companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted != true && w.ID != 0 && w.CompanyCode == MyHelper.CompanyCode).Select(s => new CompanyViewModel() {
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            ID = s.ID,
                            IDString = s.ID.ToString()
                        }).OrderBy(o => o.CompanyName).ToList();

                        companyCodeList = companyList.Select(s => s.CompanyCode).ToList();
                    }

                    // Cameras are fetched by company code, then health-check rows by their
                    // serials. Cameras without serials are not filtered out first.
                    counterList = ffcameraservice.GetCameras(w => companyCodeList.Contains(w.CompanyCode)).ToList();
                    List<string> counterSerialList = counterList.Select(s => s.Serial).ToList();
                    List<CounterHealthCheck> counterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerialList.Contains(w.Serial)).ToList();

                    List<FFVerificationStudyReport> verificationReportList = new List<FFVerificationStudyReport>();

                    counterIDList = counterList.Select(s => s.ID).ToList();
                    verificationReportList = ffverireportservice.GetVerificationReportListByCameraIDList(counterIDList);


                    // The per-counter mapping follows GetBranchCounters, with BranchName added.
                    // UsageType falls back to the health-check row's UsageType when the camera's
                    // own is null or empty. The result is ordered by BranchName, then Serial
                    // descending.
                    widgetCounterList = counterList.Select(s => {
                        FFCameraViewModel counter = new FFCameraViewModel() {
                              CompanySerial = (s.CompanySerial == null || s.CompanySerial.ToLower() == "null" || s.CompanySerial == "") ? "" : s.CompanySerial,
                              DateUpdated = s.DateUpdated,
                              ExternalIP = s.ExternalIP,
                              ID = s.ID,
                              BranchCode = s.BranchCode,
                              BranchId = s.BranchId,
                              CameraName = s.CameraName,
                              IsCounterDisabled = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? counterHealthCheckList.Find(f => f.Serial == s.Serial).IsCounterDisabled : s.IsDisabled,
                              IsDisabled = s.IsDisabled,
                              isLowInStorage = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? (counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterStorageSize == 0 || (counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterStorageSize / 1000000) >= 100 ? false : true ) : false,
                              isLowMemory = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? (counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterMemorySize == 0 || ((counterHealthCheckList.Find(f => f.Serial == s.Serial).CounterMemorySize * 0.000128) >= 10) ? false : true ) : false,
                              CameraNotDetected = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).CameraNotDetected ? true : false,
                              RaspicamNotRunning = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).RaspicamNotRunning ? true : false,
                              isFrequentReboot = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).RebootCount > 5 ? true : false,
                              isHighTemperature = counterHealthCheckList.Find(f => f.Serial == s.Serial) != null ? counterHealthCheckList.Find(f => f.Serial == s.Serial).Temperature >= 70.0 ? true : false : false,
                              isHighFloorSpace = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).floorSpaceCount > 0 ? true : false,
                              isHighHumanDetectCount = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).humanDetectCount > 0 ? true : false,
                              isHighObjectCount = counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? false : counterHealthCheckList.Find(f => f.Serial == s.Serial).objectCount > 0 ? true : false,
                              IDString = s.ID.ToString(),
                              LastHeartBeat = s.LastHeartBeat,
                              LastHeartBeatDateTime = s.LastHeartBeat.ConvertToDateTime(),
                              LastHeartBeatDateTimeString = s.LastHeartBeat.ConvertToDateTime().ToString("yyyy-MM-dd HH:mm"),
                              ResellerCompanyCode = s.ResellerCompanyCode,
                              Serial = s.Serial,
                              Server = s.Server,
                              CameraFirmwareVersion = s.CameraFirmwareVersion,
                              IsTuned = verificationReportList.Find(f => f.FFCameraId == s.ID) != null || ffcompositeservice.GetCounterTunedStatus(s.Serial, null, counterHealthCheckList),
                              IsVerified = verificationReportList.Find(f => f.FFCameraId == s.ID) != null,
                              BranchName = s.BranchName,
                              UsageType = s.UsageType.IsNullOrEmpty() ? (counterHealthCheckList.Find(f => f.Serial == s.Serial) == null ? "" : counterHealthCheckList.Find(f => f.Serial == s.Serial).UsageType) : s.UsageType,
                              VerificationReportID = verificationReportList.Find(f => f.FFCameraId == s.ID).IsNull() ? 0 : verificationReportList.Find(f => f.FFCameraId == s.ID).ID

                        };
                        return counter;
                    }).OrderBy(o => o.BranchName).ThenByDescending(o => o.Serial).ToList();

                    // The search runs in memory on the mapped counters, and only the counters that
                    // remain get IsOnline and HealthCheckCounts filled in below.
                    widgetCounterList = isSearch ? widgetCounterList.Where(predCounterViewModel).ToList() : widgetCounterList;

                    // Online state uses the same heartbeat rule with 1440, read from the values
                    // copied onto each view model.
                    widgetCounterList.ForEach(counter => counter.IsOnline = counter.LastHeartBeat == 0 ? counter.LastHeartBeatDateTime.ConvertToTimestamp().IsCounterOnline(1440) : counter.LastHeartBeat.IsCounterOnline(1440));


                    // Counters whose serial has no health-check row get -1; all others get the
                    // summed issue count.
                    widgetCounterList.ForEach(counter => {
                        counter.HealthCheckCounts = counterHealthCheckList.Find(f => f.Serial == counter.Serial) != null ? (counter.IsOnline ? 0 : 1) +
                                                                                                                        (counter.isFrequentReboot ? 1 : 0) +
                                                                                                                        (counter.isHighFloorSpace ? 1 : 0) +
                                                                                                                        (counter.isHighHumanDetectCount ? 1 : 0) +
                                                                                                                        (counter.isHighObjectCount ? 1 : 0) +
                                                                                                                        (counter.isHighTemperature ? 1 : 0) +
                                                                                                                        (counter.RaspicamNotRunning ? 1 : 0) +
                                                                                                                        (counter.CameraNotDetected ? 1 : 0) +
                                                                                                                        (counter.isLowMemory ? 1 : 0) +
                                                                                                                        (counter.isLowInStorage ? 1 : 0)
                                                                                                                        : -1;
                    });
                }

                // The offline and untuned serial lists come from the final, possibly searched,
                // counter list. They serve both as the getlist output and to pick the paged
                // subset.
                List<string> offlineCounterSerialList = widgetCounterList.Where(w => w.IsOnline == false).Select(s => s.Serial).ToList();
                List<string> untunedCounterSerialList = widgetCounterList.Where(w => w.IsTuned == false).Select(s => s.Serial).ToList();


                if (getlist) {
                    // With getlist, only the two serial lists are returned as an anonymous object,
                    // with no paging.
                    dynamic na = new { offlineCounterSerialList, untunedCounterSerialList };
                    result.Data = na;
                } else {
                    CounterManagementListPagingViewModel counterManagementListVM = new CounterManagementListPagingViewModel() {
                        Paging = new PagingViewModel.Paging() {
                            PageNumber = filter.PageNumber,
                            TotalResult = 0
                        }
                    };

                    List<FFCameraViewModel> counterVMList_Paged = new List<FFCameraViewModel>();

                    // An empty counter list is a failure. With a search, the error repeats the
                    // query: SearchTerm words are joined with no separator ([ab, cd] gives abcd),
                    // or field/value pairs are joined by And. Without a search a fixed message is
                    // used.
                    if (widgetCounterList.Count == 0) {
                        result.IsSuccess = false;
                        var searchTerm = "";
                        if (isSearch) {
                            if (!filter.SearchTerm.IsNull()) {
                                foreach (var searchterm in filter.SearchTerm) {
                                    searchTerm += searchterm;
                                }
                            } else {
                                int i = 1;
                                foreach (var word in filter.FilterList) {
                                    var fieldname = filter.FilterField[i - 1].ToString();
                                    searchTerm += i == filter.FilterList.Count() ? fieldname + ": " + word : fieldname + ": " + word + " And ";
                                    i++;
                                }
                            }                            
                        }
                        result.Error = isSearch ? "Your Search for counter with \"" + searchTerm + "\" yields no data" : " No Counter data founded in this predicate";
                        goto end;
                    } else {

                        // Only one subset is paged, and TotalResult is that subset's size. For
                        // example, 7 offline counters with Skip 5 and ItemPerPage 5 give a page of
                        // 2 and a TotalResult of 7. The isSearch case pages the already-searched
                        // list as it is.
                        if (isOffline) {
                            counterVMList_Paged = widgetCounterList.Where(w => offlineCounterSerialList.Contains(w.Serial)).Skip(filter.Skip).Take(filter.ItemPerPage).ToList();
                            counterManagementListVM.Paging.TotalResult = offlineCounterSerialList.Count();
                        } else if (isUntuned) {
                            counterVMList_Paged = widgetCounterList.Where(w => untunedCounterSerialList.Contains(w.Serial)).Skip(filter.Skip).Take(filter.ItemPerPage).ToList();
                            counterManagementListVM.Paging.TotalResult = untunedCounterSerialList.Count();
                        } else if (isSearch) {
                            counterVMList_Paged = widgetCounterList.Skip(filter.Skip).Take(filter.ItemPerPage).ToList();
                            counterManagementListVM.Paging.TotalResult = widgetCounterList.Count();
                        } else {
                            // With none of the three flags set, the call is marked failed, but
                            // Data below is still set to an empty page with paging info.
                            result.IsSuccess = false;
                            result.Error = "Invalid parameters: " +
                                "\rLooking for Offline counters?? " + (isOffline ? "Yes" : "No") + " " +
                                "\rLooking for Untuned counters? " + (isUntuned ? "Yes" : "No") + " " +
                                "\rRequest to search keywords?" + (isSearch ? "Yes" : "No");
                        }

                        // The page and its paging info are returned together, and Paging keeps the
                        // requested PageNumber.
                        dynamic _counterVMList_Paged = new { counterVMList_Paged, counterManagementListVM.Paging };
                        result.Data = _counterVMList_Paged;
                    }
                }
            } catch (Exception ex) {
                // Exceptions end the call with IsSuccess false and the exception details as text.
                result.IsSuccess = false;
                result.Error = ex.GetExceptionDetails().ToString();
            }
        end:
            return result;
        }
        #endregion GetModel


        /// <summary>
        /// Lists companies or branches for selection. A superadmin caller (as MyHelper says, not
        /// the role argument) must also pass superadmin as role. Then isGetCompany alone returns
        /// all companies, and isGetBranch with a companyid returns that company's branches. Any
        /// other flag combination returns success with no Data. Admin, demo and parent-company
        /// callers get their branches grouped into one list per company name. Other callers also
        /// get success with no Data.
        /// </summary>
        public MethodResponse CounterManagementBranchLists(string role, long companyid = -1, bool isGetCompany = false, bool isGetBranch = false) {
            MethodResponse result = new MethodResponse();
            result.IsSuccess = true;
            try
            {
                List<FFBranchViewModel> branchesList = new List<FFBranchViewModel>();
                Company thisCompany = companyService.ThisCompany();
                List<long> companyID = new List<long>();

                List<CompanyViewModel> companyList = new List<CompanyViewModel>();
                ParentCompanyViewModel isParentCompanyRes = companyService.CheckParentCompanyResponse(thisCompany);
                // If a superadmin and retrieving list of serverbranch
                if (MyHelper.Role == "superadmin") {
                    // SuperAdmin only gets all companys list
                    if(role == "superadmin" && isGetCompany == true && isGetBranch == false)
                    {
                        // Selects companies that have the boolean flag set, are not deleted and
                        // have an ID other than 0, sorted by name. counterOfflineThresholdMin is
                        // set here but dropped again by the projection to ID, name and code below.
                        companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted != true && w.ID != 0).Select(s => new CompanyViewModel() {
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            counterOfflineThresholdMin = 1440
                        }).OrderBy(o => o.CompanyName).ToList();

                        companyID = companyList.Select(s => s.ID).ToList();

                        List<CompanyViewModel> companyVM = companyList.Select(s => new CompanyViewModel() { 
                            ID = s.ID,
                            CompanyName = s.CompanyName,
                            CompanyCode = s.CompanyCode
                        }).ToList();

                        // An empty company list is reported as a failure rather than as an empty
                        // success.
                        if(companyVM.Count() > 0)
                        {
                            result.Data = companyVM;
                        }
                        else
                        {
                            result.IsSuccess = false;
                            result.Error = "no Data is been fetched";
                        }
                    } 
                    else if(role== "superadmin" && isGetCompany == false && isGetBranch == true && companyid != -1) { 
                            // Retrieve a list of branches by company id
                            string companyName = companyService.GetCompany(companyid).CompanyName;
                            // Takes the branches of one company, excluding ID 0 and deleted ones.
                            // Every item carries the same CompanyName, so the order is effectively
                            // by BranchName.
                            branchesList = branchservice.GetBranches(w => w.CompanyId == companyid && w.ID != 0 && w.IsDeleted != true).Select(s => new FFBranchViewModel() { 
                                BranchName = s.BranchName,
                                ID = s.ID,
                                BranchCode = s.BranchCode,
                                CompanyId = s.CompanyId,
                                CompanyName = companyName
                            })
                            .OrderBy(o => o.CompanyName)
                            .ThenBy(o => o.BranchName).ToList();
                            if(branchesList.Count() > 0)
                            {
                                result.Data = branchesList;
                            }
                            else
                            {
                                result.IsSuccess = false;
                                result.Error = "no Data is been fetched";
                            }
                        }
                    }
                else if (MyHelper.Role == "admin" || MyHelper.Role == "demo" || isParentCompanyRes.IsParentCompany == true) {
                    // As in GetPagedData, a parent company expands to its child companies. This
                    // check does not exclude the user role, so a user at a parent company also
                    // gets this branch list.
                    List<Company> companies = !isParentCompanyRes.IsParentCompany == true ? new List<Company>() { thisCompany } : isParentCompanyRes.ChildCompanyList;

                    companyList = companies.Select(s => new CompanyViewModel() {
                        CompanyCode = s.CompanyCode = s.CompanyCode,
                        CompanyName = s.CompanyName,
                        ID = s.ID,
                        IDString = s.ID.ToString()
                    }).OrderBy(o => o.CompanyName).ToList();

                    companyID = companyList.Select(s => s.ID).ToList();

                    List<CompanyViewModel> companyVM = companyList.Select(s => new CompanyViewModel() {
                        ID = s.ID,
                        CompanyName = s.CompanyName,
                        CompanyCode = s.CompanyCode
                    }).ToList();

                    // A branch's CompanyName comes from companyVM, matched on the branch's
                    // CompanyId. A null or empty name becomes an empty string.
                    branchesList = branchservice.GetBranches(w => companyID.Contains(w.CompanyId) && w.ID != 0 && w.IsDeleted != true).Select(s => new FFBranchViewModel() {
                        BranchName = s.BranchName,
                        ID = s.ID,
                        BranchCode = s.BranchCode,
                        CompanyName = companyVM.Find(f => f.ID > 0 && f.ID == s.CompanyId).CompanyName.IsNotNullOrEmpty() ? companyVM.Find(f => f.ID > 0 && f.ID == s.CompanyId).CompanyName : ""
                    }).OrderBy(o => o.BranchName).ToList();

                    // Groups the branches by company name into a list of lists. GroupBy keeps the
                    // order in which names first appear, so the groups follow each company's
                    // alphabetically first branch, and branches stay sorted by name within each
                    // group.
                    var branchVMList = branchesList.OrderBy(o => o.BranchName).GroupBy(g => g.CompanyName).Select(chc => chc.ToList()).ToList();

                    if (branchVMList.Count() >= 1) {
                        result.Data = branchVMList;
                    } else {
                        result.IsSuccess = false;
                        result.Error = "no Data is been fetched";
                    }
                }
            } catch (Exception ex) {
                result.IsSuccess = false;
                result.Error = ex.GetExceptionDetails().ToString();
            }
            return result;
        }

        /// <summary>
        /// Classifies a counter by serial, using its BranchId and whether its CompanyCode is new in
        /// any casing. BranchId 0 with new gives OK, and a positive BranchId with new gives
        /// COMPANY_NOT_EXISTS. BranchId 0 with any other code gives BRANCH_NOT_FOUND, and every
        /// other combination, such as BranchId 12 with code AB1, gives
        /// COUNTER_CONFIGURED_PREVIOUSLY. A serial with no camera gives COUNTER_NOT_FOUND. There is
        /// no try/catch here, so exceptions, such as one from a null CompanyCode, reach the caller.
        /// </summary>
        public Status checkCounterAllocatedOrNot(string counterSerial)
        {
            var ffcamera = ffcameraservice.GetCamera(c => c.Serial == counterSerial);
            if (ffcamera != null)
            {
                if (ffcamera.BranchId == 0 && ffcamera.CompanyCode.ToLower() == "new")
                {
                    return Status.OK;
                }
                else if (ffcamera.BranchId > 0 && ffcamera.CompanyCode.ToLower() == "new")
                {
                    return Status.COMPANY_NOT_EXISTS;
                }
                else if (ffcamera.BranchId == 0 && ffcamera.CompanyCode.ToLower() != "new")
                {
                    return Status.BRANCH_NOT_FOUND;
                }
                else
                {
                    return Status.COUNTER_CONFIGURED_PREVIOUSLY;
                }
            }
            else
                return Status.COUNTER_NOT_FOUND;
        }

    }
}
