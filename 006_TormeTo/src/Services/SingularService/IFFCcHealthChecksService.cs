/*
 * Declares reads of FFCounterCameraHC health-check records by company, camera names, branch or
 * predicate, a create call, and a heartbeat view filtered by optional dates and a serial.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCcHealthChecksService
    {
        IEnumerable<FFCounterCameraHC> GetHealthCheck();
        IEnumerable<FFCounterCameraHC> GetHealthCheck(string companyCode);
        IEnumerable<FFCounterCameraHC> GetHealthCheck(List<string> camName);
        IEnumerable<FFCounterCameraHC> GetByCompanyBranchAndName(string companyCode, string branchCode, string cameraName);
        List<FFCounterCameraHC> GetHealthCheckByNameAndBranch(string cameraName, string branchName);
        /// <summary>
        /// Both start and end are nullable DateTime values, so callers may leave either bound
        /// unset.
        /// </summary>
        List<CameraCheckHeartBeatViewModel> GetCheckHeartBeatByDateAndSerial(DateTime? start, DateTime? end, string serial);
        void CreateHealthCheck(FFCounterCameraHC model);
        IEnumerable<FFCounterCameraHC> GetHealthChecks(Expression<Func<FFCounterCameraHC, bool>> where);

        /// <summary>
        /// Only serialList, start and end are required, while the three flags default to false and
        /// takeCount defaults to 0.
        /// </summary>
        List<FFCounterCameraHC> GetHealthCheckLogs(List<string> serialList, DateTime start, DateTime end, bool specificTimestamp = false, 
                                                        bool getTop = false, bool getsoftetherIP = false, int takeCount = 0);

    }
}
