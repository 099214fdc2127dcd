/*
 * Reads and writes hourly zone values. Lookups filter by one zone and a set of timestamps, or by
 * any LINQ condition. The create and update methods hand rows to the repository without
 * committing, so a caller can batch them and then call SaveFFCameraHourlyValue once to commit.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// FF Zone Hourly 服務
    /// </summary>
    public class FFZoneHourlyService : IFFZoneHourlyService
    {
        private readonly IFFZoneHourlyRepository FFZoneHourlyRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFZoneHourlyService(IFFZoneHourlyRepository FFZoneHourlyRepository, IUnitOfWork unitOfWork)
        {
            this.FFZoneHourlyRepository = FFZoneHourlyRepository;
            this.unitOfWork = unitOfWork;
        }



        public List<FFZoneHourly> GetMany(long zoneId, List<DateTime> valueDateTime)
        {
            // Returns rows for zoneId whose ValueDateTime equals one of the listed times. For
            // example, a list holding the 08:00 and 09:00 timestamps returns only that zone's rows
            // at those two times. An empty list matches no rows.
            return FFZoneHourlyRepository.GetMany(x => x.ZoneID == zoneId && valueDateTime.Contains(x.ValueDateTime)).ToList();
        }

        public void UpdateHourlyValueBulk(FFZoneHourly hourlyValue)
        {
            FFZoneHourlyRepository.Update(hourlyValue);
        }

        public void CreateHourlyValueBulk(FFZoneHourly newValue)
        {
            FFZoneHourlyRepository.Add(newValue);
        }
        /// <summary>
        /// This is the commit step for the two bulk methods above, which do not call it themselves.
        /// </summary>
        public void SaveFFCameraHourlyValue()
        {
            unitOfWork.Commit();
        }

        public List<FFZoneHourly> GetMany(Expression<Func<FFZoneHourly, bool>> where)
        {
            return FFZoneHourlyRepository.GetMany(where).ToList();
        }
    }
}
