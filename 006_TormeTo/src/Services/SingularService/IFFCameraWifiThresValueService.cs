/*
 * Declares predicate-based single and list reads, create and update for FFCameraWifiThresValue
 * records.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraWifiThresValueService
    {
        List<FFCameraWifiThresValue> GetCameraWifiThresList(Expression<Func<FFCameraWifiThresValue, bool>> where);
        FFCameraWifiThresValue GetCameraWifiThresValue(Expression<Func<FFCameraWifiThresValue, bool>> where);
        void CreateCameraWifiThresValue(FFCameraWifiThresValue model);
        void UpdateCameraWifiThresValue(FFCameraWifiThresValue model);
        /// <summary>
        /// Returns DwellTimeData3 rows for one camera id over the dateFrom to dateTo range, not raw
        /// threshold records.
        /// </summary>
        List<DwellTimeData3> GetWifiThres(long cameraId, DateTime dateFrom, DateTime dateTo);
    }
}
