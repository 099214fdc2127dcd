/*
 * Binds RepositoryBase to FFShopperHourlyValue and adds no members; its constructor only forwards
 * the database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFShopperHourlyValueRepository : RepositoryBase<FFShopperHourlyValue>, IFFShopperHourlyValueRepository
    {
        public FFShopperHourlyValueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
