/*
 * Declares the FFCameraCustomerValue repository contract: a parameterless single-row fetch, plus
 * returning-customer queries over a date range for one camera or for a list of cameras.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFCameraCustomerValueRepository : IRepository<FFCameraCustomerValue>
    {
        FFCameraCustomerValue GetFirstData();
        List<ReturningCustomerData> GetReturningCustomerData(long cameraId, DateTime startDate, DateTime endDate);
        List<ReturningCustomerData> GetReturningCustomerData(List<long> cameraIds, DateTime startDate, DateTime endDate);
    }
}
