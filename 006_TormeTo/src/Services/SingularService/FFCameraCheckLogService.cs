/*
 * Reads and writes camera check logs through a repository, committing each create and update at
 * once through the shared unit of work. GetCheckLogsByDate pairs logs with their cameras by
 * serial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;


namespace TormeTo.Services.SingularService
{
    public class FFCameraCheckLogService : IFFCameraCheckLogService
    {
        private readonly IFFCameraCheckLogRepository ffCameraCheckLogRepository;
        private readonly IFFCameraRepository ffcameraRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraCheckLogService(IFFCameraCheckLogRepository ffCameraCheckLogRepository,
            IFFCameraRepository ffcameraRepository,
            IUnitOfWork unitOfWork)
        {
            this.ffCameraCheckLogRepository = ffCameraCheckLogRepository;
            this.ffcameraRepository = ffcameraRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFCameraCheckLog> GetAllCheckLogs()
        {
            // Returns every log ordered by TimeLogged, oldest first.
            return ffCameraCheckLogRepository.GetAll().OrderBy(c => c.TimeLogged);
        }

        /// <summary>
        /// Logs in the inclusive start-to-end range, newest first, are inner-joined in memory to
        /// all cameras by Serial. A log with no camera of that serial is dropped, and a serial
        /// shared by two cameras yields two rows. The join keeps the newest-first order of the
        /// logs.
        /// </summary>
        public List<CameraCheckLogViewModel> GetCheckLogsByDate(DateTime start, DateTime end)
        {
            List<CameraCheckLogViewModel> listCamLog = new List<CameraCheckLogViewModel>();

            var Logs = ffCameraCheckLogRepository.GetMany(c => c.TimeLogged >= start && c.TimeLogged <= end).OrderByDescending(c => c.TimeLogged).ToList();
            var cameras = ffcameraRepository.GetAll();
            listCamLog = Logs.Join(cameras, l => l.Serial, c => c.Serial, (l, c) => new CameraCheckLogViewModel { Camera = c, Log = l }).ToList();
            return listCamLog;
        }

        public FFCameraCheckLog GetCameraCheckLog(Expression<Func<FFCameraCheckLog, bool>> where)
        {
            return ffCameraCheckLogRepository.Get(where);
        }

        public void CreateCameraCheckLog(FFCameraCheckLog model)
        {
            ffCameraCheckLogRepository.Add(model);
            SaveFFCameraCheckLog();
        }

        public void UpdateCameraCheckLog(FFCameraCheckLog model)
        {
            ffCameraCheckLogRepository.Update(model);
            SaveFFCameraCheckLog();
        }

        public void SaveFFCameraCheckLog()
        {
            unitOfWork.Commit();
        }

        public IEnumerable<FFCameraCheckLog> GetCheckLogs(Expression<Func<FFCameraCheckLog, bool>> where)
        {
            return ffCameraCheckLogRepository.GetMany(where);

        }
    }
}
