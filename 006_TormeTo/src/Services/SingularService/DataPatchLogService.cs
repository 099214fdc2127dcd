/*
 * Provides query and write access to data patch log rows through a repository, committing each
 * single-row add, update and delete with the unit of work's Commit. Multi-row reads are
 * materialized into lists before they are returned. The bulk delete goes only through the
 * repository and calls no save step in this class.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class DataPatchLogService : IDataPatchLogService
    {
        private readonly IDataPatchLogRepository DataPatchLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public DataPatchLogService(IDataPatchLogRepository DataPatchLogRepository, IUnitOfWork unitOfWork)
        {
            this.DataPatchLogRepository = DataPatchLogRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Unlike CreateDataPatchLog, UpdateDataPatchLog and DeleteDataPatchLog, this method does
        /// not call SaveDataPatchLog after the repository call.
        /// </summary>
        public void BulkDeleteLog(List<DataPatchLog> model)
        {
            DataPatchLogRepository.BulkDelete(model);
        }

        public void CreateDataPatchLog(DataPatchLog model)
        {
            DataPatchLogRepository.Add(model);
            SaveDataPatchLog();
        }

        public void DeleteDataPatchLog(DataPatchLog model)
        {
            DataPatchLogRepository.Delete(model);
            SaveDataPatchLog();
        }

        public IEnumerable<DataPatchLog> GetAllDataPatchLog()
        {
            return DataPatchLogRepository.GetAll();
        }

        public DataPatchLog GetDataPatchLog(System.Linq.Expressions.Expression<System.Func<DataPatchLog, bool>> where)
        {
            return DataPatchLogRepository.Get(where);
        }

        /// <summary>
        /// ToList runs the query immediately, so the caller gets a filled list rather than a
        /// deferred sequence.
        /// </summary>
        public List<DataPatchLog> GetMultipleDataPatchLog(System.Linq.Expressions.Expression<System.Func<DataPatchLog, bool>> where)
        {
            return DataPatchLogRepository.GetMany(where).ToList();
        }

        public void UpdateDataPatchLog(DataPatchLog model)
        {
            DataPatchLogRepository.Update(model);
            SaveDataPatchLog();
        }

        /// <summary>
        /// Uses Commit, not BulkCommit, for every save in this class.
        /// </summary>
        public void SaveDataPatchLog()
        {
            unitOfWork.Commit();
        }
    }
}
