/*
 * Handles MMModuleType entities through RepositoryBase, forwarding only the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMModuleTypeRepository : RepositoryBase<MMModuleType>, IMMModuleTypeRepository
    {
        public MMModuleTypeRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
