/*
 * Declares the CommissionVersion repository contract, adding a parameterless method that returns a
 * List of CommissionVersion.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface ICommissionVersionRepository : IRepository<CommissionVersion>
    {
        List<CommissionVersion> GetAllCommissionVersion();
    }
}
