/*
 * Declares reads of FFDVRHC health-check records, either all of them, by company code or by name.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFDvrHealthChecksService
    {
        IEnumerable<FFDVRHC> GetHealthCheck();
        IEnumerable<FFDVRHC> GetHealthCheck(string companyCode);
        IEnumerable<FFDVRHC> GetByName(string name);
    }
}
