/*
 * Declares the FFAppRecovery service: lookups by serial, synchronous or asynchronous, or by
 * predicate, plus create, update, upsert, deletes by int id or serial, and full listing.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IFFAppRecoveryService
    {
        FFAppRecovery GetFFAppRecovery(string serial);
        System.Threading.Tasks.Task<FFAppRecovery> GetFFAppRecoveryAsync(string serial);
        FFAppRecovery GetFFAppRecovery(Expression<Func<FFAppRecovery, bool>> where);
        IEnumerable<FFAppRecovery> GetFFAppRecoverys(Expression<Func<FFAppRecovery, bool>> where);

        void CreateFFAppRecovery(FFAppRecovery model);
        void UpdateFFAppRecovery(FFAppRecovery model);
        /// <summary>
        /// Upsert sits beside separate create and update methods, for callers that do not know
        /// whether a record exists.
        /// </summary>
        void UpsertFFAppRecovery(FFAppRecovery model);

        void DeleteFFAppRecovery(int id);
        /// <summary>
        /// Overloads DeleteFFAppRecovery by serial string instead of int id.
        /// </summary>
        void DeleteFFAppRecovery(string serial);

        IEnumerable<FFAppRecovery> GetAllFFAppRecoverys();
    }
}
