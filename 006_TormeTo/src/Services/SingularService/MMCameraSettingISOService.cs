/*
 * Gives create, read, update and delete access to MMCameraSettingISO records by passing each call
 * to its repository. Reads return the repository's results unchanged: all rows, a filtered set, a
 * filtered and ordered page, or a single row by integer ID. Each of the three write methods
 * changes the repository and then calls SaveMMCameraSettingISO, which commits the unit of work. As
 * a result, every create, update or delete is saved as soon as it is made.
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
    public class MMCameraSettingISOService: IMMCameraSettingISOService
    { private readonly IMMCameraSettingISORepository mmCameraSettingISORepository;
        private readonly IUnitOfWork unitOfWork;

        public MMCameraSettingISOService(IMMCameraSettingISORepository mmCameraSettingISORepository, IUnitOfWork unitOfWork)
        {
            this.mmCameraSettingISORepository = mmCameraSettingISORepository;
            this.unitOfWork = unitOfWork;
        }
            #region IMMCameraSettingISOService Members

        public IEnumerable<MMCameraSettingISO> GetMMCameraSettingISOs()
            {
                var mmCameraSettingISOs = mmCameraSettingISORepository.GetAll();
                return mmCameraSettingISOs;
            }

        public IEnumerable<MMCameraSettingISO> GetMany(Expression<Func<MMCameraSettingISO, bool>> where)
            {
                var mmCameraSettingISO = mmCameraSettingISORepository.GetMany(where);
            return mmCameraSettingISO;
            }

        /// <summary>
        /// The filter, order, skip and records values pass through untouched, so the paging
        /// behaviour is whatever the repository's GetManyPaging does.
        /// </summary>
        public IEnumerable<MMCameraSettingISO> GetManyPaging(System.Linq.Expressions.Expression<System.Func<MMCameraSettingISO, bool>> where, Func<IQueryable<MMCameraSettingISO>, IOrderedQueryable<MMCameraSettingISO>> order, int skip, int records)
        {
            var mmCameraSettingISO = mmCameraSettingISORepository.GetManyPaging(where, order, skip, records);
            return mmCameraSettingISO;
        }
        public MMCameraSettingISO GetMMCameraSettingISO(int id)
            {
                var mmCameraSettingISO = mmCameraSettingISORepository.GetById(id);
                return mmCameraSettingISO;
            }

        public void CreateMMCameraSettingISO(MMCameraSettingISO mmCameraSettingISO)
            {
            mmCameraSettingISORepository.Add(mmCameraSettingISO);
                SaveMMCameraSettingISO();
            }

        public void DeleteMMCameraSettingISO(int id)
            {
            // The row is loaded by ID first because Delete is called with the entity, not with its
            // key.
            var mmCameraSettingISO = mmCameraSettingISORepository.GetById(id);
            mmCameraSettingISORepository.Delete(mmCameraSettingISO);
                SaveMMCameraSettingISO();
            }

        public void UpdateMMCameraSettingISO(MMCameraSettingISO mmCameraSettingISO)
            {
            mmCameraSettingISORepository.Update(mmCameraSettingISO);
                SaveMMCameraSettingISO();
            }

        /// <summary>
        /// This is public, so a caller can also commit directly through the shared unit of work.
        /// </summary>
        public void SaveMMCameraSettingISO()
            {
                unitOfWork.Commit();
            }

            #endregion
    }
}
