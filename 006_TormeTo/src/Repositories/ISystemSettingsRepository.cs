/*
 * Declares the SystemSettings repository contract, whose only addition is a list-based bulk
 * update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface ISystemSettingsRepository : IRepository<SystemSettings>
    {
        void BulkUpdate(List<SystemSettings> data);
    }
}
