using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface IFolderSubscriberRepository : IRepository<FolderSubscriber>
    {
    }
}
