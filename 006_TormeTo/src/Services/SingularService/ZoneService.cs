/*
 * Wraps the zone repository with single and bulk add, update and delete, plus filtered queries.
 * None of these methods commit; callers save their changes through Commit or BulkCommit on the
 * shared unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class ZoneService : IZoneService
    {
        readonly IZoneRepository repository;
        readonly IUnitOfWork unitOfWork;

        public ZoneService(IZoneRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }

        public void BulkCreateZone(List<FFZone> zones)
        {
            repository.BulkInsert(zones);
        }

        public void BulkUpdateZone(List<FFZone> zones)
        {
            repository.BulkUpdate(zones);
        }

        public void CreateZone(FFZone zone) => repository.Add(zone);
        public void UpdateZone(FFZone zone) => repository.Update(zone);
        public void DeleteZone(FFZone zone) => repository.Delete(zone);
        public void BulkDeleteZone(List<FFZone> zones) => repository.BulkDelete(zones);

        public FFZone Get(Expression<Func<FFZone, bool>> where)
        {
            var ffzone = repository.Get(where);
            return ffzone;
        }

        /// <summary>
        /// ToList runs the query at once, so the caller gets a fixed list instead of a deferred
        /// query.
        /// </summary>
        public List<FFZone> GetMany(Expression<Func<FFZone, bool>> where)
        {
            var ffzone = repository.GetMany(where).ToList();
            return ffzone;
        }
        public void Commit()
        {
            unitOfWork.Commit();
        }

        public void BulkCommit()
        {
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Loads every zone that matches the filter and clears its BranchFloorId in memory. Nothing
        /// is committed here; a later Commit is what saves the change.
        /// </summary>
        public void UpdateZoneToNullFloor(Expression<Func<FFZone, bool>> where)
        {
            var zoneList = repository.GetMany(where).ToList();
            zoneList.ForEach(x => x.BranchFloorId = null);
            
        }
    }
}
