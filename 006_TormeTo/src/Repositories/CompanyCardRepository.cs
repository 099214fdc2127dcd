/*
 * Repository for CompanyCard entities; it adds nothing and only passes the factory to
 * RepositoryBase.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;

    public class CompanyCardRepository : RepositoryBase<CompanyCard>, ICompanyCardRepository
    {
        public CompanyCardRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
