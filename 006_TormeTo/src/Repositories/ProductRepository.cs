/*
 * Repository for Product entities with no members beyond its constructor, which passes the
 * database factory through to RepositoryBase.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;
    using TormeTo.ViewModel;
    using System.Linq.Expressions;
    using System.Data.Entity;
    using Databases;

    public class ProductRepository : RepositoryBase<Product>, IProductRepository
    {
        public ProductRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
