/*
 * Declares lookup and maintenance of FFRecovery records by serial string, predicate or int id.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFRecoveryService
    {
        /// <summary>
        /// Looks up by serial string, while the overload below takes any predicate.
        /// </summary>
        FFRecovery GetFFRecovery(string serial);

        FFRecovery GetFFRecovery(Expression<Func<FFRecovery, bool>> where);

        IEnumerable<FFRecovery> GetFFRecoverys(Expression<Func<FFRecovery, bool>> where);
        void CreateFFRecovery(FFRecovery model);
        void UpdateFFRecovery(FFRecovery model);
        void DeleteFFRecovery(int id);
        IEnumerable<FFRecovery> GetAllFFRecoverys();
    }
}
