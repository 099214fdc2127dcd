/*
 * Stores and queries per-minute camera values. Single-row writes are flushed with the unit of
 * work's Commit through SaveFFCameraMinuteValue, and list writes with BulkCommit through
 * SaveFFCameraHourlyValueBulk. Three GetCameraMinuteValues overloads cover three query styles. One
 * filters by an expression, one returns raw rows for a set of camera IDs and a time range, and one
 * returns SummaryMinuteVM summaries for a list of FFCamera objects over a time range.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class FFCameraMinuteValueService : IFFCameraMinuteValueService
    {
        private readonly IFFCameraMinuteValueRepository ffCameraMinuteValueRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraMinuteValueService
            (
            IFFCameraMinuteValueRepository ffCameraMinuteValueRepository
            , IUnitOfWork unitOfWork
            )
        {
            this.ffCameraMinuteValueRepository = ffCameraMinuteValueRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Materializes every stored row into a list, with no filter.
        /// </summary>
        public List<FFCameraMinuteValue> GetAll()
        {
            return ffCameraMinuteValueRepository.GetAll().ToList();
        }

        public IEnumerable<FFCameraMinuteValue> GetMany(System.Linq.Expressions.Expression<System.Func<FFCameraMinuteValue, bool>> where)
        {
            return ffCameraMinuteValueRepository.GetMany(where);
        }

        public void CreateFFCameraMinuteValue(FFCameraMinuteValue model)
        {
            ffCameraMinuteValueRepository.Add(model);
            SaveFFCameraMinuteValue();
        }

        /// <summary>
        /// List inserts, updates and deletes pair their bulk repository call with BulkCommit, while
        /// the single-row methods use Commit.
        /// </summary>
        public void CreateCameraMinuteValueBulk(List<FFCameraMinuteValue> model)
        {
            ffCameraMinuteValueRepository.BulkInsert(model);
            SaveFFCameraHourlyValueBulk();
        }

        public void UpdateCounterMinuteValueList(List<FFCameraMinuteValue> model)
        {
            ffCameraMinuteValueRepository.BulkUpdate(model);
            SaveFFCameraHourlyValueBulk();
        }

        public void UpdateFFCameraMinuteValue(FFCameraMinuteValue model)
        {
            ffCameraMinuteValueRepository.Update(model);
            SaveFFCameraMinuteValue();
        }

        public void DeleteFFCameraMinuteValue(FFCameraMinuteValue model)
        {
            ffCameraMinuteValueRepository.Delete(model);
            SaveFFCameraMinuteValue();
        }

        public void DeleteFFCameraMinuteValueBulk(List<FFCameraMinuteValue> model)
        {
            ffCameraMinuteValueRepository.BulkDelete(model);
            SaveFFCameraHourlyValueBulk();
        }

        public IEnumerable<FFCameraMinuteValue> GetCameraMinuteValues(System.Linq.Expressions.Expression<System.Func<FFCameraMinuteValue, bool>> where)
        {
            var result = ffCameraMinuteValueRepository.GetMany(where);
            return result;
        }

        /// <summary>
        /// Delegates to the repository's GetRaw with the camera IDs and the start and end times
        /// unchanged.
        /// </summary>
        public List<FFCameraMinuteValue> GetCameraMinuteValues(List<long> cameraIds, DateTime start, DateTime end)
        {
            var result = ffCameraMinuteValueRepository.GetRaw(cameraIds, start, end);
            return result;
        }

        /// <summary>
        /// Returns summary view models from GetCountingLite rather than entities; the cameras are
        /// passed as whole objects, not IDs.
        /// </summary>
        public List<SummaryMinuteVM> GetCameraMinuteValues(List<FFCamera> counterList, DateTime start, DateTime end)
        {
            var result = ffCameraMinuteValueRepository.GetCountingLite(counterList, start, end);
            return result;
        }

        /// <summary>
        /// Commit step used by the single-row create, update and delete.
        /// </summary>
        public void SaveFFCameraMinuteValue()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// BulkCommit step used after BulkInsert, BulkUpdate and BulkDelete on minute values,
        /// despite the name.
        /// </summary>
        public void SaveFFCameraHourlyValueBulk()
        {
            unitOfWork.BulkCommit();
        }
    }
}
