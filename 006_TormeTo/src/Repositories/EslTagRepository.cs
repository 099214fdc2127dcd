/*
 * Repository for EslTag entities that adds no members; it only hands the database factory to
 * RepositoryBase.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;
    using TormeTo.ViewModel;
    using System.Linq.Expressions;

    public class EslTagRepository : RepositoryBase<EslTag>, IEslTagRepository
    {
        public EslTagRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
