/*
 * Read-only contract for notificationModules: a predicate query and a fetch of all records, with
 * no create, update or delete members.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface InotificationModuleService
    {
        IEnumerable<notificationModules> GetMany(Expression<Func<notificationModules, bool>> where);
        IEnumerable<notificationModules> GetAll();
    }
}
