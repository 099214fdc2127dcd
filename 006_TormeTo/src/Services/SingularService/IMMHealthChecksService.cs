/*
 * Declares health-check reads, for all records, for one company code or by a name, plus creating a
 * check and fetching two kinds of MMCoreFiles.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public interface IMMHealthChecksService
    {
        IEnumerable<MMHealthCheck> GetHealthCheck();
        /// <summary>
        /// Overload of the parameterless read that narrows it by a string company code.
        /// </summary>
        IEnumerable<MMHealthCheck> GetHealthCheck(string CompanyCode);
        IEnumerable<MMHealthCheck> GetMagicMirrorHealthCheckDetail(string name);

        void CreateMMHealthCheck(MMHealthCheck model);
        MMCoreFiles getCoreFiles();
        MMCoreFiles getV5CoreFiles();
    }
}
