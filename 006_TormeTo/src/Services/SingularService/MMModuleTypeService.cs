/*
 * Manages module type records: it reads them by id or all at once, and it creates, updates and
 * deletes them. Each write commits through SaveMMModuleType right after it changes the repository.
 * The full list comes back ordered by ID, lowest first.
 */
using System.Collections.Generic;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MMModuleTypeService : IMMModuleTypeService
    {
        private readonly IMMModuleTypeRepository mmModuleTypeRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMModuleTypeService(IMMModuleTypeRepository mmModuleRepository, IUnitOfWork unitOfWork)
        {
            this.mmModuleTypeRepository = mmModuleRepository;
            this.unitOfWork = unitOfWork;
        }
        
        public void SaveMMModuleType()
        {
            unitOfWork.Commit();
        }

        public MMModuleType GetById(int moduleTypeId)
        {
            return mmModuleTypeRepository.GetById(moduleTypeId);
        }

        public IEnumerable<MMModuleType> GetAllModuleTypes()
        {
            // Ordering by ID gives callers a stable order: IDs read as 3, 1, 2 come back as 1, 2,
            // 3.
            var result = mmModuleTypeRepository.GetAll().OrderBy(o => o.ID);
            return result;
        }

        public void CreateMMModuleType(MMModuleType moduleType)
        {
            mmModuleTypeRepository.Add(moduleType);
            this.SaveMMModuleType();
        }

        public void UpdateMMModuleType(MMModuleType moduleType)
        {
            mmModuleTypeRepository.Update(moduleType);
            this.SaveMMModuleType();
        }

        /// <summary>
        /// Delete works on a loaded entity, so the record is fetched by id first and its removal is
        /// then committed at once.
        /// </summary>
        public void DeleteMMModuleType(int id)
        {
            var moduleType = mmModuleTypeRepository.GetById(id);
            mmModuleTypeRepository.Delete(moduleType);
            this.SaveMMModuleType();
        }
    }
}
