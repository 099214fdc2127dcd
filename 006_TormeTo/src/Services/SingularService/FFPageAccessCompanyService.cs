/*
 * Stores and reads per-company page-access rows through a repository, committing the injected unit
 * of work after each write. Create and update come in two overloads each: one takes a single row
 * and calls Add or Update, and the other takes a list and calls BulkInsert or BulkUpdate. Both
 * then commit once through SaveFFPageAccessCompany, so a list is committed as one step rather than
 * row by row.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public class FFPageAccessCompanyService : IFFPageAccessCompanyService
    {
        private readonly IFFPageAccessCompanyRepository ffPageAccessCompanyRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFPageAccessCompanyService(IFFPageAccessCompanyRepository ffPageAccessCompanyRepository, IUnitOfWork unitOfWork)
        {
            this.ffPageAccessCompanyRepository = ffPageAccessCompanyRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFPageAccessCompany> GetMany(System.Linq.Expressions.Expression<Func<FFPageAccessCompany, bool>> where)
        {
            var company = ffPageAccessCompanyRepository.GetMany(where);
            return company;
        }

        public FFPageAccessCompany Get(System.Linq.Expressions.Expression<Func<FFPageAccessCompany, bool>> where)
        {
            return ffPageAccessCompanyRepository.Get(where);
        }

        public void CreatePage(FFPageAccessCompany model)
        {
            ffPageAccessCompanyRepository.Add(model);
            SaveFFPageAccessCompany();
        }

        public void CreatePage(List<FFPageAccessCompany> model)
        {
            ffPageAccessCompanyRepository.BulkInsert(model);
            SaveFFPageAccessCompany();
        }

        public void UpdatePage(FFPageAccessCompany model)
        {
            ffPageAccessCompanyRepository.Update(model);
            SaveFFPageAccessCompany();
        }

        public void UpdatePage(List<FFPageAccessCompany> model)
        {
            ffPageAccessCompanyRepository.BulkUpdate(model);
            SaveFFPageAccessCompany();
        }

        /// <summary>
        /// Deletion is by key. The row is loaded with GetById first, and the entity that call
        /// returns is what gets passed to Delete.
        /// </summary>
        public void DeletePage(long id)
        {
            var page = ffPageAccessCompanyRepository.GetById(id);
            ffPageAccessCompanyRepository.Delete(page);
            SaveFFPageAccessCompany();
        }

        public void SaveFFPageAccessCompany()
        {
            unitOfWork.Commit();
        }

    }
}
