/*
 * Provides ProductCustomizableField data access entirely through RepositoryBase; the constructor
 * simply forwards the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class ProductCustomizableFieldRepository : RepositoryBase<ProductCustomizableField>, IProductCustomizableFieldRepository
    {
        public ProductCustomizableFieldRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
