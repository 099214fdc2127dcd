using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.ViewModel.Base;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Daily zone rows, offering only the base repository operations.
    /// </summary>
    public class FFZoneDailyRepository : RepositoryBase<FFZoneDaily>, IFFZoneDailyRepository
    {
        public FFZoneDailyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
