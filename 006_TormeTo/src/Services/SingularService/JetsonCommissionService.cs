/*
 * Exposes lookups and writes for Jetson commission records through the repository and unit of
 * work. Lookups by company serial, Jetson serial or RMA status are passed to repository methods,
 * which decide the matching rules. Each insert or update is committed right away.
 */
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class JetsonCommissionService : IJetsonCommissionService
    {
        private readonly IJetsonCommissionRepository JetsonCommissionRepository;
        private readonly IUnitOfWork unitOfWork;

        public JetsonCommissionService(IJetsonCommissionRepository JetsonCommissionRepository, IUnitOfWork unitOfWork)
        {
            this.JetsonCommissionRepository = JetsonCommissionRepository;
            this.unitOfWork = unitOfWork;
        }

        public JetsonCommission GetJetsonCommission(Expression<Func<JetsonCommission, bool>> where)
        {
            return JetsonCommissionRepository.Get(where);
        }

        /// <summary>
        /// ToList reads the matches before returning, so the caller gets a list that is already
        /// filled.
        /// </summary>
        public List<JetsonCommission> GetMultipleJetsonCommission(Expression<Func<JetsonCommission, bool>> where)
        {
            return JetsonCommissionRepository.GetMany(where).ToList(); 
        }

        public IEnumerable<JetsonCommission> GetAllJetsonCommission()
        {
            return JetsonCommissionRepository.GetAll();
        }

        /// <summary>
        /// The repository method decides which record counts as available for this company serial.
        /// </summary>
        public JetsonCommission GetJetsonCommissionByCompanySerial(string companySerial)
        {
            return JetsonCommissionRepository.GetAvailableByCompanySerial(companySerial);
        }

        /// <summary>
        /// Returns whatever the repository's availability check finds for the serial; the rule
        /// itself lives in the repository.
        /// </summary>
        public JetsonCommission CheckAvailableByJetsonSerial(string serial)
        {
            return JetsonCommissionRepository.CheckAvailableByJetsonSerial(serial);
        }

        public JetsonCommission getIsRMAJetsonCommission(string serial)
        {
            return JetsonCommissionRepository.getIsRMAJetsonCommission(serial);
        }

        public void InsertJetsonCommission(JetsonCommission model)
        {
            JetsonCommissionRepository.Add(model);
            SaveJetsonCommission();
        }

        public void UpdateJetsonCommission(JetsonCommission model)
        {
            JetsonCommissionRepository.Update(model);
            SaveJetsonCommission();
        }

        /// <summary>
        /// Public, so callers can also commit other pending changes on the shared unit of work.
        /// </summary>
        public void SaveJetsonCommission()
        {
            unitOfWork.Commit();
        }
    }
}
