/*
 * Declares the CustomDashboardWidget repository contract, adding a bulk update over a list of
 * widgets.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface ICustomDashboardWidgetRepository : IRepository<CustomDashboardWidget>
    {
        void BulkUpdate(List<CustomDashboardWidget> data);
    }
}
