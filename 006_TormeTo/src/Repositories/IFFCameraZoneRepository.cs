/*
 * Declares the FFCameraZone repository contract, adding a lookup that takes a list of manual zone
 * id strings and returns FFCameraZoneViewModel rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFCameraZoneRepository : IRepository<FFCameraZone>
    {
        List<FFCameraZoneViewModel> GetManualZoneIDs(List<string> manualZoneIDs); //FF-429
    }
}
