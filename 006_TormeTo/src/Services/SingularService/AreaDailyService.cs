/*
 * Read-only access to FFAreaDaily records: GetMany hands the caller's predicate to the area-daily
 * repository and returns the matching rows as a list.
 */
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using System;

namespace TormeTo.Services.SingularService
{
    public class AreaDailyService : IAreaDailyService
    {
        #region constructor Injection
        private readonly IAreaDailyRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public AreaDailyService(IAreaDailyRepository repository, IUnitOfWork unitOfWork)
        {

            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }
        #endregion constructor Injection
        

        public List<FFAreaDaily> GetMany(Expression<Func<FFAreaDaily, bool>> @where)
        {
            // ToList runs the query right away, so the caller gets a fixed list; no match gives an
            // empty list rather than null.
            return repository.GetAreaDailies(where).ToList();
        }
    }
}
