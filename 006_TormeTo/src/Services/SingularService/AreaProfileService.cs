/*
 * Stores new FFAreaProfile records: Add queues the profile in the repository and then commits
 * through the shared unit of work, so every Add is followed by its own commit.
 */
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class AreaProfileService : IAreaProfileService
    {
        #region constructor Injection
        private readonly IAreaProfileRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public AreaProfileService(IAreaProfileRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }
        #endregion constructor Injection

        public void Commit()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// The order matters: the profile must be queued before Commit runs, or the commit would
        /// happen without it.
        /// </summary>
        public void Add(FFAreaProfile areaProfile)
        {
            repository.Add(areaProfile);
            Commit();
        }
    }
}
