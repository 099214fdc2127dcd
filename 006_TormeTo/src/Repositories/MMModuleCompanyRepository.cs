/*
 * Provides MMModuleCompany persistence through RepositoryBase, with nothing added beyond the
 * constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class MMModuleCompanyRepository : RepositoryBase<MMModuleCompany>, IMMModuleCompanyRepository
    {
        public MMModuleCompanyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
