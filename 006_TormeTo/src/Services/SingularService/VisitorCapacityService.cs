/*
 * Reads and saves VisitorCapacity entries keyed by a DataRetrievalLevel plus an id, committing
 * after each insert or update. Both update overloads stamp UpdatedTimestamp with the current UTC
 * time, via Utility.ConvertToTimestamp, before handing rows to the repository, so callers need not
 * set it themselves.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class VisitorCapacityService : IVisitorCapacityService
    {
        private readonly IVisitorCapacityRepository VisitorCapacityRepository;
        private readonly IUnitOfWork unitOfWork;

        public VisitorCapacityService(VisitorCapacityRepository VisitorCapacityRepository, IUnitOfWork unitOfWork)
        {
            this.VisitorCapacityRepository = VisitorCapacityRepository;
            this.unitOfWork = unitOfWork;
        }

        public VisitorCapacity Get(DataRetrievalLevel level, long id)
        {
            // Matches on both Type and TypeID, so the same numeric id at two different levels
            // refers to two separate entries.
            return VisitorCapacityRepository.Get(x => x.Type == level && x.TypeID == id);
        }

        public IEnumerable<VisitorCapacity> GetMany(Expression<Func<VisitorCapacity, bool>> where)
        {
           return VisitorCapacityRepository.GetMany(where);
        }

        public void InsertVisitorCapacity(VisitorCapacity vc)
        {
            VisitorCapacityRepository.Add(vc);
            SaveVisitorCapacity();
        }
        public void InsertVisitorCapacity(IEnumerable<VisitorCapacity> vc)
        {
            VisitorCapacityRepository.BulkInsert(vc);
            SaveVisitorCapacity();
        }

        public void UpdateVisitorCapacity(VisitorCapacity vc)
        {
            // The stamp overwrites whatever UpdatedTimestamp the caller set.
            vc.UpdatedTimestamp = Utility.ConvertToTimestamp(DateTime.UtcNow);
            VisitorCapacityRepository.Update(vc);
            SaveVisitorCapacity();
        }

        public void UpdateVisitorCapacity(IEnumerable<VisitorCapacity> vc)
        {
            // Select is lazy, so timestamps are only set as BulkUpdate enumerates the sequence.
            // DateTime.UtcNow is read once per row, so rows in one batch can carry slightly
            // different stamps. The caller's own objects are modified in place.
            vc = vc.Select(x => { x.UpdatedTimestamp = Utility.ConvertToTimestamp(DateTime.UtcNow); return x; });
            VisitorCapacityRepository.BulkUpdate(vc);
            SaveVisitorCapacity();
        }

        private void SaveVisitorCapacity()
        {
            unitOfWork.Commit();
        }

    }
}
