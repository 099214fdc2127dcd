/*
 * Serves project tracker records. Reads pass a LINQ condition or an ID to the repository, and the
 * filtered reads return materialized lists. Each create, update and delete sends its change to the
 * repository and then commits the injected unit of work via SaveProjectTracker. Besides deleting a
 * single row by ID, it can remove every tracker for one reseller at once.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Project Tracker
    /// </summary>
    public class ProjectTrackerService : IProjectTrackerService
    {
        private readonly IProjectTrackerRepository projectTrackerRepository;
        private readonly IUnitOfWork unitOfWork;

        private readonly IProjectTrackerService projectTrackerService;

        public ProjectTrackerService(IProjectTrackerRepository projectTrackerRepository, IUnitOfWork unitOfWork)
        {
            this.projectTrackerRepository = projectTrackerRepository;
            this.unitOfWork = unitOfWork;
        }

        public ProjectTracker GetProjectTracker(System.Linq.Expressions.Expression<Func<ProjectTracker, bool>> where)
        {
            return projectTrackerRepository.Get(where);
        }

        public IEnumerable<ProjectTracker> GetProjectTrackers(System.Linq.Expressions.Expression<Func<ProjectTracker, bool>> where)
        {
            return projectTrackerRepository.GetMany(where).ToList();
        }

        public void CreateProjectTracker(ProjectTracker model)
        {
            projectTrackerRepository.Add(model);
            SaveProjectTracker();
        }

        public List<ProjectTracker> GetProjectTrackerData(long id)
        {
            // A list is returned rather than a single row, so an unknown ID gives an empty list.
            List<ProjectTracker> q = projectTrackerRepository.GetMany(r => r.ID == id).ToList();
            return q;
        }

        public void UpdateProjectTracker(ProjectTracker model)
        {
            projectTrackerRepository.Update(model);
            SaveProjectTracker();
        }

        public void DeleteProjectTracker(int id)
        {
            // The tracker is loaded by ID because the repository's Delete takes the entity, and
            // the change is committed at once.
            var projectTracker = projectTrackerRepository.GetById(id);
            projectTrackerRepository.Delete(projectTracker);
            SaveProjectTracker();
        }

        public void DeleteProjectTrackerByResellerID(long resellerID)
        {
            // Removes every tracker whose ResellerID matches through one predicate-based
            // repository call, then commits.
            projectTrackerRepository.Delete(w => w.ResellerID == resellerID);
            SaveProjectTracker();

        }
        public IEnumerable<ProjectTracker> GetAllProjectTrackers()
        {
            var ProjectTrackers = projectTrackerRepository.GetAll();
            return ProjectTrackers;
        }


        /// <summary>
        /// Every write method here ends by calling this, so each write is committed before it
        /// returns.
        /// </summary>
        public void SaveProjectTracker()
        {
            unitOfWork.Commit();
        }
    }
}
