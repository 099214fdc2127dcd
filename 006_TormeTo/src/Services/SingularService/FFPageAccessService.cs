/*
 * Manages page-access rows and their DefaultUserAccess flag through a repository, committing the
 * injected unit of work after each write. Single-row methods call Add, Update or Delete, and list
 * methods call BulkInsert, BulkUpdate or BulkDelete, each followed by one commit. The enable and
 * disable methods set the flag on the objects the caller passed in before saving them. A read
 * method projects a user's rows down to their page numbers.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class FFPageAccessService : IFFPageAccessService
    {
        private readonly IFFPageAccessRepository ffPageAccessRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFPageAccessService(IFFPageAccessRepository ffPageAccessRepository, IUnitOfWork unitOfWork)
        {
            this.ffPageAccessRepository = ffPageAccessRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFPageAccess> GetMany(System.Linq.Expressions.Expression<Func<FFPageAccess, bool>> where)
        {
            var company = ffPageAccessRepository.GetMany(where);
            return company;
        }

        public FFPageAccess getData(System.Linq.Expressions.Expression<Func<FFPageAccess, bool>> where)
        {
            return ffPageAccessRepository.Get(where);
        }

        public void CreatePage(FFPageAccess model)
        {
            ffPageAccessRepository.Add(model);
            SaveFFPageAccess();
        }

        public void CreatePage(List<FFPageAccess> model)
        {
            ffPageAccessRepository.BulkInsert(model);
            SaveFFPageAccess();
        }

        public void UpdatePage(FFPageAccess model)
        {
            ffPageAccessRepository.Update(model);
            SaveFFPageAccess();
        }

        /// <summary>
        /// Unlike the company page-access service, this takes the entity itself rather than a key,
        /// so the caller must already hold the row.
        /// </summary>
        public void DeletePage(FFPageAccess model)
        {
            ffPageAccessRepository.Delete(model);
            SaveFFPageAccess();
        }

        public void BulkDeletePage(List<FFPageAccess> model)
        {
            ffPageAccessRepository.BulkDelete(model);
            SaveFFPageAccess();
        }

        /// <summary>
        /// The flag is set on the caller's own instance before Update, so the caller sees the
        /// change even if the commit then fails.
        /// </summary>
        public void EnableAccess(FFPageAccess model)
        {
            model.DefaultUserAccess = true;
            ffPageAccessRepository.Update(model);
            SaveFFPageAccess();
        }

        public void BulkEnableAccess(List<FFPageAccess> model)
        {
            // Sets the flag on every item in the list, then saves them with one BulkUpdate and one
            // commit. An empty list simply reaches BulkUpdate with nothing in it.
            model.ForEach(w => w.DefaultUserAccess = true);
            ffPageAccessRepository.BulkUpdate(model);
            SaveFFPageAccess();
        }

        public void DisableAccess(FFPageAccess model)
        {
            model.DefaultUserAccess = false;
            ffPageAccessRepository.Update(model);
            SaveFFPageAccess();
        }

        public void BulkDisableAccess(List<FFPageAccess> model)
        {
            model.ForEach(w => w.DefaultUserAccess = false);
            ffPageAccessRepository.BulkUpdate(model);
            SaveFFPageAccess();
        }

        public void SaveFFPageAccess()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Returns the page number of each access row for the user.
        /// </summary>
        public List<int> GetPageAccessByUserId(long userId)
        {
            // Each matching row gives one entry, so two rows for the same page give that page
            // twice. A user with no rows gets an empty list.
            return ffPageAccessRepository.GetMany(w=>w.UserId == userId).Select(x=> x.Page).ToList();
        }

    }
}
