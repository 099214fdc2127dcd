/*
 * Wraps the commission repository in a service. The lookup methods pass a serial, a company serial
 * or a LINQ expression straight to the repository and return what it gives back. Every create,
 * update and delete sends its change to the repository and then calls SaveFFCommission, which
 * commits the injected unit of work. Each write call is therefore committed before it returns, and
 * the caller does not need a separate save step.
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
    /// FF Commission 服務
    /// </summary>
    public class FFCommissionService : IFFCommissionService
    {
        private readonly IFFCommissionRepository ffCommissionRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCommissionService(IFFCommissionRepository FFCommissionRepository, IUnitOfWork unitOfWork)
        {
            this.ffCommissionRepository = FFCommissionRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFCommission GetFFCommission(string serial)
        {
            return ffCommissionRepository.GetAvailable(serial);
        }

        public FFCommission GetFFCommissionByCompanySerial(string companySerial)
        {
            return ffCommissionRepository.GetAvailableByCompanySerial(companySerial);
        }

        public bool CheckAvailable(string companySerial)
        {
            return ffCommissionRepository.CheckAvailable(companySerial);
        }

        public FFCommission CheckAvailableBySerial(string serial)
        {
            return ffCommissionRepository.CheckAvailableBySerial(serial);
        }

        public FFCommission getisRMACommission(string serial)
        {
            return ffCommissionRepository.getisRMACommission(serial);
        }

        public FFCommission GetFFCommission(System.Linq.Expressions.Expression<Func<FFCommission, bool>> where)
        {
            return ffCommissionRepository.Get(where);
        }

        public IEnumerable<FFCommission> GetFFCommissions(System.Linq.Expressions.Expression<Func<FFCommission, bool>> where)
        {
            // ToList materializes the matches into a list before returning, whereas
            // GetAllFFCommissions returns the repository's sequence without copying it.
            return ffCommissionRepository.GetMany(where).ToList();
        }

        public void CreateFFCommission(FFCommission model)
        {
            ffCommissionRepository.Add(model);
            SaveFFCommission();
        }

        public List<FFCommission> GetFFCommissionData(long id)
        {
            // This filters by ID but returns a list, so a caller gets an empty list rather than
            // null when no row has that ID.
            List<FFCommission> q = ffCommissionRepository.GetMany(r => r.ID == id).ToList();
            return q;
        }

        public void UpdateFFCommission(FFCommission model)
        {
            ffCommissionRepository.Update(model);
            SaveFFCommission();
        }

        public void DeleteFFCommission(int id)
        {
            // The entity is loaded first because the repository's Delete is given the entity, not
            // the key, and the commit then happens in the same call.
            var ffCommission = ffCommissionRepository.GetById(id);
            ffCommissionRepository.Delete(ffCommission);
            SaveFFCommission();
        }

        public void BulkUpdateFFCommissions(List<FFCommission> commissions)
        {
            // All updates are handed to the repository before one commit, so the batch is saved by
            // a single Commit call. An empty list still commits. A null list throws
            // NullReferenceException before anything is updated.
            commissions.ForEach(commission => ffCommissionRepository.Update(commission));

            SaveFFCommission();
        }


        public IEnumerable<FFCommission> GetAllFFCommissions()
        {
            var FFCommissions = ffCommissionRepository.GetAll();
            return FFCommissions;
        }


        /// <summary>
        /// Every write method in this class ends here, and this is the only place it calls Commit.
        /// </summary>
        public void SaveFFCommission()
        {
            unitOfWork.Commit();
        }

    }
}
