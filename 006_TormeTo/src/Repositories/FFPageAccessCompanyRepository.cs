/*
 * Binds RepositoryBase to FFPageAccessCompany and adds no members; its constructor only forwards
 * the database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFPageAccessCompanyRepository : RepositoryBase<FFPageAccessCompany>, IFFPageAccessCompanyRepository
    {
        public FFPageAccessCompanyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
