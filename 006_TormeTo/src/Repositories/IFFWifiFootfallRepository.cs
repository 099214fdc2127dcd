/*
 * Declares the FFWifiFootfallCounting repository contract, with a per-camera merge over a date
 * range and a last-date lookup.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;

namespace TormeTo.Repositories
{
    public interface IFFWifiFootfallRepository : IRepository<FFWifiFootfallCounting>
    {
        void MergeWifiFootfallCounting(long cameraId, DateTime dateFrom, DateTime dateTo);
        DateTime GetLastDate(long cameraId);
    }
}
