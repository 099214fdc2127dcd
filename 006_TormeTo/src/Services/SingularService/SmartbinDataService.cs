/*
 * Stores and maintains SmartbinData readings, committing after every write. Single-row add, update
 * and delete use the unit of work's Commit, while list create and list update pair bulk repository
 * calls with BulkCommit. Where passes a caller predicate to the repository's GetMany.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class SmartbinDataService : ISmartbinDataService
    {
        private readonly ISmartbinDataRepository smartbinRepository;
        private readonly IUnitOfWork unitOfWork;

        public IEnumerable<SmartbinData> Where(Expression<Func<SmartbinData, bool>> where)
        {
            return smartbinRepository.GetMany(where);
        }
        /// <summary>
        /// The constructor takes the concrete SmartbinDataRepository but keeps it in the
        /// ISmartbinDataRepository field.
        /// </summary>
        public SmartbinDataService(SmartbinDataRepository smartbiDataRepository, IUnitOfWork unitOfWork)
        {
            this.smartbinRepository = smartbiDataRepository;
            this.unitOfWork = unitOfWork;
        }

        public void CreateSmartbinData(SmartbinData smartbinData)
        {
            smartbinRepository.Add(smartbinData);
            unitOfWork.Commit();
        }

        public void BulkCreateSmartbinData(List<SmartbinData> smartbinData)
        {
            smartbinRepository.BulkCreate(smartbinData);
            unitOfWork.BulkCommit();
        }

        public void UpdateSmartbinData(SmartbinData smartbinData)
        {
            smartbinRepository.Update(smartbinData);
            unitOfWork.Commit();
        }

        public void BulkUpdateSmartbinData(List<SmartbinData> smartbinData)
        {
            smartbinRepository.BulkUpdate(smartbinData);
            unitOfWork.BulkCommit();
        }

        public void DeleteSmartbinData(SmartbinData smartbinData)
        {
            smartbinRepository.Delete(smartbinData);
            unitOfWork.Commit();
        }
    }
}
