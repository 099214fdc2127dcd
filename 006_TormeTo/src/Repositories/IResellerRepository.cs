using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public interface IResellerRepository : IRepository<Reseller>
    {
    }
}
