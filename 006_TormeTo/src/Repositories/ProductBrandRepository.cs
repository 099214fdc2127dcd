/*
 * Adds a list-wide bulk update for ProductBrand rows to the inherited RepositoryBase operations,
 * run on the base DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class ProductBrandRepository : RepositoryBase<ProductBrand>, IProductBrandRepository
    {
        public ProductBrandRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public void BulkUpdate(List<ProductBrand> data)
        {
            // Runs as one Z.EntityFramework.Extensions bulk operation rather than through
            // per-entity change tracking.
            base.DataContext.BulkUpdate(data);
        }
    }
}
