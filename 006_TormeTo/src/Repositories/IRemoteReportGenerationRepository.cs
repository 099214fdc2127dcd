/*
 * Declares the RemoteReportGeneration repository contract with list-based bulk update and bulk
 * delete.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;


namespace TormeTo.Repositories
{
    public interface IRemoteReportGenerationRepository : IRepository<RemoteReportGeneration>
    {
        void BulkUpdate(List<RemoteReportGeneration> data);
        void BulkDelete(List<RemoteReportGeneration> data);
    }
}
