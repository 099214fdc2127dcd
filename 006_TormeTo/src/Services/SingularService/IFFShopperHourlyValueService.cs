/*
 * Declares the storage contract for FFShopperHourlyValue rows. It offers single and list inserts,
 * a single update, an upsert over a list, lookups by camera with one or several timestamps or by
 * any predicate, and a separate SaveChanges step.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace TormeTo.Services.SingularService
{
    public interface IFFShopperHourlyValueService
    {
        void BulkInsert(FFShopperHourlyValue model);
        void BulkUpdate(FFShopperHourlyValue model);
        void SaveChanges();
        void BulkInsert(List<FFShopperHourlyValue> list);
        /// <summary>
        /// A single row is picked out by three keys together: camera id, timestamp and the mac
        /// string.
        /// </summary>
        FFShopperHourlyValue Get(long cameraId, DateTime valueDateTime, string mac);
        /// <summary>
        /// One camera is paired with a list of timestamps, so several hours can be fetched in one
        /// call.
        /// </summary>
        List<FFShopperHourlyValue> GetMany(long cameraId, List<DateTime> valueDateTime);
        void BulkUpsert(List<FFShopperHourlyValue> shopper);
        List<FFShopperHourlyValue> GetManyWhere(Expression<Func<FFShopperHourlyValue, bool>> where);
    }
}
