/*
 * Manages camera zones through the zone repository and links cameras to zones through the camera
 * repository, with committing writes going through SaveFFCameraZone to unitOfWork.Commit. Reads
 * pass the caller's filter or ID straight to the repository. Creating a zone saves it first, then
 * points each listed camera at its ID and commits again. Deleting by floor queues the removal
 * without committing.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class FFCameraZoneService : IFFCameraZoneService
    {
        private readonly IFFCameraZoneRepository FFCameraZoneRepository;
        private readonly IFFCameraRepository FFCameraRepository;
        private readonly IUnitOfWork unitOfWork;


        public FFCameraZoneService(IFFCameraZoneRepository FFCameraZoneRepository, IFFCameraRepository FFCameraRepository, IUnitOfWork unitOfWork)
        {
            this.FFCameraZoneRepository = FFCameraZoneRepository;
            this.FFCameraRepository = FFCameraRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFCameraZone GetById(long id)
        {
            return FFCameraZoneRepository.GetById(id);
        }

        /// <summary>
        /// Queues removal of every zone whose FloorId matches but does not commit, so the delete
        /// takes effect only at the next SaveFFCameraZone or other commit on this unit of work.
        /// </summary>
        public void DeleteFFCameraZoneByFloor(long floorId)
        {
            FFCameraZoneRepository.Delete(z => z.FloorId == floorId);
        }

        public List<FFCameraZone> GetFFCameraZone(Expression<Func<FFCameraZone, bool>> where)
        {
            return FFCameraZoneRepository.GetMany(where).ToList();
        }
        public FFCameraZone GetFFCameraZoneWhere(Expression<Func<FFCameraZone, bool>> where)
        {
            return FFCameraZoneRepository.Get(where);
        }
        /// <summary>
        /// The zone is committed before the loop, so model.ID is read after that save when each
        /// camera's ZoneId is set, and a second commit stores the camera updates. With camId empty
        /// only the zone is stored, and a repeated ID updates the same camera twice to the same
        /// zone.
        /// </summary>
        public void CreateFFCameraZone(FFCameraZone model, List<long> camId)
        {
            this.FFCameraZoneRepository.Add(model);
            SaveFFCameraZone();
            foreach(long i in camId)
            {
                var temp = FFCameraRepository.GetById(i);
                temp.ZoneId = model.ID;
                FFCameraRepository.Update(temp);
            }
            SaveFFCameraZone();
        }
        /// <summary>
        /// Returns every zone whose ID equals id as a list, which is empty when none matches.
        /// </summary>
        public List<FFCameraZone> GetFFCameraZoneData(long id)
        {
            return FFCameraZoneRepository.GetMany(r => r.ID == id).ToList();
        }
        public List<FFCameraZoneViewModel> GetFFCameraZoneByManualZoneID(List<string> manualZoneIDs)
        {
            return FFCameraZoneRepository.GetManualZoneIDs(manualZoneIDs).ToList();
        }
        public void UpdateFFCameraZone(FFCameraZone model)
        {
            FFCameraZoneRepository.Update(model);
            SaveFFCameraZone();
        }
        /// <summary>
        /// Loads the zone by an int ID, deletes that entity and commits; DeleteFFCameraZoneById
        /// does the same for a long ID.
        /// </summary>
        public void DeleteFFCameraZone(int id)
        {
            var cameraZone = FFCameraZoneRepository.GetById(id);
            FFCameraZoneRepository.Delete(cameraZone);
            SaveFFCameraZone();
        }
        public void DeleteFFCameraZoneById(long id)
        {
            var cameraZone = FFCameraZoneRepository.GetById(id);
            FFCameraZoneRepository.Delete(cameraZone);
            SaveFFCameraZone();
        }
        public IEnumerable<FFCameraZone> GetAllFFCameraZones()
        {
            return FFCameraZoneRepository.GetAll();
        }
        public void SaveFFCameraZone()
        {
            unitOfWork.Commit();
        }
    }
}
