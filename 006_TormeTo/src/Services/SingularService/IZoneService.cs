/*
 * Contract for FFZone records, with single and bulk create, update and delete. Commit and
 * BulkCommit are separate members, and there is a predicate-driven UpdateZoneToNullFloor.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IZoneService
    {
        FFZone Get(Expression<Func<FFZone, bool>> where);
        List<FFZone> GetMany(Expression<Func<FFZone, bool>> where);
        void CreateZone(FFZone zone);
        void BulkCreateZone(List<FFZone> zones);
        void UpdateZone(FFZone zone);
        void BulkUpdateZone(List<FFZone> zones);
        void DeleteZone(FFZone zone);
        void BulkDeleteZone(List<FFZone> zones);
        /// <summary>
        /// Commit and BulkCommit take no arguments, and every change method above returns nothing.
        /// </summary>
        void Commit();
        void BulkCommit();
        /// <summary>
        /// Names FFZone by its full name, which is the same type imported above.
        /// </summary>
        void UpdateZoneToNullFloor(Expression<Func<TormeTo.Models.FFZone, bool>> where);
    }
}
