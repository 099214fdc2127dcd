/*
 * Declares get by predicate, create, update and delete for FFBranchDailyPrediction records.
 */
using System;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchDailyPredictionService
    {

        FFBranchDailyPrediction GetBranchDailyPrediction(Expression<Func<FFBranchDailyPrediction, bool>> where);

        void CreateBranchDailyPrediction(FFBranchDailyPrediction model);

        void UpdateBranchDailyPrediction(FFBranchDailyPrediction model);

        void DeleteBranchDailyPrediction(FFBranchDailyPrediction model);
    }
}
