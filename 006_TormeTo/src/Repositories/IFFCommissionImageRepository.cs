/*
 * Declares the data-access contract for FFCommissionImage records, adding list-based bulk update
 * and bulk delete to the inherited IRepository members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFCommissionImageRepository : IRepository<FFCommissionImage>
    {
        void BulkUpdate(List<FFCommissionImage> data);
        void BulkDelete(List<FFCommissionImage> data);
    }
}
