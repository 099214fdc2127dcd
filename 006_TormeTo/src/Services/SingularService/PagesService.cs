/*
 * Reads, creates, updates and soft-deletes Pages records through a repository, committing each
 * write via SavePages and the unit of work. Reads skip rows with IsDeleted set unless the caller
 * asks for deleted ones. Delete and activate only flip that flag and then save through
 * UpdatePages.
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
    public class PagesService : IPagesService
    {
        private readonly IPagesRepository pagesRepository;
        private readonly IUnitOfWork unitOfWork;

        public PagesService(IPagesRepository PagesRepository, IUnitOfWork unitOfWork)
        {
            this.pagesRepository = PagesRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// With getDeleted false, a matched page whose IsDeleted is true comes back as null, the
        /// same as when nothing matches.
        /// </summary>
        public Pages GetPage(Expression<Func<Pages, bool>> where, bool getDeleted = false)
        {
            Pages Pages = pagesRepository.Get(where);
            // Pages is dereferenced here only when a match was found, so a where that matches
            // nothing returns null.
            if (!getDeleted && Pages != null)
                Pages = Pages.IsDeleted ? null : Pages;
            return Pages;
        }

        public IEnumerable<Pages> GetPages(Expression<Func<Pages, bool>> where, bool getDeleted = false)
        {
            var Pages = pagesRepository.GetMany(where);
            // The deleted filter stacks on the caller's predicate, so where Id > 5 with getDeleted
            // false yields the undeleted pages with Id > 5.
            Pages = !getDeleted ? Pages.Where(x => !x.IsDeleted) : Pages;
            return Pages;
        }

        public void CreatePages(Pages model)
        {
            pagesRepository.Add(model);
            SavePages();
        }
        public void CreatePages(List<Pages> model)
        {
            pagesRepository.BulkInsert(model);
            SavePages();
        }
        public void UpdatePages(Pages model)
        {
            pagesRepository.Update(model);
            SavePages();
        }
        public void UpdatePages(List<Pages> model)
        {
            pagesRepository.BulkUpdate(model);
            SavePages();
        }

        /// <summary>
        /// Soft delete: the row stays, its IsDeleted flag is set, and UpdatePages commits the
        /// change; ActivatePagesById clears the same flag.
        /// </summary>
        public void DeletePagesById(long id)
        {
            var temp = pagesRepository.GetById(id);
            temp.IsDeleted = true;
            UpdatePages(temp);
        }
        public void ActivatePagesById(long id)
        {
            var temp = pagesRepository.GetById(id);
            temp.IsDeleted = false;
            UpdatePages(temp);
        }

        public IEnumerable<Pages> GetAllPages(bool GetDeleted = false)
        {
            // Here the not-deleted predicate goes to the repository's GetMany instead of being
            // applied to a result already fetched.
            return GetDeleted ? pagesRepository.GetAll() : pagesRepository.GetMany(x => !x.IsDeleted);
        }

        public void SavePages()
        {
            unitOfWork.Commit();
        }
    }
}
