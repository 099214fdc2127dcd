using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public interface IProductRepository : IRepository<Product>
    {
    }
}
