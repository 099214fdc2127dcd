/*
 * Reads, creates, updates and deletes daily prediction records through the repository, committing
 * the unit of work straight after each write, so every change is stored by the time the method
 * returns. GetDailyPrediction hands the caller's filter expression to the repository's single-item
 * Get and returns its result.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class FFDailyPredictionService : IFFDailyPredictionService
    {
        private readonly IFFDailyPredictionRepository ffDailyPredictionRepository;
        private readonly IUnitOfWork unitOfWork;


        public FFDailyPredictionService(IFFDailyPredictionRepository ffDailyPredictionRepository, IUnitOfWork unitOfWork)
        {
            this.ffDailyPredictionRepository = ffDailyPredictionRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFDailyPrediction GetDailyPrediction(Expression<Func<FFDailyPrediction, bool>> where)
        {
            return ffDailyPredictionRepository.Get(where);
        }

        public void CreateDailyPrediction(FFDailyPrediction model)
        {
            this.ffDailyPredictionRepository.Add(model);
            SaveFFDailyPrediction();
        }

        public void UpdateDailyPrediction(FFDailyPrediction model)
        {
            this.ffDailyPredictionRepository.Update(model);
            SaveFFDailyPrediction();
        }

        /// <summary>
        /// Takes the entity itself rather than an ID, deletes it and commits at once.
        /// </summary>
        public void DeleteDailyPrediction(FFDailyPrediction model)
        {
            ffDailyPredictionRepository.Delete(model);
            SaveFFDailyPrediction();
        }
        public void SaveFFDailyPrediction()
        {
            unitOfWork.Commit();
        }

        
    }
}
