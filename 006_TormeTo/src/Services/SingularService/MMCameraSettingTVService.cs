/*
 * Exposes MMCameraSettingTV records through their repository, adding a commit after each change.
 * Reads return the repository's output as is: every row, rows matching a filter, one ordered page
 * of matching rows, or a single row found by integer ID. CreateMMCameraSettingTV,
 * UpdateMMCameraSettingTV and DeleteMMCameraSettingTV each change the repository and then call
 * SaveMMCameraSettingTV. That method commits the unit of work, so each of those methods persists
 * its change by itself.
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
    public class MMCameraSettingTVService: IMMCameraSettingTVService
    { private readonly IMMCameraSettingTVRepository mmCameraSettingTVRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMCameraSettingTVService(IMMCameraSettingTVRepository mmCameraSettingTVRepository, IUnitOfWork unitOfWork)
        {
            this.mmCameraSettingTVRepository = mmCameraSettingTVRepository;
            this.unitOfWork = unitOfWork;
        }
            #region IMMCameraSettingTVService Members

        public IEnumerable<MMCameraSettingTV> GetMMCameraSettingTVs()
            {
                var mmCameraSettingTVs = mmCameraSettingTVRepository.GetAll();
                return mmCameraSettingTVs;
            }

        public IEnumerable<MMCameraSettingTV> GetMany(Expression<Func<MMCameraSettingTV, bool>> where)
            {
                var mmCameraSettingTV = mmCameraSettingTVRepository.GetMany(where);
            return mmCameraSettingTV;
            }

        /// <summary>
        /// Paging is left entirely to the repository: where, order, skip and records are forwarded
        /// without checks.
        /// </summary>
        public IEnumerable<MMCameraSettingTV> GetManyPaging(System.Linq.Expressions.Expression<System.Func<MMCameraSettingTV, bool>> where, Func<IQueryable<MMCameraSettingTV>, IOrderedQueryable<MMCameraSettingTV>> order, int skip, int records)
        {
            var mmCameraSettingTV = mmCameraSettingTVRepository.GetManyPaging(where, order, skip, records);
            return mmCameraSettingTV;
        }
        public MMCameraSettingTV GetMMCameraSettingTV(int id)
            {
                var mmCameraSettingTV = mmCameraSettingTVRepository.GetById(id);
                return mmCameraSettingTV;
            }

        public void CreateMMCameraSettingTV(MMCameraSettingTV mmCameraSettingTV)
            {
            mmCameraSettingTVRepository.Add(mmCameraSettingTV);
                SaveMMCameraSettingTV();
            }

        public void DeleteMMCameraSettingTV(int id)
            {
            // The entity is fetched by its integer ID because the repository's Delete is handed an
            // entity rather than a key.
            var mmCameraSettingTV = mmCameraSettingTVRepository.GetById(id);
            mmCameraSettingTVRepository.Delete(mmCameraSettingTV);
                SaveMMCameraSettingTV();
            }

        public void UpdateMMCameraSettingTV(MMCameraSettingTV mmCameraSettingTV)
            {
            mmCameraSettingTVRepository.Update(mmCameraSettingTV);
                SaveMMCameraSettingTV();
            }

        /// <summary>
        /// Every write method here ends with this commit.
        /// </summary>
        public void SaveMMCameraSettingTV()
            {
                unitOfWork.Commit();
            }

            #endregion
    }
}
