/*
 * Looks up zone relation rows for one branch or one company at a single ValueDateTime and returns
 * the matches as lists.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// FF Zone Relation 服務
    /// </summary>
    public class FFZoneRelationService : IFFZoneRelationService
    {
        private readonly IFFZoneRelationRepository FFZoneRelationRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFZoneRelationService(IFFZoneRelationRepository FFZoneRelationRepository, IUnitOfWork unitOfWork)
        {
            this.FFZoneRelationRepository = FFZoneRelationRepository;
            this.unitOfWork = unitOfWork;
        }

        public List<FFZoneRelation> GetManyByBranchId(long branchId, System.DateTime date)
        {
            // ValueDateTime is compared for exact equality. A date passed at midnight therefore
            // matches only rows stored at that exact instant, not other times on the same day.
            var zoneRelations = FFZoneRelationRepository.GetMany(r => r.BranchId == branchId && r.ValueDateTime == date).ToList();
            return  zoneRelations;
        }
        public List<FFZoneRelation> GetManyByCompanyId(long companyId, System.DateTime date)
        {
            // This uses the same exact-timestamp match as the branch lookup, keyed on CompanyId
            // instead of BranchId.
            var zoneRelations = FFZoneRelationRepository.GetMany(r => r.CompanyId == companyId && r.ValueDateTime == date).ToList();
            return zoneRelations;
        }
    }
}
