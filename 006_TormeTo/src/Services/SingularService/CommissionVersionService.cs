/*
 * Wraps the CommissionVersion repository. It offers lookups by predicate and a full listing with
 * the newest release first. Single-record create and update commit through the unit of work
 * straight after staging the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
namespace TormeTo.Services.SingularService
{
    public class CommissionVersionService : ICommissionVersionService
    {
        private readonly ICommissionVersionRepository CommissionVersionRepository;
        private readonly IUnitOfWork unitOfWork;

        public CommissionVersionService(ICommissionVersionRepository CommissionVersionRepository, IUnitOfWork unitOfWork)
        {
            this.CommissionVersionRepository = CommissionVersionRepository;
            this.unitOfWork = unitOfWork;
        }

        public CommissionVersion GetCommissionVersion(Expression<Func<CommissionVersion, bool>> where)
        {
            return CommissionVersionRepository.Get(where);
        }

        public void CreateCommissionVersion(CommissionVersion model)
        {
            CommissionVersionRepository.Add(model);
            SaveCommissionVersion();
        }

        public void UpdateCommissionVersion(CommissionVersion model)
        {
            CommissionVersionRepository.Update(model);
            SaveCommissionVersion();
        }

        /// <summary>
        /// Sorted by ReleaseDate descending, so the latest release comes first. The sort is
        /// deferred, so it runs each time the result is enumerated, not when this method returns.
        /// </summary>
        public IEnumerable<CommissionVersion> GetAllCommissionVersion()
        {
            return CommissionVersionRepository.GetAll().OrderByDescending(w => w.ReleaseDate);
        }

        public IEnumerable<CommissionVersion> GetCommissionVersionMany(Expression<Func<CommissionVersion, bool>> where)
        {
            // Unlike GetAllCommissionVersion, this result is materialized here, so enumerating it
            // later does not query again.
            return CommissionVersionRepository.GetMany(where).ToList();
        }

        public void SaveCommissionVersion()
        {
            // Both write methods call this right after staging, so each create or update is its
            // own save.
            unitOfWork.Commit();
        }
    }
}
