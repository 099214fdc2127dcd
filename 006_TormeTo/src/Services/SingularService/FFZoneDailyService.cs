/*
 * Gives read access to daily zone records. GetMany runs the caller's LINQ condition through the
 * repository and returns the matches as a materialized list, and SaveFFZoneDaily commits the
 * injected unit of work.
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
    /// FF Zone Daily 服務
    /// </summary>
    public class FFZoneDailyService : IFFZoneDailyService
    {
        private readonly IFFZoneDailyRepository FFZoneDailyRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFZoneDailyService(IFFZoneDailyRepository FFZoneDailyRepository, IUnitOfWork unitOfWork)
        {
            this.FFZoneDailyRepository = FFZoneDailyRepository;
            this.unitOfWork = unitOfWork;
        }



        public List<FFZoneDaily> GetMany(Expression<Func<FFZoneDaily, bool>> where)
        {
            return FFZoneDailyRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// No method in this class changes data, so a call here only commits whatever changes are
        /// pending on the same unit of work.
        /// </summary>
        public void SaveFFZoneDaily()
        {
            unitOfWork.Commit();
        }
    }
}
