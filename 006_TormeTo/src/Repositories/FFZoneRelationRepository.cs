using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.ViewModel.Base;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Zone relation rows, offering only the base repository operations.
    /// </summary>
    public class FFZoneRelationRepository : RepositoryBase<FFZoneRelation>, IFFZoneRelationRepository
    {
        public FFZoneRelationRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
