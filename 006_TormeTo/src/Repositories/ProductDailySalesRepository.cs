/*
 * Repository for ProductDailySales records that declares no queries of its own and relies on
 * RepositoryBase and the factory.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;
    using System.Linq.Expressions;

    public class ProductDailySalesRepository : RepositoryBase<ProductDailySales>, IProductDailySalesRepository
    {
        public ProductDailySalesRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
