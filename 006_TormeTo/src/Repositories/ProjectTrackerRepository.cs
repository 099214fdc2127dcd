/*
 * Returns the project tracker entries that belong to one reseller as new ProjectTracker objects.
 * Filtering by ResellerID happens in the database query. After AsEnumerable, the rows are copied
 * in memory, field by field, into new instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

using Newtonsoft.Json;
using RestSharp;


namespace TormeTo.Repositories
{
    public class ProjectTrackerRepository : RepositoryBase<ProjectTracker>, IProjectTrackerRepository
    {
        public ProjectTrackerRepository(IDatabaseFactory databaseFactory)
          : base(databaseFactory)
        {
        }

        public List<ProjectTracker> GetProjectTrackerByResellerID(long resellerID)
        {
            // Only the six listed properties are copied, and any others keep their defaults. A
            // reseller with no entries gives an empty list.
            var projectTrackerList = dbset.Where(st => st.ResellerID == resellerID).AsEnumerable().Select(pt => new ProjectTracker
            {
                ID = pt.ID,
                IssueDate = pt.IssueDate,
                IssueDetails = pt.IssueDetails,
                IssueRemarks = pt.IssueRemarks,
                IssueStatus = pt.IssueStatus,
                ResellerID = pt.ResellerID
            }).ToList();

            return projectTrackerList;
        }
    }
}
