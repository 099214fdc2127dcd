using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface IMediaRepository : IRepository<Media>
    {
    }
}
