/*
 * Binds FFCameraSimulatorSetting entities to RepositoryBase and forwards the database factory; it
 * adds no queries of its own.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFCameraSimulatorSettingRepository : RepositoryBase<FFCameraSimulatorSetting>, IFFCameraSimulatorSettingRepository
    {
        public FFCameraSimulatorSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
