/*
 * Gives VerificationReport a typed repository interface and class, with no added members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IVerificationReportRepository : IRepository<VerificationReport>
    {    }

    public class VerificationReportRepository : RepositoryBase<VerificationReport>, IVerificationReportRepository
    {
        public VerificationReportRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
