/*
 * Declares the FFBranchHourlyRawMac repository contract, adding a bulk insert and a bulk merge,
 * each taking a whole list of entities.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFBranchHourlyRawMacRepository : IRepository<FFBranchHourlyRawMac>
    {
        void BulkInsert(List<FFBranchHourlyRawMac> data);
        void BulkMerge(List<FFBranchHourlyRawMac> data);
    }
}
