using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Hourly shopper rows (device MACs seen per camera and hour), stored through their repository;
    /// the list writes commit once through the unit of work's bulk commit.
    /// </summary>
    public class FFShopperHourlyValueService : IFFShopperHourlyValueService
    {
        private readonly IFFShopperHourlyValueRepository ffShopperHourlyValueRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFShopperHourlyValueService(IFFShopperHourlyValueRepository ffShopperHourlyValueRepository, IUnitOfWork unitOfWork)
        {
            this.ffShopperHourlyValueRepository = ffShopperHourlyValueRepository;
            this.unitOfWork = unitOfWork;
        }

        public void BulkInsert(FFShopperHourlyValue model)
        {
            ffShopperHourlyValueRepository.Add(model);
        }

        public void BulkUpdate(FFShopperHourlyValue model)
        {
            ffShopperHourlyValueRepository.Update(model);
        }

        public void SaveChanges()
        {
            unitOfWork.Commit();
        }

        public void BulkInsert(List<FFShopperHourlyValue> list)
        {
            foreach (var item in list)
            {
                ffShopperHourlyValueRepository.Add(item);
            }
            unitOfWork.BulkCommit();
        }

        public FFShopperHourlyValue Get(long cameraId, DateTime valueDateTime, string mac)
        {
            return ffShopperHourlyValueRepository.Get(v => v.CameraId == cameraId && v.ValueDateTime == valueDateTime && v.MAC == mac);
        }

        public List<FFShopperHourlyValue> GetMany(long cameraId, List<DateTime> valueDateTime)
        {
            return ffShopperHourlyValueRepository.GetMany(v => v.CameraId == cameraId && valueDateTime.Contains(v.ValueDateTime)).ToList();
        }

        /// <summary>
        /// A row already stored for the same camera, hour and MAC is updated; the others are added.
        /// </summary>
        public void BulkUpsert(List<FFShopperHourlyValue> shopper)
        {
            if (shopper == null || shopper.Count == 0) return;
            var stored = new List<FFShopperHourlyValue>();
            foreach (var camera in shopper.GroupBy(g => g.CameraId))
            {
                stored.AddRange(GetMany(camera.Key, camera.Select(s => s.ValueDateTime).Distinct().ToList()));
            }
            foreach (var item in shopper)
            {
                var old = stored.Find(w => w.CameraId == item.CameraId && w.ValueDateTime == item.ValueDateTime && w.MAC == item.MAC);
                if (old == null)
                {
                    ffShopperHourlyValueRepository.Add(item);
                }
                else
                {
                    old.HashMac = item.HashMac;
                    old.first_seen = item.first_seen;
                    old.last_seen = item.last_seen;
                    old.status = item.status;
                    old.Day = item.Day;
                    ffShopperHourlyValueRepository.Update(old);
                }
            }
            unitOfWork.BulkCommit();
        }

        public List<FFShopperHourlyValue> GetManyWhere(Expression<Func<FFShopperHourlyValue, bool>> where)
        {
            return ffShopperHourlyValueRepository.GetMany(where).ToList();
        }
    }
}
