/*
 * Serves three JSON POST actions that create or delete custom reports. Creation is handed to
 * customReportService, while deletion looks the report up within the current company, removes it
 * and then removes the dashboard widgets built on it. After a create attempt or a successful
 * delete, the current user's page access is recomputed through PageControlService. Each action
 * returns an APIRequestResponse, and a failed service result or a caught exception sets statusCode
 * to 500 with an error message.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Linq;
using System.Net.Mail;
using System.Net.Security;
using System.Web.Mvc;
using MongoDB.Bson.Serialization.IdGenerators;
using QRCoder;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Custom CRUD
        [HttpPost]
        [ActionName("CreateCustomReport")]
        public JsonResult CreateCustomReport(CustomDashboardWidgetViewModel param)
        {
            var response = new APIRequestResponse();
            try
            {
                var createResult = customReportService.ProcessCustomReportCreation(param);
                // A failed creation only sets the status and message; execution still continues to
                // the page-access refresh below.
                if (!createResult.isSuccessful)
                {
                    response.statusCode = 500;
                    response.errorMessage = createResult.errorMessage;
                }
                // The user is fetched by MyHelper.UserName so page access reflects the report set
                // after this creation attempt.
                var user = userService.GetUser(MyHelper.UserName);
                PageControlService.GetAndSetPageAccess(user);
            }
            catch (Exception ex)
            {
                response.statusCode = 500;
                response.errorMessage = ex.GetExceptionDetails();
            }
            return response.ToJsonResult();
        }
        [HttpPost]
        [ActionName("CreateCustomMetricsReport")]
        public JsonResult CreateCustomMetricsReport(CustomMetricsReportViewModel param)
        {
            var response = new APIRequestResponse();
            try
            {
                var createResult = customReportService.ProcessCustomMetricsReportCreation(param);
                if (!createResult.isSuccessful)
                {
                    response.statusCode = 500;
                    response.errorMessage = createResult.errorMessage;
                }
                // Data is copied into the response whether or not creation succeeded, so a 500
                // response may still carry whatever the service returned.
                var returnData = createResult.Data;
                var user = userService.GetUser(MyHelper.UserName);
                PageControlService.GetAndSetPageAccess(user);
                response.Data = returnData;
            }
            catch (Exception ex)
            {
                response.statusCode = 500;
                response.errorMessage = ex.GetExceptionDetails();
            }
            return response.ToJsonResult();
        }
        [HttpPost]
        [ActionName("DeleteCustomReport")]
        public JsonResult DeleteCustomReport(CustomDashboardWidgetViewModel param)
        {
            var response = new APIRequestResponse();
            try
            {
                var company = companyService.ThisCompany();
                // Matching both the report ID and the current company's ID means a report
                // belonging to another company is not found and takes the else branch.
                var reportDetail = customReportService.GetCustomReport(w => w.ID == param.ID && w.CompanyId == company.ID);
                if (!reportDetail.IsNull())
                {
                    customReportService.DeleteCustomReport(reportDetail);
                    // Widgets are selected by ReportId alone and deleted after the report itself;
                    // ToList materialises them before the bulk delete call.
                    var customWidgets = customDashboardWidgetService.GetCustomDashboardWidgets(w => w.ReportId == param.ID).ToList();
                    customDashboardWidgetService.DeleteCustomDashboardWidgetList(customWidgets);
                    var user = userService.GetUser(MyHelper.UserName);
                    PageControlService.GetAndSetPageAccess(user);
                }
                else
                {
                    // A missing report gets this fixed message, whereas thrown errors report
                    // exception details instead.
                    response.statusCode = 500;
                    response.errorMessage = "Custom report deletion failed";
                }
            }
            catch (Exception ex)
            {
                response.statusCode = 500;
                response.errorMessage = ex.GetExceptionDetails();
            }
            return response.ToJsonResult();
        }
        #endregion
    }
}
