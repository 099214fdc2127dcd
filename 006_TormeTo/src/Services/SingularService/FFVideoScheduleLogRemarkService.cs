/*
 * Stores remarks on video schedule logs, committing after each add, and lists the remarks of one
 * schedule.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;
using System.Data.Entity;

namespace TormeTo.Services.SingularService
{
    public class FFVideoScheduleLogRemarkService : IFFVideoScheduleLogRemarkService
    {
        private readonly IFFVideoScheduleLogRemarkRepository ffVideoScheduleLogRemarkRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFVideoScheduleLogRemarkService(IFFVideoScheduleLogRemarkRepository ffVideoScheduleLogRemarkRepository, IUnitOfWork unitOfWork)
        {
            this.ffVideoScheduleLogRemarkRepository = ffVideoScheduleLogRemarkRepository;
            this.unitOfWork = unitOfWork;
        }

        public void Add(FFVideoScheduleLogRemark model)
        {
            // Add stages the remark through the repository and SaveFFVideoScheduleLogRemark
            // commits it, so the remark is saved before Add returns.
            this.ffVideoScheduleLogRemarkRepository.Add(model);
            SaveFFVideoScheduleLogRemark();
        }

        public IEnumerable<FFVideoScheduleLogRemark> GetMany(long y)
        {
            // Returns every remark whose FFVideoScheduleId equals y, as the repository's GetMany
            // yields it.
            return this.ffVideoScheduleLogRemarkRepository.GetMany(g => g.FFVideoScheduleId == y);
        }

        public void SaveFFVideoScheduleLogRemark()
        {
            this.unitOfWork.Commit();
        }
    }
}
