/*
 * Declares lookups by id, predicate or manual zone ids, plus creation, update and deletion for
 * FFCameraZone records, with deletion by id or by floor id.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraZoneService
    {
        FFCameraZone GetById(long id);
        List <FFCameraZone> GetFFCameraZone(Expression<Func<FFCameraZone, bool>> where);
        FFCameraZone GetFFCameraZoneWhere(Expression<Func<FFCameraZone, bool>> where);
        /// <summary>
        /// Creation takes the zone together with a list of camera ids in one call.
        /// </summary>
        void CreateFFCameraZone(FFCameraZone model, List<long> camId );
        void UpdateFFCameraZone(FFCameraZone model);
        List<FFCameraZone> GetFFCameraZoneData(long id);
        /// <summary>
        /// Two delete-by-id methods exist, one taking an int and one taking a long.
        /// </summary>
        void DeleteFFCameraZone(int id);
        void DeleteFFCameraZoneById(long id);
       
        List<FFCameraZoneViewModel> GetFFCameraZoneByManualZoneID(List<string> manualZoneIDs);
        IEnumerable<FFCameraZone> GetAllFFCameraZones();
        void DeleteFFCameraZoneByFloor(long floorId);
    }
}
