/*
 * Declares the ProjectTracker repository contract, listing projects for one reseller id.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IProjectTrackerRepository : IRepository<ProjectTracker>
    {
        List<ProjectTracker> GetProjectTrackerByResellerID(long resellerID);
    }
}
