/*
 * Declares FFRemoteAccess records, queried by predicate or company code, with create, update,
 * delete and save members.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFRemoteAccessService
    {

        FFRemoteAccess GetRemoteAccess(Expression<Func<FFRemoteAccess, bool>> where);
        void CreateRemoteAccess(FFRemoteAccess model);
        void UpdateRemoteAccess(FFRemoteAccess model);
        void DeleteRemoteAccess(int id);

        IEnumerable<FFRemoteAccess> GetAllRemoteAccesss();

        IEnumerable<FFRemoteAccess> GetRemoteAccesss(Expression<Func<FFRemoteAccess, bool>> where);

        void SaveFFRemoteAccess();

        /// <summary>
        /// Returns a single record for a company code, while GetAllRemoteAccessbyCompanyCode
        /// returns every match.
        /// </summary>
        FFRemoteAccess GetRemoteAccessbyCompanyCode(string companycode);

        /// <summary>
        /// Deletes by passing the model, as an alternative to DeleteRemoteAccess, which takes an
        /// int id.
        /// </summary>
        void DeleteRemotAccessByModel(FFRemoteAccess model);

        IEnumerable<FFRemoteAccess> GetAllRemoteAccessbyCompanyCode(string companycode);
    }
}
