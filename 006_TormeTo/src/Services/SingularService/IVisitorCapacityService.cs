/*
 * Contract for VisitorCapacity records. A single record is fetched by id at a DataRetrievalLevel,
 * many are fetched by predicate, and insert and update each accept either one item or a sequence.
 */
using TormeTo.Enums;
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IVisitorCapacityService
    {
        VisitorCapacity Get(DataRetrievalLevel level, long id);
        IEnumerable<VisitorCapacity> GetMany(Expression<Func<VisitorCapacity, bool>> where);
        void InsertVisitorCapacity(VisitorCapacity vc);
        void InsertVisitorCapacity(IEnumerable<VisitorCapacity> vc);
        void UpdateVisitorCapacity(VisitorCapacity vc);
        void UpdateVisitorCapacity(IEnumerable<VisitorCapacity> vc);
    }
}
