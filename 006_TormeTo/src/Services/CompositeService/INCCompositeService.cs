/*
 * Declares three ways to fetch the latest NCDVRHC records: unfiltered, by company code, or by
 * name.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Services.CompositeService
{
    public interface INCCompositeService
    {
        IEnumerable<NCDVRHC> GetLatestDVRHealthCheck();

        IEnumerable<NCDVRHC> GetLatestDVRHealthCheck(string companyCode);

        IEnumerable<NCDVRHC> GetLatestDVRHealthCheckByName(string name);
    }
}
