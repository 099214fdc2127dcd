/*
 * Declares the service contract for company creation requests: lookup by predicate or by a list of
 * ids, plus create, update and delete for single records or lists. Filters are expression trees,
 * so an implementation can pass them to a LINQ query provider.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICompanyCreationRequestService
    {
        CompanyCreationRequest GetCompanyCreationRequest(Expression<Func<CompanyCreationRequest, bool>> where);
        List<CompanyCreationRequest> GetAllCompanyCreationRequests(List<long> ids);
        IEnumerable<CompanyCreationRequest> GetCompanyCreationRequests();
        IEnumerable<CompanyCreationRequest> GetAllCompanyCreationRequests(Expression<Func<CompanyCreationRequest, bool>> where);
        IEnumerable<CompanyCreationRequest> GetMany(Expression<Func<CompanyCreationRequest, bool>> where);

        void CreateCompanyCreationRequest(CompanyCreationRequest model);
        void CreateCompanyCreationRequestList(List<CompanyCreationRequest> model);

        void UpdateCompanyCreationRequest(CompanyCreationRequest model);
        void UpdateCompanyCreationRequestList(List<CompanyCreationRequest> model);
        /// <summary>
        /// Unlike CreateCompanyCreationRequest, this variant returns a long, the only create method
        /// here that gives the caller a value back.
        /// </summary>
        long CreateNewCompanyCreationRequest(CompanyCreationRequest model);

        void DeleteCompanyCreationRequest(CompanyCreationRequest model);
        void DeleteCompanyCreationRequests(List<CompanyCreationRequest> model);
    }
}
