/*
 * Looks up log entries whose branch name and company match exactly and whose creation time falls
 * between start and end, with both bounds included, and returns them newest first. The
 * repository's GetMany does the filtering, and the ordering is applied to its result.
 */
using System;
using System.Collections.Generic;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MMLogService : IMMLogService
    {
        private readonly IMMLogRespository mmLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMLogService(IMMLogRespository mmLogRepository, IUnitOfWork unitOfWork)
        {
            this.mmLogRepository = mmLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<TormeTo.Models.MMLog> GetMMLogsByFilter(string branch, int company, DateTime start, DateTime end)
        {
            return mmLogRepository.GetMany(c => c.BranchName == branch && c.CompanyId == company && c.CreatedDateTime >= start && c.CreatedDateTime <= end).OrderByDescending(c => c.CreatedDateTime);
        }
    }
}
