/*
 * Declares lookup by predicate, create, update, delete by int id, and listing of FFRegion records.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFRegionService
    {
        FFRegion GetFFRegion(Expression<Func<FFRegion, bool>> where);
        void CreateFFRegion(FFRegion model);
        void UpdateFFRegion(FFRegion model);
        void DeleteFFRegion(int id);
        IEnumerable<FFRegion> GetAllFFRegions();
    }
}
