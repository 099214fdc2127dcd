/*
 * Declares a predicate lookup, create, update, delete by int id, and a query for all CompanyCard
 * records.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICompanyCardService
    {
        #region CompanyCard

        CompanyCard GetCompanyCard(Expression<Func<CompanyCard, bool>> where);

        void CreateCompanyCard(CompanyCard model);

        void UpdateCompanyCard(CompanyCard model);

        /// <summary>
        /// Deletion takes an int id, while lookup takes a predicate.
        /// </summary>
        void DeleteCompanyCard(int id);

        IEnumerable<CompanyCard> GetAllCompanyCards();

        #endregion
    }
}
