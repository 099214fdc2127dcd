/*
 * Gives AutoExportSettings records only the operations inherited from the repository base, and
 * adds nothing of its own.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class AutoExportSettingRepository : RepositoryBase<AutoExportSettings>, IAutoExportSettingRepository
    {
        public AutoExportSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
