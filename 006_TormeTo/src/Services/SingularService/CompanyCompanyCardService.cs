/*
 * Gives access to CompanyCard records through the company card repository. It offers a lookup by
 * predicate and the full set. Its add, update and delete-by-int-id operations each end with a
 * commit on the injected unit of work.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class CompanyCompanyCardService : ICompanyCardService
    {
        private readonly ICompanyCardRepository companyCardRepository;
        private readonly IUnitOfWork unitOfWork;
        public CompanyCompanyCardService(ICompanyCardRepository companyCardRepository, IUnitOfWork unitOfWork)
        {
            this.companyCardRepository = companyCardRepository;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Returns the single card the repository's Get yields for the predicate.
        /// </summary>
        public CompanyCard GetCompanyCard(Expression<Func<CompanyCard, bool>> where)
        {
            var _companyCard = companyCardRepository.Get(where);
            return _companyCard;
        }
        public void CreateCompanyCard(CompanyCard model)
        {
            companyCardRepository.Add(model);
            SaveCompanyCard();
        }
        public void UpdateCompanyCard(CompanyCard model)
        {
            companyCardRepository.Update(model);
            SaveCompanyCard();
        }
        /// <summary>
        /// Fetches the card by id first because the repository's Delete takes the entity, then
        /// commits the removal.
        /// </summary>
        public void DeleteCompanyCard(int id)
        {
            var _companyCard = companyCardRepository.GetById(id);
            companyCardRepository.Delete(_companyCard);
            SaveCompanyCard();
        }
        /// <summary>
        /// Returns the repository's sequence as is, without building a list.
        /// </summary>
        public IEnumerable<CompanyCard> GetAllCompanyCards()
        {
            var _companyCard = companyCardRepository.GetAll();
            return _companyCard;
        }
        /// <summary>
        /// Public, so a caller can also commit the unit of work on its own.
        /// </summary>
        public void SaveCompanyCard()
        {
            unitOfWork.Commit();
        }
    }
}
