/*
 * Declares the contract for JetsonHealthCheck records: create one, update or delete a list, and
 * read all.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IJetsonHealthCheckService
    {
        void CreateJetsonHealthCheck(JetsonHealthCheck jetsonHealthChecks);
        void UpdateJetsonHealthCheck(List<JetsonHealthCheck> jetsonHealthChecks);
        void DeleteJetsonHealthCheck(List<JetsonHealthCheck> jetsonHealthChecks);
        /// <summary>
        /// Takes no filter.
        /// </summary>
        IEnumerable<JetsonHealthCheck> GetMany();
    }
}
