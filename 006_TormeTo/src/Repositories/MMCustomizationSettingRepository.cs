/*
 * Exposes MMCustomizationSetting records through the generic RepositoryBase and adds no custom
 * queries of its own.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMCustomizationSettingRepository : RepositoryBase<MMCustomizationSetting>, IMMCustomizationSettingRepository
    {
        public MMCustomizationSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
