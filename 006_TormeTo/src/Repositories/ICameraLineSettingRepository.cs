/*
 * Declares the CameraLineSetting repository contract, with the same three predicate-based lookups
 * as the area configuration repository.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq.Expressions;

    public interface ICameraLineSettingRepository : IRepository<CameraLineSetting>
    {
        CameraLineSetting Get(Expression<Func<CameraLineSetting, bool>> where); //FF-267 //v2.2.0 FF-449
        IEnumerable<CameraLineSetting> GetMany(Expression<Func<CameraLineSetting, bool>> where); //v2.2.0 FF-449
        /// <summary>
        /// Selects by predicate like Get; it takes no key parameter.
        /// </summary>
        CameraLineSetting GetById(Expression<Func<CameraLineSetting, bool>> where);
    }
}
