/*
 * Serves camera Wi-Fi value records: filtered reads, time-window reads, single and batched writes,
 * and store-front conversion figures mapped into view models. Every query goes through the
 * repository, and the conversion methods pass the repository's results to AutoMapper's static
 * Mapper. Create and Update commit through the shared unit of work straight away. The Bulk
 * variants only stage their changes, so a caller that batches rows must finish with
 * SaveFFCameraWifiValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class FFCameraWifiValueService : IFFCameraWifiValueService
    {
        private readonly TormeTo.Repositories.IFFCameraWifiValueRepository ffCameraWifiValueRepository;
        private readonly TormeTo.Infrastructure.IUnitOfWork unitOfWork;
        public FFCameraWifiValueService(TormeTo.Repositories.IFFCameraWifiValueRepository ffCameraWifiValueRepository, TormeTo.Infrastructure.IUnitOfWork unitOfWork)
        {
            this.ffCameraWifiValueRepository = ffCameraWifiValueRepository;
            this.unitOfWork = unitOfWork;
        }

        public Models.FFCameraWifiValue GetCameraWifiValue(Expression<Func<TormeTo.Models.FFCameraWifiValue, bool>> where)
        {
            return this.ffCameraWifiValueRepository.Get(where);
        }

        public IEnumerable<TormeTo.Models.FFCameraWifiValue> GetCameraWifiValues(Expression<Func<TormeTo.Models.FFCameraWifiValue, bool>> where)
        {
            return this.ffCameraWifiValueRepository.GetMany(where);
        }

        public void CreateCameraWifiValue(TormeTo.Models.FFCameraWifiValue model)
        {
            ffCameraWifiValueRepository.Add(model);
            this.SaveFFCameraWifiValue();
        }

        /// <summary>
        /// Stages the add without committing, so many rows can share one commit; nothing is saved
        /// until SaveFFCameraWifiValue runs.
        /// </summary>
        public void CreateCameraWifiValueBulk(TormeTo.Models.FFCameraWifiValue model)
        {
            ffCameraWifiValueRepository.Add(model);
        }

        public void UpdateCameraWifiValue(TormeTo.Models.FFCameraWifiValue model)
        {
            ffCameraWifiValueRepository.Update(model);
            this.SaveFFCameraWifiValue();
        }

        /// <summary>
        /// Like the bulk create, this only stages the update and needs a later
        /// SaveFFCameraWifiValue to be saved.
        /// </summary>
        public void UpdateCameraWifiValueBulk(TormeTo.Models.FFCameraWifiValue model)
        {
            ffCameraWifiValueRepository.Update(model);
        }

        /// <summary>
        /// The window is measured from date itself. With date at midnight, fromHour 9 and toHour 10
        /// select readings from 09:00 to 10:00, with both ends included, ordered oldest first. If
        /// date carries a time of day, the whole window moves by that time.
        /// </summary>
        public IEnumerable<TormeTo.Models.FFCameraWifiValue> GetWifiQuarterHour(long cameraId, DateTime date, int fromHour, int toHour)
        {
            var fromDate = date.AddHours(fromHour);
            var toDate = date.AddHours(toHour);
            return ffCameraWifiValueRepository.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= fromDate && w.ValueDateTime<=toDate).OrderBy(o=>o.ValueDateTime);
        }

        public IEnumerable<TormeTo.Models.FFCameraWifiValue> GetWifi(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            return ffCameraWifiValueRepository.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= dateFrom && w.ValueDateTime <= dateTo).OrderBy(o => o.ValueDateTime);
        }

        /// <summary>
        /// The figures come from the repository call, and AutoMapper needs a map from the
        /// repository's result elements to StoreFrontConversionData3 to turn them into the list.
        /// </summary>
        public List<TormeTo.ViewModel.StoreFrontConversionData3> GetStoreFrontConversionData(long cameraId, DateTime startDate, DateTime endDate)
        {
            return AutoMapper.Mapper.Map<List<StoreFrontConversionData3>>(ffCameraWifiValueRepository.GetStoreFrontConversionData(cameraId, startDate, endDate));
        }

        public List<TormeTo.ViewModel.StoreFrontConversionData3> GetStoreFrontConversionDailyData(long cameraId, DateTime startDate, DateTime endDate)
        {
            return AutoMapper.Mapper.Map<List<StoreFrontConversionData3>>(ffCameraWifiValueRepository.GetStoreFrontConversionDailyData(cameraId, startDate, endDate));
        }

        public void SaveFFCameraWifiValue()
        {
            unitOfWork.Commit();
        }
        
        public List<TormeTo.ViewModel.StoreFrontConversionData3> GetBranchFrontConversionData(string branchCode, DateTime startDate, DateTime endDate)
        {
            return AutoMapper.Mapper.Map<List<StoreFrontConversionData3>>(ffCameraWifiValueRepository.GetBranchFrontConversionData(branchCode, startDate, endDate));
        }

        /// <summary>
        /// Unlike GetCameraWifiValues, this copies the results into a List, so the caller gets rows
        /// that have already been read instead of the repository's sequence.
        /// </summary>
        public List<Models.FFCameraWifiValue> GetMany(Expression<Func<Models.FFCameraWifiValue, bool>> where)
        {
            return this.ffCameraWifiValueRepository.GetMany(where).ToList();
        }
    }
}
