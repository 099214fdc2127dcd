/*
 * Provides BandwidthMonitoring persistence purely through RepositoryBase; the constructor just
 * hands the database factory to the base class.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class BandwidthMonitoringRepository: RepositoryBase<BandwidthMonitoring>, IBandwidthMonitoringRepository
    {
        public BandwidthMonitoringRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
