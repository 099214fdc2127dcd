/*
 * Declares storage and analysis over FFCameraCustomerValue rows. Members read by predicate or by
 * camera and date range, create and delete rows singly or in bulk, and derive returning-customer
 * data, dwell-time data and a mac address count from them. Save comes in a plain and a bulk form.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Ajax.Utilities;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraCustomerValueService
    {
        void ClearList(List<FFCameraCustomerValue> list);

        DateTime GetFirstRecordDate();

        IEnumerable<FFCameraCustomerValue> GetMany(Expression<Func<FFCameraCustomerValue, bool>> where);

        FFCameraCustomerValue GetCameraCustomerValue(Expression<Func<FFCameraCustomerValue, bool>> where);

        void CreateCameraCustomerValue(FFCameraCustomerValue model);
        void CreateCameraCustomerValueBulk(FFCameraCustomerValue model);
        /// <summary>
        /// Overloaded so bulk creation accepts either one model or a list.
        /// </summary>
        void CreateCameraCustomerValueBulk(List<FFCameraCustomerValue> model);
        void UpdateCameraCustomerValue(FFCameraCustomerValue model);
        void DeleteByCameraId(long CamId);
        /// <summary>
        /// The parameter is named macaddress but is typed as a list of whole FFCameraCustomerValue
        /// entities.
        /// </summary>
        void deletebulk(List<FFCameraCustomerValue> macaddress);
        IEnumerable<FFCameraCustomerValue> GetWifi(long cameraId, DateTime dateFrom, DateTime dateTo);

        List<ReturningCustomerData3> GetReturningCustomerData(
            long cameraId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Takes a list of camera ids where the overload above takes one; both return
        /// List&lt;ReturningCustomerData3&gt;.
        /// </summary>
        List<ReturningCustomerData3> GetReturningCustomerData(
            List<long> cameraIds, DateTime startDate, DateTime endDate);
        void SaveFFCameraCustomerValue();
        void SaveFFCameraCustomerValueBulk();
        /// <summary>
        /// Shares its parameters with GetReturningCustomerData but returns void, so any result is
        /// not handed back to the caller.
        /// </summary>
        void GetReturningCustomer(long cameraId, DateTime startDate, DateTime endDate);

        List<DwellTimeData> GetDwellTimeData(long cameraId, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Has the same signature and return type as GetDwellTimeData; only the trailing E sets it
        /// apart.
        /// </summary>
        List<DwellTimeData> GetDwellTimeDataE(long cameraId, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Takes a list of camera ids and only an end date, with no start, and returns an int.
        /// </summary>
        int getMacAddressCount(List<long> cameraId , DateTime endDate);
    }
}
