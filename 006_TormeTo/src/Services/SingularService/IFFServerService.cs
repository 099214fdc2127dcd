/*
 * Declares FFServer records, with lookup by predicate or company code, create, update for one or
 * many, delete, and listing as entities or view models.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFServerService
    {

        /// <summary>
        /// Returns a single server with no filter, unlike GetFFServer, which takes a predicate.
        /// </summary>
        FFServer GetFirstFFServer();

        FFServer GetFFServer(Expression<Func<FFServer, bool>> where);

        void CreateFFServer(FFServer model);

        void UpdateFFServer(FFServer model);

        /// <summary>
        /// One delete takes an int id and the other a long id.
        /// </summary>
        void DeleteFFServer(int id);
        void DeleteFFServerById(long id);
        IEnumerable<FFServer> GetAllFFServers();

        IEnumerable<FFServer> GetFFServersByIEnum(Expression<Func<FFServer, bool>> where);

        List<FFServer> GetAllServers();

        /// <summary>
        /// Both company-code lookups take the same string parameter. Only their names distinguish
        /// them here.
        /// </summary>
        List<FFServer> GetAllResellerServers(string companyCode);

        List<FFServer> GetFFServerList(string companyCode);

        List<FFServer> GetFFServers(Expression<Func<FFServer, bool>> where);

        /// <summary>
        /// This overload updates a list of servers, where the other update takes a single server.
        /// </summary>
        void UpdateFFServer(List<FFServer> model);

        List<FFServerViewModel> GetServerList();
    }
}
