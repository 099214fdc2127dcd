/*
 * Declares the FFCameraWifiThresValue repository contract, adding a query for one camera over a
 * date range that returns DwellTimeData rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFCameraWifiThresValueRepository: IRepository<FFCameraWifiThresValue>
    {
        List<DwellTimeData> GetWifiThres(long cameraId, DateTime dateFrom, DateTime dateTo);
    }
}
