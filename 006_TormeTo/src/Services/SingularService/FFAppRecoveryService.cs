/*
 * Reads and writes recovery records that are looked up by their Serial value. Every create, update
 * and delete commits the unit of work at once. UpsertFFAppRecovery combines the serial lookup, the
 * delete by serial and the create, so replacing a record takes two commits. The async lookup runs
 * the same synchronous repository query on a task.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public class FFAppRecoveryService : IFFAppRecoveryService
    {
        #region Private fields implementation
        private readonly IFFAppRecoveryRepository FFAppRecoveryRepository;
        private readonly IUnitOfWork unitOfWork;
        #endregion

        #region constructor implementation
        public FFAppRecoveryService(IFFAppRecoveryRepository FFAppRecoveryRepository, IUnitOfWork unitOfWork)
        {
            this.FFAppRecoveryRepository = FFAppRecoveryRepository;
            this.unitOfWork = unitOfWork;
        }

        #endregion

        #region Methods implementation
        public FFAppRecovery GetFFAppRecovery(string serial)
        {
            var response = FFAppRecoveryRepository.Get(w => w.Serial == serial);
            return response;
        }

        /// <summary>
        /// Task.Factory.StartNew runs the serial lookup on a thread-pool task, and awaiting it
        /// frees the caller while the synchronous repository call runs. The result is the same
        /// record that GetFFAppRecovery(serial) would return.
        /// </summary>
        public async Task<FFAppRecovery> GetFFAppRecoveryAsync(string serial)
        {
            var task = Task.Factory.StartNew(() =>
            {
                var response = FFAppRecoveryRepository.Get(w => w.Serial == serial);
                return response;
            });

            var result = await task;

            return result;
              
        }

        public FFAppRecovery GetFFAppRecovery(Expression<Func<FFAppRecovery, bool>> where)
        {
            var response = FFAppRecoveryRepository.Get(where);
            return response;
        }

        public IEnumerable<FFAppRecovery> GetFFAppRecoverys(Expression<Func<FFAppRecovery, bool>> where)
        {
            // ToList runs the query before returning, so the caller gets a fixed list rather than
            // a query that is evaluated later.
            var response = FFAppRecoveryRepository.GetMany(where).ToList();
            return response;
        }

        public void CreateFFAppRecovery(FFAppRecovery model)
        {
            FFAppRecoveryRepository.Add(model);
            SaveFFAppRecovery();
        }

        public void UpdateFFAppRecovery(FFAppRecovery model)
        {
            FFAppRecoveryRepository.Update(model);
            SaveFFAppRecovery();
        }

        /// <summary>
        /// Replacement is delete-then-insert, not an update. If a record with the model's Serial
        /// exists, it is removed and committed first, and then the model is added and committed.
        /// Because these are two separate commits, a failure during the create leaves that serial
        /// with no record.
        /// </summary>
        public void UpsertFFAppRecovery(FFAppRecovery model)
        {            
            var ffcategory = GetFFAppRecovery(w => w.Serial == model.Serial);

            if (ffcategory != null)
                DeleteFFAppRecovery(ffcategory.Serial);

            CreateFFAppRecovery(model);
        }

        public void DeleteFFAppRecovery(int id)
        {
            var model = FFAppRecoveryRepository.GetById(id);
            FFAppRecoveryRepository.Delete(model);
            SaveFFAppRecovery();
        }

        public void DeleteFFAppRecovery(string serial)
        {
            var model = GetFFAppRecovery(serial);
            FFAppRecoveryRepository.Delete(model);
            SaveFFAppRecovery();
        }

        public IEnumerable<FFAppRecovery> GetAllFFAppRecoverys()
        {
            var response = FFAppRecoveryRepository.GetAll();
            return response;
        }
        #endregion

        #region save
        public void SaveFFAppRecovery()
        {
            this.unitOfWork.Commit();
        }

        #endregion
    }
}
