/*
 * Declares lookups of BandwidthMonitoring records by predicate, returning one record or many. It
 * also declares insert and update calls named for daily usage.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IBandwidthMonitoringService
    {
        BandwidthMonitoring GetBandwidthMonitoring(Expression<Func<BandwidthMonitoring, bool>> where);

        List<BandwidthMonitoring> GetMultipleBandwidthMonitoring(Expression<Func<BandwidthMonitoring, bool>> where);

        /// <summary>
        /// Insert and update are separate calls, so the caller decides which applies to a given
        /// record.
        /// </summary>
        void InsertBandwidthDailyUsage(BandwidthMonitoring model);

        void UpdateBandwidthDailyUsage(BandwidthMonitoring model);
    }
}
