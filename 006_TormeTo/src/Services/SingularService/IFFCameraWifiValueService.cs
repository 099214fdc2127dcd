/*
 * Declares reads, single and bulk writes and an explicit save for FFCameraWifiValue records, plus
 * queries that return store-front conversion rows.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraWifiValueService
    {
        FFCameraWifiValue GetCameraWifiValue(Expression<Func<FFCameraWifiValue, bool>> where);
        /// <summary>
        /// This predicate read returns an IEnumerable, while GetMany takes the same predicate type
        /// and returns a List.
        /// </summary>
        IEnumerable<FFCameraWifiValue> GetCameraWifiValues(Expression<Func<FFCameraWifiValue, bool>> where);
        void CreateCameraWifiValue(FFCameraWifiValue model);
        void CreateCameraWifiValueBulk(FFCameraWifiValue model);
        void UpdateCameraWifiValue(FFCameraWifiValue model);
        void UpdateCameraWifiValueBulk(FFCameraWifiValue model);
        IEnumerable<FFCameraWifiValue> GetWifi(long cameraId, DateTime dateFrom, DateTime dateTo);
        /// <summary>
        /// The conversion queries take either a camera id or a branch code, and the camera case
        /// also has a separate daily variant.
        /// </summary>
        List<StoreFrontConversionData3> GetStoreFrontConversionData(long cameraId, DateTime startDate, DateTime endDate);
        List<StoreFrontConversionData3> GetStoreFrontConversionDailyData(long cameraId, DateTime startDate, DateTime endDate);
        List<StoreFrontConversionData3> GetBranchFrontConversionData(string branchCode, DateTime startDate, DateTime endDate);
        void SaveFFCameraWifiValue();
        List<FFCameraWifiValue> GetMany(Expression<Func<FFCameraWifiValue, bool>> where);
    }
}
