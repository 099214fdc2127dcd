/*
 * Passes DVR health-check queries straight through to the health-check service: the latest records
 * for all companies, the latest for one company code, or the records matched by name.
 */
using System.Collections.Generic;
using System.Web;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Services.SingularService;

namespace TormeTo.Services.CompositeService
{
    public class NCCompositeService : INCCompositeService
    {
        private readonly INCDVRHCService ncDVRHCService;

        public NCCompositeService(INCDVRHCService ncDVRHCService)
        {
            this.ncDVRHCService = ncDVRHCService;
        }

        public IEnumerable<NCDVRHC> GetLatestDVRHealthCheck()
        {
            IEnumerable<NCDVRHC> dvrHCList = ncDVRHCService.GetLatest();
            return dvrHCList;
        }

        public IEnumerable<NCDVRHC> GetLatestDVRHealthCheck(string companyCode)
        {
            // This overload hands the company code to the service's GetLatest.
            IEnumerable<NCDVRHC> dvrHCList = ncDVRHCService.GetLatest(companyCode);
            return dvrHCList;
        }

        public IEnumerable<NCDVRHC> GetLatestDVRHealthCheckByName(string name)
        {
            // Returns the service's result directly; no filtering is done here.
            IEnumerable<NCDVRHC> dvrHCList = ncDVRHCService.GetByName(name);
            return dvrHCList;
        }
    }
}
