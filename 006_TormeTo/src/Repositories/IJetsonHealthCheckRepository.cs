/*
 * Declares the JetsonHealthCheck repository contract, whose extra member is a parameterless
 * GetMany.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IJetsonHealthCheckRepository : IRepository<JetsonHealthCheck>
    {
        IEnumerable<JetsonHealthCheck> GetMany();
    }
}
