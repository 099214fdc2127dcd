/*
 * Exposes Country records through the generic RepositoryBase, adding no queries of its own.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
   public class CountryRepository : RepositoryBase<Country>, ICountryRepository
    {

        public CountryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

    }
}
