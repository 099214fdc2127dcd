using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface IDatabaseJobLogRepository : IRepository<DatabaseJobLog>
    {
    }
}
