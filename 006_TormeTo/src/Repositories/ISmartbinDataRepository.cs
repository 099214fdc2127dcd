/*
 * Declares the SmartbinData repository contract with list-based bulk update and bulk create.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;


namespace TormeTo.Repositories
{
    public interface ISmartbinDataRepository : IRepository<SmartbinData>
    {
        void BulkUpdate(List<SmartbinData> data);
        void BulkCreate(List<SmartbinData> data);
    }
}
