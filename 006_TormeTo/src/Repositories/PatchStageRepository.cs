/*
 * Persists PatchStage records using only the inherited RepositoryBase members, with a
 * factory-forwarding constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class PatchStageRepository : RepositoryBase<PatchStage>, IPatchStageRepository
    {
        public PatchStageRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
