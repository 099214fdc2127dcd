/*
 * Declares company-level page access records, with predicate queries and create and update members
 * for single records or lists.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFPageAccessCompanyService
    {
        IEnumerable<FFPageAccessCompany> GetMany(Expression<Func<FFPageAccessCompany, bool>> where);
        /// <summary>
        /// Returns one record for the predicate, where GetMany returns every match.
        /// </summary>
        FFPageAccessCompany Get(Expression<Func<FFPageAccessCompany, bool>> where);
        void CreatePage(FFPageAccessCompany model);
        void CreatePage(List<FFPageAccessCompany> model);
        void UpdatePage(FFPageAccessCompany model);
        void UpdatePage(List<FFPageAccessCompany> model);
        void DeletePage(long id);
    }
}
