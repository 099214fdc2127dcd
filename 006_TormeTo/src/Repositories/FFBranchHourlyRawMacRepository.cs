/*
 * Writes hourly raw MAC rows, keyed by camera and branch, in bulk through the
 * Z.EntityFramework.Extensions methods on the inherited DataContext, either as plain inserts or as
 * an upsert.
 */
using System.Collections.Generic;
using System.Transactions;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Data.Entity;

using Z.EntityFramework.Extensions;

using TormeTo.Models;
using TormeTo.Infrastructure;
using TormeTo.Databases;

namespace TormeTo.Repositories
{
    public class FFBranchHourlyRawMacRepository : RepositoryBase<FFBranchHourlyRawMac>, IFFBranchHourlyRawMacRepository
    {
        public FFBranchHourlyRawMacRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        public void BulkInsert(List<FFBranchHourlyRawMac> data)
        {
            // Adds each row as new without checking what is already stored.
            DataContext.BulkInsert(data);
        }

        public void BulkMerge(List<FFBranchHourlyRawMac> data)
        {
            DataContext.BulkMerge(data, option =>
            {
                // A row that matches a stored one on camera, branch, time value and MAC together
                // is updated, and any other row is inserted.
                option.ColumnPrimaryKeyExpression = FFBranchHourlyRawMac => new { FFBranchHourlyRawMac.CameraId, FFBranchHourlyRawMac.BranchId, FFBranchHourlyRawMac.ValueDateTime, FFBranchHourlyRawMac.Mac };
            });
        }
    }
}
