/*
 * Declares predicate lookup, create, update and delete for FFDailyPrediction records, and deletion
 * takes the entity itself rather than an id.
 */
using TormeTo.Models;
using System;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFDailyPredictionService
    {
        FFDailyPrediction GetDailyPrediction(Expression<Func<FFDailyPrediction, bool>> where);
        void CreateDailyPrediction(FFDailyPrediction model);
        void UpdateDailyPrediction(FFDailyPrediction model);
        void DeleteDailyPrediction(FFDailyPrediction model);
    }
}
