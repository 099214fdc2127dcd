/*
 * Creates, edits and removes custom reports and links dashboard widgets to them. The two creation
 * paths build a CustomReport from a view model and take CompanyId, and for metrics reports the
 * creator, from the current company and user services. They store the report through
 * CreateCustomReport and then use its ID to attach widgets. Existing widgets are re-pointed
 * through the widget service, while metrics widgets are added as new rows through the widget
 * repository. Most write methods catch exceptions and report them in a DatabaseResponse instead of
 * throwing, and every save goes through the unit of work's BulkCommit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class CustomReportService : ICustomReportService
    {
        public static string CentralServerActionController = "http://localhost:11111/Api/Action/";

        private readonly ICustomReportRepository CustomReportRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly ICustomDashboardWidgetService customDashboardWidgetService;
        private readonly ICompanyService companyService;
        private readonly IUserService userService;
        private readonly ICustomDashboardWidgetRepository customDashboardWidgetRepository;
        public CustomReportService(ICustomReportRepository CustomReportRepository, IUserService userService, ICustomDashboardWidgetService customDashboardWidgetService, ICompanyService companyService, ICustomDashboardWidgetRepository customDashboardWidgetRepository, IUnitOfWork unitOfWork)
        {
            this.CustomReportRepository = CustomReportRepository;
            this.companyService = companyService;
            this.userService = userService;
            this.unitOfWork = unitOfWork;
            this.customDashboardWidgetService = customDashboardWidgetService;
            this.customDashboardWidgetRepository = customDashboardWidgetRepository;
        }

        public CustomReport GetCustomReport(Expression<Func<CustomReport, bool>> where)
        {
            return CustomReportRepository.Get(where);
        }
        public CustomReport GetCustomReport(long id)
        {
            return CustomReportRepository.GetById(id);
        }
        public IEnumerable<CustomReport> GetAllCustomReports()
        {
            return CustomReportRepository.GetAll();
        }

        public IEnumerable<CustomReport> GetCustomReports(Expression<Func<CustomReport, bool>> where)
        {
            return CustomReportRepository.GetMany(where);
        }

        /// <summary>
        /// Builds a date-bounded report and moves the widgets listed in WidgetIdList onto it. Both
        /// date strings must match the day/month/four-digit-year pattern exactly; otherwise
        /// ParseExact throws and the catch returns the message with isSuccessful false.
        /// </summary>
        public DatabaseResponse ProcessCustomReportCreation(CustomDashboardWidgetViewModel param)
        {
            DatabaseResponse ret = new DatabaseResponse();
            try
            {
                CustomReport newReport = new CustomReport
                {
                    ReportName = param.ReportName,
                    ReportDateRangeStart = DateTime.ParseExact(param.ReportDateRangeStartString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                    ReportDateRangeEnd = DateTime.ParseExact(param.ReportDateRangeEndString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                    CompanyId = companyService.ThisCompany(null).ID,
                    IsAlwaysLatestDateRange = param.IsAlwaysLatestDateRange,
                    CreatedDateTime = DateTime.UtcNow
                };

                // CreateCustomReport catches its own errors, so a failure comes back here as its
                // response rather than as an exception, and no widget is touched.
                DatabaseResponse createResponse = CreateCustomReport(newReport);
                if (!createResponse.isSuccessful)
                {
                    return createResponse;
                }
                SaveCustomReport();

                // Widgets are linked by newReport.ID, read after the report was saved. Ids in
                // WidgetIdList that match no widget are simply absent from the list.
                List<CustomDashboardWidget> customDashboardWidgetList = customDashboardWidgetService.GetCustomDashboardWidgets(w => param.WidgetIdList.Contains(w.ID)).ToList();
                customDashboardWidgetList.ForEach(widget =>
                {
                    widget.ReportId = newReport.ID;
                });
                // The widget update runs after the report is committed, so if it throws, the
                // report stays stored while the response reports failure.
                customDashboardWidgetService.UpdateCustomDashboardWidgetList(customDashboardWidgetList);
                
            }
            catch (Exception ex)
            {
                ret.isSuccessful = false;
                ret.errorMessage = ex.GetExceptionDetails();
            }

            return ret;

        }

        /// <summary>
        /// Creates a typed report owned by the current company and user, stores each entry of
        /// WidgetSettingList as a new widget row pointing at it, and returns the new report's ID in
        /// Data.
        /// </summary>
        public DatabaseResponse ProcessCustomMetricsReportCreation(CustomMetricsReportViewModel param)
        {
            DatabaseResponse ret = new DatabaseResponse();
            try
            {
                CustomReport newReport = new CustomReport
                {
                    ReportName = param.ReportName,
                    CompanyId = companyService.ThisCompany(null).ID,
                    ReportType = param.ReportType,
                    CreatedDateTime = DateTime.UtcNow,
                    CreatorUserID = userService.ThisUser().ID
                };

                DatabaseResponse createResponse = CreateCustomReport(newReport);
                if (!createResponse.isSuccessful)
                {
                    return createResponse;
                }
                SaveCustomReport();
                long reportID = newReport.ID;
                // The widgets are only added to the repository here. No other save follows them,
                // so they are written only if the commit below covers the widget repository too.
                param.WidgetSettingList.ForEach(customDashboardWidget =>
                {
                    customDashboardWidget.ReportId = reportID;
                    customDashboardWidgetRepository.Add(customDashboardWidget);
                });

                SaveCustomReport();
                ret.Data = reportID;
            }
            catch (Exception ex)
            {
                ret.isSuccessful = false;
                ret.errorMessage = ex.GetExceptionDetails();
                Utility.WriteExceptionLog(ex);
            }

            return ret;
        }

        /// <summary>
        /// Renames the report and replaces its whole widget set with WidgetSettingList. An unknown
        /// reportID leaves customReport null, so the rename throws and the catch returns the error.
        /// </summary>
        public DatabaseResponse UpdateCustomMetricsReport(long reportID, CustomMetricsReportViewModel param)
        {
            DatabaseResponse ret = new DatabaseResponse();
            try
            {

                CustomReport customReport = GetCustomReport(reportID);

                customReport.ReportName = param.ReportName;


                // UpdateCustomReport commits on its own, so the new name is stored before the old
                // widgets are removed, and a failure in the widget steps leaves the rename in
                // place.
                UpdateCustomReport(customReport);
                // All widgets of this report are removed before the new ones are added. Widgets
                // missing from the list are therefore dropped, and an empty list leaves the report
                // with none.
                customDashboardWidgetRepository.Delete(w => w.ReportId == reportID);

                param.WidgetSettingList.ForEach(customDashboardWidget =>
                {
                    customDashboardWidget.ReportId = reportID;
                    customDashboardWidgetRepository.Add(customDashboardWidget);
                });

                SaveCustomReport();

            }
            catch (Exception ex)
            {
                ret.isSuccessful = false;
                ret.errorMessage = ex.GetExceptionDetails();
            }

            return ret;
        }

        /// <summary>
        /// Add and commit run together inside the try, so on failure the caller gets a response
        /// with the message instead of an exception.
        /// </summary>
        public DatabaseResponse CreateCustomReport(CustomReport model)
        {
            DatabaseResponse ret = new DatabaseResponse();
            try
            {
                CustomReportRepository.Add(model);
                SaveCustomReport();
            }
            catch (Exception ex)
            {
                ret.isSuccessful = false;
                ret.errorMessage = ex.GetExceptionDetails();
            }


            return ret;
        }
        /// <summary>
        /// Unlike the other list methods, this one has no try block, so errors from the insert or
        /// commit reach the caller.
        /// </summary>
        public void CreateCustomReportList(List<CustomReport> model)
        {
            CustomReportRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Also throws on failure instead of returning a response. UpdateCustomMetricsReport
        /// depends on that to stop before it touches any widgets.
        /// </summary>
        public void UpdateCustomReport(CustomReport model)
        {
            CustomReportRepository.Update(model);
            SaveCustomReport();
        }
        public DatabaseResponse UpdateCustomReportList(List<CustomReport> model)
        {
            DatabaseResponse ret = new DatabaseResponse();
            try
            {
                CustomReportRepository.BulkUpdate(model);
                SaveCustomReport();
            }
            catch (Exception ex)
            {
                ret.isSuccessful = false;
                ret.errorMessage = ex.GetExceptionDetails();
            }


            return ret;
        }
        
        public DatabaseResponse DeleteCustomReport(CustomReport model)
        {
            DatabaseResponse ret = new DatabaseResponse();
            try
            {
                CustomReportRepository.Delete(model);
                SaveCustomReport();
            }
            catch (Exception ex)
            {
                ret.isSuccessful = false;
                ret.errorMessage = ex.GetExceptionDetails();
            }


            return ret;
        }
        public DatabaseResponse DeleteCustomReportList(List<CustomReport> model)
        {
            DatabaseResponse ret = new DatabaseResponse();
            try
            {
                CustomReportRepository.BulkDelete(model);
                SaveCustomReport();
            }
            catch (Exception ex)
            {
                ret.isSuccessful = false;
                ret.errorMessage = ex.GetExceptionDetails();
            }


            return ret;
        }

        public void SaveCustomReport()
        {
            unitOfWork.BulkCommit();
            
        }
    }
}
