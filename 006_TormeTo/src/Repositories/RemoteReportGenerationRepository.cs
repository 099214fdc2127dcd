/*
 * Adds list-wide update and delete for RemoteReportGeneration rows on top of the generic
 * repository. Both calls go straight from DataContext to the database through
 * Z.EntityFramework.Extensions.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public interface IRemoteReportGenerationRepository : IRepository<RemoteReportGeneration>
    {
        void BulkUpdate(List<RemoteReportGeneration> data);
        void BulkDelete(List<RemoteReportGeneration> data);
    }

    public class RemoteReportGenerationRepository : RepositoryBase<RemoteReportGeneration>, IRemoteReportGenerationRepository
    {
        public RemoteReportGenerationRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public void BulkUpdate(List<RemoteReportGeneration> data)
        {
            // Writes all listed rows in one bulk operation, without waiting for SaveChanges.
            DataContext.BulkUpdate(data);
        }

        public void BulkDelete(List<RemoteReportGeneration> data)
        {
            DataContext.BulkDelete(data);
        }

    }
}
