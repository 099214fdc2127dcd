/*
 * Repository for CountryPrice records; all data access comes from RepositoryBase through the
 * injected database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class CountryPriceRepository : RepositoryBase<CountryPrice>, ICountryPriceRepository
    {
        public CountryPriceRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }

    }
}
