/*
 * Provides FirmwareStage persistence only through RepositoryBase; the constructor hands the
 * database factory to the base class.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FirmwareStageRepository : RepositoryBase<FirmwareStage>, IFirmwareStageRepository
    {
        public FirmwareStageRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
