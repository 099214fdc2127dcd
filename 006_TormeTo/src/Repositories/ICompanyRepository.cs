using System.Collections.Generic;
using System.Linq.Expressions;
using System;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public interface ICompanyRepository : IRepository<Company>
    {
        Company Get(Expression<Func<Company, bool>> where);
        IEnumerable<Company> GetMany(Expression<Func<Company, bool>> where);
        Company GetById(Expression<Func<Company, bool>> where);
    }
}
