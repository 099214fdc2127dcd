/*
 * Provides MetricThresholdConfiguration persistence, with the entity type drawn from the
 * configuration model namespace, solely through RepositoryBase.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Models.ConfigurationModel;

namespace TormeTo.Repositories
{
    public class MetricThresholdConfigurationRepository : RepositoryBase<MetricThresholdConfiguration>, IMetricThresholdConfigurationRepository
    {
        public MetricThresholdConfigurationRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
