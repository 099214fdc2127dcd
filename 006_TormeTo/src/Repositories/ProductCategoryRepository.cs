/*
 * Gives ProductCategory records only the operations inherited from the repository base, and adds
 * nothing of its own.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class ProductCategoryRepository : RepositoryBase<ProductCategory>, IProductCategoryRepository
    {
        public ProductCategoryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
