/*
 * Gives data access to CustomDashboardWidget records and adds a method that writes many changed
 * widgets in one call.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public class CustomDashboardWidgetRepository : RepositoryBase<CustomDashboardWidget>, ICustomDashboardWidgetRepository
    {
        public CustomDashboardWidgetRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
        public void BulkUpdate(List<CustomDashboardWidget> data)
        {
            // Passes the full list to a single bulk update on the data context.
            DataContext.BulkUpdate(data);
        }
    }
}
