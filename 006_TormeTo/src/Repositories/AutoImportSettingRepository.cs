/*
 * Gives AutoImportSetting records only the operations inherited from the repository base, and adds
 * nothing of its own.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class AutoImportSettingRepository : RepositoryBase<AutoImportSetting>, IAutoImportSettingRepository
    {
        public AutoImportSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
