/*
 * Declares the custom dashboard widget service: predicate and full lookups, plus create, update
 * and delete for single widgets or lists. Several writes return a DatabaseResponse, while
 * CreateCustomDashboardWidgetList and UpdateCustomDashboardWidget return nothing.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICustomDashboardWidgetService
    {
        CustomDashboardWidget GetCustomDashboardWidget(Expression<Func<CustomDashboardWidget, bool>> where);
        IEnumerable<CustomDashboardWidget> GetAllCustomDashboardWidgets();
        IEnumerable<CustomDashboardWidget> GetCustomDashboardWidgets(Expression<Func<CustomDashboardWidget, bool>> where);

        DatabaseResponse CreateCustomDashboardWidget(CustomDashboardWidget model);
        void CreateCustomDashboardWidgetList(List<CustomDashboardWidget> model);

        void UpdateCustomDashboardWidget(CustomDashboardWidget model);
        DatabaseResponse UpdateCustomDashboardWidgetList(List<CustomDashboardWidget> model);

        DatabaseResponse DeleteCustomDashboardWidget(CustomDashboardWidget model);
        DatabaseResponse DeleteCustomDashboardWidgetList(List<CustomDashboardWidget> model);
    }
}
