/*
 * Declares the company service contract: lookups by numeric id, company code, a company and
 * reseller code pair, or predicate; ordered paging; create, update, delete and a separate
 * SaveCompany; and conversions into company view models.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Services.SingularService
{
    public interface ICompanyService
    {
        IEnumerable<Company> GetCompanies();

        IEnumerable<Company> GetMany(Expression<Func<Company, bool>> where);
        /// <summary>
        /// Ordering is passed as a function over IQueryable so it is applied before paging; skip
        /// counts rows passed over and records limits the page.
        /// </summary>
        IEnumerable<Company> GetManyPaging(Expression<Func<Company, bool>> where, Func<IQueryable<Company>, IOrderedQueryable<Company>> order, int skip, int records);
        Company GetCompany(long id);
        Company GetCompanyWhere(Expression<Func<Company, bool>> where);
        Company GetCompany(String companyCode);
        Company GetCompanyByCompanyCodeAndResellerCompanyCode(string companyCode, string resellerCompanyCode);
        List<Company> GetCompanyByResellerCompanyCode(string resellerCompanyCode);

        void CreateCompany(Company company);
        /// <summary>
        /// Returns a long, unlike CreateCompany, so reseller-driven creation hands a value back to
        /// the caller.
        /// </summary>
        long ResellerCreateCompany(Company company);
        void DeleteCompany(long id);
        void UpdateCompany(Company company);
        void SaveCompany();
        /// <summary>
        /// companyCode defaults to null, so callers may omit it.
        /// </summary>
        Company ThisCompany(string companyCode=null);
        List<CompanyViewModel> GetCompaniesByCompanyCodeList(List<string> counterCompanyCodeList);
        ParentCompanyViewModel CheckParentCompanyResponse(Company company);
    }
}
