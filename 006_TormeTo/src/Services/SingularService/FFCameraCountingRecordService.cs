/*
 * Wraps the camera counting record repository. GetCameraCountingRecord returns one record that
 * matches a filter. CreateCameraCountingRecord and UpdateCameraCountingRecord stage a change and
 * then commit the injected unit of work through SaveFFCameraCountingRecord, so each write is saved
 * before it returns.
 */
using System;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
namespace TormeTo.Services.SingularService
{
    public class FFCameraCountingRecordService : IFFCameraCountingRecordService
    {
        private readonly IFFCameraCountingRecordRepository ffCameraCountingRecordRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraCountingRecordService(IFFCameraCountingRecordRepository ffCameraCountingRecordRepository, IUnitOfWork unitOfWork)
        {
            this.ffCameraCountingRecordRepository = ffCameraCountingRecordRepository;
            this.unitOfWork = unitOfWork;
        }

        //Get camera Counting Record data
        public FFCameraCountingRecord GetCameraCountingRecord(Expression<Func<FFCameraCountingRecord, bool>> where)
        {
            // Returns whatever the repository's Get yields for the filter; what comes back when no
            // row or several rows match is decided by the repository.
            return ffCameraCountingRecordRepository.Get(where);
        }

        //Create camera Counting Record
        public void CreateCameraCountingRecord(FFCameraCountingRecord model)
        {
            ffCameraCountingRecordRepository.Add(model);
            // Saving here means the caller makes no separate save call after creating a record.
            SaveFFCameraCountingRecord();
        }

        //Update camera Counting Record
        public void UpdateCameraCountingRecord(FFCameraCountingRecord model)
        {
            ffCameraCountingRecordRepository.Update(model);
            SaveFFCameraCountingRecord();
        }

        //Save camera counting record changes
        public void SaveFFCameraCountingRecord()
        {
            unitOfWork.Commit();
        }
    }
}
