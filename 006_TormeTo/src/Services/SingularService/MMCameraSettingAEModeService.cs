/*
 * Exposes camera AE mode settings through the repository. Reads return every row, a filtered set,
 * a page or one row by id. Each create, update and delete commits the unit of work before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using System.Linq.Expressions;
using System.Data.Entity;
namespace TormeTo.Services.SingularService
{
    public class MMCameraSettingAEModeService : IMMCameraSettingAEModeService
    {
        private readonly IMMCameraSettingAEModeRepository mmCameraSettingAEModeRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMCameraSettingAEModeService(IMMCameraSettingAEModeRepository mmCameraSettingAEModeRepository, IUnitOfWork unitOfWork)
        {
            this.mmCameraSettingAEModeRepository = mmCameraSettingAEModeRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<MMCameraSettingAEMode> GetMMCameraSettingAEModes()
        {
            // Returns the repository's GetAll result as is, with no ordering applied here.
            var mmCameraSettingAEModes = mmCameraSettingAEModeRepository.GetAll();
            return mmCameraSettingAEModes;
        }

        public IEnumerable<MMCameraSettingAEMode> GetMany(Expression<Func<MMCameraSettingAEMode, bool>> where)
        {
            var mmCameraSettingAEModes = mmCameraSettingAEModeRepository.GetMany(where);
            return mmCameraSettingAEModes;
        }

        public IEnumerable<MMCameraSettingAEMode> GetManyPaging(Expression<Func<MMCameraSettingAEMode, bool>> where,
                                                     Func<IQueryable<MMCameraSettingAEMode>, IOrderedQueryable<MMCameraSettingAEMode>> order,
                                                     int skip, int records)
        {
            // The filter, ordering function, skip count and record count all go to the repository
            // unchanged, so paging rules such as what a negative skip does belong to the
            // repository.
            var mmCameraSettingAEModes = mmCameraSettingAEModeRepository.GetManyPaging(where,order,skip,records);
            return mmCameraSettingAEModes;
        }

        public MMCameraSettingAEMode GetMMCameraSettingAEMode(int id)
        {
            // The lookup key is an int id; what comes back for an unknown id is the repository's
            // GetById result.
            var mmCameraSettingAEMode = mmCameraSettingAEModeRepository.GetById(id);
            return mmCameraSettingAEMode;
        }

        public void CreateMMCameraSettingAEMode(MMCameraSettingAEMode mmCameraSettingAEMode)
        {
            mmCameraSettingAEModeRepository.Add(mmCameraSettingAEMode);
            // Commits straight after staging, so no separate save call is needed.
            SaveMMCameraSettingAEMode();
        }

        public void DeleteMMCameraSettingAEMode(int id)
        {
            // Deletion loads the row by id first, passes that entity to Delete and then commits.
            var mmCameraSettingAEMode = mmCameraSettingAEModeRepository.GetById(id);
            mmCameraSettingAEModeRepository.Delete(mmCameraSettingAEMode);
            SaveMMCameraSettingAEMode();
        }

        public void UpdateMMCameraSettingAEMode(MMCameraSettingAEMode mmCameraSettingAEMode)
        {
            mmCameraSettingAEModeRepository.Update(mmCameraSettingAEMode);
            SaveMMCameraSettingAEMode();
        }

        public void SaveMMCameraSettingAEMode()
        {
            unitOfWork.Commit();
        }
    }
}
