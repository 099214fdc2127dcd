/*
 * Reads and writes recovery records, found by serial, by id or by predicate, through a repository.
 * Each create, update and delete is committed through SaveFFRecovery before the method returns.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFRecoveryService : IFFRecoveryService
    {
        private readonly IFFRecoveryRepository ffRecoveryRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFRecoveryService(IFFRecoveryRepository FFRecoveryRepository, IUnitOfWork unitOfWork)
        {
            ffRecoveryRepository = FFRecoveryRepository;
            this.unitOfWork = unitOfWork;
        }
        public FFRecovery GetFFRecovery(string serial)
        {
            var ffRecoveries = ffRecoveryRepository.Get(w => w.Serial == serial);
            return ffRecoveries;
        }
        public FFRecovery GetFFRecovery(Expression<Func<FFRecovery, bool>> where)
        {
            var ffRecoveries = ffRecoveryRepository.Get(where);
            return ffRecoveries;
        }
        public IEnumerable<FFRecovery> GetFFRecoverys(Expression<Func<FFRecovery, bool>> where)
        {
            // ToList runs the query here, so the caller receives a filled list; GetAllFFRecoverys
            // returns the repository's result without calling ToList.
            var ffRecoveries = ffRecoveryRepository.GetMany(where).ToList();
            return ffRecoveries;
        }
        public void CreateFFRecovery(FFRecovery model)
        {
            ffRecoveryRepository.Add(model);
            SaveFFRecovery();
        }
        public void UpdateFFRecovery(FFRecovery model)
        {
            ffRecoveryRepository.Update(model);
            SaveFFRecovery();
        }
        /// <summary>
        /// Reads the record with GetById, hands that object to Delete, then commits, so each delete
        /// costs one read first.
        /// </summary>
        public void DeleteFFRecovery(int id)
        {
            var models = ffRecoveryRepository.GetById(id);
            ffRecoveryRepository.Delete(models);
            SaveFFRecovery();
        }
        public IEnumerable<FFRecovery> GetAllFFRecoverys()
        {
            var ffRecoveries = ffRecoveryRepository.GetAll();
            return ffRecoveries;
        }
        /// <summary>
        /// The single commit point for this class; every write method above ends here.
        /// </summary>
        public void SaveFFRecovery()
        {
            unitOfWork.Commit();
        }
    }
}
