/*
 * Gives DataPatchLog records only the operations inherited from the repository base, and adds
 * nothing else.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class DataPatchLogRepository : RepositoryBase<DataPatchLog>, IDataPatchLogRepository
    {
        public DataPatchLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
