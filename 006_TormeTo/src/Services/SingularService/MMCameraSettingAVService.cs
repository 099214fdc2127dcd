/*
 * Gives the same access to camera AV settings: list all, filter, page or fetch by id through the
 * repository. Create, update and delete each stage a change and commit the unit of work at once.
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
    public class MMCameraSettingAVService : IMMCameraSettingAVService
    {
        private readonly IMMCameraSettingAVRepository mmCameraSettingAVRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMCameraSettingAVService(IMMCameraSettingAVRepository mmCameraSettingAVRepository, IUnitOfWork unitOfWork)
        {
            this.mmCameraSettingAVRepository = mmCameraSettingAVRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<MMCameraSettingAV> GetMMCameraSettingAVs()
        {
            var mmCameraSettingAVs = mmCameraSettingAVRepository.GetAll();
            return mmCameraSettingAVs;
        }

        public IEnumerable<MMCameraSettingAV> GetMany(Expression<Func<MMCameraSettingAV, bool>> where)
        {
            var mmCameraSettingAVs = mmCameraSettingAVRepository.GetMany(where);
            // Passes the filter expression to the repository's GetMany and returns its sequence
            // without ordering.
            return mmCameraSettingAVs;
        }

        public IEnumerable<MMCameraSettingAV> GetManyPaging(Expression<Func<MMCameraSettingAV, bool>> where,
                                                     Func<IQueryable<MMCameraSettingAV>, IOrderedQueryable<MMCameraSettingAV>> order,
                                                     int skip, int records)
        {
            // Hands the filter, ordering function, skip and records to the repository as they are;
            // no defaults or checks are applied on this side.
            var mmCameraSettingAVs = mmCameraSettingAVRepository.GetManyPaging(where, order, skip, records);
            return mmCameraSettingAVs;
        }

        public MMCameraSettingAV GetMMCameraSettingAV(int id)
        {
            var mmCameraSettingAV = mmCameraSettingAVRepository.GetById(id);
            return mmCameraSettingAV;
        }

        public void CreateMMCameraSettingAV(MMCameraSettingAV mmCameraSettingAV)
        {
            mmCameraSettingAVRepository.Add(mmCameraSettingAV);
            SaveMMCameraSettingAV();
        }

        public void DeleteMMCameraSettingAV(int id)
        {
            // The entity is fetched by its int id, and that object, not the id, is handed to
            // Delete before the commit.
            var mmCameraSettingAV = mmCameraSettingAVRepository.GetById(id);
            mmCameraSettingAVRepository.Delete(mmCameraSettingAV);
            SaveMMCameraSettingAV();
        }

        public void UpdateMMCameraSettingAV(MMCameraSettingAV mmCameraSettingAV)
        {
            // Update marks the given object through the repository, and the commit that follows
            // saves it.
            mmCameraSettingAVRepository.Update(mmCameraSettingAV);
            SaveMMCameraSettingAV();
        }

        public void SaveMMCameraSettingAV()
        {
            // Create, update and delete all share this commit, so each one ends with a single
            // commit of the injected unit of work.
            unitOfWork.Commit();
        }
    }
}
