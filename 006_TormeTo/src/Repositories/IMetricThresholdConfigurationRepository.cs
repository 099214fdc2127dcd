using TormeTo.Infrastructure;
using TormeTo.Models.ConfigurationModel;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface IMetricThresholdConfigurationRepository : IRepository<MetricThresholdConfiguration>
    {
    }
}
