/*
 * Declares storage for FFOutsideTraffic rows, identified by camera id, timestamp and a mac string.
 * It offers bulk insert, upsert and delete, plus status changes on lists of rows.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IFFOutsideTrafficService
    {
        void BulkInsert(List<FFOutsideTraffic> list);
        /// <summary>
        /// Returns rows for the given camera ids. ChangeStatus and UpdateStatus take such lists
        /// back to update their status.
        /// </summary>
        List<FFOutsideTraffic> GetUnprocessMac(List<long> cameraIds);

        void ChangeStatus(List<FFOutsideTraffic> list);

        void UpdateStatus(List<FFOutsideTraffic> list, int status);

        FFOutsideTraffic Get(long cameraId, DateTime valueDateTime, string mac);

        void BulkDelete(FFOutsideTraffic temp);

        void SaveChanges();

        List<FFOutsideTraffic> GetMany(long cameraId, List<DateTime> valueDateTime);

        void BulkUpsert(List<FFOutsideTraffic> list);
    }
}
