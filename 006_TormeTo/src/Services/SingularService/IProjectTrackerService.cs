/*
 * Declares lookup, create, update and delete of ProjectTracker records. Single and list lookups
 * take expression predicates, and a list fetch takes a long id.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Web;
using TormeTo.ViewModel;
using TormeTo.Models;
using System.Dynamic;
using TormeTo.Helper;

namespace TormeTo.Services.SingularService
{
    public interface IProjectTrackerService
    {
        ProjectTracker GetProjectTracker(Expression<Func<ProjectTracker, bool>> where);
        IEnumerable<ProjectTracker> GetProjectTrackers(Expression<Func<ProjectTracker, bool>> where);
        void CreateProjectTracker(ProjectTracker model);
        void UpdateProjectTracker(ProjectTracker model);
        List<ProjectTracker> GetProjectTrackerData(long id);
        /// <summary>
        /// Deletes by an int id, while removal by reseller uses a long id instead.
        /// </summary>
        void DeleteProjectTracker(int id);
        void DeleteProjectTrackerByResellerID(long id);
        IEnumerable<ProjectTracker> GetAllProjectTrackers();
    }
}
