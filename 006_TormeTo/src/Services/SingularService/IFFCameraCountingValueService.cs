/*
 * Declares access to FFCameraCountingValue rows. Members read by predicate, by camera id or by
 * branch string over a date range, and by quarter-hour over chosen hours. Create and update
 * members each come in a plain and a Bulk form, and a parameterless save sits beside them.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraCountingValueService
    {
        FFCameraCountingValue GetCameraCountingValue(Expression<Func<FFCameraCountingValue, bool>> where);

        IEnumerable<FFCameraCountingValue> GetCameraCountingValues(Expression<Func<FFCameraCountingValue, bool>> where);
        void CreateCameraCountingValue(FFCameraCountingValue model);
        /// <summary>
        /// The Bulk variants take a single model, the same as the plain ones; only the name sets
        /// them apart.
        /// </summary>
        void CreateCameraCountingValueBulk(FFCameraCountingValue model);
        void UpdateCameraCountingValue(FFCameraCountingValue model);
        void UpdateCameraCountingValueBulk(FFCameraCountingValue model);

        /// <summary>
        /// GetCounting is overloaded on a long camera id or a string branch. GetCountingByBranch
        /// also takes a string, but under a separate name.
        /// </summary>
        IEnumerable<FFCameraCountingValue> GetCounting(long cameraId, DateTime dateFrom, DateTime dateTo);

        IEnumerable<FFCameraCountingValue> GetCounting(string branch, DateTime dateFrom, DateTime dateTo);

        IEnumerable<FFCameraCountingValue> GetCountingByBranch(string branchCode, DateTime dateFrom, DateTime dateTo);

        /// <summary>
        /// Takes one date plus integer fromHour and toHour bounds, where the sibling below takes a
        /// full date range.
        /// </summary>
        IEnumerable<FFCameraCountingValue> GetCountingQuarterHour(long cameraId, DateTime date, int fromHour,
            int toHour);

        IEnumerable<FFCameraCountingValue> GetCountingQuarterAllHour(long cameraId, DateTime dateFrom, DateTime dateTo);
        /// <summary>
        /// This overload takes a list of camera ids and returns a List of view models rather than a
        /// sequence of entities.
        /// </summary>
        List<TormeTo.ViewModel.FFCameraCountingValueViewModel> GetCountingQuarterAllHour(List<long> cameraIds, DateTime dateFrom,
            DateTime dateTo);

        void SaveFFCameraCountingValue();

        List<FFCameraCountingValue> GetMany(Expression<Func<FFCameraCountingValue, bool>> where);
    }
}
