/*
 * Repository for CounterExceptionLog entities with no members of its own; all data access comes
 * from RepositoryBase.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Data.Entity;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public class CounterExceptionLogRepository : RepositoryBase<CounterExceptionLog>, ICounterExceptionLogRepository
    {
        public CounterExceptionLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
