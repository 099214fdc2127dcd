/*
 * Exposes read-only lookups of CounterHealthCheck records, each passing straight to the injected
 * repository by predicate, ID, ID list or serial list. The constructor stores many other services
 * and a unit of work, but these lookup methods read none of them and save nothing. Some overloads
 * return the repository's sequence unchanged, and others copy it into a List so the query runs
 * before the method returns.
 */
using System.Collections.Generic;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System;

namespace TormeTo.Services.SingularService
{
    public partial class CounterHealthCheckService : ICounterHealthCheckService
    {
        /// <summary>
        /// The single data source for every lookup below; the other injected fields are not touched
        /// by them.
        /// </summary>
        private readonly ICounterHealthCheckRepository counterHealthCheckRepository;

        private readonly IServerIdentificationService serverIdentificationService;
        private readonly IFFCommissionService ffCommissionService;
        private readonly IFFBranchService ffBranchService;
        private readonly IFFEPosTransactionDataService ffEPosTransactionDataService;
        private readonly IFFCameraService ffCameraService;
        private readonly IAllServerBranchService allServerBranchService;
        private readonly ICompanyService companyService;
        private readonly IFFVerificationStudyReportService ffVerificationStudyReportService;
        private readonly IVerificationTunerService verificationTunerService;
        private readonly ICompanySettingService companySettingService;
        private readonly IExceptionLogService exceptionLogService;
        private readonly IFFUserAccessService ffUserAccessService;
        private readonly IUserService userService;
        /// <summary>
        /// Not committed by any method here, because all of them only read.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IAllServerCompanyService allServerCompanyService;
        private readonly IResellerService resellerService;

        /// <summary>
        /// Dependencies are stored without null checks, so a null repository only fails when the
        /// first lookup calls it.
        /// </summary>
        public CounterHealthCheckService(ICounterHealthCheckRepository counterHealthCheckRepository,
            IServerIdentificationService serverIdentificationService, IFFCommissionService ffCommissionService,
            IFFBranchService ffBranchService, IFFCameraService ffCameraService, IAllServerBranchService allServerBranchService,
            ICompanyService companyService, IFFVerificationStudyReportService ffVerificationStudyReportService,
            IVerificationTunerService verificationTunerService, IFFEPosTransactionDataService ffEPosTransactionDataService, ICompanySettingService companySettingService,
            IFFUserAccessService ffUserAccessService, IUserService userService, IAllServerCompanyService allServerCompanyService,
             IResellerService resellerService, IUnitOfWork unitOfWork)
        {
            this.counterHealthCheckRepository = counterHealthCheckRepository;
            this.serverIdentificationService = serverIdentificationService;
            this.ffCommissionService = ffCommissionService;
            this.ffBranchService = ffBranchService;
            this.ffCameraService = ffCameraService;
            this.companyService = companyService;
            this.ffVerificationStudyReportService = ffVerificationStudyReportService;
            this.verificationTunerService = verificationTunerService;
            this.ffEPosTransactionDataService = ffEPosTransactionDataService;
            this.allServerBranchService = allServerBranchService;
            this.companySettingService = companySettingService;
            this.ffUserAccessService = ffUserAccessService;
            this.userService = userService;
            this.allServerCompanyService = allServerCompanyService;
            this.resellerService = resellerService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns a single entity for the predicate, exactly as the repository's Get resolves it.
        /// </summary>
        public CounterHealthCheck GetCounterHealthCheck(Expression<Func<CounterHealthCheck, bool>> where)
        {
            var counterHealthCheck = counterHealthCheckRepository.Get(where);
            return counterHealthCheck;
        }
        public CounterHealthCheck GetCounterHealthCheck(long id)
        {
            return counterHealthCheckRepository.GetById(id);
        }
        /// <summary>
        /// Hands back the repository's sequence as is, so when enumeration happens depends on what
        /// GetAll returns.
        /// </summary>
        public IEnumerable<CounterHealthCheck> GetAllCounterHealthChecks()
        {
            return counterHealthCheckRepository.GetAll();
        }

        /// <summary>
        /// ToList enumerates the whole table now, so the caller gets a fixed snapshot that later
        /// enumeration will not re-query.
        /// </summary>
        public List<CounterHealthCheck> GetAllCounterHealthCheck()
        {
            return counterHealthCheckRepository.GetAll().ToList();
        }

        /// <summary>
        /// The filter is tested against each row, so duplicate IDs do not duplicate results: ids
        /// {3, 3, 5} returns rows 3 and 5 once each. An empty list matches no row and yields an
        /// empty list.
        /// </summary>
        public List<CounterHealthCheck> GetCounterHealthChecks(List<long> ids)
        {
            var counterHealthChecks = counterHealthCheckRepository.GetMany(b => ids.Contains(b.ID)).ToList();
            return counterHealthChecks;
        }

        /// <summary>
        /// Unlike the list overloads, this returns GetMany's result without materializing it.
        /// </summary>
        public IEnumerable<CounterHealthCheck> GetCounterHealthChecks(Expression<Func<CounterHealthCheck, bool>> @where)
        {
            return counterHealthCheckRepository.GetMany(where);
        }

        /// <summary>
        /// Serials are matched the same way as IDs: each row whose Serial is in the collection is
        /// returned once, and an empty collection gives an empty list.
        /// </summary>
        public List<CounterHealthCheck> GetCounterHealthChecks(IEnumerable<string> serials)
        {
            return counterHealthCheckRepository.GetMany(b => serials.Contains(b.Serial)).ToList();
        }
    }
}
