using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Repository for app recovery records, with only the base members.
    /// </summary>
    public class FFAppRecoveryRepository: RepositoryBase<FFAppRecovery>, IFFAppRecoveryRepository
    {
        public FFAppRecoveryRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
