/*
 * Reads and writes hotspot settings, which are looked up by CompanyId. A serial-based lookup
 * returns a hotspotSettingResponse view model rather than the entity. Each create, update and
 * delete commits the unit of work immediately; reads go straight to the repository.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class HotspotSettingService : IHotspotSettingService
    {
        private readonly IHotspotSettingRepository HotspotSettingRepository;
        private readonly IUnitOfWork unitOfWork;

        public HotspotSettingService(IHotspotSettingRepository HotspotSettingRepository, IUnitOfWork unitOfWork)
        {
            this.HotspotSettingRepository = HotspotSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<HotspotSetting> GetHotspotSettings()
        {
            var HotspotSetting = HotspotSettingRepository.GetAll();
            return HotspotSetting;
        }

        public IEnumerable<HotspotSetting> GetMany(Expression<Func<HotspotSetting, bool>> where)
        {
            return HotspotSettingRepository.GetMany(where);
        }

        public HotspotSetting Get(Expression<Func<HotspotSetting, bool>> where)
        {
            return HotspotSettingRepository.Get(where);
        }

        /// <summary>
        /// The long argument is matched against CompanyId, so this returns that company's setting
        /// as a single entity via Get.
        /// </summary>
        public HotspotSetting GetHotspotSetting(long companyid)
        {
            var HotspotSetting = HotspotSettingRepository.Get(w => w.CompanyId == companyid);
            return HotspotSetting;
        }

        /// <summary>
        /// Forwards the serial to a dedicated repository query that returns a
        /// hotspotSettingResponse, and hands that result back unchanged.
        /// </summary>
        public hotspotSettingResponse getHotspotSettingbySerial(String serial)
        {
                var hotspotSetting = HotspotSettingRepository.getHotspotSetting(serial);

            return hotspotSetting;
        }

        public void CreateHotspotSetting(HotspotSetting HotspotSetting)
        {
            HotspotSettingRepository.Add(HotspotSetting);
            this.SaveHotspotSetting();
        }

        public void UpdateHotspotSetting(HotspotSetting HotspotSetting)
        {
            HotspotSettingRepository.Update(HotspotSetting);
            this.SaveHotspotSetting();
        }


        /// <summary>
        /// Finds the row to delete by CompanyId, the same match GetHotspotSetting uses, then
        /// deletes it and commits.
        /// </summary>
        public void DeleteHotspotSetting(long companyid)
        {
            var HotspotSetting = HotspotSettingRepository.Get(w => w.CompanyId == companyid);
            HotspotSettingRepository.Delete(HotspotSetting);
            this.SaveHotspotSetting();
        }

        

        private void SaveHotspotSetting()
        {
            this.unitOfWork.Commit();
        }
        
    }
}
