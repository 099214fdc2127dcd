/*
 * Looks up the latest support plan recorded for a given server GUID and company in the reseller
 * portal database. The database context is opened and disposed inside the call.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Databases;

namespace TormeTo.Services.SingularService
{
    public static class SupportPlanServices
    {
        /// <summary>
        /// Get the latest company support plan
        /// </summary>
        /// <param name="serverGuid"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static MethodResponse GetCompanySupportPlan(String serverGuid, long companyId)
        {
            MethodResponse response = new MethodResponse();
            try
            {
                SupportPlan result = null;
                
                using (var db = new ResellerPortalEntities())
                {
                    // "Latest" means the highest ID. When no row matches, data is null and the
                    // call still reports success.
                    result = db.SupportPlans.Where(w => w.ServerGuid == serverGuid && w.CompanyId == companyId).OrderByDescending(o => o.ID).FirstOrDefault();                    
                }

                response.data = result;
                response.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                response.IsSuccessful = false;
                // On failure, data stays unset and the exception detail text goes into
                // ErrorMessage.
                response.ErrorMessage = ex.GetExceptionDetails();
            }
            return response;
        }
    }
}
