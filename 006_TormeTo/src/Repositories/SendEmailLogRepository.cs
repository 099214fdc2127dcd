/*
 * Gives sendEmailLogs a typed repository under the SendEmailLog name, relying on inherited
 * members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface ISendEmailLogRepository : IRepository<sendEmailLogs>
    {    }

    public class SendEmailLogRepository : RepositoryBase<sendEmailLogs>, ISendEmailLogRepository
    {
        public SendEmailLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
