/*
 * Declares how camera verification statuses are listed for a company code, fetched for one serial,
 * and created or updated, all keyed by string identifiers rather than numeric ids.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraVerificationStatusService
    {
        List<FFCameraVerificationStatus> GetCameraVerificationStatuses(string companyCode);
        FFCameraVerificationStatus GetCameraVerificationStatus(string serial);
        void CreateCameraVerificationStatus(FFCameraVerificationStatus status);
        void UpdateCameraVerificationStatus(FFCameraVerificationStatus status);
    }
}
