/*
 * Serves WidgetMetricSet records purely through RepositoryBase, with a constructor that forwards
 * the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class WidgetMetricSetRepository : RepositoryBase<WidgetMetricSet>, IWidgetMetricSetRepository
    {
        public WidgetMetricSetRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

    }
}
