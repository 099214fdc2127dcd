/*
 * A thin service over the UpdateControl repository, which is held in the field
 * counterHealthCheckRepository; each write is paired with an immediate save. Every save here,
 * including single-row add, update and delete, goes through the unit of work's BulkCommit, whereas
 * the single-row writes in the other services here use Commit. Reads pass a filter, an id, an id
 * list or nothing straight to the repository and return its results unchanged. The one exception
 * is the id-list overload, which materializes a List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Data.SqlClient;
using TormeTo.Helper;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class UpdateControlService : IUpdateControlService
    {
        #region Private
        private readonly IUpdateControlRepository counterHealthCheckRepository;
        private readonly IUnitOfWork unitOfWork;
        #endregion
        #region Constructor
        public UpdateControlService(IUpdateControlRepository counterHealthCheckRepository, IUnitOfWork unitOfWork)
        {
            this.counterHealthCheckRepository = counterHealthCheckRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion
        #region GetUpdateControl
        public UpdateControl GetUpdateControl(Expression<Func<UpdateControl, bool>> where)
        {
            var response = counterHealthCheckRepository.Get(where);
            return response;
        }
        public UpdateControl GetUpdateControl(long id)
        {
            var response = counterHealthCheckRepository.GetById(id);
            return response;
        }

        public IEnumerable<UpdateControl> GetAllUpdateControls()
        {
            var response = counterHealthCheckRepository.GetAll();
            return response;
        }
        public List<UpdateControl> GetUpdateControls(List<long> ids)
        {
            // The id list is captured inside the filter, so an empty list matches no rows and
            // returns an empty List.
            var response = counterHealthCheckRepository.GetMany(b => ids.Contains(b.ID));
            return response.ToList();
        }
        public IEnumerable<UpdateControl> GetUpdateControls(Expression<Func<UpdateControl, bool>> where)
        {
            var response = counterHealthCheckRepository.GetMany(where);
            return response;
        }
        public void CreateUpdateControl(UpdateControl model)
        {
            counterHealthCheckRepository.Add(model);
            SaveUpdateControl();
        }
        /// <summary>
        /// The bulk insert and its commit go through the same BulkCommit as every other write in
        /// this class.
        /// </summary>
        public void CreateUpdateControlList(List<UpdateControl> model)
        {
            counterHealthCheckRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }
        /// <summary>
        /// Same as CreateUpdateControl, but it also returns model.ID. The ID is read after the
        /// save, so it reflects the entity's state once the commit has run.
        /// </summary>
        public long CreateNewUpdateControl(UpdateControl model)
        {
            counterHealthCheckRepository.Add(model);
            SaveUpdateControl();
            return model.ID;

        }
        public void UpdateUpdateControl(UpdateControl model)
        {
            counterHealthCheckRepository.Update(model);
            SaveUpdateControl();
        }
        public void UpdateUpdateControlList(List<UpdateControl> model)
        {
            counterHealthCheckRepository.BulkUpdate(model);
            SaveUpdateControl();
        }
        /// <summary>
        /// Updates an UpdateControl row exactly as UpdateUpdateControl does, then returns its ID.
        /// </summary>
        public long UpdateSite(UpdateControl model)
        {
            counterHealthCheckRepository.Update(model);
            SaveUpdateControl();
            return model.ID;

        }
        public void DeleteUpdateControl(UpdateControl model)
        {
            counterHealthCheckRepository.Delete(model);
            SaveUpdateControl();
        }
                
        public void SaveUpdateControl()
        {
            unitOfWork.BulkCommit();
        }
        /// <summary>
        /// Behaves the same as GetUpdateControls with a filter. The results are limited to one
        /// company only if the caller writes that condition into the expression.
        /// </summary>
        public IEnumerable<UpdateControl> GetAllUpdateControlsByCompanyId(Expression<Func<UpdateControl, bool>> where)
        {
            return counterHealthCheckRepository.GetMany(where);
        }

        #endregion

    }
}
