/*
 * Passes a daily dwell-time query for ESL tags through to the injected tracker repository and
 * returns the result as a list.
 */
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.MongoModels;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace TormeTo.Services.MongoService
{
    public class EslTrackerService
    {
        private EslTrackerRepository eslTrackerRepository = null;
        private readonly IEslTagRepository eslTagRepository = null;

        public EslTrackerService(EslTrackerRepository eslTrackerRepository, IEslTagRepository eslTagRepository)
        {
            this.eslTrackerRepository = eslTrackerRepository;
            this.eslTagRepository = eslTagRepository;
        }

        public List<EslDwellViewModel> GetEslDailyDwellTime(double threshold, DateTime fromDate,DateTime? toDate ,long branchId=0, string serial=null)
        {
            // A nonzero branchId takes precedence: the serial is then passed as null, so a serial
            // given alongside a branch is ignored. With branchId 0, branch 0 and the serial are
            // passed instead. A null toDate is passed through unchanged.
            var result = branchId != 0 ? eslTrackerRepository.GetTagDwell(threshold, fromDate, toDate, false, branchId, null).ToList() : eslTrackerRepository.GetTagDwell(threshold, fromDate, toDate,false,0, serial).ToList();
            return result;
        }
    }
}
