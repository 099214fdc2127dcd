/*
 * Gives ESLTemplate records only the operations inherited from the repository base, and adds
 * nothing else.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class EslTemplateRepository : RepositoryBase<ESLTemplate>, IEslTemplateRepository
    {
        public EslTemplateRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
