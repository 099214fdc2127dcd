/*
 * Manages per-camera Wi-Fi threshold records and produces dwell-time report rows for a date range.
 * Create and update commit through the unit of work right away. GetWifiThres widens the end date
 * to cover the whole final day, runs a repository query, and maps its result to DwellTimeData3
 * view models with the static AutoMapper Mapper. The remaining methods pass predicates straight to
 * the repository.
 */
using AutoMapper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFCameraWifiThresValueService : IFFCameraWifiThresValueService
    {
        private readonly IFFCameraWifiThresValueRepository ffCameraWifiThresValueRepository;
        private readonly IUnitOfWork unitOfWork;


        public FFCameraWifiThresValueService(IFFCameraWifiThresValueRepository ffCameraWifiThresValueRepository,
            IUnitOfWork unitOfWork
            )
        {
            this.ffCameraWifiThresValueRepository = ffCameraWifiThresValueRepository;
            this.unitOfWork = unitOfWork;
        }



        public FFCameraWifiThresValue GetCameraWifiThresValue(Expression<Func<FFCameraWifiThresValue, bool>> where)
        {
            return ffCameraWifiThresValueRepository.Get(where);
        }

        public void CreateCameraWifiThresValue(FFCameraWifiThresValue model)
        {
            ffCameraWifiThresValueRepository.Add(model);
            SaveFFCameraWifiThresValue();
        }

        public void UpdateCameraWifiThresValue(FFCameraWifiThresValue model)
        {
            ffCameraWifiThresValueRepository.Update(model);
            SaveFFCameraWifiThresValue();
        }

        public List<DwellTimeData3> GetWifiThres(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            // The end is truncated to midnight before a day is added, so a dateTo at 15:30 on day
            // D becomes D+1 00:00 and the whole of day D is covered.
            dateTo = dateTo.Date.AddDays(1);
            var result = ffCameraWifiThresValueRepository.GetWifiThres(cameraId, dateFrom, dateTo);
            var data = Mapper.Map<List<DwellTimeData3>>(result);
            // A null mapping result is passed back as null; otherwise a list is returned.
            if (data == null)
                return null;
            else
                return data.ToList();
        }

        public void SaveFFCameraWifiThresValue()
        {
            unitOfWork.Commit();
        }
        public List<FFCameraWifiThresValue> GetCameraWifiThresList(Expression<Func<FFCameraWifiThresValue, bool>> where)
        {
            // Materializes all matching records into a list, which is empty when nothing matches.
            return ffCameraWifiThresValueRepository.GetMany(where).ToList();
        }
    }
}
