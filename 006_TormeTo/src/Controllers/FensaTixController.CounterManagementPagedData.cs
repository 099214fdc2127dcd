/*
 * Backs a counter management page and its JSON endpoints. NewCounterManagement prepares the view:
 * the superadmin user "meta" gets a server list, everyone else gets their own company ID, and all
 * users get a list of filterable fields. The three POST actions check their inputs, call
 * CounterManagementService and wrap its MethodResponse in an ApiResponse. A failed result or a
 * caught exception sets status 500 and the error text, but Data still carries the service result
 * where one exists.
 */
namespace TormeTo.Controllers
{
    using TormeTo.Services.CompositeService;
    using TormeTo.Services.SingularService;
    using TormeTo.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Web;
    using System.Web.Mvc;
    using Helper;

    public partial class FensaTixController : Controller
    {
        public ActionResult NewCounterManagement()
        {
            // Both sides are lowercased, so "SuperAdmin" with "META" also matches. Other
            // superadmins fall through to the else branch and get no server list.
            if (MyHelper.Role.ToLower() == "superadmin" && MyHelper.UserName.ToLower() == "meta")
            {
                var result = new ServerCompanySiteCounterSelector();
                // The selector created just above is replaced at once by the service result, and
                // only its ServerList is used.
                result = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false);
                ViewBag.ServerList = result.ServerList;
            }
            else
            {
                var thisCompanyId = companyService.ThisCompany().ID;
                ViewBag.ThisCompanyId = thisCompanyId;
            }

            var filterableFields = new List<PropertyViewModel>();
            // These field-name and label pairs go with a new FFCameraViewModel into
            // Utility.GetFilterableFieldList. Its result is what reaches ViewBag, replacing the
            // empty list declared above.
            var filterModelFields = new List<FilterableField>()
            {
                new FilterableField{ strField = "Serial", strDisplayField = "Counter Serial"},
                new FilterableField{ strField = "ID", strDisplayField = "Counter ID"},
                new FilterableField{ strField = "BranchName", strDisplayField = "Branch Name"},
                new FilterableField{ strField = "CameraName", strDisplayField = "Counter Name"},
                new FilterableField{ strField = "UsageType", strDisplayField = "Counter Usage Type"},
                new FilterableField{ strField = "BranchCode", strDisplayField = "Branch Code"},
            };
            filterableFields = Utility.GetFilterableFieldList(new FFCameraViewModel(), filterModelFields);
            ViewBag.FilterableFields = filterableFields;

            return View();
        }

        [HttpPost]
        public JsonResult CounterManagementGetPagedData(CounterManagementListFilter filter, List<long> companyList = null, string serverGuid = "", bool isSearch = false)
        {
            var result = new ApiResponse();
            try
            {
                var methodResult = new MethodResponse();
                // && binds tighter than ||, so the request is rejected when isSearch is true and
                // either FilterField or FilterList is null. Non-search requests skip this check,
                // and the early return leaves Status at its default.
                if (isSearch && filter.FilterField.IsNull() || (isSearch && filter.FilterList.IsNull()))
                {
                    methodResult.IsSuccess = false;
                    result.Data = methodResult;
                    result.Error = "invalid/Empty Search Terms";
                    return result.ToJsonResult();
                }

                // The second half of this condition adds nothing to the first. A superadmin is
                // rejected when companyList is null or serverGuid is empty, while other roles pass
                // with any values.
                if (MyHelper.Role.ToLower() == "superadmin" && (companyList.IsNull() || serverGuid.IsNullOrEmpty()) || MyHelper.Role.ToLower() == "superadmin" && companyList.IsNull() && serverGuid.IsNullOrEmpty())
                {
                    methodResult.IsSuccess = false;
                    result.Data = methodResult;
                    // For example, a null list with guid "" gives "No Company and/or Server
                    // Chosen". A list of [5] with guid "" gives "Invalid ServerID". A null list
                    // with a non-empty guid gives "Invalid chosen Company".
                    result.Error = (companyList.IsNull() && serverGuid.IsNullOrEmpty()) ? "No Company and/or Server Chosen" : (companyList.IsNull()) ? "Invalid chosen Company" : "Invalid ServerID";
                    return result.ToJsonResult();
                }

                methodResult = CounterManagementService.GetPagedData(filter, companyList, serverGuid,isSearch);
                if (!methodResult.IsSuccess)
                {
                    // Status becomes 500 but Data is still set below, so the client also receives
                    // IsSuccess false and the service's error.
                    result.Status = (int)HttpStatusCode.InternalServerError;
                    result.Error = methodResult.Error;
                }
                result.Data = methodResult;
            }
            catch (Exception e)
            {
                result.Status = (int)HttpStatusCode.InternalServerError;
                // Any exception, including one raised by a null filter during validation, ends up
                // here as a 500 with its details in Error.
                result.Error = e.GetExceptionDetails();
            }

            return result.ToJsonResult();
        }

        [HttpPost]
        public JsonResult CountermanagementGetCounters(long branchId, string branchCode, string serverGuid = "")
        {
            var response = new ApiResponse();

            try
            {
                // No role or empty-input check is made here; serverGuid defaults to "" when the
                // caller omits it.
                var result = CounterManagementService.GetBranchCounters(branchId, branchCode, serverGuid);

                if (!result.IsSuccess)
                {
                    response.Status = (int)HttpStatusCode.InternalServerError;
                    response.Error = result.Error;
                }

                response.Data = result;
            }
            catch (Exception e)
            {
                response.Status = (int)HttpStatusCode.InternalServerError;
                response.Error = e.GetExceptionDetails();
            }

            return response.ToJsonResult();

        }

        [HttpPost]
        public JsonResult CounterManagementWidget(CounterManagementListFilter filter, List<long> companyList = null, string serverGuid = "", bool isGetList = true, bool isOffline = false, bool isUntuned = false, bool isRMA = false,bool isOpenTicket=false, bool isSearch = false)
        {

            var result = new ApiResponse();
            try
            {
                var methodResult = new MethodResponse();
                // Unlike the paged-data check, a search is rejected only when SearchTerm,
                // FilterField and FilterList are all null. Any one of them is enough to proceed.
                if (isSearch && filter.SearchTerm.IsNull() && filter.FilterField.IsNull() && filter.FilterList.IsNull())
                {
                    methodResult.IsSuccess = false;
                    result.Data = methodResult;
                    result.Error = "invalid/Empty Search Terms";
                    return result.ToJsonResult();
                }
                // This is the same superadmin rule and message choice as in
                // CounterManagementGetPagedData.
                if (MyHelper.Role.ToLower() == "superadmin" && (companyList.IsNull() || serverGuid.IsNullOrEmpty()) || MyHelper.Role.ToLower() == "superadmin" && companyList.IsNull() && serverGuid.IsNullOrEmpty())
                {
                    methodResult.IsSuccess = false;
                    result.Data = methodResult;
                    result.Error = (companyList.IsNull() && serverGuid.IsNullOrEmpty()) ? "No Company and/or Server Chosen" : (companyList.IsNull()) ? "Invalid chosen Company" : "Invalid ServerID";
                    return result.ToJsonResult();
                }
                // All flags are passed through unchanged: isGetList defaults to true and the other
                // flags to false.
                methodResult = CounterManagementService.UpdateWidgetOfflineUntuned(filter, companyList, serverGuid, isGetList, isOffline, isUntuned, isRMA, isOpenTicket,isSearch);

                if (!methodResult.IsSuccess)
                {
                    result.Status = (int)HttpStatusCode.InternalServerError;
                    result.Error = methodResult.Error;
                }
                result.Data = methodResult;
            }
            catch (Exception e)
            {
                result.Status = (int)HttpStatusCode.InternalServerError;
                result.Error = e.GetExceptionDetails();
            }

            return result.ToJsonResult();
        }
    }
}
