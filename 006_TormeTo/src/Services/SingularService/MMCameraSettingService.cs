/*
 * Wraps the MMCameraSetting repository in a thin service that adds a commit to every write. Reads
 * hand back the repository's results unchanged: the full set, a filtered set, a filtered and
 * ordered page, or one row by integer ID. Create, update and delete each make their repository
 * change and then call SaveMMCameraSetting, which commits the unit of work, so no write is left
 * pending after the method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class MMCameraSettingService: IMMCameraSettingService
    { private readonly IMMCameraSettingRepository mmCameraSettingRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMCameraSettingService(IMMCameraSettingRepository mmCameraSettingRepository, IUnitOfWork unitOfWork)
        {
            this.mmCameraSettingRepository = mmCameraSettingRepository;
            this.unitOfWork = unitOfWork;
        }
            #region IMMCameraSettingService Members

        public IEnumerable<MMCameraSetting> GetMMCameraSettings()
            {
                var mmCameraSettings = mmCameraSettingRepository.GetAll();
                return mmCameraSettings;
            }

        public IEnumerable<MMCameraSetting> GetMany(Expression<Func<MMCameraSetting, bool>> where)
            {
                var mmCameraSetting = mmCameraSettingRepository.GetMany(where);
            return mmCameraSetting;
            }

        /// <summary>
        /// The filter, ordering function, skip count and record count go to the repository as
        /// given. Nothing is validated or adjusted here.
        /// </summary>
        public IEnumerable<MMCameraSetting> GetManyPaging(System.Linq.Expressions.Expression<System.Func<MMCameraSetting, bool>> where, Func<IQueryable<MMCameraSetting>, IOrderedQueryable<MMCameraSetting>> order, int skip, int records)
        {
            var mmCameraSetting = mmCameraSettingRepository.GetManyPaging(where, order, skip, records);
            return mmCameraSetting;
        }
        public MMCameraSetting GetMMCameraSetting(int id)
            {
                var mmCameraSetting = mmCameraSettingRepository.GetById(id);
                return mmCameraSetting;
            }

        public void CreateMMCameraSetting(MMCameraSetting mmCameraSetting)
            {
            mmCameraSettingRepository.Add(mmCameraSetting);
                SaveMMCameraSetting();
            }

        public void DeleteMMCameraSetting(int id)
            {
            // Delete receives the loaded entity, which is why the row is fetched by ID before
            // removal.
            var mmCameraSetting = mmCameraSettingRepository.GetById(id);
            mmCameraSettingRepository.Delete(mmCameraSetting);
                SaveMMCameraSetting();
            }

        public void UpdateMMCameraSetting(MMCameraSetting mmCameraSetting)
            {
            mmCameraSettingRepository.Update(mmCameraSetting);
                SaveMMCameraSetting();
            }

        /// <summary>
        /// This is the single commit point used after each write in this class.
        /// </summary>
        public void SaveMMCameraSetting()
            {
                unitOfWork.Commit();
            }

            #endregion
    }
}
