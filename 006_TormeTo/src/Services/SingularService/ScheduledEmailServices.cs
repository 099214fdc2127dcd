/*
 * Exposes queries and writes for ScheduledEmail records over a repository, committing through a
 * shared unit of work. Reads return what the repository returns with no extra filtering. Paging is
 * delegated with the caller's predicate, ordering function, skip and record count. Most writes
 * call the repository and then SaveScheduledEmail, which runs the unit of work's Commit;
 * DeleteBulkScheduledEmail calls only the repository's BulkDelete.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class ScheduledEmailServices : IScheduledEmailService
    {
        private readonly IScheduledEmailRepository ScheduledEmailRepository;
        private readonly IUnitOfWork unitOfWork;

        public ScheduledEmailServices(IScheduledEmailRepository ScheduledEmailRepository, IUnitOfWork unitOfWork)
        {
            this.ScheduledEmailRepository = ScheduledEmailRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ScheduledEmail> GetScheduledEmails()
        {
            var data = ScheduledEmailRepository.GetAll();
            return data;
        }
        public IEnumerable<ScheduledEmail> GetMany(System.Linq.Expressions.Expression<Func<ScheduledEmail, bool>> where)
        {
            var data = ScheduledEmailRepository.GetMany(where);
            return data;
        }
        /// <summary>
        /// skip and records are passed through unchanged; for pages of ten, the third page would be
        /// skip 20 and records 10, in whatever order the order function produces.
        /// </summary>
        public IEnumerable<ScheduledEmail> GetManyPaging(System.Linq.Expressions.Expression<Func<ScheduledEmail, bool>> where, Func<IQueryable<ScheduledEmail>, IOrderedQueryable<ScheduledEmail>> order, int skip, int records)
        {
            var data = ScheduledEmailRepository.GetManyPaging(where, order, skip, records);
            return data;
        }
        
        public ScheduledEmail GetScheduledEmail(long id)
        {
            var data = ScheduledEmailRepository.GetById(id);
            return data;
        }
        public void CreateScheduledEmail(ScheduledEmail ScheduledEmail)
        {
            ScheduledEmailRepository.Add(ScheduledEmail);
            SaveScheduledEmail();
        }
        public void CreateScheduledEmailBulk(List<ScheduledEmail> ScheduledEmail)
        {
            ScheduledEmailRepository.BulkInsert(ScheduledEmail);
            SaveScheduledEmail();
        }
        /// <summary>
        /// Looks the record up by id and then deletes that entity; DeleteScheduledEmailEF skips the
        /// lookup and deletes the entity it is given.
        /// </summary>
        public void DeleteScheduledEmail(long id)
        {
            var data = ScheduledEmailRepository.GetById(id);
            ScheduledEmailRepository.Delete(data);
            SaveScheduledEmail();
        }
        public void DeleteScheduledEmailEF(ScheduledEmail id)
        {
            ScheduledEmailRepository.Delete(id);
            SaveScheduledEmail();
        }
        public void DeleteBulkScheduledEmail(List<ScheduledEmail> listtodelete)
        {
            ScheduledEmailRepository.BulkDelete(listtodelete);
        }
        public void UpdateScheduledEmail(ScheduledEmail ScheduledEmail)
        {
            ScheduledEmailRepository.Update(ScheduledEmail);
            SaveScheduledEmail();
        }
        /// <summary>
        /// Differs from UpdateScheduledEmail only in calling the repository's own
        /// UpdateScheduledEmail instead of the generic Update; both commit afterwards.
        /// </summary>
        public void UpdateScheduledEmailEF(ScheduledEmail ScheduledEmail)
        {
            ScheduledEmailRepository.UpdateScheduledEmail(ScheduledEmail);
            SaveScheduledEmail();
        }
        public void UpdateScheduledEmailBulk(List<ScheduledEmail> ScheduledEmail)
        {
            ScheduledEmailRepository.BulkUpdate(ScheduledEmail);
            SaveScheduledEmail();
        }
       
        public void SaveScheduledEmail()
        {
            unitOfWork.Commit();
        }
    }
}
