/*
 * Declares the custom report service: predicate and full lookups, CRUD for single reports or
 * lists, and creation or update from widget and metrics view models. Most writes return
 * DatabaseResponse; CreateCustomReportList and UpdateCustomReport return nothing.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICustomReportService
    {
        CustomReport GetCustomReport(Expression<Func<CustomReport, bool>> where);
        IEnumerable<CustomReport> GetAllCustomReports();
        IEnumerable<CustomReport> GetCustomReports(Expression<Func<CustomReport, bool>> where);

        DatabaseResponse CreateCustomReport(CustomReport model);
        void CreateCustomReportList(List<CustomReport> model);

        void UpdateCustomReport(CustomReport model);
        DatabaseResponse UpdateCustomReportList(List<CustomReport> model);

        DatabaseResponse DeleteCustomReport(CustomReport model);
        DatabaseResponse DeleteCustomReportList(List<CustomReport> model);

        DatabaseResponse ProcessCustomReportCreation(CustomDashboardWidgetViewModel param);
        DatabaseResponse ProcessCustomMetricsReportCreation(CustomMetricsReportViewModel param);
        /// <summary>
        /// Identifies the report by reportID and carries new values in param.
        /// </summary>
        DatabaseResponse UpdateCustomMetricsReport(long reportID, CustomMetricsReportViewModel param);
    }
}
