/*
 * Wraps the offline SIM setting repository with lookups and single-row create, update and delete.
 * Each write is followed by SaveOfflineSimSetting, which commits through unitOfWork.Commit rather
 * than the bulk commit. Reads return the repository's results or materialized lists.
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
    public class OfflineSimSettingService : IOfflineSimSettingService
    {
        private readonly IOfflineSimSettingRepository OfflineSimSettingRepository;
        private readonly IUnitOfWork unitOfWork;

        public OfflineSimSettingService(IOfflineSimSettingRepository OfflineSimSettingRepository, IUnitOfWork unitOfWork)
        {
            this.OfflineSimSettingRepository = OfflineSimSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        #region Basic
        public OfflineSimSetting GetOfflineSimSetting(Expression<Func<OfflineSimSetting, bool>> where)
        {
            return OfflineSimSettingRepository.Get(where);
        }

        public IEnumerable<OfflineSimSetting> GetOfflineSimSettings(Expression<Func<OfflineSimSetting, bool>> where)
        {
            return OfflineSimSettingRepository.GetMany(where);
        }

        public void CreateOfflineSimSetting(OfflineSimSetting model)
        {
            OfflineSimSettingRepository.Add(model);
            SaveOfflineSimSetting();
        }

        /// <summary>
        /// Returns a list holding the rows with that ID, which is empty when none exists.
        /// </summary>
        public List<OfflineSimSetting> GetOfflineSimSettingData(long id)
        {
            return OfflineSimSettingRepository.GetMany(r => r.ID == id).ToList();
        }

        public void UpdateOfflineSimSetting(OfflineSimSetting model)
        {
            OfflineSimSettingRepository.Update(model);
            SaveOfflineSimSetting();
        }

        /// <summary>
        /// Loads the row by id first, then deletes that instance and commits.
        /// </summary>
        public void DeleteOfflineSimSetting(int id)
        {
            OfflineSimSetting OfflineSimSetting = OfflineSimSettingRepository.GetById(id);
            OfflineSimSettingRepository.Delete(OfflineSimSetting);
            SaveOfflineSimSetting();
        }

        public IEnumerable<OfflineSimSetting> GetAllOfflineSimSettings()
        {
            return OfflineSimSettingRepository.GetAll();
        }
        /// <summary>
        /// Keeps only rows whose Serial is in serials and whose SBStatus is 0; rows with any other
        /// status are left out even when their serial matches.
        /// </summary>
        public List<OfflineSimSetting> GetOfflineSimSettings(List<string> serials)
        {
            return OfflineSimSettingRepository.GetMany(w => serials.Contains(w.Serial) && w.SBStatus == 0).ToList();
        }

        #endregion

        public void SaveOfflineSimSetting()
        {
            unitOfWork.Commit();
        }
    }
}
