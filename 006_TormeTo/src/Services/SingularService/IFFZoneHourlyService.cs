/*
 * Declares the contract for FFZoneHourly rows. It offers reads by zone and timestamps or by
 * predicate, bulk create and update of a single value, and a separate save call.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Services.SingularService
{
    public interface IFFZoneHourlyService
    {
        /// <summary>
        /// One zone is paired with a list of timestamps.
        /// </summary>
        List<FFZoneHourly> GetMany(long zoneId, List<DateTime> valueDateTime);
        List<FFZoneHourly> GetMany(Expression<Func<FFZoneHourly, bool>> where);
        void UpdateHourlyValueBulk(FFZoneHourly hourlyValue);
        void CreateHourlyValueBulk(FFZoneHourly newValue);
        void SaveFFCameraHourlyValue();
    }
}
