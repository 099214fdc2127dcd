/*
 * Exposes area reads and writes over an area repository and a shared unit of work. Insert, Update
 * and BulkUpdateArea only stage changes in the repository, and callers must then call Commit to
 * persist them. UpdateAreaSettings is the one composite operation. It loads the stored,
 * non-deleted areas matching the submitted ids and copies a few request values onto copies of
 * those rows. It then bulk-updates and commits child areas first, then parent areas, as two
 * separate commits.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class AreaService : IAreaService
    {
        private readonly IAreaRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public AreaService(IAreaRepository repository,IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFArea> GetMany(Expression<System.Func<FFArea, bool>> where)
        {
            return repository.GetAreaList(where);
        }

        public FFArea Get(Expression<System.Func<FFArea, bool>> where)
        {
            return repository.Get(where);
        }

        public void Insert(FFArea area)
        {
            repository.Add(area);
        }

        public void Update(FFArea area)
        {
            this.repository.Update(area);
        }

        public void BulkUpdateArea(List<FFArea> area)
        {
            repository.BulkUpdate(area);
        }
        public void Commit()
        {
            unitOfWork.Commit();
        }

        public bool UpdateAreaSettings(FFAreaParentAndChildVMs areas)
        {
            var childareas = areas.ChildAreas;
            var listtobeupdatedchildAreaIds = childareas.Select(s => s.ID).ToList();
            //bring only that are not deleted 
            var childareastobeupdated = GetMany(w => listtobeupdatedchildAreaIds.Contains(w.Id) && w.IsDeleted == false).ToList();
            // The inner join on Id keeps only ids found both in storage and in the request. Each
            // child copies every stored field except TargetVisitorCount, which comes from the
            // request. For example, request ids 1, 2 and 3 with area 2 deleted update only areas 1
            // and 3. A duplicated id in the request yields that area twice.
            var listWithAreaViewModelChilds = childareastobeupdated.Join(childareas, ca => ca.Id, ta => ta.ID,
                    (ca, ta) => new FFArea
                    {
                        Id = ca.Id,
                        BranchId = ca.BranchId,
                        Name = ca.Name,
                        ParentAreaId = ca.ParentAreaId,
                        MinDwellThreshold = ca.MinDwellThreshold,
                        MaxDwellThreshold = ca.MaxDwellThreshold,
                        MinDwellExclude = ca.MinDwellExclude,
                        MaxDwellExclude = ca.MaxDwellExclude,
                        TargetVisitorCount = ta.TargetVisitorCount,
                        IsDeleted = ca.IsDeleted
                    }
            )
            .ToList();
            BulkUpdateArea(listWithAreaViewModelChilds);
            // Children are committed before the parent query runs, so a failure in the parent step
            // leaves the child changes already saved.
            Commit();

            var parentAreas = areas.ParentAreas;
            var listtobeupdatedparentAreaIds = parentAreas.Select(s => s.ID).ToList();
            //bring only that are not deleted 
            var parentareastobeupdated = GetMany(w => listtobeupdatedparentAreaIds.Contains(w.Id) && w.IsDeleted==false).ToList();
            // Parents take only MinDwellThreshold and MaxDwellThreshold from the request. The
            // exclude settings and TargetVisitorCount keep their stored values.
            var listWithAreaViewModelParents = parentareastobeupdated.Join(parentAreas,ca=>ca.Id,ta=>ta.ID,
                    (ca,ta)=> new FFArea {
                        Id = ca.Id,
                        BranchId = ca.BranchId,
                        Name = ca.Name,
                        ParentAreaId = ca.ParentAreaId,
                        MinDwellThreshold = ta.MinDwellThreshold,
                        MaxDwellThreshold = ta.MaxDwellThreshold,
                        MinDwellExclude = ca.MinDwellExclude,
                        MaxDwellExclude = ca.MaxDwellExclude,
                        TargetVisitorCount = ca.TargetVisitorCount,
                        IsDeleted = ca.IsDeleted
                    }
            )
            .ToList();
            BulkUpdateArea(listWithAreaViewModelParents);
            Commit();
            // This is the method's only return, so it never reports false; failures can only
            // surface as exceptions.
            return true;
        }

		public List<AreaViewModel> GetAreaByBranchID(long branchID)
        {
           return repository.GetAreaByBranchID(branchID);
        }
    }
}
