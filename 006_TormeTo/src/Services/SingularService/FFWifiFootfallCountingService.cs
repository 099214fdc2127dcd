/*
 * Reads and updates FFWifiFootfallCounting rows for each camera. GetCounting selects rows for a
 * camera over a half-open time window, or by any predicate. UpdateCameraCountingValueBulk stages a
 * single update, and the merge and last-date lookups are handed to the repository. Within this
 * class only SaveFFWifiFootfallCountingService commits, so staged updates need that call
 * afterwards.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class FFWifiFootfallCountingService : IFFWifiFootfallCountingService
    {
        private readonly IFFWifiFootfallRepository ffWifiFootfallRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFWifiFootfallCountingService(IFFWifiFootfallRepository ffWifiFootfallRepository, IUnitOfWork unitOfWork)
        {
            this.ffWifiFootfallRepository = ffWifiFootfallRepository;
            this.unitOfWork = unitOfWork;
        }

        public void SaveFFWifiFootfallCountingService()
        {
            unitOfWork.Commit();
        }

        public void CreateCameraCountingValue(List<FFWifiFootfallCounting> list)
        {
            throw new NotImplementedException();
        }

        public void UpdateCameraCountingValue(FFWifiFootfallCounting model)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stages the update without committing, so many rows can be updated before a single
        /// SaveFFWifiFootfallCountingService call.
        /// </summary>
        public void UpdateCameraCountingValueBulk(FFWifiFootfallCounting model)
        {
            ffWifiFootfallRepository.Update(model);
        }
        public List<FFWifiFootfallCounting> GetCounting(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            // The window includes dateFrom and excludes dateTo. For 10:00 to 11:00, a row at 10:00
            // is returned and a row at 11:00 is not, so windows placed end to end never count a
            // row twice.
            var result = ffWifiFootfallRepository.GetMany(fw => fw.CameraId == cameraId && fw.ValueDateTime >= dateFrom && fw.ValueDateTime < dateTo).ToList();
            return result;
        }

        public List<FFWifiFootfallCounting> GetCounting(System.Linq.Expressions.Expression<Func<FFWifiFootfallCounting, bool>> where)
        {
            var result = ffWifiFootfallRepository.GetMany(where).ToList();
            return result;
        }

        public void MergeWifiFootfallCounting(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            ffWifiFootfallRepository.MergeWifiFootfallCounting(cameraId, dateFrom, dateTo);
        }

        /// <summary>
        /// The repository finds the date for the given camera; nothing is computed here.
        /// </summary>
        public DateTime GetLastDate(long cameraId)
        {
            return ffWifiFootfallRepository.GetLastDate(cameraId);
        }

    }
}
