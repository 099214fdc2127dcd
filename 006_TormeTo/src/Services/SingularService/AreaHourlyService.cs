/*
 * Read-only access to FFAreaHourly records: the caller supplies a predicate, the area-hourly
 * repository applies it, and the matches come back as a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class AreaHourlyService : IAreaHourlyService
    {
        #region constructor Injection
        private readonly IAreaHourlyRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public AreaHourlyService(IAreaHourlyRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }
        #endregion constructor Injection
        
        public List<FFAreaHourly> GetMany(Expression<Func<FFAreaHourly, bool>> where)
        {
            // Materialized with ToList before returning, so later changes to the source are not
            // seen through this list; an empty match yields an empty list.
            var query = repository.GetAreaHourlies(where).ToList();

            return query;
        }

    }
}
