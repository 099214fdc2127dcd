/*
 * Wraps the hotspot email repository so callers can list records, query them by expression, look
 * one up by company, and add, bulk add, update or delete records. Each write method stages its
 * change in the repository and then calls SaveHotspotEmail, which commits the shared unit of work,
 * so the write is saved before the method returns. The read methods return what the repository
 * gives back and commit nothing.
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
    public class HotspotEmailService : IHotspotEmailService
    {
        private readonly IHotspotEmailRepository HotspotEmailRepository;
        private readonly IUnitOfWork unitOfWork;
        public HotspotEmailService(IHotspotEmailRepository HotspotEmailRepository, IUnitOfWork unitOfWork)
        {
            this.HotspotEmailRepository = HotspotEmailRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<HotspotEmail> GetHotspotEmails()
        {
            return HotspotEmailRepository.GetAll();
        }

        public IEnumerable<HotspotEmail> GetMany(Expression<Func<HotspotEmail, bool>> where)
        {
            return HotspotEmailRepository.GetMany(where);
        }

        public HotspotEmail Get(Expression<Func<HotspotEmail, bool>> where)
        {
            return HotspotEmailRepository.Get(where);
        }

        /// <summary>
        /// Looks up by company id rather than by record id, so the company acts as the key for this
        /// record.
        /// </summary>
        public HotspotEmail GetHotspotEmail(long companyid)
        {
            return HotspotEmailRepository.Get(w => w.CompanyId == companyid);
        }

        public void CreateHotspotEmail(HotspotEmail HotspotEmail)
        {
            HotspotEmailRepository.Add(HotspotEmail);
            SaveHotspotEmail();
        }
        /// <summary>
        /// Overload for lists: the whole list goes through one BulkInsert and then a single commit,
        /// rather than one commit per item.
        /// </summary>
        public void CreateHotspotEmail(List<HotspotEmail> HotspotEmail)
        {
            HotspotEmailRepository.BulkInsert(HotspotEmail);
            SaveHotspotEmail();
        }
        public void UpdateHotspotEmail(HotspotEmail HotspotEmail)
        {
            HotspotEmailRepository.Update(HotspotEmail);
            SaveHotspotEmail();
        }

        /// <summary>
        /// Finds the record with the same company-id filter as GetHotspotEmail, deletes it and
        /// commits.
        /// </summary>
        public void DeleteHotspotEmail(long companyid)
        {
            var model = HotspotEmailRepository.Get(w => w.CompanyId == companyid);
            HotspotEmailRepository.Delete(model);
            SaveHotspotEmail();
        }
        /// <summary>
        /// Single commit point shared by every create, update and delete method in this class.
        /// </summary>
        private void SaveHotspotEmail()
        {
            unitOfWork.Commit();
        }

    }
}
