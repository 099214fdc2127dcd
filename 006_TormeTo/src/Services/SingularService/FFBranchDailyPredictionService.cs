/*
 * Wraps the branch daily prediction repository. Each create, update or delete is committed at once
 * through the shared unit of work. Reads go straight to the repository with a predicate supplied
 * by the caller.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;

namespace TormeTo.Services.SingularService
{
    public class FFBranchDailyPredictionService : IFFBranchDailyPredictionService
    {
        private readonly IFFBranchDailyPredictionRepository ffBranchDailyPredictionRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFBranchDailyPredictionService(
            IFFBranchDailyPredictionRepository ffBranchDailyPredictionRepository,
            IUnitOfWork unitOfWork) {
            this.ffBranchDailyPredictionRepository = ffBranchDailyPredictionRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns whatever the repository's Get yields for the predicate, and nothing is committed
        /// on this path.
        /// </summary>
        public FFBranchDailyPrediction GetBranchDailyPrediction(System.Linq.Expressions.Expression<Func<FFBranchDailyPrediction, bool>> where)
        {
            return this.ffBranchDailyPredictionRepository.Get(where);
        }

        /// <summary>
        /// Each write stages its change on the repository and then commits, so the change is
        /// persisted before the method returns.
        /// </summary>
        public void CreateBranchDailyPrediction(FFBranchDailyPrediction model)
        {
            this.ffBranchDailyPredictionRepository.Add(model);
            this.SaveFFBranchDailyPrediction();
        }

        public void UpdateBranchDailyPrediction(FFBranchDailyPrediction model)
        {
            this.ffBranchDailyPredictionRepository.Update(model);
            this.SaveFFBranchDailyPrediction();
        }
        public void DeleteBranchDailyPrediction(FFBranchDailyPrediction model)
        {
            this.ffBranchDailyPredictionRepository.Delete(model);
            this.SaveFFBranchDailyPrediction();
        }

        /// <summary>
        /// Called after every write in this class, and it can also be called directly to commit
        /// other work staged on the same unit of work.
        /// </summary>
        public void SaveFFBranchDailyPrediction()
        {
            unitOfWork.Commit();
        }
    }
}
