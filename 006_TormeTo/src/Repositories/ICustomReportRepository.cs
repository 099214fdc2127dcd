/*
 * Declares the CustomReport repository contract, adding a bulk update over a list of reports.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface ICustomReportRepository : IRepository<CustomReport>
    {
        void BulkUpdate(List<CustomReport> data);
    }
}
