/*
 * Manages MMModule records through a repository, and each create, update or delete is followed by
 * a commit of the unit of work. GetModuleById returns a single module. GetByBranchId lists one
 * branch's modules sorted by ModuleName, and GetAllModules lists all modules sorted by BranchId.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class MMModuleService: IMMModuleService
    { private readonly IMMModuleRepository mmModuleRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMModuleService(IMMModuleRepository mmModuleRepository, IUnitOfWork unitOfWork)
        {
            this.mmModuleRepository = mmModuleRepository;
            this.unitOfWork = unitOfWork;
        }
            #region IMMModuleService Members

            /// <summary>
            /// The module is found with a filter on a long ID, while DeleteMMModule loads its row
            /// through GetById with an int.
            /// </summary>
            public MMModule GetModuleById(long moduleid)
            {
                return mmModuleRepository.Get(m => m.ID == moduleid); 
            }
            public void CreateMMModule(MMModule module)
            {
            mmModuleRepository.Add(module);
                SaveMMModule();
            }

        public void UpdateMMModule(MMModule module)
        {
            mmModuleRepository.Update(module);
            SaveMMModule();
        }

        public void DeleteMMModule(int id)
            {
                var mmModuleRole = mmModuleRepository.GetById(id);
                mmModuleRepository.Delete(mmModuleRole);
                SaveMMModule();
            }

            /// <summary>
            /// BranchId is an int here, unlike the string branch IDs used by the photo gallery
            /// services.
            /// </summary>
            public IEnumerable<MMModule> GetByBranchId(int branchId)
            {
                return mmModuleRepository.GetMany(w => w.BranchId == branchId).OrderBy(o => o.ModuleName);
            }
        public IEnumerable<MMModule> GetAllModules()
        {
            return mmModuleRepository.GetAll().OrderBy(o => o.BranchId);
        }


        public void SaveMMModule()
            {
                unitOfWork.Commit();
            }

            #endregion
    }
}
