/*
 * Declares the FFCameraWifiValue repository contract, returning StoreFrontConversionData rows over
 * a date range, either for one camera in a plain and a daily form or for a branch.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFCameraWifiValueRepository : IRepository<FFCameraWifiValue>
    {
        List<StoreFrontConversionData> GetStoreFrontConversionData(long cameraId, DateTime startDate, DateTime endDate);
        List<StoreFrontConversionData> GetStoreFrontConversionDailyData(long cameraId, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Scoped by a branchCode string rather than a camera id.
        /// </summary>
        List<StoreFrontConversionData> GetBranchFrontConversionData(string branchCode, DateTime startDate, DateTime endDate);
    }
}
