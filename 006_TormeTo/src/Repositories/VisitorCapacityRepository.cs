/*
 * Gives VisitorCapacity records the inherited RepositoryBase data access; the constructor only
 * passes the database factory along.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class VisitorCapacityRepository : RepositoryBase<VisitorCapacity>, IVisitorCapacityRepository
    {
        public VisitorCapacityRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
