/*
 * Declares the ProductBrand repository contract with a list-based bulk update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IProductBrandRepository : IRepository<ProductBrand>
    {
        void BulkUpdate(List<ProductBrand> data);
    }
}
