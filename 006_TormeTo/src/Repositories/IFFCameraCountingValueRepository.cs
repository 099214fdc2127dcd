/*
 * Declares the FFCameraCountingValue repository contract, adding one query over a list of camera
 * ids and a date range that returns FFCameraCountingValueViewModel rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories 
{
    public interface IFFCameraCountingValueRepository: IRepository<FFCameraCountingValue>
    {
        List<FFCameraCountingValueViewModel> GetCountingQuarterAllHour(List<long> cameraIds, DateTime dateFrom, DateTime dateTo);

    }
}
