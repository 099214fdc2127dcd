/*
 * Declares the contract for FFWifiFootfallCounting values. Rows are merged over a camera's date
 * range and the last date is fetched. Values can be created from a list, updated singly or in
 * bulk, read by range or predicate, and written by a separate save call.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFWifiFootfallCountingService
    {
        /// <summary>
        /// Works on one camera between dateFrom and dateTo and returns nothing.
        /// </summary>
        void MergeWifiFootfallCounting(long cameraId, DateTime dateFrom, DateTime dateTo);
        DateTime GetLastDate(long cameraId);
        void CreateCameraCountingValue(List<FFWifiFootfallCounting> list);
        void UpdateCameraCountingValue(FFWifiFootfallCounting model);
        /// <summary>
        /// Takes a single model even though it is the bulk variant.
        /// </summary>
        void UpdateCameraCountingValueBulk(FFWifiFootfallCounting model);
        List<FFWifiFootfallCounting> GetCounting(long cameraId, DateTime dateFrom, DateTime dateTo);
        List<FFWifiFootfallCounting> GetCounting(Expression<Func<FFWifiFootfallCounting, bool>> where);
        void SaveFFWifiFootfallCountingService();
    }
}
