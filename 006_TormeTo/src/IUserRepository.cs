#region using

using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

#endregion using

public interface IUserRepository
    : IRepository<User>
{
    /// <summary>
    /// Separate from GetMany so that registration can apply its own lookup rules while the filter
    /// still has the same form.
    /// </summary>
    IEnumerable<User> GetManyForRegister(Expression<System.Func<User, bool>> where);

    IEnumerable<testmodel> test(string userName);

    /// <summary>
    /// With no argument this covers every company; the overloads below narrow the result to one
    /// company code or company ID.
    /// </summary>
    IEnumerable<User> GetAllFFUser();
    IEnumerable<User> GetAllFFUser(string companyCode);
    IEnumerable<User> GetAllFFUser(long companyId);
    IEnumerable<User> GetMany(Expression<System.Func<User, bool>> where);
}
