/*
 * Repository for CompanyCounterSetting entities that declares no queries and relies on
 * RepositoryBase for all data access.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;

    public class CompanyCounterSettingRepository : RepositoryBase<CompanyCounterSetting>, ICompanyCounterSettingRepository
    {
        public CompanyCounterSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
