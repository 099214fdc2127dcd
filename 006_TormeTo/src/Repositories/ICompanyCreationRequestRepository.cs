using System.Collections.Generic;
using System.Linq.Expressions;
using System;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface ICompanyCreationRequestRepository : IRepository<CompanyCreationRequest>
    {
        CompanyCreationRequest Get(Expression<Func<CompanyCreationRequest, bool>> where);
        System.Collections.Generic.IEnumerable<CompanyCreationRequest> GetMany(Expression<Func<CompanyCreationRequest, bool>> where);
        CompanyCreationRequest GetById(Expression<Func<CompanyCreationRequest, bool>> where);
    }
}
